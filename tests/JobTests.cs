/*
 * Checks the car's spin, the camera's idle and orbit, and the wheel's placement, turn and smoke
 * against the UnityEngine classes under stubs. Each test sets Time.deltaTime itself before the
 * update it checks, since that value is shared by all tests.
 */
using System;
using UnityEngine;
using Xunit;

// Time.deltaTime and the scene list are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void CarStartsWithinOneSecondsTurnThenTurnsBySpeedTimesDeltaTime()
    {
        var car = new RotateCar {speed = new Vector3(0, 45, 0)};
        car.Start();
        var start = car.transform.eulerAngles.y;
        // Start may put the car anywhere up to one second's turn at 45 degrees a second, so only
        // the range is checked.
        Assert.InRange(start, 0, 45);
        Time.deltaTime = 0.5f;
        car.Update();
        // Half a second at 45 degrees a second adds 22.5 degrees; start is at most 45, so no wrap
        // past 360 can occur.
        Assert.Equal(start + 22.5f, car.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void CameraIdlesWithoutTargetThenCirclesIt()
    {
        var camera = new CamAround();
        Time.deltaTime = 0.1f;
        camera.LateUpdate();
        Assert.Equal(0, camera.rot);
        camera.target = new GameObject().transform;
        // At deltaTime 0.1 it goes all the way to angle -48, its height a fifth of the way to 1.25, and
        // looks down at the target's ground point.
        camera.LateUpdate();
        var angle = -48*MathF.PI/180;
        // Compared as two-decimal strings; -5 sin(-48°) and -5 cos(-48°) give about (3.72, 0.25,
        // -3.35).
        Assert.Equal(new Vector3(-5*MathF.Sin(angle), 0.25f, -5*MathF.Cos(angle)).ToString(), camera.transform.position.ToString());
        // Looking from height 0.25 at distance 5 down to the origin is a pitch of atan2(0.25, 5),
        // about 2.86 degrees.
        Assert.Equal(MathF.Atan2(0.25f, 5)*180/MathF.PI, camera.transform.eulerAngles.x, 2);
    }

    [Fact]
    public void WheelSitsOnGroundOrHangsTurnsAndSmokesAboveHalfSlip()
    {
        var collider = new WheelCollider {radius = 0.4f, suspensionDistance = 0.3f, steerAngle = 20, rpm = 100};
        collider.transform.position = new Vector3(1, 0.6f, 2);
        var wheel = new WheelAlignment_Script {CorrespondingCollider = collider, SlipPrefab = new GameObject()};
        // At rpm 100 this step is 600 degrees a second times 0.25, the 150 degrees per update
        // counted below.
        Time.deltaTime = 0.25f;
        // Slip 0.6 and -0.6 each add one GameObject and 0.5 adds none, so the slip's size is
        // tested and only values above 0.5 smoke.
        foreach (var (slip, puffs) in new[] {(0.6f, 1), (-0.6f, 1), (0.5f, 0)}) {
            collider.sidewaysSlip = slip;
            var before = GameObject.FindObjectsOfType<GameObject>().Length;
            wheel.Update();
            Assert.Equal(before + puffs, GameObject.FindObjectsOfType<GameObject>().Length);
        }
        // From height 0.6 the downward ray of length 0.3 + 0.4 reaches the ground, so the wheel
        // sits at the hit point.
        Assert.Equal("(1.00, 0.00, 2.00)", wheel.transform.position.ToString());
        // Steered, and spun the 2*150 degrees of the first two updates.
        Assert.Equal("(300.00, 20.00, 0.00)", wheel.transform.eulerAngles.ToString());
        collider.transform.position = new Vector3(1, 2, 2);
        wheel.Update();
        // From height 2 the 0.7 ray misses, and the wheel hangs the suspension distance below: 2 -
        // 0.3 = 1.7.
        Assert.Equal("(1.00, 1.70, 2.00)", wheel.transform.position.ToString());
    }
}
