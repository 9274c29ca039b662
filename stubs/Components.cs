// Stand-in for the Unity engine (Unity 4 API shapes): the components and assets that the scripts use.
// Nothing is drawn or heard: a sound that plays prints its clip's name, and sprites are one unit square.
using System;

namespace UnityEngine {
    public class Sprite : Object {}
    
    public class Texture2D : Object {}
    
    public class AudioClip : Object {}
    
    public class Renderer : Component {
        public int sortingOrder;
        
        /// <summary>
        /// Here bounds are centred on the position with the local scale as size; Unity's
        /// Renderer.bounds come from the rendered sprite or mesh in world space.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }
    
    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
    
    public class TextMesh : Component {
        public string text;
    }
    
    public class AudioSource : Component {
        public AudioClip clip;
        public bool mute;
        
        public void Play () { PlayOneShot(clip); }
        public void PlayOneShot (AudioClip sound) { if (!mute && sound) Console.WriteLine("sound " + sound.name); }
        public void Stop () {}
    }
    
    public class Animator : Component {
        public float speed;
        
        // No animation is drawn, so the parameter goes nowhere.
        public void SetInteger (string name, int value) {}
    }
    
    public class Animation : Component {
        public bool isPlaying;
        
        public void Play () { isPlaying = true; }
        public void Stop () { isPlaying = false; }
    }
    
    /// <summary>Orthographic; its screen is 480 pixels high and as wide as the aspect makes it.</summary>
    public class Camera : Component {
        private const float halfScreen = 240;
        public float orthographicSize = 5;
        public float aspect = 1.5f;
        
        /// <summary>
        /// This stub finds the camera by the name Main Camera; Unity's Camera.main returns the
        /// first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return GameObject.Find("Main Camera").GetComponent<Camera>(); } }
        
        public Vector3 WorldToScreenPoint (Vector3 point) {
            Vector3 offset = (point - transform.position) * (halfScreen / orthographicSize);
            return new Vector3(offset.x + halfScreen * aspect, offset.y + halfScreen, offset.z);
        }
        
        public Vector3 ScreenToWorldPoint (Vector3 point) {
            Vector3 offset = new Vector3(point.x - halfScreen * aspect, point.y - halfScreen, point.z) * (orthographicSize / halfScreen);
            return transform.position + offset;
        }
    }
    
    /// <summary>Integrated by the frame loop: forces and gravity, mass 1, unless kinematic.</summary>
    public class Rigidbody2D : Component {
        public float gravityScale = 1;
        public bool isKinematic;
        public Vector2 velocity;
        private Vector2 force;
        
        public Vector2 position {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }
        
        public void AddForce (Vector2 push) { force = force + push; }
        
        internal void Step () {
            if (!isKinematic) {
                velocity = velocity + (force + new Vector2(0, -9.81f * gravityScale)) * Time.deltaTime;
                position = position + velocity * Time.deltaTime;
            }
            force = Vector2.zero;
        }
    }
    
    public class Collider2D : Component {}
    
    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
    }
    
    public static class Physics2D {
        public static Collider2D OverlapPoint (Vector2 point) {
            foreach (GameObject o in GameObject.all) {
                BoxCollider2D box = o.GetComponent<BoxCollider2D>();
                Vector3 scale = o.transform.localScale;
                if (box && Mathf.Abs(point.x - o.transform.position.x) <= box.size.x * scale.x / 2
                    && Mathf.Abs(point.y - o.transform.position.y) <= box.size.y * scale.y / 2) return box;
            }
            return null;
        }
    }
}
