using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class RotateHex21Tiles3Balls3WhiteTimed : MonoBehaviour {
	/// <summary>
	/// FadeInCanvas raises this group's alpha from 0 after 4 s, and FadeLose and
	/// LoadNextSceneCoroutine lower it to 0 before a scene load; as a CanvasGroup it fades the UI
	/// under it, not the board's sprites.
	/// </summary>
	public CanvasGroup canvasGroup;
	/// <summary>
	/// Used only in Start to find the SaveLoad component, so this camera must carry one or Start
	/// fails at its first step, before any other setup runs.
	/// </summary>
	public Camera mainCamera;
	/// <summary>
	/// Loaded once in Start; saved after a win unlocks a level and in TapForwardButton after
	/// levelSelected changes.
	/// </summary>
	private SaveLoad saveLoad;

	// triggers
	public TriggerManager tm; 
	/// <summary>
	/// All six trigger managers are polled on every unpaused frame, and any one of them reporting
	/// gameLose ends the level as lost, the white ones the same as the others.
	/// </summary>
	public TriggerManager2 tm2;
	public TriggerManager3 tm3;
	public TriggerManagerWhite1 tmWhite1; 
	public TriggerManagerWhite2 tmWhite2;
	public TriggerManagerWhite3 tmWhite3;
	/// <summary>
	/// Each hit manager reports one coloured ball: its win flag counts only when all three are true
	/// together, its lose flag ends the level as lost, and the win flags are read again when the
	/// timer runs out.
	/// </summary>
	public HitManager hm;
	public HitManager2 hm2;
	public HitManager3 hm3;

	// image buttons
	public Sprite clockwiseImage;
	/// <summary>
	/// The two sprites that ChangeRotateDirection swaps onto the direction button; the clockwise
	/// image matches the starting value true of rotateRight.
	/// </summary>
	public Sprite counterClockwiseImage;
	/// <summary>
	/// FadeLose and FadeButtonOut fade this image to transparent when the level ends.
	/// </summary>
	public Image rotateDirectionButtonImage;
	/// <summary>
	/// ChangeRotateDirection takes the Image from this button's GetComponent rather than from
	/// rotateDirectionButtonImage.
	/// </summary>
	public Button rotateDirectionButton;

	// menu buttons
	public GameObject forwardButton;
	/// <summary>
	/// The forward button starts inactive in Start, and FadeWin activates it and fades it in about
	/// 4 s after a win.
	/// </summary>
	public Image forwardButtonImage;
	/// <summary>
	/// greatJobObject is activated by FadeWin and tryAgainObject by FadeLose; both start inactive,
	/// and their text fades in from alpha .01.
	/// </summary>
	public GameObject greatJobObject;
	public Text greatJobText;
	public GameObject tryAgainObject;
	public Text tryAgainText;
	/// <summary>
	/// The pause button is visible during play; FadeWin fades its image out and deactivates the
	/// object 2 s later.
	/// </summary>
	public GameObject pauseButton;
	public Image pauseButtonImage;
	/// <summary>
	/// Replay and quit start inactive and are shown and hidden, staggered by 0.25 s, by
	/// FadeQuitReplayButtonIn and FadeQuitReplayButtonOut when TapPauseButton toggles.
	/// </summary>
	public GameObject replayButton;
	public Image replayButtonImage;
	public GameObject quitButton;
	public Image quitButtonImage;

	// tap to get sparkle
	public GameObject transparentHex1;
	/// <summary>
	/// Overlay number N pairs with the circle whose collider is named RotateCircleN; each tap on
	/// that circle runs ScaleHexUp and FadeHexOut on it, and FadeHexOut keeps it inactive between
	/// taps.
	/// </summary>
	public GameObject transparentHex2;
	public GameObject transparentHex3;
	public GameObject transparentHex4;
	public GameObject transparentHex5;
	public GameObject transparentHex6;
	public GameObject transparentHex7;
	public GameObject transparentHex8;
	public GameObject transparentHex9;
	public GameObject transparentHex10;
	public GameObject transparentHex11;
	public GameObject transparentHex12;
	public GameObject transparentHex13;
	public GameObject transparentHex14;
	public GameObject transparentHex15;
	public GameObject transparentHex16;
	public GameObject transparentHex17;
	public GameObject transparentHex18;
	public GameObject transparentHex19;
	public GameObject transparentHex20;
	public GameObject transparentHex21;
	/// <summary>
	/// Shared by every ChangeHexColor call and overwritten at the start of each. A second call
	/// cannot begin during the first one's 0.25 s wait, because the tap that starts it also starts
	/// a 1 s RotateCircle that holds canTap false.
	/// </summary>
	private SpriteRenderer sprite;
	/// <summary>
	/// Shared by every FadeHexOut call in the same way; its fade lasts about 0.5 s, which is inside
	/// the 1 s turn that blocks new taps.
	/// </summary>
	private SpriteRenderer transparentSprite;

	// tap circles, change color
	private bool canTap;
	/// <summary>
	/// True while a RotateCircle turn is running; the time-out loss waits until it clears, so a
	/// turn that is still moving a ball can finish first.
	/// </summary>
	private bool rotating;
	/// <summary>
	/// Set by whichever outcome is found first and never cleared in this class, so any later win or
	/// loss signal in the same scene is ignored.
	/// </summary>
	private bool gameOver;
	/// <summary>
	/// gameLost and gameWon are one-frame signals: Update sets one of them together with gameOver
	/// and clears it on the same frame after starting the end coroutines, so each end sequence
	/// starts only once.
	/// </summary>
	private bool gameLost;
	private bool gameWon;
	/// <summary>
	/// True turns a tapped circle by -60 degrees about z, which is clockwise for the usual 2D view
	/// along +z; false turns it by +60.
	/// </summary>
	private bool rotateRight = true;
	/// <summary>
	/// Update matches circles by collider name, RotateCircle1 to RotateCircle21, not through these
	/// references; Start uses the references only to slide each circle into place.
	/// </summary>
	public GameObject rotateCircle1;
	public GameObject rotateCircle2;
	public GameObject rotateCircle3;
	public GameObject rotateCircle4;
	public GameObject rotateCircle5;
	public GameObject rotateCircle6;
	public GameObject rotateCircle7;
	public GameObject rotateCircle8;
	public GameObject rotateCircle9;
	public GameObject rotateCircle10;
	public GameObject rotateCircle11;
	public GameObject rotateCircle12;
	public GameObject rotateCircle13;
	public GameObject rotateCircle14;
	public GameObject rotateCircle15;
	public GameObject rotateCircle16;
	public GameObject rotateCircle17;
	public GameObject rotateCircle18;
	public GameObject rotateCircle19;
	public GameObject rotateCircle20;
	public GameObject rotateCircle21;
	/// <summary>
	/// The white balls start inactive and are activated together with the coloured balls by
	/// TurnOnGravity; no velocity check or win flag in this class reads them.
	/// </summary>
	public GameObject whiteBall1;
	private Rigidbody2D bodyWhiteBall1;
	public GameObject whiteBall2;
	private Rigidbody2D bodyWhiteBall2;
	public GameObject whiteBall3;
	private Rigidbody2D bodyWhiteBall3;
	/// <summary>
	/// The velocities of the coloured balls' rigidbodies decide, in Update, when a time-out can
	/// turn into a loss.
	/// </summary>
	public GameObject ball1;
	private Rigidbody2D bodyBall1;
	public GameObject ball2;
	private Rigidbody2D bodyBall2;
	public GameObject ball3;
	private Rigidbody2D bodyBall3;
	/// <summary>
	/// Start pieces, bases and home bases slide to per-level positions in Start, are held kinematic
	/// from TurnOnGravity on, and are made dynamic again by EnableGravity.
	/// </summary>
	public GameObject start1;
	private Rigidbody2D bodyStart1;
	public GameObject start2;
	private Rigidbody2D bodyStart2;
	public GameObject start3;
	private Rigidbody2D bodyStart3;
	public GameObject base1;
	private Rigidbody2D bodyBase1;
	public GameObject base2;
	private Rigidbody2D bodyBase2;
	public GameObject base3;
	private Rigidbody2D bodyBase3;
	/// <summary>
	/// In every level each home base is moved to the same target as its base.
	/// </summary>
	public GameObject base1Home;
	private Rigidbody2D bodyBase1Home;
	public GameObject base2Home;
	private Rigidbody2D bodyBase2Home;
	public GameObject base3Home;
	private Rigidbody2D bodyBase3Home;
	/// <summary>
	/// The 21 hexes are made kinematic in TurnOnGravity, shaken as a block after a win, and
	/// released in stages by EnableGravity; taps turn the circles, not these objects.
	/// </summary>
	public GameObject hex1;
	private Rigidbody2D bodyHex1;
	public GameObject hex2;
	private Rigidbody2D bodyHex2;
	public GameObject hex3;
	private Rigidbody2D bodyHex3;
	public GameObject hex4;
	private Rigidbody2D bodyHex4;
	public GameObject hex5;
	private Rigidbody2D bodyHex5;
	public GameObject hex6;
	private Rigidbody2D bodyHex6;
	public GameObject hex7;
	private Rigidbody2D bodyHex7;
	public GameObject hex8;
	private Rigidbody2D bodyHex8;
	public GameObject hex9;
	private Rigidbody2D bodyHex9;
	public GameObject hex10;
	private Rigidbody2D bodyHex10;
	public GameObject hex11;
	private Rigidbody2D bodyHex11;
	public GameObject hex12;
	private Rigidbody2D bodyHex12;
	public GameObject hex13;
	private Rigidbody2D bodyHex13;
	public GameObject hex14;
	private Rigidbody2D bodyHex14;
	public GameObject hex15;
	private Rigidbody2D bodyHex15;
	public GameObject hex16;
	private Rigidbody2D bodyHex16;
	public GameObject hex17;
	private Rigidbody2D bodyHex17;
	public GameObject hex18;
	private Rigidbody2D bodyHex18;
	public GameObject hex19;
	private Rigidbody2D bodyHex19;
	public GameObject hex20;
	private Rigidbody2D bodyHex20;
	public GameObject hex21;
	private Rigidbody2D bodyHex21;
	
	// screen shake 
	private bool shakeOn; 
	/// <summary>
	/// Radius of the random offset added to every hex on each shaking frame; TurnShakeOn passes
	/// 0.1.
	/// </summary>
	private float shakePower; 
	/// <summary>
	/// Rest positions captured by ShakeCameraOn. On each shaking frame the hexes are reset to these
	/// before a new offset is added, so offsets do not pile up, and ShakeCameraOff restores them at
	/// the end.
	/// </summary>
	private Vector3 originPositionHex1; 
	private Vector3 originPositionHex2; 
	private Vector3 originPositionHex3;
	private Vector3 originPositionHex4;
	private Vector3 originPositionHex5; 
	private Vector3 originPositionHex6;
	private Vector3 originPositionHex7;
	private Vector3 originPositionHex8;
	private Vector3 originPositionHex9;
	private Vector3 originPositionHex10;
	private Vector3 originPositionHex11;
	private Vector3 originPositionHex12;
	private Vector3 originPositionHex13;
	private Vector3 originPositionHex14;
	private Vector3 originPositionHex15;
	private Vector3 originPositionHex16;
	private Vector3 originPositionHex17;
	private Vector3 originPositionHex18;
	private Vector3 originPositionHex19;
	private Vector3 originPositionHex20;
	private Vector3 originPositionHex21;
	
	// audio source
	public AudioSource click;
	/// <summary>
	/// hexSet plays at the end of each MoveOverSeconds call, softSlide at the start of each turn,
	/// loseSlide when EnableGravity starts, and click in each public button handler.
	/// </summary>
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;
	
	// tap on pause button
	private bool pauseButtonTapped;
	/// <summary>
	/// Set on the first TapForwardButton call and never cleared, so repeated taps cannot start a
	/// second load or move levelSelected forward twice.
	/// </summary>
	private bool forwardTapped;
	
	// this is for the timer
	private float currentTime = 0f;
	/// <summary>
	/// Rewritten on each frame the timer runs: seconds alone under one minute, "m : ss" from one to
	/// under ten minutes, and "mm : ss" from ten minutes up.
	/// </summary>
	public Text countdownText;
	/// <summary>
	/// Set by TurnOnGravity and cleared when either end sequence starts; while false the timer
	/// neither counts down nor redraws.
	/// </summary>
	private bool startTimer;

	/// <summary>
	/// Stillness countdown in seconds for the time-out loss; Update resets it to 1 whenever a ball
	/// moves or a turn is running.
	/// </summary>
	private float targetTime = 1f;


	/// <summary>
	/// The scene that LoadNextSceneCoroutine and FadeLose load. Each caller sets it first, and it
	/// keeps its last value when levelSelected matches none of the handled levels.
	/// </summary>
	private string loadSceneString = "MainMenu";
	/// <summary>
	/// Countdown length in seconds. Start replaces the 60 s default per level (58: 38, 59: 33, 60:
	/// 45, 69: 50, 70: 60, 79: 60, 80: 75), and any other level number keeps 60.
	/// </summary>
	private float startingTime = 60f;

	/// <summary>
	/// Runs setup in a fixed order: saved data, canvas fade, gravity, hidden objects, cached
	/// rigidbodies, then the per-level layout and the first timer text. Play itself begins 5 s
	/// later, when TurnOnGravity enables tapping and the timer.
	/// </summary>
	void Start () {

		// for save data
		saveLoad = mainCamera.GetComponent<SaveLoad>();
		// Load runs before this method reads DataScript.data.levelSelected further down.
		saveLoad.Load();

		// The canvas drops to alpha 0 at once and fades in after 4 s, about when the balls are
		// shown.
		StartCoroutine (FadeInCanvas ());

		// keep gravity off
		Physics2D.gravity = Vector2.zero;
		StartCoroutine (TurnOnGravity ()); 


		// Taps are refused until TurnOnGravity, so no circle can be turned while it is still
		// sliding into place.
		canTap = false;
		// The balls stay inactive so they neither fall nor collide before the board is in place.
		ball1.SetActive (false);
		ball2.SetActive (false);
		ball3.SetActive (false);
		whiteBall1.SetActive (false);
		whiteBall2.SetActive (false);
		whiteBall3.SetActive (false);
		// The end-of-level objects and the pause menu start hidden; FadeWin, FadeLose and
		// FadeQuitReplayButtonIn reveal them.
		forwardButton.SetActive (false);
		greatJobObject.SetActive (false);
		tryAgainObject.SetActive (false);
		replayButton.SetActive (false);
		quitButton.SetActive (false);


		// tap to get sparkle
		transparentHex1.SetActive (false);
		transparentHex2.SetActive (false);
		transparentHex3.SetActive (false);
		transparentHex4.SetActive (false);
		transparentHex5.SetActive (false);
		transparentHex6.SetActive (false);
		transparentHex7.SetActive (false);
		transparentHex8.SetActive (false);
		transparentHex9.SetActive (false);
		transparentHex10.SetActive (false);
		transparentHex11.SetActive (false);
		transparentHex12.SetActive (false);
		transparentHex13.SetActive (false);
		transparentHex14.SetActive (false);
		transparentHex15.SetActive (false);
		transparentHex16.SetActive (false);
		transparentHex17.SetActive (false);
		transparentHex18.SetActive (false);
		transparentHex19.SetActive (false);
		transparentHex20.SetActive (false);
		transparentHex21.SetActive (false);


		// ball RigidBody
		bodyBall1 = ball1.GetComponent<Rigidbody2D>();
		bodyStart1 = start1.GetComponent<Rigidbody2D>();
		bodyBase1 = base1.GetComponent<Rigidbody2D>();
		bodyBase1Home = base1Home.GetComponent<Rigidbody2D>();
		bodyBall2 = ball2.GetComponent<Rigidbody2D>();
		bodyStart2 = start2.GetComponent<Rigidbody2D>();
		bodyBase2 = base2.GetComponent<Rigidbody2D>();
		bodyBase2Home = base2Home.GetComponent<Rigidbody2D>();
		bodyBall3 = ball3.GetComponent<Rigidbody2D>();
		bodyStart3 = start3.GetComponent<Rigidbody2D>();
		bodyBase3 = base3.GetComponent<Rigidbody2D>();
		bodyBase3Home = base3Home.GetComponent<Rigidbody2D>();

		bodyHex1 = hex1.GetComponent<Rigidbody2D>();
		bodyHex2 = hex2.GetComponent<Rigidbody2D>();
		bodyHex3 = hex3.GetComponent<Rigidbody2D>();
		bodyHex4 = hex4.GetComponent<Rigidbody2D>();
		bodyHex5 = hex5.GetComponent<Rigidbody2D>();
		bodyHex6 = hex6.GetComponent<Rigidbody2D>();
		bodyHex7 = hex7.GetComponent<Rigidbody2D>();
		bodyHex8 = hex8.GetComponent<Rigidbody2D>();
		bodyHex9 = hex9.GetComponent<Rigidbody2D>();
		bodyHex10 = hex10.GetComponent<Rigidbody2D>();
		bodyHex11 = hex11.GetComponent<Rigidbody2D>();
		bodyHex12 = hex12.GetComponent<Rigidbody2D>();
		bodyHex13 = hex13.GetComponent<Rigidbody2D>();
		bodyHex14 = hex14.GetComponent<Rigidbody2D>();
		bodyHex15 = hex15.GetComponent<Rigidbody2D>();
		bodyHex16 = hex16.GetComponent<Rigidbody2D>();
		bodyHex17 = hex17.GetComponent<Rigidbody2D>();
		bodyHex18 = hex18.GetComponent<Rigidbody2D>();
		bodyHex19 = hex19.GetComponent<Rigidbody2D>();
		bodyHex20 = hex20.GetComponent<Rigidbody2D>();
		bodyHex21 = hex21.GetComponent<Rigidbody2D>();


		// Each level block sets the timer and starts one MoveOverSeconds per piece. All of them
		// run at once, so pieces arrive by duration: bases at 2 s, circles from 2.1 to 2.8 s,
		// start pieces at 3 s, all before the 5 s mark of TurnOnGravity. The seven blocks share
		// every circle and base target and differ only in startingTime and which of x = -8, 0 and
		// 8 each start piece gets.
		if (DataScript.data.levelSelected == 58) {
			startingTime = 38f;

			// Level 58 places start1 on the left, start2 on the right and start3 in the centre,
			// all at y 14.24.
			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f, 14.24f, 0f), 3f));

			// Circles sit in rows of three at x -8, 0 and 8 and rows of two at x -4 and 4,
			// stepping down about 2.3 units per row, with circle 21 alone at the bottom centre;
			// the durations shrink from 2.8 s at the top row to 2.1 s lower down.
			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1f), 2.1f));

			// Two bases sit at y -8.51 on either side and the third lower, at y -10.9, in the
			// centre.
			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -10.9f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -10.9f, 0f), 2f));
		}

		// The same targets as level 58 except that start1 and start2 swap sides; the timer is 33
		// s.
		if (DataScript.data.levelSelected == 59) {
			startingTime = 33f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (-8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f, 14.24f, 0f), 3f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -10.9f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -10.9f, 0f), 2f));
		}

		// Here start1 goes to the centre, start2 to the left and start3 to the right; the timer is
		// 45 s.
		if (DataScript.data.levelSelected == 60) {
			startingTime = 45f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (0f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (-8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (8f, 14.24f, 0f), 3f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -10.9f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -10.9f, 0f), 2f));
		}
			
		// The same layout as level 58, with 50 s.
		if (DataScript.data.levelSelected == 69) {
			startingTime = 50f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f, 14.24f, 0f), 3f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -10.9f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -10.9f, 0f), 2f));
		}

		// The same layout as level 59, with 60 s.
		if (DataScript.data.levelSelected == 70) {
			startingTime = 60f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (-8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f, 14.24f, 0f), 3f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -10.9f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -10.9f, 0f), 2f));
		}

		// The same layout as level 58, with 75 s. Every block tests levelSelected with ==, so at
		// most one runs and placing 80 before 79 changes nothing.
		if (DataScript.data.levelSelected == 80) {
			startingTime = 75f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f, 14.24f, 0f), 3f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -10.9f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -10.9f, 0f), 2f));
		}

		// The same layout as level 58, with 60 s.
		if (DataScript.data.levelSelected == 79) {
			startingTime = 60f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (8f, 14.24f, 0f), 3f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f, 14.24f, 0f), 3f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -10.9f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -10.9f, 0f), 2f));
		}

		// timer
		currentTime = startingTime;
		int minutes = Mathf.FloorToInt (currentTime / 60F);
		int seconds = Mathf.FloorToInt (currentTime - minutes * 60);
		if (minutes < 1) {
			countdownText.text = string.Format ("{0:00}", seconds);
		} else if (minutes >= 1 && minutes < 10) {
			countdownText.text = string.Format ("{0:0} : {1:00}", minutes, seconds);
		} else {
			countdownText.text = string.Format ("{0:00} : {1:00}", minutes, seconds);
		}
			
	}

	/// <summary>
	/// Slides one object in a straight line from where it is on the first frame to end. Each frame
	/// places it at elapsed/seconds of the way, and after the loop it is snapped exactly onto end
	/// so frame timing leaves no gap; for example, a 2 s move 0.5 s in sits a quarter of the way
	/// along. With seconds of 0 or less the loop is skipped and the object jumps straight to end.
	/// hexSet plays once per call, so each level block plays it once for every piece it moves.
	/// </summary>
	private IEnumerator MoveOverSeconds (GameObject objectToMove, Vector3 end, float seconds) {
		float elapsedTime = 0;
		// The start position is read once, not each frame, so the lerp stays linear from the
		// original spot.
		Vector3 startingPos = objectToMove.transform.position;
		while (elapsedTime < seconds) {
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		// The final snap covers the last frame, where elapsed time passed seconds before the loop
		// could place the object at t = 1.
		objectToMove.transform.position = end;
		hexSet.Play ();
	}

	/// <summary>
	/// Timeline: the balls are shown at 4 s; at 5 s gravity is turned on and every board piece is
	/// made kinematic in the same step, so under the new gravity only bodies left dynamic can fall,
	/// and that excludes each piece listed here. Tapping and the timer start only after that.
	/// </summary>
	private IEnumerator TurnOnGravity () {
		yield return new WaitForSeconds (4f); 
		ball1.SetActive (true);
		ball2.SetActive (true);
		ball3.SetActive (true);
		whiteBall1.SetActive (true);
		whiteBall2.SetActive (true);
		whiteBall3.SetActive (true);
		yield return new WaitForSeconds (1f);
		// Gravity returns here; the board pieces are switched to kinematic on the same frame, with
		// no yield between, so none of them gets a physics step under gravity.
		Physics2D.gravity = new Vector2 (0f, -9.8f);
		bodyStart1.bodyType = RigidbodyType2D.Kinematic;
		bodyBase1.bodyType = RigidbodyType2D.Kinematic;
		bodyBase1Home.bodyType = RigidbodyType2D.Kinematic;
		bodyStart2.bodyType = RigidbodyType2D.Kinematic;
		bodyBase2.bodyType = RigidbodyType2D.Kinematic;
		bodyBase2Home.bodyType = RigidbodyType2D.Kinematic;
		bodyStart3.bodyType = RigidbodyType2D.Kinematic;
		bodyBase3.bodyType = RigidbodyType2D.Kinematic;
		bodyBase3Home.bodyType = RigidbodyType2D.Kinematic;
		bodyHex1.bodyType = RigidbodyType2D.Kinematic;
		bodyHex2.bodyType = RigidbodyType2D.Kinematic;
		bodyHex3.bodyType = RigidbodyType2D.Kinematic;
		bodyHex4.bodyType = RigidbodyType2D.Kinematic;
		bodyHex5.bodyType = RigidbodyType2D.Kinematic;
		bodyHex6.bodyType = RigidbodyType2D.Kinematic;
		bodyHex7.bodyType = RigidbodyType2D.Kinematic;
		bodyHex8.bodyType = RigidbodyType2D.Kinematic;
		bodyHex9.bodyType = RigidbodyType2D.Kinematic;
		bodyHex10.bodyType = RigidbodyType2D.Kinematic;
		bodyHex11.bodyType = RigidbodyType2D.Kinematic;
		bodyHex12.bodyType = RigidbodyType2D.Kinematic;
		bodyHex13.bodyType = RigidbodyType2D.Kinematic;
		bodyHex14.bodyType = RigidbodyType2D.Kinematic;
		bodyHex15.bodyType = RigidbodyType2D.Kinematic;
		bodyHex16.bodyType = RigidbodyType2D.Kinematic;
		bodyHex17.bodyType = RigidbodyType2D.Kinematic;
		bodyHex18.bodyType = RigidbodyType2D.Kinematic;
		bodyHex19.bodyType = RigidbodyType2D.Kinematic;
		bodyHex20.bodyType = RigidbodyType2D.Kinematic;
		bodyHex21.bodyType = RigidbodyType2D.Kinematic;
		// From here on Update accepts taps and counts the timer down.
		canTap = true;
		startTimer = true;
	}

	/// <summary>
	/// When not paused, handles at most one tap, runs the timer, then checks the outcomes in order:
	/// trigger losses, then hit losses, then the win. Because gameOver is set by the first match, a
	/// loss and a win found on the same frame end as a loss. The shake block below sits outside the
	/// pause check and runs even while paused.
	/// </summary>
	void Update () {
		// Pausing only skips the logic in this branch; physics and any running coroutines carry
		// on.
		if (pauseButtonTapped == false) {
			// object must have collider to be detected by raycast
			if (canTap == true) {
				if (Input.GetMouseButtonDown (0)) {
					// Camera.main, not the mainCamera field, turns the tap into a ray.
					Ray castPoint = Camera.main.ScreenPointToRay (Input.mousePosition);
					// GetRayIntersection returns the first 2D collider the ray meets; on a miss
					// the collider is null, and each name check below tests for that first.
					RaycastHit2D checkCollider = Physics2D.GetRayIntersection (castPoint, Mathf.Infinity);

					// Each circle block flashes the circle and sets its tint, sparkles the overlay
					// with the same number and turns the circle by 60 degrees. Circle 1 gets the
					// same tint in all seven levels; a level number outside those seven gets no
					// flash or tint, but the circle still turns.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle1") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						// The overlay with the same number as the circle gets the grow-and-fade
						// sparkle.
						StartCoroutine (ScaleHexUp (transparentHex1));
						StartCoroutine (FadeHexOut (transparentHex1));
						// rotateRight picks the sign of the turn; the turn takes 1 s and holds
						// canTap false until it ends.
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 2 gets the same tint in all seven levels.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle2") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex2));
						StartCoroutine (FadeHexOut (transparentHex2));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 3 gets the same tint in all seven levels.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle3") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex3));
						StartCoroutine (FadeHexOut (transparentHex3));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 4 gets one tint in levels 58, 59, 60, 70 and 79, and a different one
					// each in 69 and 80.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle4") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex4));
						StartCoroutine (FadeHexOut (transparentHex4));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 5 shares one tint across 58, 59, 60, 70 and 79; in 69 it matches
					// circle 4's tint for that level, and 80 has its own.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle5") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex5));
						StartCoroutine (FadeHexOut (transparentHex5));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// For circle 6, levels 58, 70 and 79 share one tint, 60 and 69 share another,
					// and 59 and 80 each have their own.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle6") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex6));
						StartCoroutine (FadeHexOut (transparentHex6));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 7 shares one tint across 58, 69, 70 and 79, while 59, 60 and 80 each
					// have their own.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle7") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 84f, 45f, 45f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						StartCoroutine (ScaleHexUp (transparentHex7));
						StartCoroutine (FadeHexOut (transparentHex7));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 8 shares one tint across 58, 60, 70 and 79, while 59, 69 and 80 each
					// have their own.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle8") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex8));
						StartCoroutine (FadeHexOut (transparentHex8));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// For circle 9, levels 58 and 80 share one tint and the other five levels
					// share another.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle9") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						StartCoroutine (ScaleHexUp (transparentHex9));
						StartCoroutine (FadeHexOut (transparentHex9));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}
						
					// For circle 10, 58 and 80 share one tint, 60 and 70 another, 69 and 79 a
					// third, and 59 has its own.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle10") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						StartCoroutine (ScaleHexUp (transparentHex10));
						StartCoroutine (FadeHexOut (transparentHex10));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 11 gets the same tint in all seven levels.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle11") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex11));
						StartCoroutine (FadeHexOut (transparentHex11));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 12 shares one tint across 58, 59, 60, 70 and 79, while 69 and 80 each
					// have their own.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle12") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						StartCoroutine (ScaleHexUp (transparentHex12));
						StartCoroutine (FadeHexOut (transparentHex12));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 13 gets the same tint in all seven levels.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle13") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex13));
						StartCoroutine (FadeHexOut (transparentHex13));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// For circle 14, 60 and 70 share one tint and 79 and 80 another, while 58, 59
					// and 69 each have their own.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle14") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						StartCoroutine (ScaleHexUp (transparentHex14));
						StartCoroutine (FadeHexOut (transparentHex14));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// For circle 15, 59, 60 and 70 share one tint and 79 and 80 another, while 58
					// and 69 each have their own.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle15") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						StartCoroutine (ScaleHexUp (transparentHex15));
						StartCoroutine (FadeHexOut (transparentHex15));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 16 has one tint in every level except 59.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle16") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex16));
						StartCoroutine (FadeHexOut (transparentHex16));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// For circle 17, 58, 59 and 69 share one tint, 60 and 79 another, and 70 and
					// 80 a third.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle17") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						StartCoroutine (ScaleHexUp (transparentHex17));
						StartCoroutine (FadeHexOut (transparentHex17));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// For circle 18, 59 and 60 share one tint and the other five levels share
					// another.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle18") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex18));
						StartCoroutine (FadeHexOut (transparentHex18));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 19 gets the same tint in all seven levels.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle19") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 209f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex19));
						StartCoroutine (FadeHexOut (transparentHex19));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 20 gets the same tint in all seven levels.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle20") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 255f, 206f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex20));
						StartCoroutine (FadeHexOut (transparentHex20));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}

					// Circle 21 gets the same tint in all seven levels.
					if (checkCollider.collider != null && checkCollider.collider.name == "RotateCircle21") {
						if (DataScript.data.levelSelected == 58) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 59) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 60) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 69) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 70) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 79) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 80) {
							StartCoroutine (ChangeHexColor (checkCollider.transform.gameObject, 19f, 255f, 0f));
						}
						StartCoroutine (ScaleHexUp (transparentHex21));
						StartCoroutine (FadeHexOut (transparentHex21));
						if (rotateRight == true) {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * -60), 1f));
						} else {
							StartCoroutine (RotateCircle (checkCollider.transform.gameObject, (new Vector3 (0f, 0f, 1f) * 60), 1f));
						}
					}
				}
			}


			// The timer runs only from TurnOnGravity until an end sequence starts, and pausing
			// stops it along with the rest of this branch.
			if (startTimer == true) {
				currentTime -= 1f * Time.deltaTime;

				// Once time is up it is held at 0 and taps stop, but the loss is not declared yet.
				if (currentTime <= 0f) {
					currentTime = 0f;
					// A turn that ends after time-out also leaves canTap false, since RotateCircle
					// restores taps only while time remains.
					canTap = false;

				// After time runs out, the loss is held back until all three coloured balls have
				// zero velocity. This gives a ball still falling into its base the chance
				// to finish.
				if (Mathf.Approximately (bodyBall1.velocity.magnitude, 0f) &&
				    Mathf.Approximately (bodyBall2.velocity.magnitude, 0f) &&
				    Mathf.Approximately (bodyBall3.velocity.magnitude, 0f) && !rotating) {
					// targetTime starts at 1 and is reset whenever a ball moves. It only counts
					// down on frames when all three balls are still, so the loss comes
					// after about 1 s of unbroken stillness.
					targetTime = targetTime - Time.deltaTime;
					if (targetTime <= 0f) {
						if (!gameOver) {
							// After a time-out the loss needs at least one coloured ball still
							// without its win flag; if all three have won, the win check below
							// ends the level instead.
							if (hm.ball1Win == false || hm2.ball2Win == false || hm3.ball3Win == false) {
								gameOver = true;
								gameLost = true;	
							}
						}
					}
				} else {
					// Any ball movement or running turn restarts the full second. For example, a
					// ball that comes to rest 0.6 s after time-out pushes the loss to about 1.6 s.
					targetTime = 1f;
				}
			}


				// Same format as in Start, redrawn on each frame the timer runs. Seconds are
				// floored, so 37.9 s left shows "37", and the display reaches "00" at zero.
				int minutes = Mathf.FloorToInt (currentTime / 60.0F);
				int seconds = Mathf.FloorToInt (currentTime - minutes * 60);
				if (minutes < 1) {
					countdownText.text = string.Format ("{0:00}", seconds);
				} else if (minutes >= 1 && minutes < 10) {
					countdownText.text = string.Format ("{0:0} : {1:00}", minutes, seconds);
				} else {
					countdownText.text = string.Format ("{0:00} : {1:00}", minutes, seconds);
				}
			}


			// test if gameOver
			// triggers are by balls
			if (tm.gameLose || tm2.gameLose || tm3.gameLose || tmWhite1.gameLose || tmWhite2.gameLose || tmWhite3.gameLose) {
				// Only the first outcome found sets gameOver; later ones are ignored.
				if (!gameOver) {
					gameOver = true;
					gameLost = true;
				}
			}

			// hit by fixed hexes
			if (hm.ball1Lose || hm2.ball2Lose || hm3.ball3Lose) {
				// Hit losses use the same guard, and because both loss checks come before the win
				// check, a loss raised on the same frame as a win takes precedence.
				if (!gameOver) {
					gameOver = true;
					gameLost = true;
				}
			}

			// A win needs all three coloured-ball win flags at once and no outcome decided
			// earlier.
			if ((hm.ball1Win && hm2.ball2Win && hm3.ball3Win) && !gameOver) {
				gameOver = true;
				gameWon = true;
			}

			// Loss sequence: taps and the timer stop, EnableGravity makes the board fall, and
			// FadeLose reloads the same level after about 5 s.
			if (gameLost) {
				gameLost = false;
				canTap = false;
				startTimer = false;
				StartCoroutine (EnableGravity ());
				StartCoroutine (FadeLose ());

			}
			 

			// Clearing gameWon at once keeps the sound, the save and the coroutines from starting
			// again on the next frame.
			if (gameWon) {
				gameWon = false;
				canTap = false;
				startTimer = false;
				gameWinSound.Play ();
				// Each handled level unlocks the next number up; for example, 60 unlocks 61 and 80
				// unlocks 81. Save is called in the same frame, right after the flag is set.
				if (DataScript.data.levelSelected == 58) {
					DataScript.data.level59Unlocked = true;
				}
				if (DataScript.data.levelSelected == 59) {
					DataScript.data.level60Unlocked = true;
				}
				if (DataScript.data.levelSelected == 60) {
					DataScript.data.level61Unlocked = true;
				}
				if (DataScript.data.levelSelected == 69) {
					DataScript.data.level70Unlocked = true;
				}
				if (DataScript.data.levelSelected == 70) {
					DataScript.data.level71Unlocked = true;
				}
				if (DataScript.data.levelSelected == 79) {
					DataScript.data.level80Unlocked = true;
				}
				if (DataScript.data.levelSelected == 80) {
					DataScript.data.level81Unlocked = true;
				}
				saveLoad.Save ();

				// These run side by side: the shake from 0 to 3 s, the rotate-button fade from 0.5
				// s, the message from 2 s and the forward button from 4 s.
				StartCoroutine (TurnShakeOn ());
				StartCoroutine (FadeWin ());
				StartCoroutine (FadeButtonOut ());
			}
		}

		// shake screen at end of level
		if (shakeOn) { 
			// Each hex goes back to its captured rest position first, so the offset added next is
			// measured from rest, not from last frame's shaken position.
			hex1.transform.position = originPositionHex1; 
			hex2.transform.position = originPositionHex2; 
			hex3.transform.position = originPositionHex3;
			hex4.transform.position = originPositionHex4; 
			hex5.transform.position = originPositionHex5; 
			hex6.transform.position = originPositionHex6;
			hex7.transform.position = originPositionHex7; 
			hex8.transform.position = originPositionHex8; 
			hex9.transform.position = originPositionHex9; 
			hex10.transform.position = originPositionHex10; 
			hex11.transform.position = originPositionHex11; 
			hex12.transform.position = originPositionHex12; 
			hex13.transform.position = originPositionHex13; 
			hex14.transform.position = originPositionHex14; 
			hex15.transform.position = originPositionHex15; 
			hex16.transform.position = originPositionHex16; 
			hex17.transform.position = originPositionHex17; 
			hex18.transform.position = originPositionHex18; 
			hex19.transform.position = originPositionHex19; 
			hex20.transform.position = originPositionHex20; 
			hex21.transform.position = originPositionHex21; 


			// One offset is shared by all 21 hexes on a frame, so the board moves as a block; with
			// a power of 0.1 each hex lands within 0.1 units of its rest point.
			Vector2 shakePos = Random.insideUnitCircle * shakePower; 
			hex1.transform.position = new Vector3 (hex1.transform.position.x + shakePos.x, hex1.transform.position.y + shakePos.y, hex1.transform.position.z); 
			hex2.transform.position = new Vector3 (hex2.transform.position.x + shakePos.x, hex2.transform.position.y + shakePos.y, hex2.transform.position.z); 
			hex3.transform.position = new Vector3 (hex3.transform.position.x + shakePos.x, hex3.transform.position.y + shakePos.y, hex3.transform.position.z);
			hex4.transform.position = new Vector3 (hex4.transform.position.x + shakePos.x, hex4.transform.position.y + shakePos.y, hex4.transform.position.z); 
			hex5.transform.position = new Vector3 (hex5.transform.position.x + shakePos.x, hex5.transform.position.y + shakePos.y, hex5.transform.position.z); 
			hex6.transform.position = new Vector3 (hex6.transform.position.x + shakePos.x, hex6.transform.position.y + shakePos.y, hex6.transform.position.z); 
			hex7.transform.position = new Vector3 (hex7.transform.position.x + shakePos.x, hex7.transform.position.y + shakePos.y, hex7.transform.position.z); 
			hex8.transform.position = new Vector3 (hex8.transform.position.x + shakePos.x, hex8.transform.position.y + shakePos.y, hex8.transform.position.z); 
			hex9.transform.position = new Vector3 (hex9.transform.position.x + shakePos.x, hex9.transform.position.y + shakePos.y, hex9.transform.position.z); 
			hex10.transform.position = new Vector3 (hex10.transform.position.x + shakePos.x, hex10.transform.position.y + shakePos.y, hex10.transform.position.z); 
			hex11.transform.position = new Vector3 (hex11.transform.position.x + shakePos.x, hex11.transform.position.y + shakePos.y, hex11.transform.position.z); 
			hex12.transform.position = new Vector3 (hex12.transform.position.x + shakePos.x, hex12.transform.position.y + shakePos.y, hex12.transform.position.z); 
			hex13.transform.position = new Vector3 (hex13.transform.position.x + shakePos.x, hex13.transform.position.y + shakePos.y, hex13.transform.position.z); 
			hex14.transform.position = new Vector3 (hex14.transform.position.x + shakePos.x, hex14.transform.position.y + shakePos.y, hex14.transform.position.z); 
			hex15.transform.position = new Vector3 (hex15.transform.position.x + shakePos.x, hex15.transform.position.y + shakePos.y, hex15.transform.position.z); 
			hex16.transform.position = new Vector3 (hex16.transform.position.x + shakePos.x, hex16.transform.position.y + shakePos.y, hex16.transform.position.z); 
			hex17.transform.position = new Vector3 (hex17.transform.position.x + shakePos.x, hex17.transform.position.y + shakePos.y, hex17.transform.position.z); 
			hex18.transform.position = new Vector3 (hex18.transform.position.x + shakePos.x, hex18.transform.position.y + shakePos.y, hex18.transform.position.z); 
			hex19.transform.position = new Vector3 (hex19.transform.position.x + shakePos.x, hex19.transform.position.y + shakePos.y, hex19.transform.position.z); 
			hex20.transform.position = new Vector3 (hex20.transform.position.x + shakePos.x, hex20.transform.position.y + shakePos.y, hex20.transform.position.z); 
			hex21.transform.position = new Vector3 (hex21.transform.position.x + shakePos.x, hex21.transform.position.y + shakePos.y, hex21.transform.position.z); 


		}

	}

	// screen shake 
	public void ShakeCameraOn(float sPower) { 
		// Rest positions must be captured before shakeOn is set, or Update would snap the hexes to
		// stale positions, or to (0, 0, 0) if none were ever captured.
		originPositionHex1 = hex1.transform.position;
		originPositionHex2 = hex2.transform.position; 
		originPositionHex3 = hex3.transform.position;
		originPositionHex4 = hex4.transform.position;
		originPositionHex5 = hex5.transform.position; 
		originPositionHex6 = hex6.transform.position;
		originPositionHex7 = hex7.transform.position;
		originPositionHex8 = hex8.transform.position;
		originPositionHex9 = hex9.transform.position;
		originPositionHex10 = hex10.transform.position;
		originPositionHex11 = hex11.transform.position;
		originPositionHex12 = hex12.transform.position;
		originPositionHex13 = hex13.transform.position;
		originPositionHex14 = hex14.transform.position;
		originPositionHex15 = hex15.transform.position;
		originPositionHex16 = hex16.transform.position;
		originPositionHex17 = hex17.transform.position;
		originPositionHex18 = hex18.transform.position;
		originPositionHex19 = hex19.transform.position;
		originPositionHex20 = hex20.transform.position;
		originPositionHex21 = hex21.transform.position;
		shakeOn = true; 
		// Power is stored after the positions, but both are set within this one call, so no frame
		// sees one without the other.
		shakePower = sPower; 
	}
	/// <summary>
	/// Ends the shake and puts each hex back exactly at its captured rest position, removing the
	/// last random offset.
	/// </summary>
	public void ShakeCameraOff() { 
		shakeOn = false; 
		hex1.transform.position = originPositionHex1;
		hex2.transform.position = originPositionHex2; 
		hex3.transform.position = originPositionHex3;
		hex4.transform.position = originPositionHex4; 
		hex5.transform.position = originPositionHex5;
		hex6.transform.position = originPositionHex6;
		hex7.transform.position = originPositionHex7;
		hex8.transform.position = originPositionHex8;
		hex9.transform.position = originPositionHex9;
		hex10.transform.position = originPositionHex10;
		hex11.transform.position = originPositionHex11;
		hex12.transform.position = originPositionHex12;
		hex13.transform.position = originPositionHex13;
		hex14.transform.position = originPositionHex14;
		hex15.transform.position = originPositionHex15;
		hex16.transform.position = originPositionHex16;
		hex17.transform.position = originPositionHex17;
		hex18.transform.position = originPositionHex18;
		hex19.transform.position = originPositionHex19;
		hex20.transform.position = originPositionHex20;
		hex21.transform.position = originPositionHex21;
	}
	/// <summary>
	/// Shakes the hexes for 3 s at a radius of 0.1 and then restores them.
	/// </summary>
	private IEnumerator TurnShakeOn() {
		ShakeCameraOn (.1f);
		yield return new WaitForSeconds (3); 
		ShakeCameraOff (); 
	}

	/// <summary>
	/// Turns one circle by byAngles over inTime seconds, holding taps and the time-out loss off
	/// while it runs. t grows by deltaTime/inTime each frame, so a 1 s turn at 60 fps takes about
	/// 60 steps, and the final assignment snaps to the exact target to remove the leftover
	/// fraction. The target is built from the current Euler angles, so repeated turns stay on
	/// 60-degree steps from where the circle started.
	/// </summary>
	private IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime) {
		softSlide.Play ();
		canTap = false;
		rotating = true;

		var fromAngle = rotateHex.transform.rotation;
		// Adding 60 degrees to the Euler angles and lerping between quaternions takes the short
		// way round, since a 60-degree turn is well under half a circle.
		var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
		for(var t = 0f; t < 1; t += Time.deltaTime/inTime) {
			rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
			yield return null;
		}
		rotateHex.transform.rotation = toAngle;
		// Taps come back only if no outcome has been decided and time remains; otherwise the board
		// stays locked after the turn.
		canTap = !gameOver && currentTime > 0;
		rotating = false;
	}

	/// <summary>
	/// Flashes the circle's first child white for 0.25 s, then sets the given tint, with each
	/// channel on a 0–255 scale divided by 255; for example, (209, 255, 0) becomes about (0.82, 1,
	/// 0). The circle must have a child at index 0 carrying a SpriteRenderer.
	/// </summary>
	private IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b) {
		var playPieceChild = colorHex.transform.GetChild (0).gameObject;
		sprite = playPieceChild.GetComponent<SpriteRenderer>();
		sprite.color = new Color(255f/255f, 255f/255f, 255f/255f);

		yield return new WaitForSeconds (0.25f);

		sprite.color = new Color (r / 255f, g / 255f, b / 255f);
	}
	/// <summary>
	/// Flips rotateRight and swaps the button image to match. Only turns started after the flip are
	/// affected, since RotateCircle gets its angle when it starts.
	/// </summary>
	public void ChangeRotateDirection() {
		click.Play ();
		if (rotateRight == true) {
			rotateRight = false;
			rotateDirectionButton.GetComponent<Image> ().sprite = counterClockwiseImage;
		} else {
			rotateRight = true;
			rotateDirectionButton.GetComponent<Image> ().sprite = clockwiseImage;
		}
	}
		
	/// <summary>
	/// Toggles the pause state and fades the quit and replay buttons in or out. Time.timeScale is
	/// not changed here, so while paused the balls and any running turn keep moving and only
	/// Update's taps, timer and outcome checks stop.
	/// </summary>
	public void TapPauseButton() {
		click.Play ();
		if (!pauseButtonTapped) {
			pauseButtonTapped = true;
			StartCoroutine (FadeQuitReplayButtonIn ());
		} else {
			pauseButtonTapped = false;
			StartCoroutine (FadeQuitReplayButtonOut ());
		}
	}

	/// <summary>
	/// Releases the board, then loads the main menu after the canvas fade and a 4 s wait.
	/// </summary>
	public void TapQuitButton() {
		click.Play ();
		// EnableGravity runs alongside the load coroutine, so the board falls during the wait
		// before the new scene.
		StartCoroutine (EnableGravity ());
		loadSceneString = "MainMenu";
		StartCoroutine(LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Reloads the current level's scene; for a level number outside the seven handled,
	/// loadSceneString keeps its previous value, which starts as "MainMenu".
	/// </summary>
	public void TapReplayButton() {
		click.Play ();
		StartCoroutine (EnableGravity ());
		if (DataScript.data.levelSelected == 58) {
			loadSceneString = "GameScene58";
		} 
		if (DataScript.data.levelSelected == 59) {
			loadSceneString = "GameScene59";
		} 
		if (DataScript.data.levelSelected == 60) {
			loadSceneString = "GameScene60";
		} 
		if (DataScript.data.levelSelected == 69) {
			loadSceneString = "GameScene69";
		} 
		if (DataScript.data.levelSelected == 70) {
			loadSceneString = "GameScene70";
		} 
		if (DataScript.data.levelSelected == 79) {
			loadSceneString = "GameScene79";
		} 
		if (DataScript.data.levelSelected == 80) {
			loadSceneString = "GameScene80";
		} 
		StartCoroutine(LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Moves on to the next level's scene and stores the new levelSelected before saving. The
	/// checks run from 80 down to 58 so that a value just set is not matched again by a later
	/// check; for example, 79 becomes 80 after the 80 check has already passed. From 80 the game
	/// returns to the main menu and levelSelected stays 80.
	/// </summary>
	public void TapForwardButton() {
		if (forwardTapped) {
			return;
		}
		forwardTapped = true;
		click.Play ();
		StartCoroutine (EnableGravity ());
		if (DataScript.data.levelSelected == 80) {
			loadSceneString = "MainMenu";
			DataScript.data.levelSelected = 80;
		} 
		if (DataScript.data.levelSelected == 79) {
			loadSceneString = "GameScene80";
			DataScript.data.levelSelected = 80;
		} 
		if (DataScript.data.levelSelected == 70) {
			loadSceneString = "GameScene71";
			DataScript.data.levelSelected = 71;
		} 
		if (DataScript.data.levelSelected == 69) {
			loadSceneString = "GameScene70";
			DataScript.data.levelSelected = 70;
		} 
		if (DataScript.data.levelSelected == 60) {
			loadSceneString = "GameScene61";
			DataScript.data.levelSelected = 61;
		} 
		if (DataScript.data.levelSelected == 59) {
			loadSceneString = "GameScene60";
			DataScript.data.levelSelected = 60;
		} 
		if (DataScript.data.levelSelected == 58) {
			loadSceneString = "GameScene59";
			DataScript.data.levelSelected = 59;
		} 
		// Saved before the load starts, so the new level number is handed to SaveLoad while this
		// scene is still running.
		saveLoad.Save ();
		StartCoroutine(LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Grows the overlay from its current scale to 5 x 5. The local currentTime, separate from the
	/// countdown field, advances by deltaTime × 4 and the lerp uses it divided by 2, so growth
	/// takes about 0.5 s. The scale is held for 0.25 s and then set to 0.25, which is where the
	/// next tap's growth starts.
	/// </summary>
	private IEnumerator ScaleHexUp(GameObject transparentHex) {
		Vector3 originalScale = transparentHex.transform.localScale;
		Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1f);

		float currentTime = 0.0f;

		do
		{
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
			// The factor 4 against the limit of 2 is what sets the 0.5 s duration; changing either
			// changes the speed.
			currentTime += Time.deltaTime * 4f;
			yield return null;
		} while (currentTime <= 2f);

		transparentHex.transform.localScale = destinationScale;
		yield return new WaitForSeconds (0.25f);
		// This reset runs after FadeHexOut has already deactivated the overlay, so the size change
		// is not seen.
		transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1f);

	}

	/// <summary>
	/// Shows the overlay at full alpha and lowers alpha by 2 per second, so it vanishes in about
	/// 0.5 s; then it restores alpha 1 and deactivates the overlay so the next tap starts from full
	/// opacity. ScaleHexUp, started on the same tap, finishes about 0.25 s later on the inactive
	/// object.
	/// </summary>
	private IEnumerator FadeHexOut(GameObject transparentHex) {
		transparentHex.SetActive (true);
		transparentSprite = transparentHex.GetComponent<SpriteRenderer> ();
		// The color is copied into a local, changed and written back through material.color,
		// because a Color taken from a property is a copy and changing it alone would do nothing.
		Color color = transparentSprite.material.color;
		color.a = 1f;
		transparentSprite.material.color = color;

		while (color.a > 0.0f) {
			color.a -= 2f * Time.deltaTime;
			transparentSprite.material.color = color;
			yield return null;
		}
		// Alpha is restored before the overlay is hidden, so the next FadeHexOut finds it opaque.
		color.a = 1f;
		transparentSprite.material.color = color;
		transparentHex.SetActive (false);
	}

	/// <summary>
	/// Win timeline: at 2 s the message fades in over 2 s; at 4 s the pause button fades out and
	/// the forward button fades in; at 6 s the pause button is deactivated. Setting alpha to .01
	/// with SetAlpha before CrossFadeAlpha makes each fade-in start from nearly invisible.
	/// </summary>
	private IEnumerator FadeWin() {
		yield return new WaitForSeconds (2f);
		greatJobObject.SetActive (true);
		greatJobText.canvasRenderer.SetAlpha(.01f);
		greatJobText.CrossFadeAlpha(1f, 2, false);

		yield return new WaitForSeconds (2f);
		pauseButtonImage.CrossFadeAlpha(0f, 1f, false);
		forwardButton.SetActive (true);
		forwardButtonImage.canvasRenderer.SetAlpha(.01f);
		forwardButtonImage.CrossFadeAlpha(1f, 1, false);

		yield return new WaitForSeconds (2f);
		// Deactivated only after its 1 s fade has finished.
		pauseButton.SetActive (false);

	}

	/// <summary>
	/// Loss timeline: the rotate button fades out at once, the message appears at 3 s, and from 5 s
	/// the canvas fades at 5 per second (about 0.2 s) before the same level's scene loads directly,
	/// without LoadNextSceneCoroutine's extra 4 s wait.
	/// </summary>
	private IEnumerator FadeLose() {
		rotateDirectionButtonImage.CrossFadeAlpha(0f, 1f, false);

		yield return new WaitForSeconds (3f);
		tryAgainObject.SetActive (true);
		tryAgainText.canvasRenderer.SetAlpha(.01f);
		tryAgainText.CrossFadeAlpha(1f, 2, false);

		yield return new WaitForSeconds (2f);
		while (canvasGroup.alpha > 0) {
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		// Picks the scene matching the current level; with no match, loadSceneString stays as it
		// was.
		if (DataScript.data.levelSelected == 80) {
			loadSceneString = "GameScene80";
		} 
		if (DataScript.data.levelSelected == 79) {
			loadSceneString = "GameScene79";
		} 
		if (DataScript.data.levelSelected == 70) {
			loadSceneString = "GameScene70";
		} 
		if (DataScript.data.levelSelected == 69) {
			loadSceneString = "GameScene69";
		} 
		if (DataScript.data.levelSelected == 60) {
			loadSceneString = "GameScene60";
		} 
		if (DataScript.data.levelSelected == 59) {
			loadSceneString = "GameScene59";
		} 
		if (DataScript.data.levelSelected == 58) {
			loadSceneString = "GameScene58";
		} 
		SceneManager.LoadScene (loadSceneString);

	}

	/// <summary>
	/// Hides the rotate-direction button 0.5 s after a win, fading it over 2 s.
	/// </summary>
	private IEnumerator FadeButtonOut() {
		yield return new WaitForSeconds (0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha(0f, 2f, false);
	}
		
	/// <summary>
	/// Quit appears first and replay 0.25 s later, each fading from .01 to full over 0.5 s.
	/// </summary>
	private IEnumerator FadeQuitReplayButtonIn() {
		quitButton.SetActive (true);
		quitButtonImage.canvasRenderer.SetAlpha(.01f);
		quitButtonImage.CrossFadeAlpha(1f, 0.5f, false);

		yield return new WaitForSeconds (.25f);
		replayButton.SetActive (true);
		replayButtonImage.canvasRenderer.SetAlpha(.01f);
		replayButtonImage.CrossFadeAlpha(1f, 0.5f, false);
	}

	/// <summary>
	/// Reverses the fade-in order. Both objects are deactivated only once quit's fade ends at 0.75
	/// s, so neither is switched off partway through its fade.
	/// </summary>
	private IEnumerator FadeQuitReplayButtonOut() {
		replayButtonImage.CrossFadeAlpha(0f, 0.5f, false);
		yield return new WaitForSeconds (.25f);

		quitButtonImage.CrossFadeAlpha(0f, 0.5f, false);
		yield return new WaitForSeconds (.5f);
		replayButton.SetActive (false);
		quitButton.SetActive (false);
	}

	/// <summary>
	/// Releases the board by switching bodies to Dynamic in five steps 0.2 s apart: first the
	/// bases, home bases, hex2 and hex4; then every other hex except hex3 and hex1; then hex3; then
	/// hex1; and at 0.8 s the three start pieces. The bodies fall only if Physics2D.gravity is
	/// non-zero, which TurnOnGravity sets 5 s into the level.
	/// </summary>
	private IEnumerator EnableGravity() {
		loseSlide.Play ();
		bodyBase1.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2.bodyType = RigidbodyType2D.Dynamic;
		bodyBase3.bodyType = RigidbodyType2D.Dynamic;
		bodyBase1Home.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2Home.bodyType = RigidbodyType2D.Dynamic;
		bodyBase3Home.bodyType = RigidbodyType2D.Dynamic;
		bodyHex2.bodyType = RigidbodyType2D.Dynamic; 
		bodyHex4.bodyType = RigidbodyType2D.Dynamic;

		yield return new WaitForSeconds (0.2f);

		bodyHex5.bodyType = RigidbodyType2D.Dynamic;
		bodyHex6.bodyType = RigidbodyType2D.Dynamic;
		bodyHex7.bodyType = RigidbodyType2D.Dynamic;
		bodyHex8.bodyType = RigidbodyType2D.Dynamic;
		bodyHex9.bodyType = RigidbodyType2D.Dynamic;
		bodyHex10.bodyType = RigidbodyType2D.Dynamic;
		bodyHex11.bodyType = RigidbodyType2D.Dynamic;
		bodyHex12.bodyType = RigidbodyType2D.Dynamic;
		bodyHex13.bodyType = RigidbodyType2D.Dynamic;
		bodyHex14.bodyType = RigidbodyType2D.Dynamic;
		bodyHex15.bodyType = RigidbodyType2D.Dynamic;
		bodyHex16.bodyType = RigidbodyType2D.Dynamic;
		bodyHex17.bodyType = RigidbodyType2D.Dynamic;
		bodyHex18.bodyType = RigidbodyType2D.Dynamic;
		bodyHex19.bodyType = RigidbodyType2D.Dynamic;
		bodyHex20.bodyType = RigidbodyType2D.Dynamic;
		bodyHex21.bodyType = RigidbodyType2D.Dynamic;

		yield return new WaitForSeconds (0.2f);
		bodyHex3.bodyType = RigidbodyType2D.Dynamic; 
		yield return new WaitForSeconds (0.2f);
		bodyHex1.bodyType = RigidbodyType2D.Dynamic; 
		yield return new WaitForSeconds (0.2f);
		bodyStart1.bodyType = RigidbodyType2D.Dynamic;
		bodyStart2.bodyType = RigidbodyType2D.Dynamic;
		bodyStart3.bodyType = RigidbodyType2D.Dynamic;
	}
		

	/// <summary>
	/// Hides the UI at once, waits 4 s, then raises alpha by 0.5 per second, reaching full in about
	/// 2 s.
	/// </summary>
	private IEnumerator FadeInCanvas() {
		canvasGroup.alpha = 0f;

		yield return new WaitForSeconds (4f);
		while (canvasGroup.alpha < 1) {
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}
	}

	/// <summary>
	/// Fades the UI out at 5 per second (about 0.2 s), waits 4 s, then loads loadSceneString. Each
	/// caller starts EnableGravity first, so the board is falling during the wait.
	/// </summary>
	private IEnumerator LoadNextSceneCoroutine() {
		while (canvasGroup.alpha > 0) {
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		yield return new WaitForSeconds (4f); 
		// loadSceneString is read only here, at load time, after the fade and the wait.
		SceneManager.LoadScene (loadSceneString);
	}
}
