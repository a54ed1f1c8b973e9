/*
 * Keeps a wheel model in step with its WheelCollider each frame. It places the model where a ray
 * cast down from the collider's centre meets the ground, or at full suspension extension when
 * nothing is hit. It then turns the model by the collider's steering angle plus an accumulated
 * spin. When the absolute sideways slip exceeds 0.5, it spawns the slip prefab at the ground
 * contact point.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;
    public GameObject SlipPrefab;
    private float RotationValue;

    public virtual void Update()
    {
        var hit = new RaycastHit();
        var origin =
            CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
        Vector3 wheelCentre;
        if (Physics.Raycast(origin, -CorrespondingCollider.transform.up, out hit,
                CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius)) {
            // Change location
            wheelCentre = hit.point + CorrespondingCollider.transform.up*CorrespondingCollider.radius;
            // On a hit, only x and z follow the contact point, so the model keeps its current
            // height.
            var position = transform.position;
            position.x = wheelCentre.x;
            position.z = wheelCentre.z;
            transform.position = position;
        }
        else
            transform.position = origin - CorrespondingCollider.transform.up*CorrespondingCollider.suspensionDistance;
        // Change angle
        transform.rotation = CorrespondingCollider.transform.rotation*
                             Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
        // Multiplying rpm by 6 turns revolutions per minute into degrees per second, so 100 rpm
        // spins the model 600 degrees each second.
        RotationValue += CorrespondingCollider.rpm*6*Time.deltaTime;
        var CorrespondingGroundHit = default(WheelHit);
        // Check wheel grip, if it's too low, release the smoke
        CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
        if (!(Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) <= 0.5) && SlipPrefab)
            Instantiate(SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity);
    }
}
