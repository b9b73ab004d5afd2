using UnityEngine;

/// <summary>
/// While CORE is in mode 0, the left button drags this object and the right button deletes it.
/// Dragging adds CORE's per-frame mouse world delta to the position instead of snapping to the
/// cursor, so the offset from where it was grabbed is kept.
/// </summary>
public class MoveObject : MonoBehaviour
{
    private Camera _camera;
    private CORE CORE;
    private bool selected = false;
    private Collider2D col2d;
    // Start is called before the first frame update
    void Start()
    {
        col2d = GetComponent<Collider2D>();
        _camera = Camera.main;
        CORE = _camera.gameObject.GetComponent<CORE>();
    }

    // Update is called once per frame
    void Update()
    {
        if (CORE.GetGamemode() == 0)
        {
            if (Input.GetMouseButtonDown(0) && ColliderChecker(CORE.GetMousePos(), col2d))
            {
                selected = true;
            }
            if (selected)
            {
                // This also runs on the press frame, using whatever delta CORE last computed.
                transform.position = transform.position + new Vector3(CORE.GetMousePosdelta().x, CORE.GetMousePosdelta().y, 0f);
                if (Input.GetMouseButtonUp(0))
                {
                    selected = false;
                }
            }
            // Only objects tagged Untagged can be deleted, so tagged ones, such as the Player
            // object GameOver looks for, survive right-clicks.
            if (Input.GetMouseButtonDown(1) && ColliderChecker(CORE.GetMousePos(), col2d) && CompareTag("Untagged") == true)
            {
                Destroy(this.gameObject);
            }
        }
    }

    bool ColliderChecker(Vector2 point, Collider2D col2d)
    {
        // This is the same test as ButtonControl's: it passes only if this object's own collider
        // lies under the cursor.
        foreach (Collider2D col in Physics2D.OverlapCircleAll(point, 0.1f, 5))
        {
            if (col == col2d)
            {
                return true;
            }
        }
        return false;
    }
}
