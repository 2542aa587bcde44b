/*
 * Plays CollisionClip through Source whenever this object collides with anything not tagged
 * Player.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {
    public AudioSource Source;
    public AudioClip CollisionClip;

    GameObject objecta;
    void Start()
    {
        // Throws NullReferenceException if no object is named MainCamera.
        GameObject.Find("MainCamera").GetComponent<AudioSource>().playOnAwake = false;
    }
    void OnCollisionEnter (Collision collision)
    {
        if (collision.collider.tag != "Player") 
        {    
            Source.PlayOneShot(CollisionClip);
        }
   }

}
