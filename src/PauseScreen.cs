/*
 * Runs the in-game pause, time-up and control-selection menus. Each handler toggles panels and
 * sets Time.timeScale, using 0 to freeze play and 1 to resume. The chosen control scheme is stored
 * under "SelectedControl" in PlayerPrefs. Start finds the Timer, MainCamera and ControlsManager
 * objects by name, so OnTimeUp depends on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScreen : MonoBehaviour {


	public GameObject pScreen;
	public GameObject TimeUpScreen;
	public GameObject ButtonsLeftRight;
	public GameObject Steering;
	public Button Tilt;
	public Button SteeringSelection;
	public Button ButtonsLR;
	private Color color;
	public AudioClip ButtonClicks;
	private Timer2 timer;
	public static GameObject isActiveInHeirarchy=null;
	public static bool temp;
	private SoundManager soundmanager;
	private UIhandler uihandler;


	// Use this for initialization
	void Start () {
		timer = GameObject.Find ("Timer").GetComponent <Timer2> ();
		soundmanager = GameObject.Find ("MainCamera").GetComponent<SoundManager> ();
		uihandler = GameObject.Find ("ControlsManager").GetComponent<UIhandler> ();
		Debug.Log ("GamePlay Scene,Pause Screen ,Start Method");
	}

	public void OnTimeUp(){
		Debug.Log ("in ABC");


		TimeUpScreen.SetActive (true);

		GameObject.Find ("MainCamera").GetComponent<AudioSource>().Stop();
		soundmanager.OnTimeUp ();
		Time.timeScale = 0;
	}


	public void OnLevelNext()
	{
		// Time is reset before reloading because the completion screen left it at 0; the reloaded
		// scene then reads the incremented SelectedLevel.
		Time.timeScale = 1f;
		LevelNoPassing.SelectedLevel = LevelNoPassing.SelectedLevel + 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void OnRestart()
	{
		Debug.Log ("OnRestart");
		Time.timeScale = 1f;
		TimeUpScreen.SetActive (false);
		Application.LoadLevel (Application.loadedLevel);
	}




	// Update is called once per frame
	void Update () {

		// Disables the button for the scheme already in use so only the other two can be chosen.
		// Tilt is inferred when neither the buttons panel nor the steering panel is active, e.g.
		// Steering active leaves ButtonsLR and Tilt enabled.
		if (ButtonsLeftRight.activeInHierarchy) {
			ButtonsLR.enabled=false;
			SteeringSelection.enabled = true;
			Tilt.enabled = true;
		} else if (Steering.activeInHierarchy) {
			ButtonsLR.enabled=true;

			SteeringSelection.enabled = false;
			Tilt.enabled = true;
		} else {
			Tilt.enabled = false;
			ButtonsLR.enabled=true;
			SteeringSelection.enabled = true;
		}

	}


	public void OnClickButtonsLeftRight(){
		ButtonsLeftRight.SetActive (true);
		Steering.SetActive (false);
		pScreen.SetActive (false);
		Time.timeScale = 1f;
		PlayerPrefs.SetString ("SelectedControl", "Buttons");
	}

	public void OnClickSteering(){
		ButtonsLeftRight.SetActive (false);
		Steering.SetActive (true);
		pScreen.SetActive (false);
		Time.timeScale = 1f;
		PlayerPrefs.SetString ("SelectedControl", "Steering");

	}

	/// <summary>
	/// Tilt has no panel of its own; hiding both other panels selects it, and Update reads that as
	/// the fallback branch.
	/// </summary>
	public void OnClickTilt(){
		Steering.SetActive (false);
		ButtonsLeftRight.SetActive (false);
		pScreen.SetActive (false);
		Time.timeScale = 1f;
		PlayerPrefs.SetString ("SelectedControl", "Tilt");
	}

	public void OnPause()
	{
		pScreen.SetActive (true);
		Time.timeScale = 0;
	}
	public void OnResume()
	{
		pScreen.SetActive (false);

		Time.timeScale = 1f;
	}

	public void OnBack()
	{
		SceneManager.LoadScene(0);
	}


	public void OnPauseMainMenu()
	{
		SceneManager.LoadScene (0);
	}

	public void OnGameOverScreen(string Links)
	{
		// Links is the string passed by the UI button, and a value matching no case does nothing.
		switch(Links)
		{

		case "Home":
			SceneManager.LoadScene(0);
			break;
		case "RateUs":
			Application.OpenURL(ConsoliAds.Instance.RateUsURL());
			break;
		case "ElectricCar":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.electriccar");
			break;
		case "AnimalAirport":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.animalairport");
			break;
		case "Harvesting":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.harvesting");
			break;

		}

	}

}
