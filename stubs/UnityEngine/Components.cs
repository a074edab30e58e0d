// A plain stand-in for the Unity engine: camera, 2D physics queries, bodies, renderers, audio and
// canvas groups. Nothing moves or falls by itself and nothing is drawn or heard: the host
// delivers contacts, and these components keep the state that the scripts set and read.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main { get; set; }
        public float orthographicSize = 5f;

        float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        // Orthographic: the ray starts at the camera's depth and looks along +z, into the board.
        public Ray ScreenPointToRay(Vector3 position)
        {
            var origin = transform.position + new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel, (position.y - Screen.height / 2f) * UnitsPerPixel, 0);
            return new Ray(origin);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var offset = position - transform.position;
            return new Vector3(offset.x / UnitsPerPixel + Screen.width / 2f, offset.y / UnitsPerPixel + Screen.height / 2f, offset.z);
        }
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Ray(Vector3 origin) { this.origin = origin; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        // The active collider whose circle holds the ray's point, nearest the camera (lowest z).
        public static RaycastHit2D GetRayIntersection(Ray ray, float distance)
        {
            var hit = Object.FindObjectsOfType<Collider2D>()
                .Where(c => c.enabled && c.Contains(ray.origin))
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            return new RaycastHit2D { collider = hit };
        }
    }

    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;

        internal bool Contains(Vector3 point)
        {
            var centre = transform.position;
            float dx = point.x - centre.x, dy = point.y - centre.y;
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public Vector2 velocity;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material { get; set; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class TrailRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class CanvasGroup : Component
    {
        float value = 1f;
        public float alpha { get => value; set => this.value = Mathf.Clamp01(value); }
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float value) => alpha = value;
        public float GetAlpha() => alpha;
    }
}
