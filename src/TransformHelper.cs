/*
 * Builds the slash-separated name path of a Transform by walking up its parents and prepending
 * each name. The loop stops at a node without a parent, so the root's own name is left out: for
 * Root/A/B, passing B gives "A/B" and passing Root gives an empty string.
 */
using UnityEngine;
using System.Text;

namespace TorlaBex
{
	public class TransformHelper 
	{
		private const char TRANSFORM_PATH_SEPARATOR = '/';


		public static string GetTransformPathFromRoot(Transform childNode)
		{
			if (childNode == null) 
			{
				return string.Empty;
			}

			StringBuilder accumPath = new StringBuilder();
			bool searchCompleted = false;
			Transform transCur = childNode;
			
			while(!searchCompleted)
			{
				if(transCur.parent == null)
				{
					searchCompleted = true;
					break;
				}
				
				if( accumPath.Length > 0 )
				{
					accumPath.Insert(0,TRANSFORM_PATH_SEPARATOR);
				}
				
				accumPath.Insert(0, transCur.name);
				
				transCur = transCur.parent;
			}

			return accumPath.ToString();
		}
	}
}
