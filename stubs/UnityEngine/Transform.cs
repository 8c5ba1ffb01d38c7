// Stand-in for the Unity engine (4.x API), which cannot run here: the transform hierarchy and its
// maths. +X right, +Y up, +Z forward; Euler turns about Z, then X, then Y.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal Transform parentTransform;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    internal Quaternion localRotation = new Quaternion(0, 0, 0, 1);
    public Vector3 localScale = new Vector3(1, 1, 1);

    /// <summary>Setting it keeps the world position and rotation.</summary>
    public Transform parent
    {
        get => parentTransform;
        // Keeps world position and rotation but leaves localScale unchanged, so under a scaled
        // parent the world size changes. Unity adjusts the scale as well.
        set
        {
            var p = position;
            var r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
        }
    }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.TransformPoint(localPosition);
        set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Vector3 up => rotation * new Vector3(0, 1, 0);

    /// <summary>Turns the forward axis to the target, keeping up toward world up.</summary>
    public void LookAt(Transform target)
    {
        var d = target.position - position;
        float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), yaw = MathF.Atan2(d.x, d.z);
        rotation = Quaternion.Euler(new Vector3(pitch, yaw, 0) * (180 / MathF.PI));
    }

    internal Vector3 TransformPoint(Vector3 p)
    {
        p = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
        return parent == null ? p : parent.TransformPoint(p);
    }

    public Vector3 InverseTransformPoint(Vector3 p)
    {
        p = Quaternion.Inverse(localRotation) * ((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition);
        return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 down => new Vector3(0, -1, 0);
    public float sqrMagnitude => Dot(this, this);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    /// <summary>
    /// Only vector times number is defined. Unity also has number times vector, division and more.
    /// </summary>
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    static Quaternion Turn(float degrees, Vector3 axis)
    {
        float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
        return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
    }

    public static Quaternion Euler(Vector3 e) => Turn(e.y, new Vector3(0, 1, 0)) * Turn(e.x, new Vector3(1, 0, 0)) * Turn(e.z, new Vector3(0, 0, 1));

    /// <summary>The same angles back, each in [0, 360).</summary>
    public Vector3 eulerAngles
    {
        get
        {
            float ex = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
            float ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
            float ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
            static float Degrees(float radians) => (radians * 180 / MathF.PI % 360 + 360) % 360;
            return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
        }
    }

    public static Quaternion FromToRotation(Vector3 from, Vector3 to)
    {
        from *= 1 / MathF.Sqrt(from.sqrMagnitude);
        to *= 1 / MathF.Sqrt(to.sqrMagnitude);
        float d = Vector3.Dot(from, to);
        if (d < -0.999999f)
        {
            var axis = Vector3.Cross(MathF.Abs(from.x) < 0.9f ? new Vector3(1, 0, 0) : new Vector3(0, 1, 0), from);
            return Turn(180, axis * (1 / MathF.Sqrt(axis.sqrMagnitude)));
        }
        var c = Vector3.Cross(from, to);
        var q = new Quaternion(c.x, c.y, c.z, 1 + d);
        float n = MathF.Sqrt(c.sqrMagnitude + q.w * q.w);
        return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
    }

    internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        var t = Vector3.Cross(u, v) * 2;
        return v + t * q.w + Vector3.Cross(u, t);
    }
}
