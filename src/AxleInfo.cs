/*
 * Groups four wheel colliders on an axle with flags for motor, steering and braking.
 */
using UnityEngine;

[System.Serializable]
public class AxleInfo
{
    public WheelCollider leftFrontWheel;
    public WheelCollider rightFrontWheel;
    public WheelCollider leftBackWheel;
    public WheelCollider rightBackWheel;
    public bool motor;
    public bool steering;
    public bool brake;
}
