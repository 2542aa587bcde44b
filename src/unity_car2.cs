/*
 * Drives a wheel-collider car. FixedUpdate applies steering on steering axles, motor torque to all
 * four wheels on motor axles, and brake torque on brake axles while s is held. It then calls
 * MoveTheTyres, which turns the visible wheels under wheels1 to match the colliders under wheels,
 * paired by child index.
 */
using UnityEngine;
using System.Collections.Generic;


public class unity_car2 : MonoBehaviour {
	public List<AxleInfo> axleInfos;
    public float maxMotorTorque;
	public float maxbrakeTorque;
	public float maxSteeringAngle;
	public GameObject wheels;
    public GameObject wheels1;
	/// <summary>
	/// Running roll in degrees for the first two visible wheels, kept across frames because their
	/// rotation is rebuilt each call.
	/// </summary>
	float[] frontRoll = new float[2];

	 // Use this for initialization
	void Start () {
		// Runs once, so example: 2 on a 1500 kg body becomes 3000.
		maxbrakeTorque = maxbrakeTorque * GetComponent<Rigidbody>().mass;
	}
	public void MoveTheTyres(){
 
		if(wheels1 != null){
			for (int i = 0; i < wheels1.transform.childCount; i++) {
				Transform wheel = wheels1.transform.GetChild(i);
				// rpm × 6 converts revolutions per minute into degrees per second, since 360 / 60
				// = 6, and deltaTime turns that into this frame's turn.
				wheel.Rotate(wheels.transform.GetChild(i).GetComponent<WheelCollider>().rpm * 6 * Time.deltaTime, 0f, 0f);
				}
        }
        
		if(wheels1 != null){
			for (int i = 0; i < 2; i++) {
				Transform wheel = wheels1.transform.GetChild(i);
				// Setting localRotation replaces the first loop's turn of the first two children with
				// their roll so far on top of steering.
				frontRoll[i] += wheels.transform.GetChild (i).GetComponent<WheelCollider> ().rpm * 6 * Time.deltaTime;
				wheel.localRotation = Quaternion.Euler (frontRoll[i], wheels.transform.GetChild (i).GetComponent<WheelCollider> ().steerAngle, 0);
			}
		}
	}
	 public void FixedUpdate()
    {
							
        float motor = maxMotorTorque * Input.GetAxis("Vertical");
        float steering = maxSteeringAngle * Input.GetAxis("Horizontal");
        foreach (AxleInfo axleInfo in axleInfos)
        {
				// Steering and motor torque are written only while their axis is nonzero, so
				// releasing the keys leaves the last values on the colliders.
				if(Input.GetAxis("Horizontal") > 0.0f || Input.GetAxis("Horizontal") < 0.0F){
			    	if (axleInfo.steering)
					{
						axleInfo.leftFrontWheel.steerAngle = steering;
						axleInfo.rightFrontWheel.steerAngle = steering;
						
					}
					}	
					if(Input.GetAxis("Vertical") > 0.0F || Input.GetAxis("Vertical") < 0.0F){	
						if (axleInfo.motor)
						{
							axleInfo.leftBackWheel.motorTorque = motor;
							axleInfo.rightBackWheel.motorTorque = motor;
							axleInfo.leftFrontWheel.motorTorque = motor;
							axleInfo.rightFrontWheel.motorTorque = motor;
						}		
				} 
				if (axleInfo.brake)
                     if(Input.GetKey("s")){
					    // Read as held, not as a key event, since a frame may run no physics step.
					    // While s is held, braking also zeroes motor torque.
					    axleInfo.leftBackWheel.brakeTorque = maxbrakeTorque;
						axleInfo.rightBackWheel.brakeTorque = maxbrakeTorque;
						axleInfo.leftFrontWheel.brakeTorque = maxbrakeTorque;
						axleInfo.rightFrontWheel.brakeTorque = maxbrakeTorque;
						axleInfo.leftBackWheel.motorTorque = 0;
						axleInfo.rightBackWheel.motorTorque = 0;
						axleInfo.leftFrontWheel.motorTorque = 0;
						axleInfo.rightFrontWheel.motorTorque = 0;
					}

				if (axleInfo.brake)
                if (!Input.GetKey("s")){
					    axleInfo.leftBackWheel.brakeTorque = 0;
						axleInfo.rightBackWheel.brakeTorque = 0;
						axleInfo.leftFrontWheel.brakeTorque = 0;
						axleInfo.rightFrontWheel.brakeTorque = 0;
				}
					
        }
        MoveTheTyres();

    }
}
