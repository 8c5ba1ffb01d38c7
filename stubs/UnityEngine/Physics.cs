// Stand-in for the Unity engine (4.x API), which cannot run here: plain physics. No gravity,
// collisions or suspension; a collider is a flat plane through its position facing its up.
using System.Collections.Generic;

namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;
    /// <summary>This frame's forces with their points, kept for the host to read.</summary>
    public readonly List<(Vector3 force, Vector3 position)> forces = new List<(Vector3, Vector3)>();

    public void AddForceAtPosition(Vector3 force, Vector3 position) => forces.Add((force, position));
}

public class Collider : Component
{
    public bool isTrigger;

    public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
    {
        hit = new RaycastHit();
        var normal = transform.up;
        float facing = Vector3.Dot(ray.direction, normal);
        float distance = facing == 0 ? -1 : Vector3.Dot(transform.position - ray.origin, normal) / facing;
        if (distance < 0 || distance > maxDistance)
            return false;
        hit = new RaycastHit { point = ray.origin + ray.direction * distance, normal = normal, distance = distance };
        return true;
    }
}

/// <summary>Pushes the Rigidbody of its object or a parent along its forward by motorTorque / radius / mass,
/// and brakes it the same way.</summary>
public class WheelCollider : Collider
{
    public float radius = 0.5f, suspensionDistance = 0.3f, motorTorque, brakeTorque;

    /// <summary>The nearest solid collider below the wheel within radius + suspensionDistance.</summary>
    public bool GetGroundHit(out WheelHit hit)
    {
        hit = new WheelHit();
        float reach = radius + suspensionDistance;
        bool grounded = false;
        foreach (var ground in Engine.All<Collider>())
            if (ground is not WheelCollider && !ground.isTrigger
                && ground.Raycast(new Ray(transform.position, transform.up * -1), out var h, reach))
            {
                reach = h.distance;
                hit.point = h.point;
                grounded = true;
            }
        return grounded;
    }
}

public struct Ray
{
    public Vector3 origin, direction;

    public Ray(Vector3 origin, Vector3 direction)
    {
        this.origin = origin;
        this.direction = direction * (1 / System.MathF.Sqrt(direction.sqrMagnitude));
    }
}

public struct RaycastHit
{
    public Vector3 point, normal;
    public float distance;
}

public struct WheelHit
{
    public Vector3 point;
}
