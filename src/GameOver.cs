using UnityEngine;

/// <summary>
/// While in mode 1, this sends the game back to mode 0 as soon as any collider tagged Player
/// overlaps a 0.6-radius circle around this object's position, within the given layer mask.
/// </summary>
public class GameOver : MonoBehaviour
{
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
        // The test uses the transform position, not this object's collider, so its shape and scale
        // do not affect the radius.
        if (CORE.GetGamemode() == 1 && ColliderChecker(transform.position))
        {
            CORE.SetGamemode(0);
        }
    }

    bool ColliderChecker(Vector2 point)
    {
        foreach (Collider2D col in Physics2D.OverlapCircleAll(point, 0.6f, 4))
        {
            if (col.gameObject.tag == "Player")
            {
                return true;
            }
        }
        return false;
    }
}
