// Stand-in for the Unity engine's built-in components, physics and UI: only the members that src/
// calls. Sounds, texts and images are shown on the console screen; physics knows the floor at
// y = 0 and box colliders, without rotation. It is not the engine.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip != null)
            {
                Engine.Print("[sound] " + clip.name);
            }
        }
    }

    public class Material : Object
    {
        public int renderQueue { get; set; } = 2000;
    }

    public class Renderer : Component
    {
        public Material[] materials { get; set; } = new Material[0];
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        /// <summary>
        /// This takes the first active object with any Camera and checks no tag, unlike Unity,
        /// which returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public enum CollisionFlags
    {
        None = 0,
        Below = 4
    }

    public enum ForceMode
    {
        Impulse = 1
    }

    public enum QueryTriggerInteraction
    {
        Ignore = 1
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }

        /// <summary>
        /// This does nothing in this stub, unlike Unity, which pushes the body.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
    }

    // Moves its transform and stands on the floor at y = 0.
    public class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// This passes through every collider and stops only at the floor, unlike Unity's
        /// CharacterController, which collides with the scene.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            Vector3 end = start + motion;
            isGrounded = end.y <= height / 2;
            if (isGrounded)
            {
                end.y = height / 2;
            }
            transform.position = end;
            velocity = (end - start) / Time.deltaTime;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        // The nearest box collider on an active object that the ray meets within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = direction.normalized;
            foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                if (box == null)
                {
                    continue;
                }
                Vector3 min = o.transform.position + box.center - box.size / 2;
                Vector3 max = min + box.size;
                float near = 0, far = maxDistance;
                float[] from = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float t1 = (lo[i] - from[i]) / dir[i], t2 = (hi[i] - from[i]) / dir[i];
                    near = Math.Max(near, float.IsNaN(t1) ? near : Math.Min(t1, t2));
                    far = Math.Min(far, float.IsNaN(t1) ? far : Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = box, distance = near, point = origin + d * near };
                }
            }
            return hitInfo.collider != null;
        }

        // Only the floor at y = 0 is there to hit.
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo,
                                      float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            hitInfo = new RaycastHit();
            if (direction.y >= 0 || origin.y - radius > maxDistance)
            {
                return false;
            }
            hitInfo.distance = origin.y - radius;
            hitInfo.point = new Vector3(origin.x, 0, origin.z);
            hitInfo.normal = Vector3.up;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    // Shown on the screen whenever its text changes while its object is active.
    public class Text : Behaviour
    {
        private string shown = "";

        public string text { get; set; } = "";

        internal override void Render()
        {
            string now = gameObject.activeInHierarchy ? text : "";
            if (now != shown && gameObject.activeInHierarchy)
            {
                Engine.Print("[" + gameObject.name + "] " + text);
            }
            shown = now;
        }
    }

    public class Image : Behaviour
    {
        private bool? shown;

        internal override void Render()
        {
            if (shown.HasValue && shown != enabled)
            {
                Engine.Print((enabled ? "[image on] " : "[image off] ") + gameObject.name);
            }
            shown = enabled;
        }
    }

    public class ScrollRect : Behaviour
    {
    }
}
