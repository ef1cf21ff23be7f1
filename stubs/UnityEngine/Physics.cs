// Stand-in for Unity's Physics.
using System;

namespace UnityEngine;

/// <summary>
/// Casts rays against the active box colliders.
/// </summary>
public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new RaycastHit();
        direction = direction * (1 / direction.magnitude);
        float nearest = maxDistance;
        foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
        {
            float distance = Distance(box, origin, direction);
            if (box.enabled && distance <= nearest)
            {
                nearest = distance;
                hitInfo = new RaycastHit { point = origin + direction * distance, transform = box.transform };
            }
        }
        return hitInfo.transform != null;
    }

    // How far along the ray it enters the box, or infinity if it misses or starts inside
    private static float Distance(BoxCollider box, Vector3 origin, Vector3 direction)
    {
        Quaternion inverse = Quaternion.Inverse(box.transform.rotation);
        Vector3 o = inverse * (origin - box.transform.position) - box.center;
        Vector3 d = inverse * direction;
        Vector3 half = box.size * 0.5f;
        float near = 0;
        float far = float.PositiveInfinity;
        Slab(o.x, d.x, half.x, ref near, ref far);
        Slab(o.y, d.y, half.y, ref near, ref far);
        Slab(o.z, d.z, half.z, ref near, ref far);
        return near > 0 && near <= far ? near : float.PositiveInfinity;
    }

    // Narrows the ray to between one axis' two faces (a parallel ray divides by 0)
    private static void Slab(float o, float d, float half, ref float near, ref float far)
    {
        float t1 = (-half - o) / d;
        float t2 = (half - o) / d;
        near = MathF.Max(near, MathF.Min(t1, t2));
        far = MathF.Min(far, MathF.Max(t1, t2));
    }
}
