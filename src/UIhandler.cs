using UnityEngine;

public class UIhandler : MonoBehaviour
{
    public EVP.VehicleController VC;

    public float steeringInput;

    public void SteerSelection(int selection)
    {
        // 1 is tilt: the device's sideways tilt steers the vehicle.
        if (selection == 1)
        {
            steeringInput = Input.acceleration.x;
            VC.steerInput = steeringInput;
        }
    }
}
