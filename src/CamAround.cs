using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class CamAround : MonoBehaviour
{
    public Transform target;
    private float distance = 5.0f;
    private float heightDamping = 2.0f;
    private float rotationDamping = 3.0f;
    private Vector3 lastPos = Vector3.zero;
    private Vector3 currentVelocity = Vector3.zero;
    private float wantedRotationAngle;
    public float rot = 0;

    public virtual void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target) {
            return;
        }

        var velocity = ((target.position - lastPos)/Time.deltaTime);
        velocity.y = 0;
        lastPos = target.position;
        rot += Time.deltaTime;
        // The angle starts at -45 and drops 30 degrees per second, so the camera circles the
        // target every 12 seconds.
        wantedRotationAngle = -45 - rot*30;
        // Calculate the current rotation angles
        const float wantedHeight = 1.25f;
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;
        currentRotationAngle = wantedRotationAngle;
        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);
        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        var wantedPosition = target.position;
        wantedPosition -= currentRotation*Vector3.forward*distance;
        wantedPosition.y = currentHeight;
        // Easing by deltaTime*10 closes about a sixth of the gap per frame at 60 fps.
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime*10);
        // Always look at the target
        var pos = target.position;
        // Aim at the target's ground point, so the camera tilts down from its height.
        pos.y = 0;
        transform.LookAt(pos);
    }
}
