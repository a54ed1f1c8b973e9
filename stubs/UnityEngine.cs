// A plain stand-in for the Unity engine: only the members that src/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
    static readonly List<Object> scene = new();
    public Object() => scene.Add(this);
    /// <summary>
    /// Only a null check; Unity's operator also gives false for a destroyed object.
    /// </summary>
    public static implicit operator bool(Object exists) => exists != null;
    public static T[] FindObjectsOfType<T>() => scene.OfType<T>().ToArray();

    /// <summary>
    /// Ignores original and makes an empty GameObject, where Unity clones the original.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new GameObject {transform = {position = position, rotation = rotation}};
}

public class GameObject : Object
{
    public Transform transform { get; } = new Transform();
}

public class Component : Object
{
    public Transform transform { get; }
    /// <summary>
    /// Each component gets its own new Transform here, where in Unity a component shares its
    /// GameObject's transform.
    /// </summary>
    public Component() => transform = this as Transform ?? new Transform();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 eulerAngles => rotation.eulerAngles;
    public Vector3 up => rotation*new Vector3(0, 1, 0);
    public Vector3 TransformPoint(Vector3 point) => position + rotation*point;
    public void Rotate(Vector3 eulers) => rotation = rotation*Quaternion.Euler(eulers.x, eulers.y, eulers.z);

    public void LookAt(Vector3 point)
    {
        var to = point - position;
        rotation = Quaternion.Euler(-MathF.Atan2(to.y, MathF.Sqrt(to.x*to.x + to.z*to.z))*180/MathF.PI,
            MathF.Atan2(to.x, to.z)*180/MathF.PI, 0);
    }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 zero => default;
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a*-1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x*d, a.y*d, a.z*d);
    public static Vector3 operator /(Vector3 a, float d) => a*(1/d);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
        new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));

    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    N.Quaternion rotation;
    public static Quaternion identity => new Quaternion {rotation = N.Quaternion.Identity};

    public static Quaternion Euler(float x, float y, float z) => new Quaternion
        {rotation = N.Quaternion.CreateFromYawPitchRoll(y*MathF.PI/180, x*MathF.PI/180, z*MathF.PI/180)};

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion {rotation = a.rotation*b.rotation};

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.rotation);
        return new Vector3(turned.X, turned.Y, turned.Z);
    }

    public Vector3 eulerAngles
    {
        get
        {
            var (x, y, z, w) = (rotation.X, rotation.Y, rotation.Z, rotation.W);
            return new Vector3(Degrees360(MathF.Asin(Math.Clamp(2*(w*x - y*z), -1, 1))),
                Degrees360(MathF.Atan2(2*(x*z + w*y), 1 - 2*(x*x + y*y))),
                Degrees360(MathF.Atan2(2*(x*y + w*z), 1 - 2*(x*x + z*z))));
        }
    }

    static float Degrees360(float radians) => (radians*180/MathF.PI + 360)%360;
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a)*Math.Clamp(t, 0, 1);
    public static float Abs(float f) => Math.Abs(f);
}

public static class Time
{
    /// <summary>
    /// Settable here; in Unity it is read-only and set by the engine each frame.
    /// </summary>
    public static float deltaTime;
}

public static class Random
{
    /// <summary>
    /// NextSingle stays below 1, so max is never returned, while Unity's float Range can return
    /// max.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle()*(max - min);
}

public struct RaycastHit
{
    public Vector3 point;
}

public static class Physics
{
    // The one collider is the ground plane y = 0; the direction is of unit length.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        var along = -origin.y/direction.y;
        hitInfo = new RaycastHit {point = origin + direction*along};
        return along >= 0 && along <= maxDistance;
    }
}

public struct WheelHit
{
    public Vector3 point;
    public float sidewaysSlip;
}

public class WheelCollider : Component
{
    // The tyre model is not rebuilt: the scene sets the slip.
    public float radius, suspensionDistance, steerAngle, rpm, sidewaysSlip;
    public Vector3 center;

    public bool GetGroundHit(out WheelHit hit)
    {
        var grounded = Physics.Raycast(transform.TransformPoint(center), -transform.up, out var ground,
            suspensionDistance + radius);
        hit = grounded ? new WheelHit {point = ground.point, sidewaysSlip = sidewaysSlip} : default;
        return grounded;
    }
}
