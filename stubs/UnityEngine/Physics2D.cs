// Stand-in for the Unity engine: box colliders, bodies and the 2D physics queries that the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>A box of the given size, centred on its object's position.</summary>
public class Collider2D : Component
{
    public Vector2 size = new Vector2(1, 1);

    internal float Distance(Vector2 point)
    {
        Vector2 centre = transform.position;
        float dx = Math.Max(Math.Abs(point.x - centre.x) - size.x / 2, 0);
        float dy = Math.Max(Math.Abs(point.y - centre.y) - size.y / 2, 0);
        return (float)Math.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>Boxes that only touch do not overlap.</summary>
    internal bool Overlaps(Collider2D other)
    {
        Vector2 a = transform.position, b = other.transform.position;
        return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
    }

    /// <summary>Whether the segment from a to b touches the box: the part of it within each axis's bounds.</summary>
    internal bool Crosses(Vector2 a, Vector2 b)
    {
        Vector2 centre = transform.position;
        float enter = 0, leave = 1;
        return Axis(a.x, b.x - a.x, centre.x, size.x, ref enter, ref leave)
            && Axis(a.y, b.y - a.y, centre.y, size.y, ref enter, ref leave) && enter <= leave;
    }

    static bool Axis(float from, float step, float centre, float width, ref float enter, ref float leave)
    {
        float low = centre - width / 2, high = centre + width / 2;
        if (step == 0)
        {
            return from >= low && from <= high;
        }
        float t1 = (low - from) / step, t2 = (high - from) / step;
        enter = Math.Max(enter, Math.Min(t1, t2));
        leave = Math.Min(leave, Math.Max(t1, t2));
        return true;
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;

    internal void Step()
    {
        velocity.y -= 9.81f * gravityScale * Time.deltaTime;
        Move(new Vector3(velocity.x, 0, 0), ref velocity.x);
        Move(new Vector3(0, velocity.y, 0), ref velocity.y);
    }

    /// <summary>A move into another collider's box is undone, and the speed on that axis set to 0.</summary>
    void Move(Vector3 speed, ref float axis)
    {
        Vector3 from = transform.position;
        transform.position = from + speed * Time.deltaTime;
        Collider2D box = GetComponent<Collider2D>();
        if (box != null && Physics2D.Colliders().Any(other => other != box && other.Overlaps(box)))
        {
            transform.position = from;
            axis = 0;
        }
    }
}

public static class Physics2D
{
    internal static IEnumerable<Collider2D> Colliders() => Scene.Objects.SelectMany(o => o.components.OfType<Collider2D>());

    /// <summary>The colliders on a layer that layerMask selects whose box comes within radius of point.</summary>
    public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
    {
        return Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Distance(point) <= radius).ToArray();
    }

    /// <summary>Whether the segment touches a box; layer 2 ("Ignore Raycast") is left out, as by default.</summary>
    public static bool Raycast(Vector2 origin, Vector2 direction, float distance)
    {
        float scale = distance / (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
        Vector2 end = new Vector2(origin.x + direction.x * scale, origin.y + direction.y * scale);
        return Colliders().Any(c => c.gameObject.layer != 2 && c.Crosses(origin, end));
    }
}
