/*
 * Spins the object by speed degrees per second, starting from a random fraction of one second's
 * rotation.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class RotateCar : MonoBehaviour
{
    public Vector3 speed;

    public virtual void Start()
    {
        transform.Rotate(speed*Random.Range(0, 1.0f));
    }

    public virtual void Update()
    {
        transform.Rotate(speed*Time.deltaTime);
    }
}
