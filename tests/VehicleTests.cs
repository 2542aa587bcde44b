/*
 * Drives each vehicle in a scene picked by Drive(n), whose result exposes the vehicle objects.
 * Axis values and key presses are fed through Input, and Engine.Frame or Frames advances time. The
 * tests read back wheel collider torque and steering, rigidbody rotation, transforms, and fuel.
 * Expected numbers such as 400, 30, 1500 and 10 are tied to the current vehicle settings.
 */
using UnityEngine;
using Xunit;

public class VehicleTests : GameTest
{
    [Fact]
    public void CarMovesAndTurnsOnKeysBurningFuelAndStopsWhenItIsOut()
    {
        GameObject lifter = Drive(2).Lifter;
        Car car = lifter.GetComponent<Car>();
        // The Vertical axis and the up key are both set for the throttle.
        Input.SetAxis("Vertical", 1);
        Input.PressKey("up");
        Frames(3);
        Assert.True(lifter.transform.position.z > 0);
        // Three frames of throttle must bring the fuel below 10000.
        Assert.True(car.fuel < 10000);

        Input.SetAxis("Horizontal", 1);
        Input.PressKey("left");
        Frames(2);
        Assert.True(lifter.GetComponent<Rigidbody>().torque.z > 0);

        // The throttle and steering inputs are still held, so the unchanged position shows that
        // empty fuel alone stops the car.
        car.fuel = -1;
        Vector3 at = lifter.transform.position;
        Frames(2);
        Assert.Equal(at, lifter.transform.position);
    }

    [Fact]
    public void UnityCar2DrivesSteersBrakesOnSAndTurnsTheWheelVisuals()
    {
        unity_car2 truck = Drive(1).MixerTruck.GetComponent<unity_car2>();
        AxleInfo axle = truck.axleInfos[0];
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", 1);
        Engine.Frame();
        Assert.Equal(400, axle.rightBackWheel.motorTorque);
        Assert.Equal(30, axle.leftFrontWheel.steerAngle);

        Input.PressKey("s");
        Engine.Frame();
        // Holding s gives 2 × 1500 = 3000 brake torque and zeroes the motor torque. Releasing s
        // must return the brake to 0 and the motor to 400.
        Assert.Equal(2 * 1500, axle.leftBackWheel.brakeTorque);
        Assert.Equal(0, axle.leftBackWheel.motorTorque);
        Input.ReleaseKey("s");
        Engine.Frame();
        Assert.Equal(0, axle.leftBackWheel.brakeTorque);
        Assert.Equal(400, axle.leftBackWheel.motorTorque);

        // s released on a frame with no physics step (paused) still releases the brake.
        PauseScreen pause = Find<PauseScreen>("ScreenManager");
        Input.PressKey("s");
        Engine.Frame();
        pause.OnPause();
        Input.ReleaseKey("s");
        Engine.Frame();
        pause.OnResume();
        Engine.Frame();
        // After resume the brake must read 0, even though the release happened while paused.
        Assert.Equal(0, axle.leftBackWheel.brakeTorque);

        // A nonzero rpm must rotate the visual at child 2 of wheels1 away from identity.
        axle.leftBackWheel.rpm = 100;
        Engine.Frame();
        Assert.NotEqual(Quaternion.identity, truck.wheels1.transform.GetChild(2).rotation);
    }

    [Fact]
    public void UnityCarSteersTheFrontWheelsAndThrottleTurnsTheBackRightWheel()
    {
        unity_car backhoe = Drive(3).Backhoe.GetComponent<unity_car>();
        Input.SetAxis("Horizontal", 0.5f);
        Engine.Frame();
        // Half steering input gives 10 degrees on both front wheels.
        Assert.Equal(10, backhoe.frontLeft.steerAngle);
        Assert.Equal(10, backhoe.frontRight.steerAngle);
        // Steering alone leaves the back right visual unrotated, and only throttle turns it.
        Assert.Equal(Quaternion.identity, backhoe.backRight.transform.rotation);

        Input.SetAxis("Vertical", 1);
        Engine.Frame();
        Assert.NotEqual(Quaternion.identity, backhoe.backRight.transform.rotation);
    }

    [Fact]
    public void MovementTurnsOnlyWithHorizontalInput()
    {
        Rigidbody body = Drive(4).DumperTruck.GetComponent<Rigidbody>();
        // Two frames with no input must leave the rotation untouched.
        Frames(2);
        Assert.Equal(Quaternion.identity, body.rotation);
        Input.SetAxis("Horizontal", -1);
        Frames(2);
        Assert.NotEqual(Quaternion.identity, body.rotation);
    }

    [Fact]
    public void BeltTurnsUnderThrottleAndTheTrackTextureScrollsWithTime()
    {
        Drive(5);
        Transform belt = Find<Belt>("Belt").transform;
        Frames(2);
        Assert.Equal(Quaternion.identity, belt.rotation);
        // With no throttle the belt stays unrotated, while the track offset still follows
        // Time.time × 0.5.
        Assert.Equal(Time.time * 0.5f, Find<Renderer>("Track").material.mainTextureOffset.x);
        Input.SetAxis("Vertical", 1);
        Engine.Frame();
        Assert.NotEqual(Quaternion.identity, belt.rotation);
    }
}
