// Stand-in for the Unity engine's rendering, animation, audio, camera and 2D physics components. Not the real
// engine: nothing is drawn or heard; these keep the state the game scripts set and read (sprites, colours,
// alpha, play flags), the Animator sends its clip events, colliders answer overlap and pointer tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
        public void ReadPixels(Rect source, int destX, int destY) { } // no frame buffer: the picture stays blank
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class CanvasGroup : Behaviour
    {
        float m_Alpha = 1;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
    }

    // Clip events: AddClipEvent(time, method) sends the method to the components of this GameObject that long
    // (scene time) after the Animator was last enabled; enabling it again restarts the clip.
    public class Animator : Behaviour
    {
        readonly List<(float time, string method)> clipEvents = new List<(float, string)>();
        [NonSerialized] double startTime;
        [NonSerialized] int next;

        public void SetInteger(string name, int value) { } // no animation states to drive
        public void SetBool(string name, bool value) { }

        public void AddClipEvent(float time, string method)
        {
            clipEvents.Add((time, method));
            clipEvents.Sort((x, y) => x.time.CompareTo(y.time));
        }

        internal override void OnEngineEnable() { startTime = Engine.SceneTime; next = 0; }

        internal void FireDue()
        {
            while (live && next < clipEvents.Count && clipEvents[next].time <= Engine.SceneTime - startTime + 1e-6)
                gameObject.SendMessage(clipEvents[next++].method);
        }
    }

    // Legacy Animation: nothing moves.
    public class Animation : Behaviour
    {
        public bool Play() => true;
        public void Stop() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        [NonSerialized] bool playing;
        public bool isPlaying => playing;
        public void Play() { playing = clip != null; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    // Orthographic, 100 pixels per world unit, Screen.width x Screen.height with the camera's x/y at the centre.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var g in Engine.objects)
                    foreach (var c in g.components)
                        if (c is Camera cam && c.alive && cam.isActiveAndEnabled) return cam;
                var go = new GameObject("Main Camera");
                go.transform.position = new Vector3(0, 0, -10);
                return go.AddComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / 100f, c.y + (p.y - Screen.height / 2f) / 100f, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var c = transform.position;
            return new Vector3((w.x - c.x) * 100f + Screen.width / 2f, (w.y - c.y) * 100f + Screen.height / 2f, w.z - c.z);
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Meets(Vector2 centre, float radius) => false;
    }

    // An axis-aligned box of `size` world units around the object's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override bool Meets(Vector2 p, float radius)
        {
            Vector2 c = transform.position;
            float dx = Math.Max(Math.Abs(p.x - c.x) - size.x / 2, 0), dy = Math.Max(Math.Abs(p.y - c.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1)
        {
            var hits = new List<Collider2D>();
            foreach (var c in Engine.comps)
                if (c is Collider2D col && col.isActiveAndEnabled && (layerMask & (1 << c.go.layer)) != 0 && col.Meets(point, radius))
                    hits.Add(col);
            return hits.ToArray();
        }
    }
}
