// Stand-in for the Unity engine: the UI components (UnityEngine.UI). They hold their values;
// nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A drawn UI element.
    /// </summary>
    public abstract class Graphic : UIBehaviour
    {
        Color colorValue = Color.white;

        public Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }

        public Material material { get; set; }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        string textValue = string.Empty;

        public string text
        {
            get { return textValue; }
            // Stores null as given. Unity's Text turns a null or empty value into an empty string.
            set { textValue = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        bool interactableValue = true;

        public bool interactable
        {
            get { return interactableValue; }
            set { interactableValue = value; }
        }
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
    }

    public class Slider : Selectable
    {
    }

    public class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        string textValue = string.Empty;

        public string text
        {
            get { return textValue; }
            set { textValue = value; }
        }
    }

    public class Mask : UIBehaviour
    {
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
    }

    public class Shadow : BaseMeshEffect
    {
    }

    public class Outline : Shadow
    {
    }
}
