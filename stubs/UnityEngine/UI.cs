// Part of the plain stand-in for the Unity engine: UI components (UnityEngine.UI), EventSystems and Rendering types; they keep what is set.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        static EventSystem s_current;
        GameObject m_selected;
        public static EventSystem current { get { if (!s_current) s_current = EngineHost.First<EventSystem>(); return s_current; } set { s_current = value; } }
        /// <summary>
        /// Only stores the object; Unity also sends deselect and select events to the handlers on
        /// the old and new objects.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) { m_selected = selected; }
    }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public Font font { get; set; }
        public FontStyle fontStyle { get; set; }
        public int fontSize { get; set; } = 14;
        public bool resizeTextForBestFit { get; set; }
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        public virtual float preferredWidth { get { return GUIStyle.Measure(text, fontSize).x; } }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Image image { get; set; }
    }

    public class Button : Selectable { }

    // Clips its children to its rect; the start leaves out the Texts outside it.
    public class RectMask2D : UIBehaviour { }

    public static class LayoutUtility
    {
        // A plain estimate: the Text's lines, wrapped to the rect's width when it wraps.
        public static float GetPreferredHeight(RectTransform rect)
        {
            Text t = rect.GetComponent<Text>();
            if (t is null) return 0f;
            float size = t.fontSize > 0 ? t.fontSize : 14, width = rect.rect.width;
            int lines = 0;
            foreach (string line in (t.text ?? "").Split('\n'))
            {
                float w = GUIStyle.Measure(line, t.fontSize).x;
                lines += t.horizontalOverflow == HorizontalWrapMode.Wrap && width > 0f ? Math.Max(1, (int)Math.Ceiling(w / width)) : 1;
            }
            return lines * size * 1.15f;
        }
    }
}
