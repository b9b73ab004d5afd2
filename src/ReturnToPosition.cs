using UnityEngine;

/// <summary>
/// Remembers the edit-mode position and restores it when play mode returns to edit mode.
/// </summary>
public class ReturnToPosition : MonoBehaviour
{
    private Camera _camera;
    private CORE CORE;
    private byte GamemodeMemory;
    private Vector2 PosMemory;

    // Start is called before the first frame update
    void Start()
    {
        _camera = Camera.main;
        CORE = _camera.gameObject.GetComponent<CORE>();
    }

    // Update is called once per frame
    void Update()
    {
        // Position is recorded only while the previous frame was in edit mode, so play-mode
        // movement never overwrites it.
        if (GamemodeMemory == 0)
        {
            PosMemory = transform.position;
        }
        if (CORE.GetGamemode() == 0 && GamemodeMemory == 1)
        {
            transform.position = PosMemory;
        }
        GamemodeMemory = CORE.GetGamemode();
    }
}
