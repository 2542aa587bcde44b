/*
 * Steers both front wheel colliders from the horizontal axis. While the vertical axis is nonzero,
 * it also swings the back-right wheel's transform half a turn about world z through the origin.
 */
using UnityEngine;

public class unity_car : MonoBehaviour {
    public WheelCollider frontLeft;
    public WheelCollider frontRight;
    public WheelCollider backLeft;
    public WheelCollider backRight;
    public int speed = 1;
    public int turning = 20;
    public int freio = 20;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetAxis("Vertical") > 0.0F || Input.GetAxis("Vertical") < 0.0F){
            backRight.transform.RotateAround(new Vector3 (0, 0, 0),new Vector3(0,0,1), 180);
            
        }

        
        // Example: with turning 20, an axis value of -1 gives -20 degrees.
        frontLeft.steerAngle = Input.GetAxis("Horizontal") * turning;      
        frontRight.steerAngle = Input.GetAxis("Horizontal") * turning;
       
	}
}
