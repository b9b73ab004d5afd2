using UnityEngine;

/// <summary>
/// In mode 0, this scales and places the object relative to its parent in proportion to CORE's
/// zoom. It also moves the object between z 10 and z -10 whenever a mode change is seen.
/// </summary>
public class MenuControl : MonoBehaviour
{
    private Camera _camera;
    private CORE CORE;
    private byte GamemodeMemory;



    // Start is called before the first frame update
    void Start()
    {
        _camera = Camera.main;
        CORE = _camera.gameObject.GetComponent<CORE>();
    }

    // Update is called once per frame
    void Update()
    {
        if (CORE.GetGamemode() == 0)
        {
            // With zoom 5 the scale is (18, 2, 1) and the local y is -4.
            transform.localScale = new Vector3(3.6f, 0.4f, 0.2f) * CORE.GetCameraScale();
            transform.localPosition = new Vector3(0f, -0.8f * CORE.GetCameraScale(), 10);
        }
        // GamemodeMemory holds last frame's mode, so these branches fire only on the frame a
        // change is seen. It starts at 0, so starting in mode 1 pushes the object to z -10 on the
        // first frame.
        if (CORE.GetGamemode() == 0 && GamemodeMemory == 1)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, 10);
        }
        else if (CORE.GetGamemode() == 1 && GamemodeMemory == 0)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -10);
        }
        GamemodeMemory = CORE.GetGamemode();
    }
}
