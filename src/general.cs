using UnityEngine;
using UnityEngine.SocialPlatforms;

public class general : MonoBehaviour {
    public Animation playerAmim;
    public Projector ballShadow;
    public Transform goal,brick,thecamera,scorezone,knock1,knock2,knock3,knock4,knock5,knock6,knock7,knock8,flash,flash2;
    private float flashtime;
    public Transform man;
    public TextMesh tron;
    public Transform scoretarget;
    public Material ball1material, ball2material, ball3material;
    public AudioClip BallKickSound,Cheer1,Cheer2,Highscore,Hitpost,bullseyesound,bullhitsound,rocksound,niceshot1,niceshot2,niceshot3,niceshot4;
    public Texture highScoreTexture,bullseyeTexture,bullseyeEndTexture,btnTexture,lookTexture,gametitleTexture;
    public GUISkin guiSkin;
    public Texture windleftTexture,windrightTexture;
    public ParticleEmitter fire;
    public GameObject placemarker,hitmarker1, hitmarker2,hitmarker3;
    public Transform girder;
    private float dist ,lookTimer;
    public float smoothTime = 0.3f;
    private float damping = 4.0f;
    private Rect menuscreenaspect,screenaspect;
    private float touchVelocity = 0.0f;
    private float bullseyeTimer = 60;
    private float restartTimer;
    private bool muted=false;
    private float initialSwipeSpeed = 13.125f; //17.5f / 100f * 75f;
    private bool newhighscore,bullseye;
    private Quaternion rotation;
    private Vector3 dir;
    private float hand;
    private float windvalue;
    private float winddifficulty;
    private string windvaluegui;
    private float posZ,posZ2;
    private int currentscore;
    private float timer;
    private float timersincekick;
    private bool shotscored;
    private float posX = 63.45f;
    private bool onscreenbuttons=true;
    private bool mainmenu,bullseyeEnd;
    private int highscoreint;
    private string gamemode;
    private bool bullseyeMenuEnd=false;
    private Vector2 startPos;
    private float swipeDist,swipeX,swipeY,swipeZoneX,swipeZoneY;
    private float swipeDistgui,swipeSpeedgui;
    private string targetforpoints;
    private bool walldown;
    private bool currenthighscore;
    private string leaderboard;
    private Rect swipedatagui;
    public float minSwipeDistance = 6f;

    void OnCollisionEnter(Collision collision){
	//disable constant force
	if (timersincekick>1.5){
		if (GetComponent<Rigidbody>().constantForce.enabled==true){
		GetComponent<Rigidbody>().constantForce.enabled=false;
		}
	}
	//setup for the hit post
	if ((collision.gameObject.name=="Post L")||(collision.gameObject.name=="Post R")||(collision.gameObject.name=="Post Cross")||(collision.gameObject.name=="girder")){
		audio.PlayOneShot(Hitpost); //play the hit post sound
		if (gamemode=="HitPost"){
			currentscore++; //add the score
			// Setting shotscored here also stops PlaceBall from resetting the score for this shot.
			// In HitPost, each later post contact before the reset still adds a point.
			shotscored=true;//stop it being scored again so no low bounce balls hit the floor to gain points
			if (Random.value>0.5f){
				audio.PlayOneShot(Cheer1); //get a random cheer
			} else {
			audio.PlayOneShot(Cheer2);//get a random cheer
			}
			score(); //run the score method which inclides reward scripting
		}
	}
	//setup for the post knockdown
	if ((collision.gameObject.name=="brick1")||(collision.gameObject.name=="brick2")||(collision.gameObject.name=="brick3")||(collision.gameObject.name=="brick4")||(collision.gameObject.name=="brick5")||(collision.gameObject.name=="brick6")||(collision.gameObject.name=="brick7")||(collision.gameObject.name=="brick8")){
		if (gamemode=="KnockDown"){
			audio.PlayOneShot(rocksound); //play the brick sound
			shotscored=true; //stop it scoring again and anouncing cheers and stuff
		}
	}
}

void OnTriggerEnter (Collider other) {
	//if the gamemode is set to normal
	if (gamemode=="Normal"){
		if (shotscored==false){
		Instantiate(placemarker, transform.position, placemarker.transform.rotation); //put placemarker to record field goal
		if (Random.value>0.5f){
		audio.PlayOneShot(Cheer1); //get a random cheer
		} else {
		audio.PlayOneShot(Cheer2);//get a random cheer
		}
			currentscore++; //add the score
			score(); //score funtion which includes rewards and other bits
			shotscored=true; //stop it being scored again so no low bounce balls hit the floor to gain points
		}
	}
	//if the gamemode is set to bullseye
	else if (gamemode=="Bullseye"){
		if (shotscored==false){
			//get the distance of the ball from the center of the target
			float theDist = Vector2.Distance(transform.position,other.transform.position);
			//if its within bullseye range give 3 points and play perfect shot audio
			if (theDist <=2.75f){
				audio.PlayOneShot(bullhitsound); //play bullseye audio
				currentscore+=3; //add 3 points
				bullseye=true; //run the animation sequence
				Instantiate(hitmarker3, new Vector3 (transform.position.x,transform.position.y,transform.position.z-0.8f), placemarker.transform.rotation); //place the bullseye target
			}
			//if its withing hitzone range give 2 points
			else if (theDist <=6.2f){
				currentscore+=2; //add 2 points
				Instantiate(hitmarker2, new Vector3 (transform.position.x,transform.position.y,transform.position.z-0.8f), placemarker.transform.rotation); //place the target
			}
			//if in hit outer get one point
			else if (theDist <=9.75f){
				currentscore++; //add a point
				Instantiate(hitmarker1, new Vector3 (transform.position.x,transform.position.y,transform.position.z-0.8f), placemarker.transform.rotation); //place the target
			}
			// The three ring tests above share the 9.75 outer limit. This block plays the sound
			// and scores for any ring hit, but a miss outside 9.75 leaves shotscored false.
			if (theDist <=9.75f){
				audio.PlayOneShot(bullseyesound); //play the bullseye sound wether its within 1 point range or not
				score(); //score funtion
				shotscored=true; //stop bullseye from giving more points when bounced etc
			}
		}
		
	}
}



void buildwall(){
	knock1.rigidbody.Sleep();
	knock2.rigidbody.Sleep();
	knock3.rigidbody.Sleep();
	knock4.rigidbody.Sleep();
	knock5.rigidbody.Sleep();
	knock6.rigidbody.Sleep();
	knock7.rigidbody.Sleep();
	knock8.rigidbody.Sleep();
	knock1.position = new Vector3 (-5.163785f,22.39495f,142.8486f);
    knock1.eulerAngles = new Vector3(0,0,0);
    knock2.position = new Vector3 (5.048195f,22.39495f,142.8486f);
    knock2.eulerAngles = new Vector3(0,0,0);
    knock3.position = new Vector3 (-0.6169245f,26.37473f,142.8486f);
    knock3.eulerAngles = new Vector3(0,0,0);
    knock4.position = new Vector3 (-7.273057f,28.37465f,142.8486f);
    knock4.eulerAngles = new Vector3(0,0,90);
    knock5.position = new Vector3 (1.278849f,30.35418f,142.8486f);
    knock5.eulerAngles = new Vector3(0,0,0);
    knock6.position = new Vector3 (-4.592444f,34.35138f,142.8486f);
    knock6.eulerAngles = new Vector3(0,0,0);
    knock7.position = new Vector3 (7.520647f,28.37501f,142.8486f);
    knock7.eulerAngles = new Vector3(0,0,90);
    knock8.position = new Vector3 (4.50968f,34.35138f,142.8486f);
    knock8.eulerAngles = new Vector3(0,0,0);
    // walldown is set only by the all-bricks-fallen check in Update. The reset from PlaceBall
    // leaves it false, so rebuilding after a miss gives no point.
    if (walldown==true){
	    audio.PlayOneShot(Random.value>0.5f ? Cheer1 : Cheer2);
	    currentscore++; //add the score
		score(); //run the score method which inclides reward scripting
	    walldown=false;
	}
	
}

void score(){
	//rewards
	if ((gamemode=="Normal")&&(currentscore==30)){
		if (PlayerPrefs.GetInt("ballunlock")==0){
			PlayerPrefs.SetInt("ballunlock",1);
			transform.renderer.material = ball2material;
		}
	}
	if ((gamemode=="Bullseye")&&(currentscore==25)){
		if (PlayerPrefs.GetInt("ballunlock")==1){
			PlayerPrefs.SetInt("ballunlock",2);
			transform.renderer.material = ball3material;
		}
	}

	tron.text = "GOAL!";//knockdown as well as field goal
	// Equalling the best score starts the fire effect and the announcer. In Bullseye, coming
	// within 1 to 3 of the best does the same, since one shot can jump 3 points.
	if ((currentscore==highscoreint)&&(currentscore!=0)){
	    fire.emit=true;
	    thecamera.audio.enabled=true;
	} else if ((gamemode=="Bullseye")&&(currentscore!=0)&&(currentscore>=highscoreint-3)&&(currentscore<=highscoreint-1)){
	    	//player gets three points less than highscore title
		fire.emit=true;
	    	thecamera.audio.enabled=true;
	} else if (currentscore>highscoreint){
		currenthighscore=true;
		// The "new high score" sound and banner play only when the fire was already on. That means
		// the player tied or neared the old best on an earlier shot in this run.
		if (fire.emit==true){
			audio.PlayOneShot(Highscore);
			newhighscore=true;
		}
		thecamera.audio.enabled=false;
		fire.emit=false;
		if (gamemode=="Normal"){
			PlayerPrefs.SetInt("highscoreEASYfield",currentscore);
		} else if (gamemode=="HitPost"){
			PlayerPrefs.SetInt("highscoreEASYpost",currentscore);
		} else if (gamemode=="Bullseye"){
			PlayerPrefs.SetInt("highscoreEASYbull",currentscore);
		} else if (gamemode=="KnockDown"){
			PlayerPrefs.SetInt("highscoreEASYknock",currentscore);
		}
		ReportScore(currentscore, leaderboard);
		// The high score is saved after every shot that beats the old best, not only at the end of
		// the run.
		highscoreint = currentscore;
	}
}

void Start () {
	// get our ball colour
	if (PlayerPrefs.GetInt("ballunlock")==0){
			transform.renderer.material = ball1material;
	} else if (PlayerPrefs.GetInt("ballunlock")==1){
			transform.renderer.material = ball2material;
	} else if (PlayerPrefs.GetInt("ballunlock")==2){
			transform.renderer.material = ball3material;
	}
	// dist out calc wind velocity etc
	if (PlayerPrefs.GetInt("gamemode")==0){
		gamemode="Normal";
		hand = 1.5f;
		highscoreint = PlayerPrefs.GetInt("highscoreEASYfield");
		leaderboard = "realfieldgoalgkicks";
		posX=40.45f;
		posZ=50;
		posZ2=100;
		winddifficulty=1;
	} else if (PlayerPrefs.GetInt("gamemode")==1){
		winddifficulty=0;
		gamemode="HitPost"; 
		hand = 0;
		highscoreint = PlayerPrefs.GetInt("highscoreEASYpost");
		leaderboard = "realfieldgoalhitpost";
		posX=0;
		posZ=80.300f;
		posZ2=80.300f;
	} else if (PlayerPrefs.GetInt("gamemode")==2){
		winddifficulty=1;
		hand = 1.5f;
		gamemode="Bullseye";
		scorezone.collider.enabled=false;
		scoretarget.collider.enabled=true;
		scoretarget.renderer.enabled=true;
		//enable target instead of disabling hitpost
		highscoreint = PlayerPrefs.GetInt("highscoreEASYbull");
		leaderboard = "realfieldgoalbullseye";
		posX=63.45f;
		posZ=50;
		posZ2=100;
	} else if (PlayerPrefs.GetInt("gamemode")==3){
		winddifficulty=1;
		hand = 0;
		gamemode="KnockDown"; 
		scorezone.collider.enabled=false;
		knock1.collider.enabled=true;
		knock1.renderer.enabled=true;
		knock2.collider.enabled=true;
		knock2.renderer.enabled=true;
		knock3.collider.enabled=true;
		knock3.renderer.enabled=true;
		knock4.collider.enabled=true;
		knock4.renderer.enabled=true;
		knock5.collider.enabled=true;
		knock5.renderer.enabled=true;
		knock6.collider.enabled=true;
		knock6.renderer.enabled=true;
		knock7.collider.enabled=true;
		knock7.renderer.enabled=true;
		knock8.collider.enabled=true;
		knock8.renderer.enabled=true;
		girder.collider.enabled=true;
		girder.renderer.enabled=true;
		highscoreint = PlayerPrefs.GetInt("highscoreEASYknock");
		leaderboard = "realfieldgoalknockdown";
		posX=0;
		posZ=80.300f;
		posZ2=80.300f;
	}
	Instantiate(placemarker, new Vector3 (0, -5, 0), placemarker.transform.rotation); //put placemarker to record field goal
	
	
	
	currentscore=0; //reset the score
	shotscored=false;
	// hand is flipped after the mode sets it, so a mode with hand 0 stays at 0.
	if (PlayerPrefs.GetInt("hand")==1){ //left handed mirrors the hand offset
		hand=-hand;
	}
	if (PlayerPrefs.GetInt("sound")==0){
		muted=false;
		audio.mute=false;
		//for announcement also
		thecamera.audio.mute=false;
		// brick audio is touched only in KnockDown.
		if (gamemode=="KnockDown"){
			brick.audio.mute=false;
		}
	} else if (PlayerPrefs.GetInt("sound")==1){
		muted=true;
		audio.mute=true;
		thecamera.audio.mute=true;
		if (gamemode=="KnockDown"){
			brick.audio.mute=true;
		}
	}
	PlaceBall(); //place the ball for the first time
}

void Update () {
    	ballShadow.transform.position = new Vector3(transform.position.x+0.150203f,0.3606585f,transform.position.z+0.1020786f);//shadow follows ball
    	flashtime+=Time.deltaTime;
    	if (flashtime>2){
    		flash.renderer.enabled=true;
    	}
    	if (flashtime>2.1f){
    		flash.renderer.enabled=false;
    	}
	    if (flashtime>5){
    		flash2.renderer.enabled=true;
    	}
    	if (flashtime>5.1f){
    		flash2.renderer.enabled=false;
    		flashtime=0;
    		flash.transform.position = new Vector3 (Random.Range(-105,105),15.01594f,201.9639f);
    		flash2.transform.position = new Vector3 (Random.Range(-105,105),8.057856f,190.3102f);
    	}
	//--<clear wall on knock
	if (gamemode=="KnockDown"){
		// A brick counts as down once it falls below y 10. Only when all eight are below does the
		// wall score and get rebuilt.
		if (knock1.transform.position.y<10.0f){
			if (knock2.transform.position.y<10.0f){
				if (knock3.transform.position.y<10.0f){
					if (knock4.transform.position.y<10.0f){
					if (knock5.transform.position.y<10.0f){
					if (knock6.transform.position.y<10.0f){
					if (knock7.transform.position.y<10.0f){
					if (knock8.transform.position.y<10.0f){
						walldown=true;
						buildwall();
					}
					}}}
					}					
				}
			}
		}
	}
	//---
	
	
	//--<bullseye checks
	if ((gamemode=="Bullseye")&&(bullseyeTimer>=0f)){
		// Time.timeScale is 1.7 while the pause menu is closed, so dividing deltaTime by 1.7 makes
		// the 60 second countdown run in real seconds. While paused, timeScale is 0 and the clock
		// stops.
		bullseyeTimer-=(Time.deltaTime/1.7f);
	} else if (bullseyeTimer<=0f){
		if (currenthighscore==true){
			currenthighscore=false;
		}
	
		bullseyeEnd=true;
		restartTimer+=Time.deltaTime;
		onscreenbuttons=false;
		if (restartTimer>7f){
			bullseyeMenuEnd=true;
		}
	}
	//--
	if (Input.GetKeyDown(KeyCode.Escape)){
		mainmenu=!mainmenu;
	}
	// Swipes are only read while the ball sits still (timersincekick is 0), the camera is not
	// panning (lookTimer is 0) and the bullseye round has not ended. LateUpdate clamps lookTimer
	// back to exactly 0 so that this test can pass.
	if ((timersincekick==0)&&(lookTimer==0)&&(bullseyeEnd==false)){ //no input after ball is kicked or during camera panning for swipe issues or when timer ends
		if (Time.timeScale!=0){
		if (Input.touchCount>0){
			Touch touch = Input.touches[0]; //grab the first touch which should be the first to impact for a new swipe
			
			// If touch record inital position
			if(touch.phase == TouchPhase.Began){

				startPos = touch.position;
				
			}

			if (touch.phase == TouchPhase.Moved){
				// This is vertical speed in pixels per second, kept within 0..5000. At the cap the
				// forward force is 13.125 + 5000*0.000875 = 17.5, the value the speed readout
				// treats as 100%.
				touchVelocity = touch.deltaPosition.y / touch.deltaTime;
				if (touchVelocity > 5000) {
					touchVelocity = 5000;
				} else if (!(touchVelocity >= 0)) {
					touchVelocity = 0; //a downward drift or 0/0 gives no speed, not a backward kick
				}
			}
			
			if (touch.phase == TouchPhase.Ended){
				
				swipeDist = (touch.position - startPos).magnitude;
				swipeX = touch.position.x - startPos.x;
				swipeY = touch.position.y - startPos.y;
				// Screen.height/100 is integer division, so the zone loses the remainder. For
				// example, 1334/100 gives 13, times 65 gives 845 pixels, not 867.1.
				swipeZoneY = Screen.height/100 * 65;
				swipeZoneX = Screen.width/100 * 90;
				if ((Screen.orientation==ScreenOrientation.LandscapeLeft)||(Screen.orientation==ScreenOrientation.LandscapeRight)){
					swipeZoneX = Screen.height/100 * 75; //if landscape set to 75
				}
				// The swipe length is capped at the zone height before scaling, so swipeDist ends
				// up in 0..13. swipeX is not capped and can pass 13 on a wide sideways swipe.
				swipeDist = Mathf.Min(swipeDist, swipeZoneY);
				swipeX = (swipeX/swipeZoneX)*13;	
				swipeDist = (swipeDist/swipeZoneY)*13;
			}
			// This runs every frame a touch exists, not only when a touch ends. swipeDist and
			// swipeY keep the last ended swipe's values until PlaceBall clears swipeDist,
			// and timersincekick is set to 0.1 right away so the kick fires only once.
			if ((swipeDist > minSwipeDistance)&&(swipeY>0)){ //if swipe dist is greater than minium swipe distance and moving up the screen
				// Any accepted swipe gets at least 9.75 upward force, which is 75% of the 13
				// maximum.
				if (swipeDist<9.75f){
					swipeDist=9.75f;
				}
				// Shows forward force as a percentage of 17.5. With no velocity, 13.125/17.5 gives
				// 75.
				swipeSpeedgui = Mathf.Round((initialSwipeSpeed + (touchVelocity *0.000875f))/17.5f*100);
				swipeDistgui = Mathf.Round((swipeDist/13*100));
				playerAmim.Play("look"); //kick ball animation = "look"
				audio.PlayOneShot(BallKickSound);
				// The force is built in camera space so that "forward" points from the ball toward
				// the goal, matching where PlaceBall aimed the camera.
				Vector3 force = thecamera.rotation * new Vector3(swipeX,swipeDist,initialSwipeSpeed + (touchVelocity * 0.000875f));
				// Apply a force to the rigid body
				rigidbody.AddForceAtPosition(force, transform.position+ new Vector3(0,-1.49f,0), ForceMode.Impulse); //apply kick
				GetComponent<Rigidbody>().constantForce.enabled=true;
				timersincekick=0.1f;
			}
	
	
		} 
		}
	}
	//---
	
	//get the balls height after kick to move the camera and change the FOV
	if (timersincekick>=0.1f){
		timersincekick+=Time.deltaTime;
		GetComponent<Rigidbody>().constantForce.relativeForce = new Vector3(windvalue,0,0); //set wind force
	}
	if (dist>37){
		if (timersincekick>1.6f){
		Camera.main.fieldOfView = Mathf.Lerp (Camera.main.fieldOfView, 20, Time.deltaTime*0.6f);
		}
	} 
	//---
	if (transform.position.z>142.85f){
		timer+=Time.deltaTime;
	}
	// The ball is reset 4s after it passes z 142.85, or 10s after the kick.
	if ((timer>4)||(timersincekick>10)){ //reset ball resets to initial swipe base position if it flys too far or out of bounds
		PlaceBall();
	}
}
void PlaceBall() {
	playerAmim.Play("playerbreath");
	if (GetComponent<Rigidbody>().constantForce.enabled==true){
		GetComponent<Rigidbody>().constantForce.enabled=false;
	}
	timer=0;
	timersincekick=0;
	Camera.mainCamera.fieldOfView = 60f ;

	swipeX=0;
	swipeDist=0;
	newhighscore=false;
	bullseye=false;
	// A shot that did not score resets the run, except in Bullseye, which ends on its timer
	// instead. In KnockDown this also rebuilds the wall.
	if ((shotscored==false)&&(gamemode!="Bullseye")){
		if (currenthighscore==true){
			currenthighscore=false;
		}
		currentscore=0;
		if (gamemode == "KnockDown"){
			buildwall();
		}
		if (fire.emit==true){
			fire.emit=false;
			thecamera.audio.enabled=false;
		}

	}
	tron.text = "SCORE:"+currentscore.ToString();
	shotscored=false;
	// Normal mode difficulty steps are: 0-9, 10-14, 15-19 and 20+. Later blocks override earlier
	// ones because the conditions overlap.
	if ((currentscore<=9)&&(gamemode=="Normal")){
		posX=40.45f;
		posZ=50;
		posZ2=100;
		winddifficulty=1;
	}
	if ((currentscore>9)&&(gamemode=="Normal")){
		posX=50;
		posZ=40;
		posZ2=80;
		winddifficulty=1.5f;
	}
	if ((currentscore>14)&&(gamemode=="Normal")){
		posX=50;
		posZ=20;
		posZ2=60;
		winddifficulty=2;
	}
	if ((currentscore>19)&&(gamemode=="Normal")){
		posX=63.45f;
		posZ=0;
		posZ2=30;
		winddifficulty=2;
	}
	// The body is put to sleep before it is teleported so that leftover velocity does not carry
	// into the new spot.
	rigidbody.Sleep(); // <---- fixes backwards up error
	transform.position = new Vector3 (Random.Range(-posX,posX),0.6758729f,Random.Range(posZ,posZ2));
	// Distance in world units is divided by 2.3808 to get yards. Placements over 60 yards are
	// rerolled until they fit. This never stops if every spot in the range is over 60.
	dist = Mathf.Round(Vector3.Distance(goal.position, transform.position) / 2.3808f);
	while (dist > 60){
		transform.position = new Vector3 (Random.Range(-posX,posX),0.6758729f,Random.Range(posZ,posZ2));
		dist = Mathf.Round(Vector3.Distance(goal.position, transform.position) / 2.3808f); //dist in feet/yards
	}
	Vector3 fwd = goal.position - transform.position;
	Vector3 fwdPos = fwd.normalized * 6f;
	Quaternion fwdRot = Quaternion.LookRotation(fwdPos);
	// The camera sits 6 units behind the ball on the line to the goal, moved sideways by hand and
	// raised by 1.5.
	thecamera.position = transform.position - (fwdPos) + (fwdRot * new Vector3(hand,1.5f,0));
	Vector3 ballAngles = transform.eulerAngles;
	ballAngles.z=0;
	ballAngles.x=0;
	ballAngles.y=fwdRot.eulerAngles.y; //shadow rotation
	transform.eulerAngles = ballAngles;
	float manOffsetX = -3.000013f;
	float manAngleY = 85.81f;
	// The exact -1.5 value occurs only for left-handed players in Normal or Bullseye, since hand
	// is 0 in the other modes.
	if (hand==-1.5f){
		if ((gamemode=="Normal")||(gamemode=="Bullseye")){ //handedness for the man moves him to face the hand nearest the ball
		manOffsetX = 3.000013f;
		manAngleY = -127.81f;
		}
	}
	man.position = transform.position + (fwdRot *new Vector3 (manOffsetX,0,0.9f));
	man.position = new Vector3(man.position.x,-2.42f,man.position.z); 
	Vector3 manAngles = man.eulerAngles;
	manAngles.y = manAngleY+fwdRot.eulerAngles.y;
	man.eulerAngles = manAngles;
	windvalue = Random.Range(-winddifficulty, winddifficulty); 
	// Wind is rounded to one decimal place. For example, 0.87 becomes 0.9 and is shown as "9" MPH,
	// with the minus sign removed because the arrow texture shows direction.
	windvalue = Mathf.Round(windvalue*10)/10;
	windvaluegui = (windvalue*10).ToString().Replace("-",string.Empty);
	if ((gamemode!="Bullseye")&&(gamemode!="KnockDown")){
		// Only Normal and HitPost pan the camera for 3s after placing the ball. Input stays locked
		// until the pan ends.
		lookTimer=3; //pan camera to show ball position
	}
}
void LateUpdate() {
	Quaternion look = Quaternion.LookRotation(goal.position - thecamera.position+(new Vector3(0,16,0)));
	lookTimer-=Time.deltaTime;
	if (lookTimer>0){
		thecamera.rotation = Quaternion.Slerp(thecamera.rotation, look, Time.deltaTime * damping);
	} else {
		// After a KnockDown hit, the camera keeps looking at the goal to watch the wall, instead
		// of following the ball.
		if ((shotscored==true)&&(gamemode=="KnockDown")){
			look = Quaternion.LookRotation(goal.position - thecamera.position+(new Vector3(0,16,0)));
		} else {
			look = Quaternion.LookRotation(transform.position - thecamera.position+(new Vector3(0,1.5f,0)));
		}
		thecamera.rotation = Quaternion.Slerp(thecamera.rotation, look, Time.deltaTime * damping);

		// The look timer is clamped at 0 because the input gate in Update needs lookTimer exactly
		// 0, and subtracting each frame would keep it negative.
		lookTimer=0; //stops it looping
	}
}

void OnGUI () { 
	GUI.skin=guiSkin; //load our skin set
	GUI.skin.label.normal.textColor = Color.white;
	GUI.skin.label.alignment = TextAnchor.UpperLeft;
	if ((gamemode=="Bullseye")&&(bullseyeEnd==false)){
		GUI.Label (new Rect(Screen.width/2-20,6,40,20),bullseyeTimer.ToString("f2"));
	}
	if (bullseyeEnd){
		GUI.Label (new Rect(Screen.width/2-100,66,215,60), bullseyeEndTexture);
	}
	if (bullseyeMenuEnd){
		GUILayout.BeginArea(new Rect(Screen.width/2-75, Screen.height/2-100, 150, 320));
		if (GUILayout.Button ("restart", GUILayout.MaxWidth (150), GUILayout.MaxHeight (80))) {
			Application.LoadLevel("Field");
		}
		if (GUILayout.Button ("quit", GUILayout.MaxWidth (150), GUILayout.MaxHeight (80))) {
			Application.LoadLevel("MainMenu");
		}
		GUILayout.EndArea();
	}
	if ((newhighscore)&&(gamemode!="KnockDown")){
		GUI.Label (new Rect(Screen.width/2-100,Screen.height/2+50,215,60), highScoreTexture);
	}
	
	if (bullseye){
		GUI.Label (new Rect(Screen.width/2-100,Screen.height/2-60,215,60), bullseyeTexture);
	}
	GUILayout.BeginArea(new Rect(Screen.width-84,Screen.height/2,78,30));
	GUI.skin.label.alignment = TextAnchor.UpperRight;
	guiSkin.customStyles[1].normal.textColor = Color.white;
	GUILayout.Label("DISTANCE", guiSkin.customStyles[1]);
	guiSkin.customStyles[1].alignment = TextAnchor.UpperRight;
	guiSkin.customStyles[1].normal.textColor = Color.yellow;
	GUILayout.Label(dist.ToString()+"YDS", guiSkin.customStyles[1]);
	GUILayout.EndArea();
	
	GUILayout.BeginArea(new Rect(6,Screen.height/2,54,129));
	guiSkin.customStyles[1].alignment = TextAnchor.UpperLeft;
	guiSkin.customStyles[1].normal.textColor = Color.white;
	GUILayout.Label("WIND", guiSkin.customStyles[1]);
	guiSkin.customStyles[1].alignment = TextAnchor.UpperLeft;
	guiSkin.customStyles[1].normal.textColor = Color.yellow;
	GUILayout.Label(windvaluegui+"MPH", guiSkin.customStyles[1]);
	if (windvalue>0){
		GUILayout.Label (windrightTexture);
	} else if (windvalue<0){
		GUILayout.Label (windleftTexture);
	}
	GUILayout.EndArea();
	menuscreenaspect = new Rect(Screen.width-6-Screen.height*.06f,Screen.height/2+42+Screen.height*.06f,Screen.height*.06f,Screen.height*.06f);
	screenaspect = new Rect(Screen.width-6-Screen.height*.06f,Screen.height/2+42,Screen.height*.06f,Screen.height*.06f);
	if ((Screen.orientation==ScreenOrientation.LandscapeLeft)||(Screen.orientation==ScreenOrientation.LandscapeRight)){
		menuscreenaspect = new Rect(Screen.width-6-Screen.width*.06f,Screen.height/2+42+Screen.width*.06f,Screen.width*.06f,Screen.width*.06f);
		screenaspect = new Rect(Screen.width-6-Screen.width*.06f,Screen.height/2+42,Screen.width*.06f,Screen.width*.06f);
	}
	swipedatagui = new Rect(Screen.width-111,Screen.height-46,105,40);
	
	Rect scoreboard = new Rect(0,3,96,87);
	if (hand==-1.5f){// if left handed then right
		swipedatagui = new Rect(6,Screen.height-46,105,40);
		scoreboard = new Rect(Screen.width-102,3,96,87);
	}
	GUILayout.BeginArea(scoreboard);
	GUILayout.Label("SCORE:");
	guiSkin.customStyles[1].alignment = TextAnchor.LowerRight;
	GUILayout.Label(currentscore.ToString(),guiSkin.customStyles[1]);
	GUILayout.Label("BEST:");
	GUILayout.Label(highscoreint.ToString(),guiSkin.customStyles[1]);
	GUILayout.EndArea();

	GUILayout.BeginArea(swipedatagui);
	GUI.skin.label.alignment = TextAnchor.LowerRight;
	guiSkin.customStyles[1].alignment = TextAnchor.LowerRight;
	GUI.skin.label.normal.textColor = Color.black;
	GUILayout.Label("swipe data:");
	GUILayout.BeginHorizontal();
	GUI.skin.label.normal.textColor = Color.white;
	GUILayout.Label("speed:");
	GUI.skin.label.normal.textColor = Color.blue;
	GUILayout.Label(swipeSpeedgui.ToString());
	GUILayout.EndHorizontal();
	GUILayout.BeginHorizontal();
	GUI.skin.label.normal.textColor = Color.white;
	GUILayout.Label("height:");
	GUI.skin.label.normal.textColor = Color.blue;
	GUILayout.Label(swipeDistgui.ToString());
	GUILayout.EndHorizontal();
	GUILayout.EndArea();

	
	if (mainmenu==true){
		Time.timeScale = 0f;
		GUI.Box (new Rect(0,0,Screen.width,Screen.height), gametitleTexture);
		GUILayout.BeginArea(new Rect(Screen.width/2-75, Screen.height/2-150, 150, 320));
		if (GUILayout.Button ("restart", GUILayout.MaxWidth (150), GUILayout.MaxHeight (80))) {
			Application.LoadLevel("Field");
		}
		// The && means only one of Mute or Unmute is drawn, depending on the current muted state.
		// The choice is saved as PlayerPrefs "sound" and read again in Start.
		if ((muted==false)&&(GUILayout.Button ("Mute", GUILayout.MaxWidth (150), GUILayout.MaxHeight (80)))) {
			audio.mute=true;
			thecamera.audio.mute=true;
			if (gamemode=="KnockDown"){
				brick.audio.mute=true;
			}
			muted=true;
			PlayerPrefs.SetInt("sound",1);
		} else if ((muted==true)&&(GUILayout.Button ("Unmute", GUILayout.MaxWidth (150), GUILayout.MaxHeight (80)))) {
			audio.mute=false;
			thecamera.audio.mute=false;
			if (gamemode=="KnockDown"){
				brick.audio.mute=false;
			}
			muted=false;
			PlayerPrefs.SetInt("sound",0);
		}
		if (GUILayout.Button ("close", GUILayout.MaxWidth (150), GUILayout.MaxHeight (80))) {
			mainmenu=false;
			onscreenbuttons=true;
		}
		if (GUILayout.Button ("quit", GUILayout.MaxWidth (150), GUILayout.MaxHeight (80))) {
			Application.LoadLevel("MainMenu");
		}
		GUILayout.EndArea();
	} else {
		// Gameplay runs at 1.7x speed whenever the menu is closed. This setting is made every
		// OnGUI call, so any timeScale set elsewhere is overwritten each frame.
		Time.timeScale = 1.7f;
	}
	if (onscreenbuttons==true){
		if (GUI.Button(menuscreenaspect,btnTexture)){
			mainmenu=true;
			onscreenbuttons=false;
		}
		if (GUI.Button(screenaspect,lookTexture)){
			lookTimer=3; //look to ball (tilt type camera)
		}
	}
	
}
void ReportScore (long score, string leaderboardID) {

    if(Social.localUser.authenticated){
        	Social.ReportScore(score, leaderboardID, (bool success) => {
   				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
				});
        }
		}


}
