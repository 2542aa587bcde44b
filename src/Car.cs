/*
 * Moves the object from arrow keys. Key events set two flags. While a flag is set, FixedUpdate
 * adds or subtracts power from xspeep and burns the same amount of fuel. Each input method then
 * damps xspeep by friction and applies it, either as torque or as a translation stored in the
 * static value.
 */
using UnityEngine;


public class Car : MonoBehaviour {
    public static Vector3 value;
    public float xspeep;
	float power = 5.0F;
    float friction = 0.7f;
    private bool right = false;
    private bool left = false;
    public float fuel = 10000;
	void FixedUpdate () {
	    if (right){
	        xspeep += power;
	        fuel -= power;
	    }
	    if (left){
	        xspeep -= power;
	        fuel -= power;
	    }
	
	}
	
	private void Update () {
        	
        if(Input.GetAxis("Vertical") < 0.0F|| Input.GetAxis("Vertical") > 0.0F){
            VerticalMovement();
        }
	
	    if(Input.GetAxis("Horizontal") < 0.0f || Input.GetAxis("Horizontal") > 0.0F){
		    HorizontalMovement();
	   }
        
	}
   public void HorizontalMovement(){
        if (Input.GetKeyDown("left")){
        	right = true;
            }
    	if (Input.GetKeyUp("left")){
        	right = false;
        	}
    	if (Input.GetKeyDown("right")){
        	left = true;
        	}
    	if (Input.GetKeyUp("right")){
        	left = false;
	}
	// While fuel is below zero, xspeep is zeroed before use, so nothing moves.
	if(fuel < 0){
		xspeep = 0;
	     }
		// Example: 5 added in FixedUpdate becomes 3.5 at the next damping.
		xspeep *= friction;
        Rigidbody rb = GetComponent <Rigidbody>();
        rb.AddTorque(-Vector3.forward * -xspeep);
}
   public void VerticalMovement(){
        if (Input.GetKeyDown("up")){
            right = true;
            }
        if (Input.GetKeyUp("up")){
            right = false;
            }
        if (Input.GetKeyDown("down")){
            left = true;
            }
        if (Input.GetKeyUp("down")){
            left = false;
	    }
	if(fuel < 0){
		xspeep = 0;
        	}
		xspeep *= friction;
        // value is static, so every Car shares the last offset written.
        value = -Vector3.forward * -xspeep;
        transform.Translate(value);

	}}
