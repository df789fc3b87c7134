// Stand-in for the Unity engine (not available here): Camera projection, BoxColliders and Physics.Raycast, so clicks hit what is under the pointer.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        public static Camera main
        {
            get
            {
                foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = o.GetComponent<Camera>();
                    if (camera != null && camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        // The view-space extent of the screen at one unit of depth (perspective) or in units (orthographic).
        private Vector2 HalfExtent
        {
            get
            {
                float half = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
                return new Vector2(half * aspect, half);
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector2 ndc = new Vector2(position.x / Screen.width * 2f - 1f, position.y / Screen.height * 2f - 1f);
            Vector2 half = HalfExtent;
            Quaternion rotation = transform.rotation;
            if (orthographic)
            {
                Vector3 origin = transform.position + rotation * new Vector3(ndc.x * half.x, ndc.y * half.y, nearClipPlane);
                return new Ray(origin, rotation * Vector3.forward);
            }
            Vector3 direction = rotation * new Vector3(ndc.x * half.x, ndc.y * half.y, 1f);
            return new Ray(transform.position + direction * nearClipPlane, direction);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 view = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfExtent;
            float scale = orthographic ? 1f : view.z;
            return new Vector3((view.x / (scale * half.x) + 1f) * 0.5f * Screen.width, (view.y / (scale * half.y) + 1f) * 0.5f * Screen.height, view.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal void FitToMesh()
        {
            TextMesh text = GetComponent<TextMesh>();
            if (text != null)
            {
                Bounds local = text.LocalBounds();
                center = local.center;
                size = local.size;
            }
            else if (GetComponent<Renderer>() != null)
            {
                size = new Vector3(1f, 1f, 0f);
            }
        }

        // Distance along the ray to this oriented box, or -1 when the ray misses it.
        internal float Intersect(Ray ray)
        {
            Transform t = transform;
            Vector3 scale = t.lossyScale;
            Quaternion inverse = Quaternion.Inverse(t.rotation);
            Vector3 origin = inverse * (ray.origin - t.TransformPoint(center));
            Vector3 direction = inverse * ray.direction;
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float half = Mathf.Abs(size[axis] * scale[axis]) * 0.5f;
                if (Mathf.Abs(direction[axis]) < 1e-8f)
                {
                    if (Mathf.Abs(origin[axis]) > half)
                    {
                        return -1f;
                    }
                    continue;
                }
                float a = (-half - origin[axis]) / direction[axis];
                float b = (half - origin[axis]) / direction[axis];
                near = Mathf.Max(near, Mathf.Min(a, b));
                far = Mathf.Min(far, Mathf.Max(a, b));
            }
            if (near > far || far < 0f)
            {
                return -1f;
            }
            // A ray starting inside the box hits it at distance 0 here, whereas Unity's Raycast
            // does not detect colliders that contain the ray's origin.
            return Mathf.Max(near, 0f);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        private const int IgnoreRaycastLayer = 2;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            // Only enabled BoxColliders are tested in this stub, unlike Unity, whose Raycast tests
            // every kind of collider.
            foreach (GameObject o in Engine.objects.ToArray())
            {
                if (o.isDestroyed || o.layer == IgnoreRaycastLayer || !o.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in o.components)
                {
                    if (c is BoxCollider box && box.enabled)
                    {
                        float distance = box.Intersect(ray);
                        if (distance >= 0f && distance <= best)
                        {
                            best = distance;
                            hitInfo = new RaycastHit { collider = box, distance = distance, point = ray.GetPoint(distance) };
                        }
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }
}
