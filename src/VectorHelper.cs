/*
 * Projects a point onto the line through two points, either unbounded or clamped to the segment
 * between them.
 */
using System;
using UnityEngine;

namespace TorlaBex
{
    public static class VectorHelper
    {
        /// <summary>
		/// 计算最近点
		/// </summary>
		/// <returns>The point.</returns>
		/// <param name="lineStart">Line start.</param>
		/// <param name="lineEnd">Line end.</param>
		/// <param name="point">Point.</param>
		
		public static Vector3 NearestPoint(Vector3 lineStart, Vector3 lineEnd, Vector3 point)
		{
			Vector3 dirLine = Vector3.Normalize(lineEnd - lineStart);
			// For distinct endpoints the direction has unit length, so the divisor is 1; start
			// (0,0,0), end (2,0,0) and point (5,3,0) give dotPro 5 and the result (5,0,0).
			float dotPro = Vector3.Dot(point - lineStart, dirLine) / Vector3.Dot( dirLine, dirLine );
			return lineStart + dotPro * dirLine;
		}

		public static Vector3 NearestPointStrict(Vector3 lineStart, Vector3 lineEnd, Vector3 point)
		{
			Vector3 dirLine = lineEnd - lineStart;
			Vector3 dirLineN = Vector3.Normalize(dirLine);
			float dotPro = Vector3.Dot(point - lineStart, dirLineN) / Vector3.Dot( dirLineN, dirLineN );

			// Clamping to the segment length maps that same point (5,3,0) to (2,0,0), and maps
			// (-1,1,0) to the start.
			return lineStart + (Mathf.Clamp(dotPro, 0.0f, Vector3.Magnitude(dirLine))) * dirLineN;
		}
    }
}
