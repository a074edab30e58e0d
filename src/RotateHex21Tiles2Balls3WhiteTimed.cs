/*
 * Runs one timed level of a hex-rotation puzzle for level numbers 43, 44 and 45, chosen by
 * DataScript.data.levelSelected. Start hides the balls, zeroes 2D gravity and slides the pieces
 * into per-level positions. About five seconds in, TurnOnGravity shows the balls, restores
 * gravity, freezes the board as kinematic bodies and opens input and the countdown. Update turns
 * each tap on a RotateCircle collider into a 60-degree turn with a color flash and ripple, counts
 * the timer down, and polls the trigger and hit managers so that a single win or loss is latched
 * through gameOver. A win unlocks and saves the next level and shakes the board; a loss drops the
 * pieces and reloads the level; the pause, replay, quit and forward buttons end in scene loads
 * through LoadNextSceneCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start and the coroutines dereference the public fields and the Rigidbody2D caches without null
/// checks, so every slot must be assigned before Start runs. The numbered groups are matched by
/// number: a tap on RotateCircleN ripples transparentHexN, and hexN pairs with bodyHexN and
/// originPositionHexN.
/// </summary>
public class RotateHex21Tiles2Balls3WhiteTimed : MonoBehaviour
{
	//For fade control in and out. This is a black image
	public CanvasGroup canvasGroup;
	/// <summary>
	/// Start reads the SaveLoad component from this camera, so the camera object must carry one;
	/// the same instance is used for Load at startup and for Save on a win or a forward tap.
	/// </summary>
	public Camera mainCamera;
	/// <summary>
	/// Cached once in Start; Save is called through it only in the win branch of Update and in
	/// TapForwardButton.
	/// </summary>
	private SaveLoad saveLoad;

	/// <summary>
	/// Polled every frame in Update; a true gameLose on this or any of the other four trigger
	/// managers starts the loss sequence, provided gameOver is not yet set.
	/// </summary>
	public TriggerManager tm;
	public TriggerManager2 tm2;
	public TriggerManagerWhite1 tmWhite1;
	public TriggerManagerWhite2 tmWhite2;
	public TriggerManagerWhite3 tmWhite3;
	/// <summary>
	/// Read for ball1Win and ball1Lose; the level counts as won only when this and hm2 both report
	/// a win in the same check.
	/// </summary>
	public HitManager hm;
	public HitManager2 hm2;

	/// <summary>
	/// Swapped onto the direction button by ChangeRotateDirection: this sprite goes with
	/// rotateRight true, which turns circles by -60 degrees on z.
	/// </summary>
	public Sprite clockwiseImage;
	public Sprite counterClockwiseImage;

	public Image rotateDirectionButtonImage;
	public Button rotateDirectionButton;
	/// <summary>
	/// Picks the sign of each turn: true gives -60 degrees on z, false gives +60. It starts true
	/// and is flipped only by ChangeRotateDirection.
	/// </summary>
	private bool rotateRight = true;

	/// <summary>
	/// Hidden in Start and shown with a fade by FadeWin four seconds after a win; FadeWin is the
	/// only place that activates it.
	/// </summary>
	public GameObject forwardButton;
	public Image forwardButtonImage;

	public GameObject greatJobObject;
	public Text greatJobText;

	/// <summary>
	/// Hidden in Start and shown by FadeLose three seconds after a loss.
	/// </summary>
	public GameObject tryAgainObject;
	public Text tryAgainText;

	/// <summary>
	/// Visible from the start; FadeWin fades and then deactivates it after a win, and on a loss it
	/// stays until the level reloads.
	/// </summary>
	public GameObject pauseButton;
	public Image pauseButtonImage;
	/// <summary>
	/// Replay and quit start hidden and are toggled in and out together with the pause state by the
	/// FadeQuitReplayButton coroutines.
	/// </summary>
	public GameObject replayButton;
	public Image replayButtonImage;
	public GameObject quitButton;
	public Image quitButtonImage;

	//THESE ARE JUST FOR FADING OUT
	public GameObject transparentHex1;
	/// <summary>
	/// Like transparentHex1, each overlay stays inactive until its RotateCircle is tapped;
	/// ScaleHexUp then grows it while FadeHexOut fades and deactivates it within about half a
	/// second.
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
	/// Scratch reference set by each ChangeHexColor call. Taps stay locked for the whole one-second
	/// rotation while the flash lasts 0.25 s, so each flash finishes before a later call overwrites
	/// this field.
	/// </summary>
	private SpriteRenderer sprite;
	/// <summary>
	/// Same pattern for FadeHexOut: its fade lasts about 0.5 s, inside the one-second rotation
	/// lock, so successive calls do not overlap on this field.
	/// </summary>
	private SpriteRenderer transparentSprite;

	/// <summary>
	/// Starts at 1.0 s and is used only by the timeout check in Update; no other code reads or
	/// writes it.
	/// </summary>
	private float targetTime = 1.0f;

	//For locking rotation during animation
	private bool canTap;
	/// <summary>
	/// True from the start of RotateCircle until its final snap; the timeout check waits while it
	/// is set, so a loss is not decided in the middle of a turn that began before zero.
	/// </summary>
	private bool rotating;

	/// <summary>
	/// Latch set by the first win or loss; every later outcome check tests it, so only one outcome
	/// sequence starts. RotateCircle also reads it before reopening taps.
	/// </summary>
	private bool gameOver;
	/// <summary>
	/// One-frame trigger: set together with gameOver and cleared in the same Update pass that
	/// starts EnableGravity and FadeLose.
	/// </summary>
	private bool gameLost;
	/// <summary>
	/// One-frame trigger for the win branch of Update, consumed the same way as gameLost.
	/// </summary>
	private bool gameWon;
	/// <summary>
	/// Countdown length in seconds; Start overwrites it with 30, 55 or 35 for levels 43, 44 and 45,
	/// so 60 applies only to another level number.
	/// </summary>
	private float startingTime = 60f;

	//VARIABLES FOR BASIC SHAPES

	public GameObject rotateCircle1;
	/// <summary>
	/// Start slides these into a fixed grid; Update does not use these fields, but matches taps by
	/// the collider names RotateCircle1 to RotateCircle21.
	/// </summary>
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
	/// Hidden in Start and activated together with ball1 and ball2 by TurnOnGravity.
	/// </summary>
	public GameObject whiteBall1;
	private Rigidbody2D bodyWhiteBall1;
	public GameObject whiteBall2;
	private Rigidbody2D bodyWhiteBall2;
	public GameObject whiteBall3;
	private Rigidbody2D bodyWhiteBall3;

	/// <summary>
	/// Velocities of bodyBall1 and bodyBall2 are read by the timeout check, so both bodies cached
	/// in Start must exist before the countdown reaches zero.
	/// </summary>
	public GameObject ball1;
	private Rigidbody2D bodyBall1;
	public GameObject ball2;
	private Rigidbody2D bodyBall2;

	/// <summary>
	/// The start, base and home pieces become kinematic in TurnOnGravity and dynamic again in
	/// EnableGravity.
	/// </summary>
	public GameObject start1;
	private Rigidbody2D bodyStart1;
	public GameObject start2;
	private Rigidbody2D bodyStart2;

	public GameObject base1;
	private Rigidbody2D bodyBase1;
	public GameObject base2;
	private Rigidbody2D bodyBase2;
	public GameObject base1Home;
	private Rigidbody2D bodyBase1Home;
	public GameObject base2Home;
	private Rigidbody2D bodyBase2Home;

	/// <summary>
	/// Hex bodies are frozen as kinematic in TurnOnGravity, shaken by position in Update after a
	/// win, and released to fall in a staggered order by EnableGravity.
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

	//FOR SHAKING AND OVERLAY
	private bool shakeOn = false;
	/// <summary>
	/// Radius of the random offset applied each frame while shaking; TurnShakeOn passes 0.1, so
	/// each hex moves at most 0.1 units from its origin.
	/// </summary>
	private float shakePower;

	/// <summary>
	/// Positions captured by ShakeCameraOn; Update resets to them before adding each frame's
	/// offset, and ShakeCameraOff restores them at the end.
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

	//SOUND EFFECTS
	public AudioSource click;
	/// <summary>
	/// gameWinSound plays once in the win branch. softSlide plays at the start of every turn,
	/// hexSet each time a MoveOverSeconds slide ends, and loseSlide each time EnableGravity starts.
	/// </summary>
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;

	//PAUSE AND QUIT BUTTON
	private bool pauseButtonTapped;
	/// <summary>
	/// Guards TapForwardButton so that a second tap cannot advance levelSelected twice or start a
	/// second load; nothing here clears it.
	/// </summary>
	private bool forwardTapped;

	//TIMED OBJECTIVE
	private float currentTime = 0f;
	/// <summary>
	/// Shows the remaining time, written in Start and in every frame while the countdown runs:
	/// seconds alone under a minute, otherwise minutes and seconds.
	/// </summary>
	public Text countdownText;

	/// <summary>
	/// Set true by TurnOnGravity and false by either outcome; while it is false the countdown
	/// neither advances nor redraws.
	/// </summary>
	private bool startTimer = false;

	//load scene string
	private string loadSceneString = "MainMenu";

	// Use this for initialization
	void Start () 
	{
        //Load Save Data
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        // Load is called once here; Save is called only on a win and from TapForwardButton.
        saveLoad.Load();

        //fade in
        StartCoroutine(FadeInCanvas());
		// Physics2D.gravity is a global setting that stays in effect across scenes, so it is
		// zeroed here to keep anything from falling while the intro slides run; TurnOnGravity sets
		// -9.8 five seconds later.
		Physics2D.gravity = Vector2.zero;

		//Turn off gravity

		StartCoroutine(TurnOnGravity());

		//EXPLAIN - keeps player from somehow touching the screen before opening sequence is done
		canTap = false;

		//THESE ARE TO HIDE THEM FROM TIMED MODE SO PLAYERS WON'T HAVE TO COMPENSATE FOR POINTS

		ball1.SetActive (false);
		// These stay hidden for four seconds, until TurnOnGravity activates all five at once.
		ball2.SetActive (false);
		whiteBall1.SetActive (false);
		whiteBall2.SetActive (false);
		whiteBall3.SetActive (false);

		//Cant't be over at start

		forwardButton.SetActive(false);

		// Both result messages start hidden; at most one of FadeWin or FadeLose shows its message,
		// because gameOver lets only one outcome run.
		greatJobObject.SetActive(false);
		tryAgainObject.SetActive(false);

		// Shown only while paused, through FadeQuitReplayButtonIn.
		replayButton.SetActive(false);
		quitButton.SetActive(false);

		// Each overlay is activated only for its own ripple by FadeHexOut, which deactivates it
		// again when the fade ends.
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

		//SETS THEM UP

		bodyBall1 = ball1.GetComponent<Rigidbody2D> ();
		// GetComponent still finds the body on ball1 although it was just deactivated; every
		// object listed here must carry a Rigidbody2D, because the bodies are dereferenced later
		// without checks.
		bodyStart1 = start1.GetComponent<Rigidbody2D> ();
		bodyBase1 = base1.GetComponent<Rigidbody2D> ();
		bodyBase1Home = base1Home.GetComponent<Rigidbody2D> ();

		bodyBall2 = ball2.GetComponent<Rigidbody2D> ();
		bodyStart2 = start2.GetComponent<Rigidbody2D> ();
		bodyBase2 = base2.GetComponent<Rigidbody2D> ();
		bodyBase2Home = base2Home.GetComponent<Rigidbody2D> ();

		// Hex bodies cached for the kinematic switch in TurnOnGravity and the staggered release in
		// EnableGravity.
		bodyHex1 = hex1.GetComponent<Rigidbody2D> ();
		bodyHex2 = hex2.GetComponent<Rigidbody2D> ();
		bodyHex3 = hex3.GetComponent<Rigidbody2D> ();
		bodyHex4 = hex4.GetComponent<Rigidbody2D> ();
		bodyHex5 = hex5.GetComponent<Rigidbody2D> ();
		bodyHex6 = hex6.GetComponent<Rigidbody2D> ();
		bodyHex7 = hex7.GetComponent<Rigidbody2D> ();
		bodyHex8 = hex8.GetComponent<Rigidbody2D> ();
		bodyHex9 = hex9.GetComponent<Rigidbody2D> ();
		bodyHex10 = hex10.GetComponent<Rigidbody2D> ();
		bodyHex11 = hex11.GetComponent<Rigidbody2D> ();
		bodyHex12 = hex12.GetComponent<Rigidbody2D> ();
		bodyHex13 = hex13.GetComponent<Rigidbody2D> ();
		bodyHex14 = hex14.GetComponent<Rigidbody2D> ();
		bodyHex15 = hex15.GetComponent<Rigidbody2D> ();
		bodyHex16 = hex16.GetComponent<Rigidbody2D> ();
		bodyHex17 = hex17.GetComponent<Rigidbody2D> ();
		bodyHex18 = hex18.GetComponent<Rigidbody2D> ();
		bodyHex19 = hex19.GetComponent<Rigidbody2D> ();
		bodyHex20 = hex20.GetComponent<Rigidbody2D> ();
		bodyHex21 = hex21.GetComponent<Rigidbody2D> ();

		//ASSIGENS SHAPES AND POSITIONS

		if (DataScript.data.levelSelected == 43) 
		{
			//set the timers

			startingTime = 30f;

			// Level 43 layout. Durations run from 3 s for the starts down to 2 s for the bases, so
			// pieces arrive one after another and hexSet sounds at each arrival. The circle grid
			// is the same in all three levels; only the start and base positions and the time
			// limit change.
			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-8f, 14.24f, 0), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (8f, 14.24f, 0), 3f));

			// Circles go to z -1 while starts and bases go to z 0. Rows alternate between columns
			// at x -8, 0, 8 and at x -4, 4, stepping down about 2.3 units per row from y 10.9 to
			// the single circle at y -7.6.
			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1), 2.7f));

			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1), 2.5f));

			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1), 2.4f));

			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1), 2.2f));

			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -8.51f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -8.51f, 0f), 2f));
		}

		// Level 44 uses a 55-second limit; start2 sits at x 0, and base2 and its home drop to (0,
		// -10.86), below the last circle at (0, -7.6).
		if (DataScript.data.levelSelected == 44) 
		{
			//set the timers

			startingTime = 55f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (8f, 14.2f, 0), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (0f, 14.2f, 0), 3f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1), 2.7f));

			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1), 2.5f));

			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1), 2.4f));

			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1), 2.2f));

			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (0f, -10.86f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (0f, -10.86f, 0f), 2f));
		}

		// Level 45 uses 35 seconds and the same bases as level 43, with the two starts at y 14.2
		// and their x values swapped: start1 at 8, start2 at -8.
		if (DataScript.data.levelSelected == 45) 
		{
			//set the timers

			startingTime = 35f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (8f, 14.2f, 0), 3f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (-8f, 14.2f, 0), 3f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-8f, 10.9f, -1), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f, 10.9f, -1), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (8f, 10.9f, -1), 2.7f));

			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (-4f, 8.59f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (4f, 8.59f, -1), 2.5f));

			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-8f, 6.28f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f, 6.28f, -1), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (8f, 6.28f, -1), 2.4f));

			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (-4f, 3.97f, -1), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (4f, 3.97f, -1), 2.2f));

			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-8f, 1.66f, -1), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f, 1.66f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (8f, 1.66f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4f, -0.64f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4f, -0.64f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle16, new Vector3 (-8f, -2.96f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle17, new Vector3 (0f, -2.96f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle18, new Vector3 (8f, -2.96f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle19, new Vector3 (-4f, -5.26f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle20, new Vector3 (4f, -5.26f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle21, new Vector3 (0f, -7.6f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -8.51f, 0f), 2f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -8.51f, 0f), 2f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -8.51f, 0f), 2f));
		}

		//SETS UP TIMER
		currentTime = startingTime;
		// Example: 55 s gives minutes 0 and seconds 55, shown as 55; the default 60 gives 1 and 0,
		// shown as 1 : 00; 605 would give 10 and 5, shown as 10 : 05. For the three level limits
		// only the seconds branch runs.
		int minutes = Mathf.FloorToInt (currentTime / 60f);
		int seconds = Mathf.FloorToInt (currentTime - (minutes * 60));

	// Seconds Only
		if (minutes < 1) 
		{
			countdownText.text = string.Format ("{0:00}", seconds);
		}

	// Minutes and Seconds
		else if(minutes >= 1 && minutes < 10)
		{
			countdownText.text = string.Format ("{0:0} : {1:00}", minutes, seconds);
		}
		else
		{
			countdownText.text = string.Format ("{0:00} : {1:00}", minutes, seconds);
		}
	}

	//USED FOR MOVING BALLS AND PERIPHERALS
	IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
	{
		// The Lerp factor is elapsed/seconds, so with seconds 2 a piece is halfway after 1 s. The
		// last frame's factor stays below 1, so the position is set to end after the loop.
		float elapsedTime = 0;
		Vector3 startingPos = objectToMove.transform.position;
		while (elapsedTime < seconds)
		{
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		
		// Snaps exactly to end; a zero or negative duration skips the loop and jumps straight
		// here.
		objectToMove.transform.position = end;
		// hexSet plays once per finished slide, so the intro produces one sound per piece as each
		// arrives.
		hexSet.Play();
	}

	/// <summary>
	/// Drives the opening timing: the balls appear at 4 s, gravity returns at 5 s, and in that same
	/// step the board freezes and input and the countdown open. FadeInCanvas also waits 4 s before
	/// raising the canvas alpha.
	/// </summary>
	IEnumerator TurnOnGravity()
	{
		// The longest intro slide lasts 3 s, so by 4 s every piece has reached its spot before the
		// balls are shown.
		yield return new WaitForSeconds (4f);

		// ball1, ball2 and the three white balls appear in the same frame, with the board already
		// in place.
		ball1.SetActive (true);
		ball2.SetActive (true);
		whiteBall1.SetActive (true);
		whiteBall2.SetActive (true);
		whiteBall3.SetActive (true);

		// The balls spend one second active under zero gravity before it is restored.
		yield return new WaitForSeconds (1f);

		//turn on gravity
		Physics2D.gravity = new Vector2(0, -9.8f);

		//Make each object kinematic
		bodyStart1.bodyType = RigidbodyType2D.Kinematic;
		// Kinematic bodies ignore gravity and are not pushed by collisions, so from here on these
		// pieces stay where they are under ball impacts until EnableGravity makes them dynamic
		// again.
		bodyBase1.bodyType = RigidbodyType2D.Kinematic;
		bodyBase1Home.bodyType = RigidbodyType2D.Kinematic;

		bodyStart2.bodyType = RigidbodyType2D.Kinematic;
		bodyBase2.bodyType = RigidbodyType2D.Kinematic;
		bodyBase2Home.bodyType = RigidbodyType2D.Kinematic;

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

		//begin the game
		canTap = true;
		// Both flags open together, so the countdown starts about five seconds after the scene
		// loads rather than in Start.
		startTimer = true;
	}
	

	// Update is called once per frame
	void Update () 
	{
		// While paused, this whole block is skipped: no taps, no countdown, no outcome checks.
		// Nothing here changes Time.timeScale, so physics and running coroutines continue, and the
		// shake below still runs.
		if (!pauseButtonTapped) 
		{
			//FOR NORMAL HEX MOVEMENT

			if (canTap) 
			{
				// canTap is false until TurnOnGravity finishes, during each rotation, and after
				// either outcome, so a tap at those times is dropped rather than queued.
				if (Input.GetMouseButtonDown (0)) 
				{
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

					// GetRayIntersection returns the first 2D collider along the camera ray. Taps
					// are dispatched only by that collider's GameObject name, so renaming a circle
					// in the scene silently disables it.
					var hit = Physics2D.GetRayIntersection (ray, Mathf.Infinity);

					if (hit.collider != null) 
					{
						// Each block flashes the circle's first child to white and then to a
						// per-level color, starts the matching overlay ripple, and turns the
						// circle 60 degrees, negative on z when rotateRight is set. A level number
						// outside 43 to 45 skips the color but still rotates.
						if (hit.collider.name == "RotateCircle1") 
						{
							switch(DataScript.data.levelSelected)
							{
							// Colors are given per circle and per level as 0 to 255 RGB values, so
							// the same circle may take different colors in different levels;
							// ChangeHexColor divides each value by 255.
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
								break;
							}

							// ScaleHexUp and FadeHexOut run side by side on the same overlay, and
							// both finish their motion in about half a second.
							StartCoroutine (ScaleHexUp (transparentHex1));
							StartCoroutine (FadeHexOut (transparentHex1));
							// StartCoroutine runs RotateCircle up to its first yield at once, so
							// canTap is already false before Update returns, and no further tap is
							// taken until the turn ends.
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle2") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex2));
							StartCoroutine (FadeHexOut (transparentHex2));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle3") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex3));
							StartCoroutine (FadeHexOut (transparentHex3));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle4") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex4));
							StartCoroutine (FadeHexOut (transparentHex4));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle5") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex5));
							StartCoroutine (FadeHexOut (transparentHex5));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle6") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex6));
							StartCoroutine (FadeHexOut (transparentHex6));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle7") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex7));
							StartCoroutine (FadeHexOut (transparentHex7));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle8") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex8));
							StartCoroutine (FadeHexOut (transparentHex8));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle9") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex9));
							StartCoroutine (FadeHexOut (transparentHex9));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle10") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex10));
							StartCoroutine (FadeHexOut (transparentHex10));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle11") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex11));
							StartCoroutine (FadeHexOut (transparentHex11));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle12") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex12));
							StartCoroutine (FadeHexOut (transparentHex12));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle13") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex13));
							StartCoroutine (FadeHexOut (transparentHex13));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle14") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex14));
							StartCoroutine (FadeHexOut (transparentHex14));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle15") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex15));
							StartCoroutine (FadeHexOut (transparentHex15));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle16") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex16));
							StartCoroutine (FadeHexOut (transparentHex16));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle17") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex17));
							StartCoroutine (FadeHexOut (transparentHex17));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle18") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex18));
							StartCoroutine (FadeHexOut (transparentHex18));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle19") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex19));
							StartCoroutine (FadeHexOut (transparentHex19));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle20") 
						{
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex20));
							StartCoroutine (FadeHexOut (transparentHex20));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}

						if (hit.collider.name == "RotateCircle21") 
						{
							// Circle 21 takes the same color in all three levels.
							switch(DataScript.data.levelSelected)
							{
							case 43:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 44:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							case 45:
								StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
								break;
							}

							StartCoroutine (ScaleHexUp (transparentHex21));
							StartCoroutine (FadeHexOut (transparentHex21));
							if (rotateRight) 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
							} 
							else 
							{
								StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));
							}
						}
					}
				}
			}



			//NORMAL TIMER AND COUNTDOWN
			if (startTimer) 
			{
				// Counts down in frame time: at 60 frames per second each frame removes about
				// 0.0167 s. Because pausing skips this block, the countdown holds while paused.
				currentTime -= 1 * Time.deltaTime;
				if (currentTime <= 0) 
				{
					// Clamped so the display shows 00 instead of a negative value.
					currentTime = 0;
					// Input closes at zero even though the outcome may not be decided yet.
					canTap = false;

					// The loss on timeout waits until both balls have no speed, so a ball still
					// falling at zero can land in its base and count as a win instead.
					if (Mathf.Approximately (bodyBall1.velocity.magnitude, 0f) &&
					    Mathf.Approximately (bodyBall2.velocity.magnitude, 0f) && !rotating)
					{
						// targetTime gives a 1 second grace after both balls stop before the
						// loss is decided. It starts again whenever a ball moves, so the
						// grace is one unbroken second.
						targetTime -= Time.deltaTime;
						// At 60 frames per second the grace takes about 60 still frames; the
						// gameOver test keeps this from latching once an outcome is already set.
						if (targetTime <= 0 && ! gameOver)
						{
							// One missing win is enough for a loss. If both have won, this leaves
							// gameOver unset, and the win check below latches the win in the same
							// frame.
							if(! hm.ball1Win || ! hm2.ball2Win)
							{
								gameOver = true;
								gameLost = true;
							}
						}
					}
					else
					{
						// A running rotation also restarts the full grace, not only ball movement.
						targetTime = 1.0f;
					}

				}

				// Same formatting as in Start, recomputed every frame; seconds are floored, so
				// 54.9 s shows as 54.
				int minutes = Mathf.FloorToInt (currentTime / 60f);
				int seconds = Mathf.FloorToInt (currentTime - (minutes * 60));

				// Seconds Only
				if (minutes < 1) 
				{
					// The two-digit format pads, so 5 s shows as 05.
					countdownText.text = string.Format ("{0:00}", seconds);
				}

				// Minutes and Seconds
				else if(minutes >= 1 && minutes < 10)
				{
					countdownText.text = string.Format ("{0:0} : {1:00}", minutes, seconds);
				}
				else
				{
					// Reached only at ten minutes or more, far above the three level limits.
					countdownText.text = string.Format ("{0:00} : {1:00}", minutes, seconds);
				}
			}



			//LOSE SEQUENCE STARTS - DEPENDING ON WHAT KIND OF OBJECTIVE THAT CODE IS RUNNING. THIS CODE IS RUNNING OFF TRIGGEREZ
			if (tm.gameLose || tm2.gameLose || tmWhite1.gameLose || tmWhite2.gameLose || tmWhite3.gameLose) 
			{
				// The trigger managers are checked before the hit managers and before the win
				// check, so if a loss and a win appear in the same frame, the loss takes the
				// latch.
				if (!gameOver) 
				{
					gameOver = true;
					gameLost = true;
				}
			}

			// Either ball's hit manager reporting a loss ends the level the same way as a trigger
			// loss.
			if (hm.ball1Lose || hm2.ball2Lose) 
			{
				if (!gameOver) 
				{
					gameOver = true;
					gameLost = true;
				}
			}

			//THIS CODE HANDLES THE WIN SEQUENCE

			if (hm.ball1Win && hm2.ball2Win && !gameOver) 
			{
				// Requires both wins at once; one ball home alone does nothing until the other
				// arrives, or until the timeout turns it into a loss.
				gameOver = true;
				gameWon = true;
			}

			//GOT TO FADE OFF BUTTONS

			if (gameLost) 
			{
				// Cleared at once so this branch runs in a single frame; startTimer false freezes
				// the countdown display at its current value.
				gameLost = false;
				canTap = false;
				startTimer = false;

				// EnableGravity drops the board while FadeLose shows the message and, about five
				// seconds later, reloads the current level.
				StartCoroutine(EnableGravity());
				StartCoroutine (FadeLose ());
			}

			//win logic

			if (gameWon)
			{
				// Same one-frame pattern as the loss branch, so the unlock and save below happen
				// once per win.
				gameWon = false;
				canTap = false;
				startTimer = false;

				gameWinSound.Play ();

                //unlock the next level
                switch (DataScript.data.levelSelected)
                {
                    // Each level unlocks the next number: 43 to 44, 44 to 45, 45 to 46. Any other
                    // level number saves without unlocking.
                    case 43:
                        DataScript.data.level44Unlocked = true;
                        break;
                    case 44:
                        DataScript.data.level45Unlocked = true;
                        break;
                    case 45:
                        DataScript.data.level46Unlocked = true;
                        break;
                }
                // The save happens at the moment of the win, so it does not depend on the player
                // pressing forward.
                saveLoad.Save();

                // Started together: a 3-second shake, the win message from 2 s, the forward button
                // from 4 s, and the direction button fading out from 0.5 s.
                StartCoroutine (TurnShakeOn ());
				StartCoroutine (FadeWin ());
				StartCoroutine (FadeButtonOut ());
			}


		}

		//USED TO SHAKE THE SCREEN LIKE AN EARTHQUAKE

		if (shakeOn) 
		{
			// Positions return to the captured origins first, so each frame's offset replaces the
			// last one instead of adding to it.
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

			// One random point is drawn per frame and applied to all 21 hexes, so the board shakes
			// as a single piece; with power 0.1 the point lies within 0.1 units.
			Vector2 randomPosition = Random.insideUnitCircle * shakePower;
			// Only x and y get the offset; z is kept, so the order along z is unchanged.
			hex1.transform.position = new Vector3 (hex1.transform.position.x + randomPosition.x, hex1.transform.position.y + randomPosition.y, hex1.transform.position.z);
			hex2.transform.position = new Vector3 (hex2.transform.position.x + randomPosition.x, hex2.transform.position.y + randomPosition.y, hex2.transform.position.z);
			hex3.transform.position = new Vector3 (hex3.transform.position.x + randomPosition.x, hex3.transform.position.y + randomPosition.y, hex3.transform.position.z);
			hex4.transform.position = new Vector3 (hex4.transform.position.x + randomPosition.x, hex4.transform.position.y + randomPosition.y, hex4.transform.position.z);
			hex5.transform.position = new Vector3 (hex5.transform.position.x + randomPosition.x, hex5.transform.position.y + randomPosition.y, hex5.transform.position.z);
			hex6.transform.position = new Vector3 (hex6.transform.position.x + randomPosition.x, hex6.transform.position.y + randomPosition.y, hex6.transform.position.z);
			hex7.transform.position = new Vector3 (hex7.transform.position.x + randomPosition.x, hex7.transform.position.y + randomPosition.y, hex7.transform.position.z);
			hex8.transform.position = new Vector3 (hex8.transform.position.x + randomPosition.x, hex8.transform.position.y + randomPosition.y, hex8.transform.position.z);
			hex9.transform.position = new Vector3 (hex9.transform.position.x + randomPosition.x, hex9.transform.position.y + randomPosition.y, hex9.transform.position.z);
			hex10.transform.position = new Vector3 (hex10.transform.position.x + randomPosition.x, hex10.transform.position.y + randomPosition.y, hex10.transform.position.z);
			hex11.transform.position = new Vector3 (hex11.transform.position.x + randomPosition.x, hex11.transform.position.y + randomPosition.y, hex11.transform.position.z);
			hex12.transform.position = new Vector3 (hex12.transform.position.x + randomPosition.x, hex12.transform.position.y + randomPosition.y, hex12.transform.position.z);
			hex13.transform.position = new Vector3 (hex13.transform.position.x + randomPosition.x, hex13.transform.position.y + randomPosition.y, hex13.transform.position.z);
			hex14.transform.position = new Vector3 (hex14.transform.position.x + randomPosition.x, hex14.transform.position.y + randomPosition.y, hex14.transform.position.z);
			hex15.transform.position = new Vector3 (hex15.transform.position.x + randomPosition.x, hex15.transform.position.y + randomPosition.y, hex15.transform.position.z);
			hex16.transform.position = new Vector3 (hex16.transform.position.x + randomPosition.x, hex16.transform.position.y + randomPosition.y, hex16.transform.position.z);
			hex17.transform.position = new Vector3 (hex17.transform.position.x + randomPosition.x, hex17.transform.position.y + randomPosition.y, hex17.transform.position.z);
			hex18.transform.position = new Vector3 (hex18.transform.position.x + randomPosition.x, hex18.transform.position.y + randomPosition.y, hex18.transform.position.z);
			hex19.transform.position = new Vector3 (hex19.transform.position.x + randomPosition.x, hex19.transform.position.y + randomPosition.y, hex19.transform.position.z);
			hex20.transform.position = new Vector3 (hex20.transform.position.x + randomPosition.x, hex20.transform.position.y + randomPosition.y, hex20.transform.position.z);
			hex21.transform.position = new Vector3 (hex21.transform.position.x + randomPosition.x, hex21.transform.position.y + randomPosition.y, hex21.transform.position.z);
		}
	}

	/// <summary>
	/// Records the 21 hex positions as origins and turns on the per-frame offset in Update with
	/// radius sPower; while it runs, any other change to a hex position is overwritten each frame.
	/// </summary>
	public void ShakeCameraOn(float sPower)
	{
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
		shakePower = sPower;
	}

	/// <summary>
	/// Turns the offset off first, then puts every hex back at its recorded origin, so no final
	/// offset remains.
	/// </summary>
	public void ShakeCameraOff()
	{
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
	/// A fixed 3-second shake of radius 0.1, started only from the win branch.
	/// </summary>
	IEnumerator TurnShakeOn()
	{
		ShakeCameraOn (0.1f);

		yield return new WaitForSeconds(3f);

		ShakeCameraOff ();
	}

	//ROTATES THE HEXAGON
	IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
	{
		// Called only from a tap, with byAngles of plus or minus 60 on z and inTime 1; softSlide
		// starts with the turn.
		softSlide.Play ();
		canTap = false;
		rotating = true;

		// The target is built from the Euler angles plus the step, for example z 300 minus 60
		// gives z 240; Quaternion.Lerp then follows the shorter path, which for a 60-degree step
		// is that same 60 degrees.
		var fromAngle = rotateHex.transform.rotation;
		var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
		// t advances by deltaTime/inTime, so inTime 1 takes about one second. The loop stops
		// before t reaches 1, and the line after snaps to the exact target, so turns do not leave
		// a small angle error.
		for(var t = 0f; t < 1; t += Time.deltaTime/inTime)
		{
			rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
			yield return null;
		}
		rotateHex.transform.rotation = toAngle;

		// Taps reopen only if no outcome has been latched and time remains; a turn that ends after
		// the countdown reached zero leaves input closed.
		canTap = !gameOver && currentTime > 0;
		rotating = false;
	}

	//FLASHES BETWEEN WHITE AND ANOTHER COLOR
	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
	{
		// Reads the SpriteRenderer of the circle's first child, so each RotateCircle must keep its
		// colored sprite as child 0.
		GameObject PlayPieceChild = colorHex.transform.GetChild(0).gameObject;

		sprite = PlayPieceChild.GetComponent<SpriteRenderer>();

		// White for 0.25 s, then the target color; r, g and b are 0 to 255 values scaled to the 0
		// to 1 range, so 255, 206, 0 becomes 1, about 0.81, 0.
		sprite.color = new Color (1f, 1f, 1f);

		yield return new WaitForSeconds (0.25f);
	
		sprite.color = new Color (r / 255f, g / 255f, b / 255f);
	}

	//REDIRECTION BUTTON
	public void ChangeRotateDirection()
	{
		// Flips rotateRight and swaps the button sprite to match; a turn already running keeps the
		// direction it started with.
		click.Play ();

		if (rotateRight) 
		{
			rotateRight = false;
			rotateDirectionButton.GetComponent<Image>().sprite = counterClockwiseImage;
		} 
		else 
		{
			rotateRight = true;
			rotateDirectionButton.GetComponent<Image>().sprite = clockwiseImage;
		}
	}

	//PAUSE BUTTON
	public void TapPauseButton()
	{
		// The first tap sets pauseButtonTapped, which makes Update skip its game block, and shows
		// quit and replay; the next tap clears it and hides them.
		click.Play ();

		if (!pauseButtonTapped) 
		{
			pauseButtonTapped = true;
			StartCoroutine (FadeQuitReplayButtonIn ());
		} 
		else 
		{
			pauseButtonTapped = false;
			StartCoroutine (FadeQuitReplayButtonOut ());
		}
	}

	//QUIT BUTTON
	public void TapQuitButton()
	{
		// Drops the board with EnableGravity, then loads MainMenu once the canvas alpha has fallen
		// to 0 and four more seconds have passed.
		click.Play ();

		StartCoroutine (EnableGravity ());

		loadSceneString = "MainMenu";
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	//REPLAY BUTTON
	public void TapReplayButton()
	{
		// Reloads the scene named for the current level; for a level number outside 43 to 45,
		// loadSceneString keeps its current value, MainMenu unless it was changed earlier.
		click.Play ();
		StartCoroutine (EnableGravity ());

        switch (DataScript.data.levelSelected)
        {
            case 43:
                loadSceneString = "GameScene43";
                break;
            case 44:
                loadSceneString = "GameScene44";
                break;
            case 45:
                loadSceneString = "GameScene45";
                break;
        }
        StartCoroutine (LoadNextSceneCoroutine ());
	}

	//FORWARD BUTTON
	public void TapForwardButton()
	{
		// The forward button appears only after a win. This advances levelSelected by one and
		// saves before loading, so the next scene starts with the new level number.
		if (forwardTapped)
		{
			return;
		}
		forwardTapped = true;
		click.Play ();
		StartCoroutine (EnableGravity ());

        // Each case moves to the following level's scene and number; any other level number
        // changes neither, and the load uses loadSceneString as it stands.
        switch (DataScript.data.levelSelected)
        {
            case 43:
                loadSceneString = "GameScene44";
                DataScript.data.levelSelected = 44;
                break;
            case 44:
                loadSceneString = "GameScene45";
                DataScript.data.levelSelected = 45;
                break;
            case 45:
                loadSceneString = "GameScene46";
                DataScript.data.levelSelected = 46;
                break;
        }
        saveLoad.Save();

        StartCoroutine (LoadNextSceneCoroutine ());
	}

	//THIS SCALES UP THE TRANSPARENT HEXAGON.
	IEnumerator ScaleHexUp(GameObject transparentHex)
	{
		//set it to be bigger - original size divided by parent size
		Vector3 originalScale = transparentHex.transform.localScale;
		// The overlay grows from its current scale to 5 by 5 over 2 units of the local timer,
		// which advances at four times real time, so about 0.5 s; it holds for 0.25 s, then drops
		// to 0.25 by 0.25 for the next tap.
		Vector3 destinationScale = new Vector3(5f,5.0f,1f);

		// This local hides the countdown field of the same name; changing it here never touches
		// the level timer.
		float currentTime = 0.0f;

		do
		{
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
			currentTime += Time.deltaTime * 4;
			yield return null;
		} while(currentTime <= 2);
		transparentHex.transform.localScale = destinationScale;

		// By then FadeHexOut has already deactivated the overlay at about 0.5 s, so the reset to
		// the small scale happens while it is hidden.
		yield return new WaitForSeconds(0.25f);

		//scale back down
		transparentHex.transform.localScale = new Vector3 (0.25f, 0.25f, 1f);
	}

	//THIS FADES OUT THE TRANSPARENT HEXAGON - RUN UNIQUE FOR EACH HEX. 
	IEnumerator FadeHexOut (GameObject transparentHex)
	{
		// Activation comes first so the overlay is visible for the ripple, starting at alpha 1.
		transparentHex.SetActive (true);

		transparentSprite = transparentHex.GetComponent<SpriteRenderer>();

		Color color = transparentSprite.material.color;

		color.a = 1f;
		transparentSprite.material.color = color;

		while(color.a > 0 )
		{
			// Alpha falls by 2 per second, so from 1 the loop ends after about 0.5 s, possibly at
			// a small negative value.
			color.a -= 2.0f * Time.deltaTime;
			transparentSprite.material.color = color;
			yield return null;
		}

		color.a = 1f;
		transparentSprite.material.color = color;

		transparentHex.SetActive (false);

	}

	//FADE WIN
	IEnumerator FadeWin()
	{
		// Timeline from the win: the message fades in over 2 s starting at 2 s; at 4 s the pause
		// button fades out over 1 s while the forward button fades in; at 6 s the pause button is
		// deactivated.
		yield return new WaitForSeconds (2f);

		greatJobObject.SetActive(true);
		// Alpha is set near zero first, so the fade begins almost invisible rather than at full
		// alpha; CrossFadeAlpha changes only the renderer alpha, not whether the object is active.
		greatJobText.canvasRenderer.SetAlpha(0.01f);
		greatJobText.CrossFadeAlpha(1f, 2.0f, false); // 2 Seconds

		yield return new WaitForSeconds (2f);

		pauseButtonImage.CrossFadeAlpha(0f, 1f, false);

		forwardButton.SetActive (true);
		forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
		forwardButtonImage.CrossFadeAlpha(1f, 1f, false);

		yield return new WaitForSeconds(2f);

		pauseButton.SetActive (false);
	}

	//FADE LOSE
	IEnumerator FadeLose()
	{
		// Timeline from the loss: the direction button fades over 1 s; at 3 s the try-again
		// message fades in over 2 s; at 5 s the canvas alpha drops at 5 per second, about 0.2 s
		// from 1, and then the level reloads.
		rotateDirectionButtonImage.CrossFadeAlpha(0f, 1f, false);

		yield return new WaitForSeconds (3f);

		tryAgainObject.SetActive(true);
		tryAgainText.canvasRenderer.SetAlpha(0.01f);
		tryAgainText.CrossFadeAlpha(1f, 2.0f, false); // 2 Seconds

		yield return new WaitForSeconds (2f);

		// There is no further 4-second wait here, unlike in LoadNextSceneCoroutine.
		while (canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5f;
			yield return null;
		}

        // Picks the current level's own scene, so a loss on levels 43 to 45 replays the same
        // level; for other level numbers loadSceneString stays as it stands.
        switch (DataScript.data.levelSelected)
        {
            case 43:
                loadSceneString = "GameScene43";
                break;
            case 44:
                loadSceneString = "GameScene44";
                break;
            case 45:
                loadSceneString = "GameScene45";
                break;
        }
		SceneManager.LoadScene(loadSceneString);
	}

	/// <summary>
	/// Fades only the direction button image, 0.5 s after a win, over 2 s; the button object stays
	/// active.
	/// </summary>
	IEnumerator FadeButtonOut()
	{
		yield return new WaitForSeconds(0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha(0f, 2.0f, false);
	}

	/// <summary>
	/// Quit fades in first and replay 0.25 s later, each over 0.5 s from near-zero alpha.
	/// </summary>
	IEnumerator FadeQuitReplayButtonIn()
	{
		quitButton.SetActive(true);
		quitButtonImage.canvasRenderer.SetAlpha(0.01f);
		quitButtonImage.CrossFadeAlpha(1f, 0.5f, false);

		yield return new WaitForSeconds(0.25f);

		replayButton.SetActive(true);
		replayButtonImage.canvasRenderer.SetAlpha(0.01f);
		replayButtonImage.CrossFadeAlpha(1f, 0.5f, false);

	}

	/// <summary>
	/// Reverse order: the replay fade starts at 0 s and the quit fade at 0.25 s, so both have ended
	/// by 0.75 s, when the two objects are deactivated.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut()
	{
		replayButtonImage.CrossFadeAlpha(0f, 0.5f, false);
		yield return new WaitForSeconds(0.25f);

		quitButtonImage.CrossFadeAlpha(0f, 0.5f, false);
		yield return new WaitForSeconds(0.5f);

		replayButton.SetActive(false);
		quitButton.SetActive(false);
	}

	/// <summary>
	/// Releases pieces in stages 0.2 s apart: the bases and hexes 2 and 4 first, then hexes 5 to
	/// 21, then hex 3, then hex 1, then the two starts, finishing 0.8 s after the call. Dynamic
	/// bodies then fall under the -9.8 gravity set in TurnOnGravity.
	/// </summary>
	IEnumerator EnableGravity()
	{
		loseSlide.Play ();

		bodyBase1.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2.bodyType = RigidbodyType2D.Dynamic;
		bodyBase1Home.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2Home.bodyType = RigidbodyType2D.Dynamic;

		bodyHex2.bodyType = RigidbodyType2D.Dynamic;
		bodyHex4.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds (.2f);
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
		yield return new WaitForSeconds (.2f);
		bodyHex3.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds (.2f);
		bodyHex1.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds(.2f);
		bodyStart1.bodyType = RigidbodyType2D.Dynamic;
		bodyStart2.bodyType = RigidbodyType2D.Dynamic;
	}

	/// <summary>
	/// Alpha is forced to 0, then after 4 s it rises at 0.5 per second and reaches 1 about 6 s
	/// after the scene starts.
	/// </summary>
	IEnumerator FadeInCanvas()
	{
		canvasGroup.alpha = 0;

		yield return new WaitForSeconds (4f);

		while(canvasGroup.alpha < 1)
		{
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}
	}

	/// <summary>
	/// Alpha drops at 5 per second, about 0.2 s from 1, and the loop is skipped if alpha is already
	/// 0. During the following 4-second wait, the bodies released by EnableGravity, whose stages
	/// finish after 0.8 s, keep falling before LoadScene replaces the scene.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while (canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5f;
			yield return null;
		}

		yield return new WaitForSeconds (4f);

		SceneManager.LoadScene(loadSceneString);
	}
}
