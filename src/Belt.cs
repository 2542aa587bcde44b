/*
 * Spins this object 10 degrees about its local x axis every frame while the vertical axis reads
 * nonzero.
 */
using UnityEngine;


public class Belt : MonoBehaviour {

	private Transform belt;
	private float rotationspeed =10;
	private void Start () {
	    belt = GetComponent <Transform>();

	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetAxis("Vertical") < 0.0F|| Input.GetAxis("Vertical") > 0.0F){
	        belt.Rotate(-Vector3.left * rotationspeed);
	    }
	}
}
