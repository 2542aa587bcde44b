/*
 * Points the EVP camera controller on this object at one entry of targets, chosen by index.
 */
using UnityEngine;
using UnityEngine.UI;


public class FixedTargets : MonoBehaviour
{
    public Transform[] targets;

    public void SetFixedTarget(int i)
    {
        this.GetComponent<EVP.VehicleCameraController>().targetFixedPosition = targets[i].transform;
    }


}
