/*
 * Holds the shared mode byte that every other script polls, and runs the camera controls. Each
 * frame it runs the input for the current mode and sets that mode's background colour. It then
 * records the mouse world position, its change since the last frame and the camera position for
 * other scripts to read through the getters.
 */
using UnityEngine;

public class CORE : MonoBehaviour
{
    [SerializeField]
    private byte Gamemode;
    /// <summary>
    /// This is cached at the end of Update, so readers see the position after this frame's
    /// movement.
    /// </summary>
    private Vector2 CameraPos;

    [SerializeField]
    private float zoom = 5f;

    [SerializeField]
    private float zoomspeed = 1f;

    [SerializeField]
    private float movementspeed = 3f;

    [SerializeField]
    private float movementspeed_turbo = 10f;

    /// <summary>
    /// Because this starts at zero, the first frame's delta is the mouse's world position measured
    /// from the origin.
    /// </summary>
    private Vector2 mousepos = Vector2.zero;
    private Vector2 mouseposdelta;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Gamemode == 0)
        {
            Gamemode0();
            Camera.main.backgroundColor = new Color(0.196078431372549f,0.28627450980392155f,0.5607843137254902f, 0);
        }
        else if (Gamemode == 1)
        {
            Gamemode1();
            Camera.main.backgroundColor = new Color(0.21568627450980393f, 0.4235294117647059f, 0.1843137254901961f, 0);
        }

        // The delta must be taken before mousepos is overwritten, or it would always be zero. The
        // camera may already have moved this frame, so the delta includes panning as well as mouse
        // motion.
        mouseposdelta = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y) - mousepos;
        mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        CameraPos = transform.position;
    }

    public byte GetGamemode()
    {
        return Gamemode;
    }

    public void SetGamemode(byte gamemode)
    {
        Gamemode = gamemode;
    }

    public Vector2 GetMousePos()
    {
        return mousepos;
    }

    public Vector2 GetMousePosdelta()
    {
        return mouseposdelta;
    }

    public Vector2 GetCameraPos()
    {
        return CameraPos;
    }

    public float GetCameraScale()
    {
        return zoom;
    }

    void Gamemode0()
    {
        // The size is applied before the scroll is read, so a zoom change shows one frame later.
        // For example, zoom 1.5 with scroll 1 and speed 1 gives 0.5, which is clamped to 1.
        Camera.main.orthographicSize = zoom;
        zoom -= Input.mouseScrollDelta.y * zoomspeed;

        if (zoom < 1f)
        {
            zoom = 1f;
        }

        if (Input.GetKey(KeyCode.W) == true)
        {
            // Each key is tested on its own, so W+D moves at full speed on both axes, and Shift
            // selects the turbo speed. At 3 units/s and a 0.02 s frame, one step is 0.06 units.
            transform.position = transform.position + Vector3.up * ((Input.GetKey(KeyCode.LeftShift) ? movementspeed_turbo : movementspeed) * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.S) == true)
        {
            transform.position = transform.position - Vector3.up * ((Input.GetKey(KeyCode.LeftShift) ? movementspeed_turbo : movementspeed) * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.A) == true)
        {
            transform.position = transform.position - Vector3.right * ((Input.GetKey(KeyCode.LeftShift) ? movementspeed_turbo : movementspeed) * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.D) == true)
        {
            transform.position = transform.position + Vector3.right * ((Input.GetKey(KeyCode.LeftShift) ? movementspeed_turbo : movementspeed) * Time.deltaTime);
        }
        if (Input.GetKeyDown(KeyCode.Return) == true)
        {
            // The new mode takes effect next frame, and this frame still gets mode 0's colour.
            SetGamemode(1);
        }
    }

    void Gamemode1()
    {
        if (Input.GetKeyDown(KeyCode.Backspace) == true)
        {
            SetGamemode(0);
        }
    }

}
