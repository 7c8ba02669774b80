// Stands in for Unity's engine so that the library runs outside it: only the members that src/ uses.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Transform : Object
    {
        /// <summary>
        /// Null at the root of a hierarchy.
        /// </summary>
        public Transform parent { get; set; }
    }
}
