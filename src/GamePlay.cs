/*
 * Sets up a gameplay scene. On Start it places the player at a spawn point chosen by the saved
 * "Level" preference, subscribes to collision and button events, caches audio sources and shows
 * the tutorial on first run. Pause and resume flip the shared gamePaused flag and the static
 * time_chek, and switch the joystick, HUD and health bar off or on together. One button switches
 * to a second camera and plays a gorilla attack, then a 2.7-second coroutine restores control.
 * Collision events from RayCollision play a hit sound, and OnDisable unsubscribes the handler.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour {
	
	public GameObject player;
	public GameObject goat;
	public GameObject scoreObject;
	public GameObject timeObject;
	public GameObject joyStick;
	public GameObject pauseButton;
	public GameObject pauseDialouge;
	public GameObject tutorialDialouge;
	public GameObject camera;
	public GameObject healtheslider;
	public GameObject attackButton;
	
	public GameObject restartButton;
	public GameObject resumeButton;
	public GameObject mainMenuButton;
	
	public AudioClip wolfHitSound;
	public AudioClip hipoSound;
	public AudioClip wolfSound;
	public AudioClip beerSound;
	public AudioClip deerSound;
	public AudioClip GorrilaSound;
	public AudioClip huntersound;
	public AudioClip buttonsound;
	public AudioClip woodHit;
	public AudioClip lionSound;
	public AudioClip zebraSound;
	public AudioClip pantherSound;
	
	private AudioSource mainAudioSource;
	private AudioSource secondaryAudioSource;
	private bool gamePaused;

	public GameObject[] Pos_array;
	/// <summary>
	/// Static, so other scripts can read it. It is 1 while the pause dialog is up and 0 after Start
	/// or resume.
	/// </summary>
	public static int time_chek;
	public GameObject BeetAnimationButton;
	public GameObject GorrilaObject;
	public Camera MainCam;
	public Camera cam2;
	
	void Start () {

		AdNetwork.Instance.hideBanner();

		Constants.AttackCheck = false;

		// PlayerPrefs.GetInt returns 0 when "Level" was never saved, so the first spawn point is
		// used. A value at or past Pos_array.Length throws IndexOutOfRangeException.
		int levelPosition = PlayerPrefs.GetInt("Level");
		Debug.Log ("loading game play for level:" + levelPosition);

		player.transform.position = Pos_array [levelPosition].transform.position;

		Constants.playerlife = false;
		time_chek = 0;
		// This subscribes to a static event. OnDisable removes the handler, so a reloaded scene
		// does not keep calling a destroyed instance.
		RayCollision.AnimalCollisionWithObjectType_ += AnimalCollidedWithObjectType;
		pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += pauseButtonAction;
		// The camera's AudioSource plays the hit sounds. Both the camera and the goat must carry
		// an AudioSource, or these fields are null.
		mainAudioSource = camera.GetComponent<AudioSource>();
		secondaryAudioSource = goat.GetComponent<AudioSource>();
		restartButton.GetComponent<DialogButton>().TouchDown_Click_Event += restartButtonAction;
		resumeButton.GetComponent<DialogButton>().TouchDown_Click_Event += resumeButtonAction;
		mainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += mainMenuButtonAction;
		BeetAnimationButton.GetComponent<DialogButton> ().TouchDown_Click_Event += BeetAnimationButtonAction;
		// Runs after all subscriptions. On first run it hides the health slider and attack button
		// until a resume shows them again.
		checkTutorialOnGamePlayStart();


	}
	// animation button function
	IEnumerator AnimationButtonDelay()
	{
		// After 2.7 seconds this undoes every change made by BeetAnimationButtonAction: the main
		// camera is back, and the Gorrila script and the button are enabled again.
		yield return new WaitForSeconds (2.7f);
		MainCam.enabled = true;
		cam2.enabled = false;
		GorrilaObject.GetComponentInParent<Gorrila>().enabled = true;
		BeetAnimationButton.GetComponent<DialogButton>().enabled = true;
	}

	private void BeetAnimationButtonAction (GameObject obj)
	{
		MainCam.enabled = false;
		cam2.enabled = true;
		// Disabling the Gorrila script stops its joystick movement and enemy checks while cam2
		// shows the attack.
		GorrilaObject.GetComponentInParent<Gorrila>().enabled = false;
		GorrilaObject.animation.PlayQueued ("Attack Head Left", QueueMode.PlayNow,PlayMode.StopAll);// play attack animation
		StartCoroutine (AnimationButtonDelay ());
		BeetAnimationButton.GetComponent<DialogButton>().enabled = false; // disable button so that player cant use it in meantime the other animation is playing
	}
	
	// type of object the goat collided with
	private enum CollisionObjectType :int{
		livingObjects,
		poles,
		fences,
		vehicals,
		animals
	}
	
	void Update () {
		
	}

	public void AnimalCollidedWithObjectType(GameObject collisionObject)
	{
		// Reads the parent's tag, so a collisionObject with no parent throws
		// NullReferenceException.
		Debug.Log("Game Play Goat Collision with object :"+collisionObject.transform.parent.tag);

		mainAudioSource.clip  = wolfHitSound;
		// PlayOneShot lets several hit sounds overlap on the one camera source.
		mainAudioSource.PlayOneShot(wolfHitSound);
	}
	
	private void checkTutorialOnGamePlayStart()
	{
		// Any stored value other than 1 counts as a first run, including the default 0 when the
		// key is absent.
		if(PlayerPrefs.GetInt("tutorial") != 1)
		{
			tutorialDialouge.SetActive(true);
			// The dialog is destroyed after 5 seconds rather than hidden, so it cannot reappear in
			// this scene.
			Destroy(tutorialDialouge,5f);
			healtheslider.SetActive(false);
			attackButton.SetActive(false);			
			// Saved at once, so the tutorial counts as seen even if the app quits right after.
			PlayerPrefs.SetInt("tutorial",1);
			PlayerPrefs.Save();
		}
	}
	
	private void pauseButtonAction( GameObject obj)
	{
		Debug.Log(" pause diadasdf  fdgrf");
		// Acts as a toggle. resumeButtonAction also routes here and passes null, which works
		// because obj is never read.
		if(gamePaused){
			GorrilaObject.audio.PlayOneShot(buttonsound); 
			resumeGame();
		}else{
			pauseGame();
		}
	}
	
	private void pauseGame()
	{AdNetwork.Instance.requestAdmobInterstitial();
		GorrilaObject.audio.Stop ();
		// Pausing happens only when Objectives.objective_chek is 1. Otherwise only the gorilla
		// audio stops, gamePaused stays false, and the next press tries to pause again.
		if(Objectives.objective_chek == 1){
		time_chek = 1;
		JoyStick js = joyStick.GetComponent<JoyStick>();
		js.joystickEnabled = false;
		pauseDialouge.SetActive(true);
		gamePaused = true;
		// The pause button is hidden, so resuming goes through the dialog's resume button.
		pauseButton.SetActive(false);
		healtheslider.SetActive(false);
		attackButton.SetActive(false);
		// Looks up "Bar2" by name on every call. If no active object has that name, this throws
		// NullReferenceException.
		GameObject.Find("Bar2").GetComponent<HealthBar>().enabled = false;
		}
		Debug.Log("pauseadd");
	}
	
	private void resumeGame()
	{
		// Play starts the clip from the beginning, because pauseGame used Stop.
		GorrilaObject.audio.Play();
		time_chek = 0;
		JoyStick js = joyStick.GetComponent<JoyStick>();
		js.joystickEnabled = true;
		pauseDialouge.SetActive(false);
		gamePaused = false;
		pauseButton.SetActive(true);
		// Shows the HUD unconditionally, including the slider and attack button hidden by the
		// first-run tutorial.
		healtheslider.SetActive(true);
		attackButton.SetActive(true);
		GameObject.Find("Bar2").GetComponent<HealthBar>().enabled = true;
	}
	
	private CollisionObjectType getObjectType(GameObject checkObject)
	{
		// Any tag not listed falls back to poles. For example, parent tag "wolf" gives animals and
		// "container" also gives animals, but an unknown tag gives poles.
		CollisionObjectType collisionObjectType = CollisionObjectType.poles;
		
		switch(checkObject.transform.parent.tag)
		{
		case "Poles":
			collisionObjectType = CollisionObjectType.poles;
			break;
		case "Fence":
			collisionObjectType = CollisionObjectType.fences;
			break;
		case "Living":
			collisionObjectType = CollisionObjectType.livingObjects;
			break;
		case "Vehicals":
			collisionObjectType = CollisionObjectType.vehicals;
			break;
		case "animal":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "horse":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "cow":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "elephant":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "lion":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "goat":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "container":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "deer":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "beer":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "hipo":
			collisionObjectType = CollisionObjectType.animals;
			break;
		case "wolf":	
			collisionObjectType = CollisionObjectType.animals;		
			break;	
		default:
			break;	
		}
		return collisionObjectType;
	}
	
	private int getScore()
	{
		// Reads the field fresh from ScoreScript on every call.
		return scoreObject.GetComponent<ScoreScript>().score;
	}
	
	private AudioClip returnClipForCollisionObject(GameObject obj)
	{
		// Matches the object's exact, case-sensitive name. "LION" gives lionSound, but "Lion" or
		// any name not listed returns null.
		AudioClip clip = null;
		switch(obj.transform.name)
		{
		case("Deer"):
			clip = deerSound;			
			break;
		case "Wolf":
			clip = wolfSound;
			break;
		case "HIPPOPOTAMUS":
			clip = hipoSound;
			break;
		case"Coffin_Box":
		clip = woodHit;
		break;
		case"BEAR":
		clip = beerSound;
		break;
		case "LION":
			clip = lionSound;
			Debug.Log("lioooooooooooooooooooooooooooooo");
			break;
		case "ZEBRA":
		// Stacked case labels let ZEBRA and Fox share zebraSound.
		case "Fox":
			clip = zebraSound;
			break;
		case "panther":
		case "cheetahh":
			clip = pantherSound;
			break;
		case "GOAT":
			clip = wolfHitSound;
			break;
		case "Gorilla2":
		case "Gorilla3":
			clip = GorrilaSound;
			break;

		}
		return clip;
	}


	private void restartButtonAction( GameObject obj)
	{
		// Reloads the scene by name, so Start runs again and re-reads "Level".
		Application.LoadLevel("GamePlay");
	}
	
	private void resumeButtonAction( GameObject obj)
	{
		pauseButtonAction(null);
	}
	
	private void mainMenuButtonAction(GameObject obj)
	{

		// Start hid the banner for gameplay, so it is shown again before leaving for the menu.
		AdNetwork.Instance.showBanner();
		Application.LoadLevel("Mainmenu2");

	}

	void OnDisable()
	{
		RayCollision.AnimalCollisionWithObjectType_ -= AnimalCollidedWithObjectType;
	}

	
}
