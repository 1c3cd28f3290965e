// Stands in for Unity's built-in components that the scripts use, kept plain: 2D physics holds
// values and answers overlap queries (the host moves objects and sends trigger messages); the
// renderer, camera, particles, sound and animation hold their state, and AudioSource and
// Animation write a console line for each clip they start, standing for the speaker and screen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        /// <summary> One physics step at mass 1. </summary>
        public void AddForce(Vector2 force)
        {
            velocity += force * 0.02f;
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Touches(Vector2 point, float radius)
        {
            return false;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool Touches(Vector2 point, float radius)
        {
            Vector2 center = transform.position;
            float dx = System.Math.Max(System.Math.Abs(point.x - center.x) - size.x / 2, 0);
            float dy = System.Math.Max(System.Math.Abs(point.y - center.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Touches(Vector2 point, float radius)
        {
            return Vector2.Distance(transform.position, point) <= radius + this.radius;
        }
    }

    public static class Physics2D
    {
        /// <summary> The first enabled collider of an active object on a layer in the mask that touches the circle. </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Engine.objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
                .SelectMany(o => o.components).OfType<Collider2D>()
                .FirstOrDefault(c => c.enabled && c.Touches(point, radius));
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        /// <summary> The camera on the active object tagged "MainCamera". </summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
        public bool enableEmission = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary> The last clip this source started. </summary>
        public AudioClip lastStarted { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Started(clip);
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Started(clip);
        }

        private void Started(AudioClip c)
        {
            lastStarted = c;
            Debug.Log(string.Format("[sound] {0}: {1}", gameObject.name, c?.name));
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        /// <summary> The default clip, played by Play(). </summary>
        public AnimationClip clip;
        private readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        /// <summary> The name of the clip last started. </summary>
        public string playing { get; private set; }

        public void AddClip(AnimationClip clip, string newName)
        {
            clips[newName] = clip;
        }

        public AnimationClip GetClip(string name)
        {
            return clips.TryGetValue(name, out var found) ? found : null;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            if (clip?.name != animation && !clips.ContainsKey(animation))
                return false;
            playing = animation;
            Debug.Log(string.Format("[animation] {0}: {1}", gameObject.name, animation));
            return true;
        }
    }
}
