// Stand-in for the Unity engine: the built-in components the project reads (Camera, Renderer,
// SpriteRenderer, TextMesh, ParticleSystem, Collider2D, BoxCollider2D, Canvas) and AudioClip.
// Nothing is drawn, simulated or played.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        /// <summary>
        /// Screen and world coordinates are the same here.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Renderer : Component
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        Color colorValue = Color.white;

        public Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }
    }

    public sealed class TextMesh : Component
    {
        string textValue = string.Empty;
        Color colorValue = Color.white;

        public string text
        {
            get { return textValue; }
            set { textValue = value; }
        }

        public Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }
    }

    public sealed class ParticleSystem : Component
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public sealed class BoxCollider2D : Collider2D
    {
        Vector2 sizeValue = Vector2.one;

        public Vector2 size
        {
            get { return sizeValue; }
            set { sizeValue = value; }
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
    }

    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
    }

    public sealed class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
    }
}
