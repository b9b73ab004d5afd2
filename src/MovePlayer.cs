using UnityEngine;

/// <summary>
/// Drives a Rigidbody2D player in mode 1. A/D set the horizontal speed, and Space starts a jump
/// whose height depends on how long it is held. In any other mode, gravity is turned off and the
/// body is frozen in place.
/// </summary>
public class MovePlayer : MonoBehaviour
{
    private Rigidbody2D rb2d;
    private Camera _camera;
    private CORE CORE;
    [SerializeField]
    private float speed = 1f;

    [SerializeField]
    private float jumpstrength = 1f;
    [SerializeField]
    private float jumpbuttonTime = 0.3f;
    [SerializeField]
    private float gravity = 3f;
    private float jumpTime;
    private bool jumping;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        _camera = Camera.main;
        CORE = _camera.gameObject.GetComponent<CORE>();
    }

    // Update is called once per frame
    void Update()
    {
        if (CORE.GetGamemode() == 1)
        {
            // Gravity is set again every frame because the other branch zeroes it.
            rb2d.gravityScale = gravity;
            // A wins when both keys are held. With neither held, horizontal velocity drops to zero
            // at once, while vertical velocity is kept.
            if (Input.GetKey(KeyCode.A) == true)
            {
                rb2d.velocity = new Vector2(-speed, rb2d.velocity.y);
            }
            else if (Input.GetKey(KeyCode.D) == true)
            {
                rb2d.velocity = new Vector2(speed, rb2d.velocity.y);
            }
            else
            {
                rb2d.velocity = new Vector2(0f, rb2d.velocity.y);
            }

            // A jump can start only when grounded, and resetting jumpTime restarts the hold
            // window.
            if (Input.GetKeyDown(KeyCode.Space) && isGrounded())
            {
                jumpTime = 0;
                jumping = true;
            }
            // jump runs before the stop check, so every jump gets at least one frame of upward
            // velocity. With jumpbuttonTime 0.3 and 0.1 s frames, a held jump lasts about three
            // frames, and releasing Space ends it sooner.
            if (jumping)
            {
                jump();
                if(jumpTime >= jumpbuttonTime || Input.GetKeyUp(KeyCode.Space))
                {
                    jumping = false;
                }
            }
        }
        else
        {
            rb2d.gravityScale = 0;
            // Clearing velocity and jumping means no motion carries over into the next mode-1
            // session.
            rb2d.velocity = Vector2.zero;
            jumping = false;
        }
    }

    void jump()
    {
        // Vertical velocity is overwritten, not added to, so it stays at jumpstrength while the
        // jump is held.
        rb2d.velocity = new Vector2(rb2d.velocity.x, jumpstrength);
        jumpTime += Time.deltaTime;
    }

    bool isGrounded()
    {
        // Ground is found only if a collider lies between 1 and 1.1 units below the position,
        // whatever its layer.
        if(Physics2D.Raycast(transform.position + Vector3.down * 1, Vector3.down, 0.1f))
        {
            return true;
        }
        else
        {
            return false; 
        }
    }
}
