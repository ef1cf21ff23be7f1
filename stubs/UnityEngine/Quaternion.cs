// Stand-in for Unity's Quaternion.
using System;

namespace UnityEngine;

/// <summary>
/// A rotation, as Unity means it: Euler angles in degrees, turned about z, then x, then y.
/// </summary>
public struct Quaternion
{
    public float x;
    public float y;
    public float z;
    public float w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    public static Quaternion Euler(float x, float y, float z)
    {
        return Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);
    }

    /// <summary>
    /// A zero forward gives identity silently in this stub, whereas Unity also logs that the look
    /// rotation viewing vector is zero.
    /// </summary>
    public static Quaternion LookRotation(Vector3 forward)
    {
        // With the world's up: the yaw and pitch that face forward, no roll
        if (forward.sqrMagnitude < 1e-10f)
        {
            return identity;
        }
        float pitch = -MathF.Asin(Mathf.Clamp(forward.y / forward.magnitude, -1, 1));
        return Euler(pitch * Mathf.Rad2Deg, MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
    }

    public static Quaternion Inverse(Quaternion q)
    {
        return new Quaternion(-q.x, -q.y, -q.z, q.w);
    }

    public Vector3 eulerAngles
    {
        get
        {
            float pitch = MathF.Asin(Mathf.Clamp(-2 * (y * z - w * x), -1, 1));
            float yaw = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
            float roll = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
            return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
        }
    }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
        return new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 axis = new Vector3(q.x, q.y, q.z);
        Vector3 t = Vector3.Cross(axis, v) * 2;
        return v + t * q.w + Vector3.Cross(axis, t);
    }

    private static Quaternion Turn(float degrees, float ax, float ay, float az)
    {
        float half = degrees * Mathf.Deg2Rad / 2;
        float s = MathF.Sin(half);
        return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
    }

    // Radians to degrees in [0, 360), as Unity reports them
    private static float Degrees(float radians)
    {
        return (radians * Mathf.Rad2Deg % 360 + 360) % 360;
    }
}
