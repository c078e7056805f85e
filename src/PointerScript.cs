using UnityEngine;

public class PointerScript : MonoBehaviour {
    public Texture2D cursor1;
    private Vector2 mouse = new Vector2();
    // Use this for initialization
    void Start() {
        Cursor.visible = true;
    }

    public void OnMouseEnter() {
        Cursor.SetCursor(cursor1, Vector2.zero, CursorMode.Auto);
    }

    // Cursor imagee must be unloaded when cursor go outside of the button
    public void OnMouseExit() {
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto); // return to original cursor
    }
    void Update() {
        mouse.x = Input.mousePosition.x;
        // Turns the mouse position to a top-left origin, as GUI coordinates use, by flipping y
        // against the screen height.
        mouse.y = Screen.height - Input.mousePosition.y;
    }
}
