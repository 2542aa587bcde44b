/*
 * When a collider tagged "Player" enters this trigger, it shows the level-complete panel for
 * levels up to 9, or the game-complete panel beyond that. Either way it stops the camera's music,
 * plays the completion sound and freezes time.
 */
using UnityEngine;

public class OnTriggerEnterf : MonoBehaviour {

	private SoundManager soundManager;
	public GameObject GamePlayCamera;
	public GameObject LevelCompletion;
	public GameObject GameCompletion;
	// Use this for initialization
	void Start () {
		soundManager = GamePlayCamera.GetComponent<SoundManager>();
	}
	
	void OnTriggerEnter(Collider other) {
		
		if(other.tag== "Player")
		{
			if(LevelNoPassing.SelectedLevel <= 9)
			{
				LevelCompletion.SetActive(true);
				GamePlayCamera.GetComponent<AudioSource>().Stop();
				soundManager.OnLevelComplete();
				Time.timeScale = 0;
				// Progress advances only when this level is the newest unlocked one, e.g.
				// SelectedLevel 3 with Unlock 2 becomes Unlock 3.
				if ((LevelNoPassing.SelectedLevel - 1) == PlayerPrefs.GetInt ("Unlock")) {
					PlayerPrefs.SetInt ("Unlock", PlayerPrefs.GetInt("Unlock")+1);
				}
			}
			else
			{
				GameCompletion.SetActive(true);
				GamePlayCamera.GetComponent<AudioSource>().Stop();
				soundManager.OnLevelComplete();
				Time.timeScale = 0;
			}


		}
	}
}
