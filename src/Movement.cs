/*
 * Turns the rigidbody toward a small fixed yaw while the horizontal axis is nonzero, easing toward
 * it each physics step.
 */
using UnityEngine;


public class Movement : MonoBehaviour
{
    public float turnSmoothing = 5f;   
    public float speedDampTime = 0.1f;                                        
    
    
    private Animator anim;                                                           
    private Rigidbody rigidbody;

    private void Start(){
        rigidbody = GetComponent <Rigidbody>();

    	}
    private void FixedUpdate()
    {
        
        float h = Input.GetAxis("Horizontal") * Time.deltaTime;      
        MovementManagement(h);
    }

    private void MovementManagement(float horizontal)
    {
        if (horizontal != 0f)
            Rotating(horizontal);
    }

    private void Rotating(float horizontal){
	// The argument is overwritten, so its sign does not change the target; with a 0.02 s step the
	// look direction is (0.2, 0, 1).
	horizontal = 10.0f * Time.deltaTime;
	Vector3 trans = new Vector3(horizontal, 0, 1);
	Quaternion newRotation = Quaternion.LookRotation(trans, new Vector3(horizontal,0,0.01f));
	// Example: 5 × 0.02 = 0.1, so each step covers a tenth of the remaining turn.
	Quaternion smoothedRotation = Quaternion.Lerp(rigidbody.rotation, newRotation, turnSmoothing * Time.deltaTime);
	rigidbody.MoveRotation(smoothedRotation);
	}
}
