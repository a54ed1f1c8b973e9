// The start: plays the engine's part at 60 frames a second.
using System;
using UnityEngine;

static class Scene
{
    static void Main()
    {
        var car = new RotateCar {speed = new Vector3(0, 45, 0)};
        var collider = new WheelCollider {radius = 0.4f, suspensionDistance = 0.3f, steerAngle = 15, rpm = 100, sidewaysSlip = 0.8f};
        collider.transform.position = new Vector3(1, 0.6f, 1.5f);
        var wheel = new WheelAlignment_Script {CorrespondingCollider = collider, SlipPrefab = new GameObject()};
        var camera = new CamAround {target = car.transform};
        // One step of 1/60 s for each of the 180 frames gives three seconds, with a line printed
        // after each second.
        Time.deltaTime = 1/60f;
        car.Start();
        for (var frame = 1; frame <= 180; frame++) {
            car.Update();
            // Car, then wheel, then camera, and LateUpdate last, as in Unity, so the camera runs
            // after the car has turned in that frame.
            wheel.Update();
            camera.LateUpdate();
            // Prints at frames 60, 120 and 180; the smoke count is every GameObject in the scene
            // list less the one made for SlipPrefab.
            if (frame%60 == 0)
                Console.WriteLine($"{frame/60}s: car yaw {car.transform.eulerAngles.y:F1}, wheel {wheel.transform.position} {wheel.transform.eulerAngles}, " +
                    $"camera {camera.transform.position}, smoke {GameObject.FindObjectsOfType<GameObject>().Length - 1}");
        }
    }
}
