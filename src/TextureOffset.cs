/*
 * Scrolls the material's main texture along x by an offset equal to game time multiplied by
 * scrollSpeed.
 */
using UnityEngine;

public class TextureOffset : MonoBehaviour {
    public Renderer rend;            
    public float scrollSpeed = 0.5f;
      public float scrollSpeed2 = 0.5f;

    void Start ()
	 	{
	    rend = GetComponent<Renderer>();
	}
	void Update () 
	{
	    float offset = Time.time * scrollSpeed;
	    rend.material.mainTextureOffset = new Vector2(offset, 0);
	}
}
