// Part of the stand-in for the Unity engine: UnityEngine.RaycastHit, the result of a physics ray query.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 barycentricCoordinate { get; set; }
        public float distance { get; set; }
        public int triangleIndex { get; internal set; }
        public Vector2 textureCoord { get; internal set; }
        public Vector2 textureCoord2 { get; internal set; }
        public Vector2 lightmapCoord { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }
}
