// Stand-in for the Unity engine: assets (Texture, Texture2D, Material, Shader, Sprite, TextAsset).
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int widthValue;
        internal int heightValue;

        public int width
        {
            get { return widthValue; }
        }

        public int height
        {
            get { return heightValue; }
        }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            widthValue = width;
            heightValue = height;
        }
    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
        }
    }

    public sealed class Sprite : Object
    {
        Sprite()
        {
        }

        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot in pixels from the rect's corner.
        /// </summary>
        public Vector2 pivot { get; private set; }

        /// <summary>
        /// A sprite showing rect of texture; pivot is relative to rect (0.5, 0.5 is its centre).
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            return sprite;
        }
    }

    /// <summary>
    /// A text file asset: its bytes, and the text they hold (UTF-8, byte order mark skipped).
    /// </summary>
    public class TextAsset : Object
    {
        readonly byte[] data;

        internal TextAsset(byte[] bytes)
        {
            data = bytes;
        }

        public string text
        {
            get
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public byte[] bytes
        {
            get { return (byte[])data.Clone(); }
        }
    }
}
