/*
 * Spawns a copy of the serialized prefab at the camera's position when this object's own collider
 * is left-clicked while CORE reports mode 0. CORE must sit on the main camera's GameObject,
 * because Start looks it up there.
 */
using UnityEngine;

public class ButtonControl : MonoBehaviour
{
    [SerializeField]
    private GameObject boundObject;
    private Camera _camera;
    private CORE CORE;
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
        if (CORE.GetGamemode() == 0 && Input.GetMouseButtonDown(0) == true && ColliderChecker(CORE.GetMousePos(), col2d))
        {
            // CameraPos is a Vector2, so the copy lands at z 0 and takes this button's rotation.
            Instantiate(boundObject, CORE.GetCameraPos(), transform.rotation);
        }
    }

    bool ColliderChecker(Vector2 point, Collider2D col2d)
    {
        // The check passes only if this object's own collider is among those overlapping a
        // 0.1-radius circle at the point, within the given layer mask.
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
