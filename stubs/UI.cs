/*
 * Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems), with only
 * the members that the game's scripts call. Not Unity's code.
 */
using System.Linq;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable { }

    public class Toggle : Selectable { }

    public class Dropdown : Selectable
    {
        public int value { get; set; }
    }

    /// <summary>
    /// Places its active children in rows of constraintCount cells of cellSize, from the top left
    /// corner of its rect; the loop lays them out after each step.
    /// </summary>
    public class GridLayoutGroup : Behaviour
    {
        public int constraintCount { get; set; } = 2;
        public Vector2 cellSize { get; set; }

        internal void Layout()
        {
            var box = ((RectTransform)transform).rect;
            var cells = transform.Cast<Transform>().Where(c => c.gameObject.activeSelf).ToList();
            for (int i = 0; i < cells.Count; i++)
                cells[i].localPosition = new Vector3(box.x + cellSize.x * (i % constraintCount + 0.5f),
                    box.y + box.height - cellSize.y * (i / constraintCount + 0.5f), 0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    // The scripts import this namespace and use none of its members.
    internal static class Placeholder { }
}
