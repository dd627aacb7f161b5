// Stand-in for Unity: the plain components that the game's scripts read and set. Not Unity itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>
        /// Unity's Sprite has no public constructor and is made with Sprite.Create; this stub
        /// builds one from just a name, with no texture.
        /// </summary>
        public Sprite(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    // No gravity: velocity moves the object each frame, and force changes velocity (mass 1).
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
        }
    }

    // Keeps the values set, for the host to show.
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { values[name] = value; }
        public void SetFloat(string name, float value) { values[name] = value; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        private string value = "";

        public string text { get { return value; } set { this.value = value ?? ""; } }
        public Color color = Color.black;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor;
    }

    public class Button : Behaviour
    {
        public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.gray };
    }
}
