/*
 * Drives a 3D main menu whose buttons are scene objects clicked by raycast, with the active screen
 * chosen by four bool flags. Each frame, Update first re-applies renderer and collider visibility
 * for the current screen, testing main, options, unlocks and game select in that order. It then
 * casts a ray on left-button release and acts on the name of the hit collider. Mute and hand
 * choice persist in PlayerPrefs keys that Start reads and clicks toggle. Picking a mode stores its
 * number under "gamemode", and LoadLevel hides the mode buttons, shows the loading logo and loads
 * "Field".
 */
using UnityEngine;

public class MenuGUI : MonoBehaviour 
{

	public AudioClip	click;
	public Texture		quitbuttonTexture;

	public Material		soundoff;	
	public Material		soundon;

	public Transform 	ball1;
	public Transform 	ball2;
	public Transform 	ball3;
	
	public Transform	Ball1Text;
	public Transform	Ball2Text;
	public Transform	Ball3Text;

	public Material		unlockedMaterial;
	public Material		HandLeft;
	public Material		HandRight;

	//Main Buttons Below
	public Transform	gamecenterbutton;
	public Transform	unlockbutton;
	public Transform	levelbutton;
	public Transform	soundbutton;
	public Transform	loadinglogo;
	public Transform	startbutton;
	public Transform	closebutton;
	public Transform	optionsbutton;
	
	//Level Select buttons below
	public Transform	knockdownbutton;
	public Transform	bullseyebutton;
	public Transform	hitpostbutton;
	public Transform	normalbutton;	
	public Transform	handbutton;

	/// <summary>
	/// Screen flags. Update tests showmain first, so it wins over the others. Any switch to another
	/// screen must clear showmain as well as set the target flag.
	/// </summary>
	bool gameselect = false;
	bool options = false;
	bool unlocks = false;

	bool showmain = true;

	/// <summary>
	/// Reused for every click, so no ray or hit is allocated per frame.
	/// </summary>
	Ray myray = new Ray();
	RaycastHit myhit = new RaycastHit();
	
	// Use this for initialization
	void Start () 
	{
		// Game time runs 1.7 times faster than real time, which scales Time.deltaTime. A ball
		// turning 50 degrees per second of game time therefore turns 85 degrees per real second.
		Time.timeScale = 1.7f;
		
		// A stored "sound" of 1 means muted. An unset key reads 0, so sound starts on.
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			audio.mute = true;
			soundbutton.renderer.material = soundoff;
		}
		
		// A "hand" of 1 selects the left-hand material. With 0 or an unset key, the button keeps
		// the material it already has.
		if (PlayerPrefs.GetInt("hand") == 1)
		{
			handbutton.renderer.material = HandLeft;
		}
		
		// The result is only logged. The options screen polls Social.localUser.authenticated each
		// frame to decide whether gamecenterbutton appears.
		Social.localUser.Authenticate(HandleAuthenticated);
	}
	
	private void HandleAuthenticated(bool success)
	{
		Debug.Log("*** Game Center Login: success = " + success);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Visibility is rewritten every frame, not on transitions, so each screen block must set
		// every object it relies on. Disabling a collider also keeps the click raycast from
		// hitting that button.
		if (showmain == true)
		{
			// Escape quits from the main screen. On every other screen it returns to main.
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				Application.Quit();
			}
		
			//Level Text
			Ball1Text.renderer.enabled = false;
			Ball2Text.renderer.enabled = false;
			Ball3Text.renderer.enabled = false;
		
			//Main Buttons
			unlockbutton.renderer.enabled = true;
			unlockbutton.collider.enabled = true;
			
			gamecenterbutton.renderer.enabled = false;
			gamecenterbutton.collider.enabled = false;
			
			soundbutton.renderer.enabled = false;
			soundbutton.collider.enabled = false;
			
			optionsbutton.renderer.enabled = true;
			optionsbutton.collider.enabled = true;
			
			startbutton.renderer.enabled = true;
			startbutton.collider.enabled = true;
			
			closebutton.renderer.enabled = false;
			closebutton.collider.enabled = false;
		
			//Level Buttons
			knockdownbutton.renderer.enabled = false;
			knockdownbutton.collider.enabled = false;
			
			bullseyebutton.renderer.enabled = false;
			bullseyebutton.collider.enabled = false;
			
			hitpostbutton.renderer.enabled = false;
			hitpostbutton.collider.enabled = false;
			
			normalbutton.renderer.enabled = false;
			normalbutton.collider.enabled = false;
			
			handbutton.renderer.enabled = false;
			handbutton.collider.enabled = false;
		
			loadinglogo.renderer.enabled = false;
			
			//UnlockBalls
			ball1.renderer.enabled = false;
			ball2.renderer.enabled = false;
			ball3.renderer.enabled = false;
		}
			
		else if (options == true)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				showmain = true;
				options = false;
			}
			
			unlockbutton.renderer.enabled = false;
			unlockbutton.collider.enabled = false;
			
			// Nothing here hides the button when login has failed. It then keeps the hidden state
			// the main screen gave it.
			if (Social.localUser.authenticated == true)
			{
				gamecenterbutton.renderer.enabled = true;
				gamecenterbutton.collider.enabled = true;
			}
			
			soundbutton.renderer.enabled = true;
			soundbutton.collider.enabled = true;
			
			handbutton.renderer.enabled = true;
			handbutton.collider.enabled = true;
			
			optionsbutton.renderer.enabled = false;
			optionsbutton.collider.enabled = false;
			
			startbutton.renderer.enabled = false;
			startbutton.collider.enabled = false;
			
			closebutton.renderer.enabled = true;
			closebutton.collider.enabled = true;
		}
			
		else if (unlocks == true)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				unlocks = false;
				showmain = true;
			}
			
			ball1.renderer.enabled = true;
			ball2.renderer.enabled = true;
			ball3.renderer.enabled = true;
			
			//Main Buttons
			closebutton.renderer.enabled = true;
			closebutton.collider.enabled = true;
			
			unlockbutton.renderer.enabled = false;
			unlockbutton.collider.enabled = false;
			
			optionsbutton.renderer.enabled = false;
			optionsbutton.collider.enabled = false;
			
			startbutton.renderer.enabled = false;
			startbutton.collider.enabled = false;
		
			// Each ball spins about two axes at 25 or 50 degrees per second of game time.
			ball1.transform.Rotate(Vector3.left * Time.deltaTime * 50);
			ball1.transform.Rotate(Vector3.up * Time.deltaTime * 25);
		
			ball2.transform.Rotate(Vector3.left * Time.deltaTime * 25);
			ball2.transform.Rotate(Vector3.up * Time.deltaTime * 50);
			
			ball3.transform.Rotate(Vector3.left * Time.deltaTime * 50);
			ball3.transform.Rotate(Vector3.up * Time.deltaTime * 25);
			
			//Level Text
			Ball1Text.renderer.enabled = true;
			Ball2Text.renderer.enabled = true;
			
			// "ballunlock" 0 hides the third label. 1 marks the second label unlocked and shows
			// the third. 2 marks both unlocked. Any other value changes neither label's material,
			// and the third label keeps the hidden state the main screen set.
			if (PlayerPrefs.GetInt("ballunlock") == 0)
			{
				Ball3Text.renderer.enabled = false;
			}
			
			if (PlayerPrefs.GetInt("ballunlock") == 1)
			{
				Ball2Text.renderer.material = unlockedMaterial;
				Ball3Text.renderer.enabled = true;
			}
			
			if (PlayerPrefs.GetInt("ballunlock") == 2)
			{
				Ball2Text.renderer.material = unlockedMaterial;
				Ball3Text.renderer.enabled = true;
				Ball3Text.renderer.material = unlockedMaterial;
			}
		}
			
		else if (gameselect == true)
		{	
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				gameselect = false;
				showmain = true;
			}
			
			unlockbutton.renderer.enabled = false;
			unlockbutton.collider.enabled = false;
			
			gamecenterbutton.renderer.enabled = false;
			gamecenterbutton.collider.enabled = false;
			
			optionsbutton.renderer.enabled = false;
			optionsbutton.collider.enabled = false;
			
			startbutton.renderer.enabled = false;
			startbutton.collider.enabled = false;
		
			knockdownbutton.renderer.enabled = true;
			knockdownbutton.collider.enabled = true;
			
			bullseyebutton.renderer.enabled = true;
			bullseyebutton.collider.enabled = true;
			
			hitpostbutton.renderer.enabled = true;
			hitpostbutton.collider.enabled = true;
			
			normalbutton.renderer.enabled = true;
			normalbutton.collider.enabled = true;
			
		}
		
		//Button Raycast Controls
		if (Input.GetMouseButtonUp(0))
		{
			
			// All screens share this click handling. The ray runs from the main camera through the
			// cursor, and the first collider hit is matched by its GameObject name, so renaming a
			// button object in the scene silently breaks its handler. The click sound plays for
			// any hit.
			myray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(myray, out myhit))
			{
				audio.PlayOneShot(click);
				
				if (myhit.collider.name == "OptionsButton")
				{
					options = true;
					showmain = false;
				}
				
				if (myhit.collider.name == "StartButton")
				{
					showmain = false;
					gameselect = true;
				}
				
				if (myhit.collider.name == "UnlocksButton")
				{
					showmain = false;
					unlocks = true;
				}
				
				// Returns to main from either options or unlocks by clearing both flags.
				if (myhit.collider.name == "CloseButton")
				{
					showmain = true;
					options = false;
					if (unlocks == true)
					{
						unlocks = false;
					}
				}
				
				if (myhit.collider.name == "Knockdownbutton")
				{
					// Mode numbers stored under "gamemode" are: knockdown 3, bullseye 2, hit post
					// 1, normal 0.
					PlayerPrefs.SetInt("gamemode",3);
					gameselect = false;
					LoadLevel();
				}
				
				if (myhit.collider.name == "BullseyeButton")
				{
					PlayerPrefs.SetInt("gamemode",2);
					gameselect = false;
					LoadLevel();
				}
				
				if (myhit.collider.name == "HitPostButton")
				{
					PlayerPrefs.SetInt("gamemode",1);
					gameselect = false;
					LoadLevel();
				}
				
				if (myhit.collider.name == "NormalButton")
				{
					PlayerPrefs.SetInt("gamemode",0);
					gameselect = false;
					LoadLevel();
				}
				
				if (myhit.collider.name == "LeaderBoards")
				{
					Social.ShowLeaderboardUI();
				}
				
				if (myhit.collider.name == "Sound")
				{
					// Toggles mute, the button material and the stored flag together, so the next
					// Start restores the same state.
					if (PlayerPrefs.GetInt("sound") == 1) //sound is off so turn on
					{
						audio.mute = false;
						soundbutton.renderer.material = soundon;
						PlayerPrefs.SetInt("sound",0);
					}
					else if (PlayerPrefs.GetInt("sound") == 0) //sound is on so turn off
					{
						audio.mute = true;
						soundbutton.renderer.material = soundoff;
						PlayerPrefs.SetInt("sound",1);
					}
				}
				
				if (myhit.collider.name == "HandButton")
				{
					// Flips between right (0) and left (1), keeping the material and the stored
					// value in step.
					if (PlayerPrefs.GetInt("hand") == 1)
					{
						handbutton.renderer.material = HandRight;
						PlayerPrefs.SetInt("hand",0);
					}
					else if (PlayerPrefs.GetInt("hand") == 0)
					{
						handbutton.renderer.material = HandLeft;
						PlayerPrefs.SetInt("hand",1);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The caller clears gameselect first, and showmain is already false. With no Update block
	/// still enabling the mode buttons, the hiding done here and the loading logo stay in place
	/// while "Field" loads.
	/// </summary>
	private void LoadLevel()
	{
		knockdownbutton.renderer.enabled = false;
		knockdownbutton.collider.enabled = false;
			
		bullseyebutton.renderer.enabled = false;
		bullseyebutton.collider.enabled = false;
		
		hitpostbutton.renderer.enabled = false;
		hitpostbutton.collider.enabled = false;
		
		normalbutton.renderer.enabled = false;
		normalbutton.collider.enabled = false;
		
		loadinglogo.renderer.enabled = true;
		
		Application.LoadLevel("Field");
	}
}
