/*
 * Runs one timed level of a game with fifteen rotating hexes, three coloured balls and three white
 * balls, for level numbers 56, 57, 68 and 78. Start slides the circles, starts and bases into that
 * level's layout. TurnOnGravity then drops the balls, freezes the board as kinematic, and opens
 * input and the countdown. Each frame Update turns a tapped circle 60 degrees with a colour flash
 * and ripple, runs the clock, and reads win and lose flags from the tm, tmWhite and hm fields. The
 * first outcome latches gameOver: a win unlocks and saves the next level and shakes the board,
 * while a loss collapses the board and reloads the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every public reference is used without a null check, so each must be assigned in the Inspector.
/// mainCamera must carry a SaveLoad component. Every start, base, home and hex object must carry a
/// Rigidbody2D, because Start caches those bodies with GetComponent and later code sets their
/// bodyType.
/// </summary>
public class RotateHex15Tiles3Balls3WhiteTimed : MonoBehaviour {

	public CanvasGroup canvasGroup;
	public Camera mainCamera;
	/// <summary>
	/// Start takes this from mainCamera and calls Load before anything reads DataScript.data. Save
	/// is called after a win writes an unlock flag, and after a forward tap changes levelSelected.
	/// </summary>
	SaveLoad saveLoad;

	/// <summary>
	/// Only the gameLose field of these three and the three white ones is read, once per unpaused
	/// frame in Update; any one of the six being true ends the game as a loss.
	/// </summary>
	public TriggerManager tm;
	public TriggerManager2 tm2;
	public TriggerManager3 tm3;

	public TriggerManagerWhite1 tmWhite1;
	public TriggerManagerWhite2 tmWhite2;
	public TriggerManagerWhite3 tmWhite3;

	/// <summary>
	/// Update reads ball1Win, ball2Win and ball3Win from these three, and their matching lose
	/// flags. All three win flags must be true for a win; any one lose flag is a loss.
	/// </summary>
	public HitManager hm;
	public HitManager2 hm2;
	public HitManager3 hm3;

	/// <summary>
	/// ChangeRotateDirection swaps these onto the direction button. clockwiseImage goes with
	/// rotateRight being true, which is its starting value.
	/// </summary>
	public Sprite clockwiseImage;
	public Sprite counterClockwiseImage;
	public Image rotateDirectionButtonImage;
	public Button rotateDirectionButton;

	public GameObject forwardButton;
	public Image forwardButtonImage;

	public GameObject greatJobObject;
	public Text greatJobText;
	public GameObject tryAgainObject;
	public Text tryAgainText;

	public GameObject pauseButton;
	public Image pauseButtonImage;

	public GameObject replayButton;
	public Image replayButtonImage;

	public GameObject quitButton;
	public Image quitButtonImage;

	/// <summary>
	/// Ripple sprites, paired by number with the rotating circles: a tap on RotateCircleN plays
	/// ScaleHexUp and FadeHexOut on transparentHexN. Start hides all fifteen, and FadeHexOut shows
	/// one only for the length of its fade.
	/// </summary>
	public GameObject transparentHex1;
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
	/// <summary>
	/// Shared working references: ChangeHexColor assigns sprite, and FadeHexOut assigns
	/// transparentSprite, on each call before using them.
	/// </summary>
	SpriteRenderer sprite;
	SpriteRenderer transparentSprite;

	/// <summary>
	/// Gates tap input in Update. It is false until TurnOnGravity finishes and during every
	/// rotation, and it stays false once time runs out or the game ends.
	/// </summary>
	bool canTap;
	/// <summary>
	/// True while RotateCircle is turning a circle. The time-out settle check waits for it, so a
	/// loss is not declared partway through a turn.
	/// </summary>
	bool rotating;
	/// <summary>
	/// Scene name loaded by LoadNextSceneCoroutine and FadeLose. The Tap methods and FadeLose set
	/// it first; if the selected level matches none of their cases, it keeps its current value,
	/// which starts as "MainMenu".
	/// </summary>
	string loadSceneString = "MainMenu";
	/// <summary>
	/// gameOver latches at the first win or loss and is never cleared here, so later flags cannot
	/// start a second outcome. gameLost and gameWon are one-frame triggers: Update clears each one
	/// as soon as it starts that outcome's coroutines.
	/// </summary>
	bool gameOver;
	bool gameLost;
	bool gameWon;

	/// <summary>
	/// Update identifies these by collider name, "RotateCircle1" through "RotateCircle15". A circle
	/// whose scene object is renamed stops responding to taps.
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

	/// <summary>
	/// Both ball groups start inactive. TurnOnGravity enables all six together, one second before
	/// gravity is switched on.
	/// </summary>
	public GameObject whiteBall1;
	Rigidbody2D bodyWhiteBall1;
	public GameObject whiteBall2;
	Rigidbody2D bodyWhiteBall2;
	public GameObject whiteBall3;
	Rigidbody2D bodyWhiteBall3;

	/// <summary>
	/// Start caches the Rigidbody2D of each coloured ball; their velocities drive the settle check
	/// after time runs out.
	/// </summary>
	public GameObject ball1;
	Rigidbody2D bodyBall1;
	public GameObject ball2;
	Rigidbody2D bodyBall2;
	public GameObject ball3;
	Rigidbody2D bodyBall3;

	/// <summary>
	/// Start slides the starts, bases and homes into place. TurnOnGravity makes them kinematic, and
	/// EnableGravity makes them dynamic again so they fall. Each Home object is sent to the same
	/// spot as its base.
	/// </summary>
	public GameObject start1;
	Rigidbody2D bodyStart1;
	public GameObject start2;
	Rigidbody2D bodyStart2;
	public GameObject start3;
	Rigidbody2D bodyStart3;

	public GameObject base1;
	Rigidbody2D bodyBase1;
	public GameObject base2;
	Rigidbody2D bodyBase2;
	public GameObject base3;
	Rigidbody2D bodyBase3;

	public GameObject base1Home;
	Rigidbody2D bodyBase1Home;
	public GameObject base2Home;
	Rigidbody2D bodyBase2Home;
	public GameObject base3Home;
	Rigidbody2D bodyBase3Home;

	/// <summary>
	/// Start caches each hexN body as bodyHexN. These hex objects are also what the win shake moves
	/// in Update.
	/// </summary>
	public GameObject hex1;
	Rigidbody2D bodyHex1;
	public GameObject hex2;
	Rigidbody2D bodyHex2;
	public GameObject hex3;
	Rigidbody2D bodyHex3;
	public GameObject hex4;
	Rigidbody2D bodyHex4;
	public GameObject hex5;
	Rigidbody2D bodyHex5;
	public GameObject hex6;
	Rigidbody2D bodyHex6;
	public GameObject hex7;
	Rigidbody2D bodyHex7;
	public GameObject hex8;
	Rigidbody2D bodyHex8;
	public GameObject hex9;
	Rigidbody2D bodyHex9;
	public GameObject hex10;
	Rigidbody2D bodyHex10;
	public GameObject hex11;
	Rigidbody2D bodyHex11;
	public GameObject hex12;
	Rigidbody2D bodyHex12;
	public GameObject hex13;
	Rigidbody2D bodyHex13;
	public GameObject hex14;
	Rigidbody2D bodyHex14;
	public GameObject hex15;
	Rigidbody2D bodyHex15;

	/// <summary>
	/// While shakeOn is true, Update places each hexN at originPositionHexN plus one random offset
	/// whose length is at most shakePower.
	/// </summary>
	bool shakeOn;
	float shakePower;
	Vector3 originPositionHex1;
	Vector3 originPositionHex2;
	Vector3 originPositionHex3;
	Vector3 originPositionHex4;
	Vector3 originPositionHex5;
	Vector3 originPositionHex6;
	Vector3 originPositionHex7;
	Vector3 originPositionHex8;
	Vector3 originPositionHex9;
	Vector3 originPositionHex10;
	Vector3 originPositionHex11;
	Vector3 originPositionHex12;
	Vector3 originPositionHex13;
	Vector3 originPositionHex14;
	Vector3 originPositionHex15;

	/// <summary>
	/// hexSet plays at the end of each MoveOverSeconds call. The 24 layout slides that Start
	/// launches therefore sound at staggered moments between 2 and 3 seconds in.
	/// </summary>
	public AudioSource click;
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;

	/// <summary>
	/// When true, a tap turns a circle by -60 degrees about z, which is clockwise for a camera
	/// looking along +z. When false, the turn is +60 degrees.
	/// </summary>
	bool rotateRight = true;
	/// <summary>
	/// While true, Update skips input, the countdown and every outcome check. Time.timeScale is not
	/// changed, so physics, coroutines and the win shake keep running.
	/// </summary>
	bool pauseButtonTapped;
	/// <summary>
	/// Latches on the first forward tap, so a second tap cannot advance levelSelected again or
	/// start another scene load.
	/// </summary>
	bool forwardTapped;

	float targetTime = 1.0f;

	/// <summary>
	/// currentTime holds the seconds left and is set from startingTime at the end of Start.
	/// startingTime defaults to 60 and is replaced by the level block that matches: 40, 60, 40 or
	/// 90.
	/// </summary>
	float currentTime = 0f;
	float startingTime = 60f;
	public Text countdownText;
	/// <summary>
	/// Set by TurnOnGravity. The countdown runs only while this is true and the game is not paused,
	/// and either outcome clears it.
	/// </summary>
	bool startTimer;

	void Start () {
		saveLoad = mainCamera.GetComponent <SaveLoad> ();
		saveLoad.Load ();

		// Keeps the canvas transparent for 4 s, the same delay TurnOnGravity uses before the balls
		// appear, and then fades it in.
		StartCoroutine (FadeInCanvas ());

		// Gravity is a single global Physics2D setting. Zeroing it keeps dynamic bodies still
		// while the layout slides in; TurnOnGravity restores a downward value at 5 s.
		Physics2D.gravity = Vector2.zero;

		StartCoroutine (TurnOnGravity ());

		// Taps stay off until TurnOnGravity has frozen the board and started the timer.
		canTap = false;

		ball1.SetActive (false);
		ball2.SetActive (false);
		ball3.SetActive (false);

		whiteBall1.SetActive (false);
		whiteBall2.SetActive (false);
		whiteBall3.SetActive (false);

		forwardButton.SetActive (false);

		greatJobObject.SetActive (false);
		tryAgainObject.SetActive (false);
		replayButton.SetActive (false);
		quitButton.SetActive (false);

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

		// Cached once because TurnOnGravity, EnableGravity and Update all change or read these
		// bodies. The white balls' bodies are not assigned here.
		bodyBall1 = ball1.GetComponent<Rigidbody2D> ();
		bodyStart1 = start1.GetComponent<Rigidbody2D> ();
		bodyBase1 = base1.GetComponent<Rigidbody2D> ();
		bodyBase1Home = base1Home.GetComponent<Rigidbody2D> ();

		bodyBall2 = ball2.GetComponent<Rigidbody2D> ();
		bodyStart2 = start2.GetComponent<Rigidbody2D> ();
		bodyBase2 = base2.GetComponent<Rigidbody2D> ();
		bodyBase2Home = base2Home.GetComponent<Rigidbody2D> ();

		bodyBall3 = ball3.GetComponent<Rigidbody2D> ();
		bodyStart3 = start3.GetComponent<Rigidbody2D> ();
		bodyBase3 = base3.GetComponent<Rigidbody2D> ();
		bodyBase3Home = base3Home.GetComponent<Rigidbody2D> ();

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

		// Each level block sets the time limit and launches all 24 slides at once. Durations run
		// from 2.0 s for the bases up to 3.0 s for the starts, so every piece has landed before
		// the balls appear at 4 s. A level outside 56, 57, 68 and 78 keeps 60 s and leaves every
		// piece where the scene placed it.
		if (DataScript.data.levelSelected == 56) {
			
			startingTime = 40f;

			// Targets are written as offsets from x 0 and y 6. For example, 0f - 4f and 6f + 4.11f
			// place start1 at (-4, 10.11). The circles use z -1, while starts and bases use z 0.
			StartCoroutine (MoveOverSeconds (start1, new Vector3 (0f - 4f, 6f + 4.11f, 0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (0f + 4f, 6f + 4.11f, 0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f, 6f + 2f, 0f), 3.0f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (0f-4f, 6f+0.89f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f+4f, 6f+0.89f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (0f-8f, 6f-1.37f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0f, 6f-1.37f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (0f+8f, 6f-1.37f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (0f-4f, 6f-3.73f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f+4f, 6f-3.73f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (0f-8f, 6f-6.04f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0f, 6f-6.04f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (0f+8f, 6f-6.04f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (0f-4f, 6f-8.34f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f+4f, 6f-8.34f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (0f, 6f-10.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (0f-4f, 6f-12.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (0f+4f, 6f-12.96f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (0f - 4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (0f + 4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -8f, 0f), 2.0f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (0f-4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (0f+4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -8f, 0f), 2.0f));
		}

		// Same layout and durations as level 56 except for the starts: start1 takes the centre
		// spot at y 8, and start2 and start3 take the left and right spots at y 10.11.
		if (DataScript.data.levelSelected == 57) {
			startingTime = 60f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (0f, 6f + 2f, 0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (0f - 4f, 6f + 4.11f, 0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f + 4f, 6f + 4.11f, 0f), 3.0f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (0f-4f, 6f+0.89f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f+4f, 6f+0.89f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (0f-8f, 6f-1.37f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0f, 6f-1.37f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (0f+8f, 6f-1.37f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (0f-4f, 6f-3.73f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f+4f, 6f-3.73f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (0f-8f, 6f-6.04f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0f, 6f-6.04f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (0f+8f, 6f-6.04f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (0f-4f, 6f-8.34f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f+4f, 6f-8.34f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (0f, 6f-10.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (0f-4f, 6f-12.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (0f+4f, 6f-12.96f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (0f - 4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (0f + 4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -8f, 0f), 2.0f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (0f-4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (0f+4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -8f, 0f), 2.0f));
		}

		// Identical to the level 56 block, including the 40 s limit.
		if (DataScript.data.levelSelected == 68) {
			startingTime = 40f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (0f - 4f, 6f + 4.11f, 0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (0f + 4f, 6f + 4.11f, 0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f, 6f + 2f, 0f), 3.0f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (0f-4f, 6f+0.89f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f+4f, 6f+0.89f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (0f-8f, 6f-1.37f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0f, 6f-1.37f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (0f+8f, 6f-1.37f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (0f-4f, 6f-3.73f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f+4f, 6f-3.73f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (0f-8f, 6f-6.04f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0f, 6f-6.04f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (0f+8f, 6f-6.04f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (0f-4f, 6f-8.34f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f+4f, 6f-8.34f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (0f, 6f-10.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (0f-4f, 6f-12.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (0f+4f, 6f-12.96f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (0f - 4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (0f + 4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -8f, 0f), 2.0f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (0f-4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (0f+4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -8f, 0f), 2.0f));
		}

		// Identical to the level 56 block except for the 90 s limit.
		if (DataScript.data.levelSelected == 78) {
			startingTime = 90f;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (0f - 4f, 6f + 4.11f, 0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (0f + 4f, 6f + 4.11f, 0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start3, new Vector3 (0f, 6f + 2f, 0f), 3.0f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (0f-4f, 6f+0.89f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (0f+4f, 6f+0.89f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (0f-8f, 6f-1.37f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0f, 6f-1.37f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (0f+8f, 6f-1.37f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (0f-4f, 6f-3.73f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (0f+4f, 6f-3.73f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (0f-8f, 6f-6.04f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0f, 6f-6.04f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (0f+8f, 6f-6.04f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (0f-4f, 6f-8.34f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (0f+4f, 6f-8.34f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (0f, 6f-10.66f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (0f-4f, 6f-12.96f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (0f+4f, 6f-12.96f, -1f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (0f - 4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (0f + 4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base3, new Vector3 (0f, -8f, 0f), 2.0f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (0f-4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (0f+4f, -10.21f, 0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base3Home, new Vector3 (0f, -8f, 0f), 2.0f));
		}

		// Shows the starting time before the countdown begins, using the same rule as Update. For
		// example, 90 gives minutes 1 and seconds floor(90 - 60) = 30, shown as "1 : 30"; 40 gives
		// minutes 0, shown as "40".
		currentTime = startingTime;
		int minutes = Mathf.FloorToInt(currentTime / 60f);
		int seconds = Mathf.FloorToInt(currentTime - minutes * 60);
		// The format "{0:00}" pads to two digits, so 5 seconds left shows as "05".
		if (minutes < 1) {
			countdownText.text = string.Format ("{0:00}", seconds);
		} else if (minutes >= 1 && minutes < 10) {
			countdownText.text = string.Format ("{0:0} : {1:00}", minutes, seconds);
		} else {
			countdownText.text = string.Format ("{0:00} : {1:00}", minutes, seconds);
		}
	}

	/// <summary>
	/// Each frame sets the position by Lerp from the fixed start toward end, using elapsed/seconds,
	/// then snaps to end once time is up, so the final spot is exact. With seconds 2.0 and 0.5 s
	/// frames, the object sits at 0%, 25%, 50% and 75% of the way, then at end.
	/// </summary>
	IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0;
		// The start is read once, so the motion is a straight constant-speed line rather than an
		// easing curve.
		Vector3 startingPos = objectToMove.transform.position;
		while (elapsedTime < seconds)
		{
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		objectToMove.transform.position = end;

		// Plays once per call, on arrival.
		hexSet.Play ();
	}

	/// <summary>
	/// Timeline from scene start: at 4 s the six balls are enabled and hang in zero gravity. At 5 s
	/// gravity is set and every board body becomes kinematic in the same frame, so the board never
	/// takes a physics step with gravity on. Taps and the countdown begin then.
	/// </summary>
	IEnumerator TurnOnGravity() {
		yield return new WaitForSeconds (4.0f);

		ball1.SetActive (true);
		ball2.SetActive (true);
		ball3.SetActive (true);

		whiteBall1.SetActive (true);
		whiteBall2.SetActive (true);
		whiteBall3.SetActive (true);

		yield return new WaitForSeconds (1.0f);

		// Kinematic bodies are not moved by gravity or by collisions, so the board holds still
		// while the balls fall and roll over it.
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

		// These two flags hand control to Update. Until this line runs, taps, the timer and the
		// time-out loss check are all inactive.
		canTap = true;
		startTimer = true;
	}

	void Update () {
		// Everything in this block stops while paused. The shake block at the end of Update sits
		// outside it and keeps running.
		if (!pauseButtonTapped) {
			if (canTap == true) {
				if (Input.GetMouseButtonDown (0)) {
					// Uses Camera.main, not the mainCamera field. GetRayIntersection returns the
					// first 2D collider along the ray; when nothing is hit, collider is null,
					// which every branch below tests first.
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit2D hit = Physics2D.GetRayIntersection (ray, Mathf.Infinity);

					// Each RotateCircleN branch has the same shape: pick a colour for the selected
					// level, ripple transparentHexN, and turn the circle 60 degrees. Collider
					// names differ, so at most one branch runs per tap. RotateCircle sets canTap
					// false before its first yield, so no further tap is accepted until the turn
					// ends.
					if (hit.collider != null && hit.collider.name == "RotateCircle1") {
						// The colour passed is the one the circle's child sprite keeps after its
						// white flash. For circle 1 all four levels pass the same value. A level
						// outside the four gets no colour change, but the circle still ripples and
						// turns.
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex1));
						StartCoroutine (FadeHexOut (transparentHex1));

						if (rotateRight == true) {
							// (0,0,1) * -60 is (0,0,-60), which RotateCircle adds to the circle's
							// current Euler angles.
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}

					}

					if (hit.collider != null && hit.collider.name == "RotateCircle2") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex2));
						StartCoroutine (FadeHexOut (transparentHex2));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					// Circle 3 is the first whose colour depends on the level: level 57 passes
					// 255, 206, 0, and the other three levels pass 209, 255, 0.
					if (hit.collider != null && hit.collider.name == "RotateCircle3") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex3));
						StartCoroutine (FadeHexOut (transparentHex3));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					if (hit.collider != null && hit.collider.name == "RotateCircle4") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex4));
						StartCoroutine (FadeHexOut (transparentHex4));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					// Circle 5 swaps values with circle 3 for level 57: it gets 209, 255, 0 there
					// and 255, 206, 0 in the other three levels.
					if (hit.collider != null && hit.collider.name == "RotateCircle5") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex5));
						StartCoroutine (FadeHexOut (transparentHex5));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					// Level 57 gives circle 6 a value, 255, 102, 102, that levels 56, 68 and 78
					// never use for it.
					if (hit.collider != null && hit.collider.name == "RotateCircle6") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex6));
						StartCoroutine (FadeHexOut (transparentHex6));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					if (hit.collider != null && hit.collider.name == "RotateCircle7") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex7));
						StartCoroutine (FadeHexOut (transparentHex7));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					// Circle 8 is set differently only in level 68.
					if (hit.collider != null && hit.collider.name == "RotateCircle8") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex8));
						StartCoroutine (FadeHexOut (transparentHex8));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					if (hit.collider != null && hit.collider.name == "RotateCircle9") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex9));
						StartCoroutine (FadeHexOut (transparentHex9));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					if (hit.collider != null && hit.collider.name == "RotateCircle10") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex10));
						StartCoroutine (FadeHexOut (transparentHex10));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					// Circle 11 gets a different value in each of levels 56, 57 and 68; level 78
					// uses the same value as circle 1.
					if (hit.collider != null && hit.collider.name == "RotateCircle11") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex11));
						StartCoroutine (FadeHexOut (transparentHex11));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					if (hit.collider != null && hit.collider.name == "RotateCircle12") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex12));
						StartCoroutine (FadeHexOut (transparentHex12));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					if (hit.collider != null && hit.collider.name == "RotateCircle13") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex13));
						StartCoroutine (FadeHexOut (transparentHex13));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					if (hit.collider != null && hit.collider.name == "RotateCircle14") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex14));
						StartCoroutine (FadeHexOut (transparentHex14));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}

					if (hit.collider != null && hit.collider.name == "RotateCircle15") {
						if (DataScript.data.levelSelected == 56) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 57) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 68) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}
						if (DataScript.data.levelSelected == 78) {
							StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
						}

						StartCoroutine (ScaleHexUp (transparentHex15));
						StartCoroutine (FadeHexOut (transparentHex15));

						if (rotateRight == true) {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60, 1.0f));
						} else {
							StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60, 1.0f));
						}
					}
				}
			}

			// Runs only after TurnOnGravity and until an outcome clears startTimer.
			if (startTimer == true) {
				// Counts down in frame time; at 60 frames per second, each frame takes about
				// 0.0167 s off.
				currentTime -= 1 * Time.deltaTime;
				if (currentTime <= 0) {
					// Clamping keeps the display at "00" instead of showing a negative number.
					currentTime = 0.0f;
					// Stops new taps at time-out. A turn already under way still finishes, and its
					// end leaves canTap false because currentTime is 0.
					canTap = false;

					// Only the three coloured balls are checked.
					// The white balls do not hold the loss back.
					if (Mathf.Approximately (bodyBall1.velocity.magnitude, 0) &&
					    Mathf.Approximately (bodyBall2.velocity.magnitude, 0) &&
					    Mathf.Approximately (bodyBall3.velocity.magnitude, 0) && !rotating) {

						// targetTime is a one-second settle window. It only counts down on
						// frames where all three coloured balls have near-zero velocity
						// after time has run out. It starts again whenever a ball moves,
						// so the frames need to be in a row.
						targetTime -= Time.deltaTime;

						// Once the settle window has passed, a loss is declared only if at least
						// one coloured ball lacks its win flag. For example, with ball1Win and
						// ball2Win true but ball3Win false, the game is lost. If all three have
						// won, the win check below ends the game instead.
						if (targetTime <= 0.0f && gameOver == false) {
							if (hm.ball1Win == false || hm2.ball2Win == false || hm3.ball3Win == false) {
								gameOver = true;
								gameLost = true;
							}
						}
					} else {
						// Any movement, or a rotation in progress, restarts the full one-second
						// wait.
						targetTime = 1.0f;
					}
				}
				// Recomputed every frame from the float time. For example, 65.4 gives minutes 1
				// and seconds floor(5.4) = 5, shown as "1 : 05"; 9.9 shows as "09".
				int minutes = Mathf.FloorToInt (currentTime / 60f);
				int seconds = Mathf.FloorToInt (currentTime - minutes * 60);
				if (minutes < 1) {
					countdownText.text = string.Format ("{0:00}", seconds);
				} else if (minutes >= 1 && minutes < 10) {
					countdownText.text = string.Format ("{0:0} : {1:00}", minutes, seconds);
				} else {
					countdownText.text = string.Format ("{0:00} : {1:00}", minutes, seconds);
				}
			}

			// Every outcome check tests gameOver, and the loss checks run before the win check. If
			// a lose flag and all three win flags turn true in the same frame, the game is lost.
			if (tm.gameLose == true || tm2.gameLose == true || tm3.gameLose == true || tmWhite1.gameLose == true || tmWhite2.gameLose == true || tmWhite3.gameLose == true) {
				if (gameOver == false) {
					gameOver = true;
					gameLost = true;
				}
			}

			if (hm.ball1Lose == true || hm2.ball2Lose == true || hm3.ball3Lose == true) {
				if (gameOver == false) {
					gameOver = true;
					gameLost = true;
				}
			}

			// A win needs all three coloured balls' win flags at once. The white balls have no win
			// flag here.
			if (hm.ball1Win == true && hm2.ball2Win == true && hm3.ball3Win == true && gameOver == false) {
				gameOver = true;
				gameWon = true;
			}

			// Cleared at once, so FadeLose and EnableGravity start only one time. gameOver stays
			// true to block any later outcome.
			if (gameLost == true) {
				gameLost = false;
				canTap = false;
				startTimer = false;

				// EnableGravity drops the board over about 0.8 s, and FadeLose reloads the same
				// level after a little over 5 s.
				StartCoroutine (EnableGravity ());
				StartCoroutine (FadeLose ());
			}

			if (gameWon == true) {
				gameWon = false;
				canTap = false;
				startTimer = false;

				gameWinSound.Play ();

				// Unlocks the level after the one just played: 56 unlocks 57, 57 unlocks 58, 68
				// unlocks 69, and 78 unlocks 79. Any other level unlocks nothing, but Save still
				// runs.
				if (DataScript.data.levelSelected == 56) {
					DataScript.data.level57Unlocked = true;
				}
				if (DataScript.data.levelSelected == 57) {
					DataScript.data.level58Unlocked = true;
				}
				if (DataScript.data.levelSelected == 68) {
					DataScript.data.level69Unlocked = true;
				}
				if (DataScript.data.levelSelected == 78) {
					DataScript.data.level79Unlocked = true;
				}

				// Save runs after the unlock flag is written, so the stored data includes it. No
				// scene change happens here; the forward button that FadeWin reveals leads on.
				saveLoad.Save();

				StartCoroutine (TurnShakeOn ());
				StartCoroutine (FadeWin ());
				StartCoroutine (FadeButtonOut ());
			}
		}

		// Resetting every hex to its origin before adding the offset keeps offsets from building
		// up frame after frame. All fifteen get the same randomPoint, so the board moves as one
		// piece; with power 0.1, each hex stays within 0.1 units of its origin.
		if (shakeOn == true) {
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

			// insideUnitCircle returns a point of length at most 1, so shakePower sets the largest
			// offset. The z coordinate is left unchanged below.
			Vector2 randomPoint = Random.insideUnitCircle * shakePower;

			hex1.transform.position = new Vector3 ((hex1.transform.position.x + randomPoint.x), (hex1.transform.position.y + randomPoint.y), (hex1.transform.position.z));
			hex2.transform.position = new Vector3 ((hex2.transform.position.x + randomPoint.x), (hex2.transform.position.y + randomPoint.y), (hex2.transform.position.z));
			hex3.transform.position = new Vector3 ((hex3.transform.position.x + randomPoint.x), (hex3.transform.position.y + randomPoint.y), (hex3.transform.position.z));
			hex4.transform.position = new Vector3 ((hex4.transform.position.x + randomPoint.x), (hex4.transform.position.y + randomPoint.y), (hex4.transform.position.z));
			hex5.transform.position = new Vector3 ((hex5.transform.position.x + randomPoint.x), (hex5.transform.position.y + randomPoint.y), (hex5.transform.position.z));
			hex6.transform.position = new Vector3 ((hex6.transform.position.x + randomPoint.x), (hex6.transform.position.y + randomPoint.y), (hex6.transform.position.z));
			hex7.transform.position = new Vector3 ((hex7.transform.position.x + randomPoint.x), (hex7.transform.position.y + randomPoint.y), (hex7.transform.position.z));
			hex8.transform.position = new Vector3 ((hex8.transform.position.x + randomPoint.x), (hex8.transform.position.y + randomPoint.y), (hex8.transform.position.z));
			hex9.transform.position = new Vector3 ((hex9.transform.position.x + randomPoint.x), (hex9.transform.position.y + randomPoint.y), (hex9.transform.position.z));
			hex10.transform.position = new Vector3 ((hex10.transform.position.x + randomPoint.x), (hex10.transform.position.y + randomPoint.y), (hex10.transform.position.z));
			hex11.transform.position = new Vector3 ((hex11.transform.position.x + randomPoint.x), (hex11.transform.position.y + randomPoint.y), (hex11.transform.position.z));
			hex12.transform.position = new Vector3 ((hex12.transform.position.x + randomPoint.x), (hex12.transform.position.y + randomPoint.y), (hex12.transform.position.z));
			hex13.transform.position = new Vector3 ((hex13.transform.position.x + randomPoint.x), (hex13.transform.position.y + randomPoint.y), (hex13.transform.position.z));
			hex14.transform.position = new Vector3 ((hex14.transform.position.x + randomPoint.x), (hex14.transform.position.y + randomPoint.y), (hex14.transform.position.z));
			hex15.transform.position = new Vector3 ((hex15.transform.position.x + randomPoint.x), (hex15.transform.position.y + randomPoint.y), (hex15.transform.position.z));
		}
	}

	/// <summary>
	/// Records the current hex positions as origins before enabling the shake. Update snaps every
	/// hex to these stored origins, which hold Vector3.zero until first captured, so the shake must
	/// be started through this method rather than by setting shakeOn directly.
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

		shakeOn = true;
		shakePower = sPower;
	}

	/// <summary>
	/// Turns the shake off and puts each hex back on its recorded origin, so no random offset is
	/// left behind.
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
	}

	/// <summary>
	/// A fixed 3-second shake with power 0.1, started when the game is won.
	/// </summary>
	IEnumerator TurnShakeOn()
	{
		ShakeCameraOn (0.1f);

		yield return new WaitForSeconds (3.0f);

		ShakeCameraOff ();
	}

	/// <summary>
	/// Gets the target from eulerAngles plus byAngles, then steps t from 0 to 1 by
	/// deltaTime/inTime, so inTime 1.0 takes about one second. For example, a circle at z 0 with
	/// byAngles (0,0,-60) ends at Euler z 300, which is the same as -60.
	/// </summary>
	IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime) {
		softSlide.Play();

		// Set before the first yield, so within the tapping frame Update already sees canTap as
		// false.
		canTap = false;
		rotating = true;

		var fromAngle = rotateHex.transform.rotation;
		var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);

		for(var t = 0f; t < 1; t += Time.deltaTime / inTime) {
			rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);

			yield return null;
		}
		// Snapping to the exact target stops the last fractional step from leaving a turn short,
		// so repeated turns stay on 60-degree steps from the circle's starting angle.
		rotateHex.transform.rotation = toAngle;
		// Re-enables taps only if no outcome has latched and time remains.
		canTap = !gameOver && currentTime > 0;
		rotating = false;

	}

	/// <summary>
	/// Recolours the SpriteRenderer on the circle's first child, so each circle needs at least one
	/// child that has one. It flashes white for 0.25 s, then sets the given colour; the float
	/// arguments are cast to byte, so 206f becomes 206, and alpha is 255.
	/// </summary>
	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b){
		var playPieceChild = colorHex.transform.GetChild (0).gameObject;
		sprite = playPieceChild.GetComponent<SpriteRenderer> ();
		sprite.color = new Color32 (255, 255, 255, 255);
		yield return new WaitForSeconds (0.25f);
		sprite.color = new Color32 ((byte)r, (byte)g, (byte)b, 255);
	}

	/// <summary>
	/// Flips rotateRight and shows the matching sprite. Only later taps are affected, because a
	/// turn in progress fixed its angle when it started.
	/// </summary>
	public void ChangeRotateDirection(){
		click.Play();

		if (rotateRight == true) {
			rotateRight = false;
			rotateDirectionButton.GetComponent<Image> ().sprite = counterClockwiseImage;
		} else {
			rotateRight = true;
			rotateDirectionButton.GetComponent<Image> ().sprite = clockwiseImage;
		}
	}

	/// <summary>
	/// Each tap flips the pause state: the first shows the quit and replay buttons, and the next
	/// hides them.
	/// </summary>
	public void TapPauseButton(){
		click.Play();

		if (pauseButtonTapped == false) {
			pauseButtonTapped = true;
			StartCoroutine (FadeQuitReplayButtonIn ());
		} else {
			pauseButtonTapped = false;
			StartCoroutine (FadeQuitReplayButtonOut ());
		}
	}

	/// <summary>
	/// Collapses the board, then LoadNextSceneCoroutine fades the canvas, waits 4 s and loads
	/// "MainMenu".
	/// </summary>
	public void TapQuitButton(){
		click.Play();

		StartCoroutine (EnableGravity ());

		loadSceneString = "MainMenu";
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Reloads the current level's scene the same way. For a level outside the four,
	/// loadSceneString keeps its current value.
	/// </summary>
	public void TapReplayButton(){
		click.Play();

		StartCoroutine (EnableGravity ());

		if (DataScript.data.levelSelected == 56) {
			loadSceneString = "GameScene56";
		}
		if (DataScript.data.levelSelected == 57) {
			loadSceneString = "GameScene57";
		}
		if (DataScript.data.levelSelected == 68) {
			loadSceneString = "GameScene68";
		}
		if (DataScript.data.levelSelected == 78) {
			loadSceneString = "GameScene78";
		}

		StartCoroutine (LoadNextSceneCoroutine ());
	}

	public void TapForwardButton(){
		if (forwardTapped) {
			return;
		}
		forwardTapped = true;
		click.Play();

		StartCoroutine (EnableGravity ());

		// Checked from the highest level down so that each level advances only one step. In
		// ascending order, level 56 would become 57 and then match the 57 check, jumping to 58.
		if (DataScript.data.levelSelected == 78) {
			loadSceneString = "GameScene79";
			DataScript.data.levelSelected = 79;
		}

		if (DataScript.data.levelSelected == 68) {
			loadSceneString = "GameScene69";
			DataScript.data.levelSelected = 69;
		}

		if (DataScript.data.levelSelected == 57) {
			loadSceneString = "GameScene58";
			DataScript.data.levelSelected = 58;
		}

		if (DataScript.data.levelSelected == 56) {
			loadSceneString = "GameScene57";
			DataScript.data.levelSelected = 57;
		}

		// Save runs after levelSelected changes, so the saved value is the new level.
		saveLoad.Save();
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// The local currentTime hides the countdown field. It runs from 0 to 2 at four times real
	/// speed, so growth to scale 5 takes about 0.5 s; after 0.25 s it reaches 1.0, halfway. The
	/// scale then holds for 0.25 s and drops to 0.25.
	/// </summary>
	IEnumerator ScaleHexUp(GameObject transparentHex){
		Vector3 originalScale = transparentHex.transform.localScale;
		Vector3 destinationScale = new Vector3 (5f, 5f, 1f);

		float currentTime = 0;

		// do-while runs at least one frame, so the first frame is drawn at the original scale.
		do{
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2.0f);
			currentTime += Time.deltaTime * 4;

			yield return null;
		} while (currentTime <= 2);

		transparentHex.transform.localScale = destinationScale;

		yield return new WaitForSeconds(0.25f);

		// originalScale is read at the start of each call, so the next ripple grows from this 0.25
		// size.
		transparentHex.transform.localScale = new Vector3 (0.25f, 0.25f, 1f);
	}

	/// <summary>
	/// Shows the ripple and lowers its alpha by 2 per second, about 0.5 s from 1 to 0, matching
	/// ScaleHexUp's growth. Afterwards it restores alpha to 1 and hides the ripple.
	/// </summary>
	IEnumerator FadeHexOut(GameObject transparentHex){
		transparentHex.SetActive (true);
		transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
		// Fades the renderer's material colour, not SpriteRenderer.color.
		var tempColor = transparentSprite.material.color;
		tempColor.a = 1f;
		transparentSprite.material.color = tempColor;
		while(tempColor.a>0f){
			tempColor.a -= 2f * Time.deltaTime;
			transparentSprite.material.color = tempColor;
			yield return null;
		}
		tempColor.a = 1f;
		transparentSprite.material.color = tempColor;
		transparentHex.SetActive (false);
	}

	/// <summary>
	/// Timeline after the win: at 2 s the message fades in over 2 s. At 4 s the pause button fades
	/// out while the forward button fades in, each over 1 s. At 6 s the pause button is
	/// deactivated.
	/// </summary>
	IEnumerator FadeWin(){
		yield return new WaitForSeconds (2.0f);
		greatJobObject.SetActive (true);
		// CrossFadeAlpha tweens from the canvasRenderer's current alpha, so setting 0.01 first
		// makes the text rise from nearly invisible.
		greatJobText.canvasRenderer.SetAlpha (0.01f);
		greatJobText.CrossFadeAlpha (1, 2, false);
		yield return new WaitForSeconds (2.0f);
		pauseButtonImage.CrossFadeAlpha (0, 1, false);
		forwardButton.SetActive (true);
		forwardButtonImage.canvasRenderer.SetAlpha (0.01f);
		forwardButtonImage.CrossFadeAlpha (1, 1, false);
		yield return new WaitForSeconds (2.0f);
		pauseButton.SetActive (false);
	}

	/// <summary>
	/// Timeline after a loss: the direction button fades at once, the retry message fades in at 3
	/// s, and at 5 s the canvas drops at 5 per second (about 0.2 s) before the same level reloads.
	/// It does not check the pause state.
	/// </summary>
	IEnumerator FadeLose(){
		rotateDirectionButtonImage.CrossFadeAlpha (0, 1, false);
		yield return new WaitForSeconds (3.0f);
		tryAgainObject.SetActive (true);
		tryAgainText.canvasRenderer.SetAlpha (0.01f);
		tryAgainText.CrossFadeAlpha (1, 2, false);

		yield return new WaitForSeconds (2.0f);

		while(canvasGroup.alpha>0f){
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		// Picks the current level's own scene. For a level outside the four, loadSceneString keeps
		// its current value.
		if (DataScript.data.levelSelected == 78) {
			loadSceneString = "GameScene78";
		}
		if (DataScript.data.levelSelected == 68) {
			loadSceneString = "GameScene68";
		}
		if (DataScript.data.levelSelected == 57) {
			loadSceneString = "GameScene57";
		}
		if (DataScript.data.levelSelected == 56) {
			loadSceneString = "GameScene56";
		}

		SceneManager.LoadScene (loadSceneString);
	}

	/// <summary>
	/// Waits 0.5 s after a win, then fades the rotate direction button over 2 s.
	/// </summary>
	IEnumerator FadeButtonOut(){
		yield return new WaitForSeconds (0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha (0, 2, false);
	}

	/// <summary>
	/// The quit button fades in first and the replay button 0.25 s later, each over 0.5 s from an
	/// alpha of 0.01.
	/// </summary>
	IEnumerator FadeQuitReplayButtonIn(){
		quitButton.SetActive (true);
		quitButtonImage.canvasRenderer.SetAlpha (0.01f);
		quitButtonImage.CrossFadeAlpha (1, 0.5f, false);
		yield return new WaitForSeconds (0.25f);
		replayButton.SetActive (true);
		replayButtonImage.canvasRenderer.SetAlpha (0.01f);
		replayButtonImage.CrossFadeAlpha (1, 0.5f, false);
	}

	/// <summary>
	/// Fades out in the reverse order. Deactivation waits 0.75 s in total, until both 0.5 s fades
	/// have finished.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut(){
		replayButtonImage.CrossFadeAlpha (0, 0.5f, false);
		yield return new WaitForSeconds (0.25f);
		quitButtonImage.CrossFadeAlpha (0, 0.5f, false);
		yield return new WaitForSeconds (0.5f);
		replayButton.SetActive (false);
		quitButton.SetActive (false);
	}

	/// <summary>
	/// Makes bodies dynamic in stages so they fall under the gravity that TurnOnGravity set. Bases,
	/// homes, hex2 and hex4 go at 0 s; hex5 to hex15 at 0.2 s; hex3 at 0.4 s; hex1 at 0.6 s; and
	/// the starts at 0.8 s. The sound plays on every call: loss, quit, replay and forward.
	/// </summary>
	IEnumerator EnableGravity() {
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
	/// Starts from alpha 0 and, after 4 s, raises it by 0.5 per second, reaching full alpha in
	/// about 2 s.
	/// </summary>
	IEnumerator FadeInCanvas(){
		canvasGroup.alpha = 0f;
		yield return new WaitForSeconds (4.0f);
		while(canvasGroup.alpha < 1f){
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}
	}

	/// <summary>
	/// Fades the canvas out at 5 per second (about 0.2 s), then waits 4 s before loading.
	/// EnableGravity's last release happens at 0.8 s, so the falling pieces stay on screen with the
	/// UI hidden until the load.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while(canvasGroup.alpha>0f){
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		yield return new WaitForSeconds (4.0f);

		SceneManager.LoadScene (loadSceneString);
	}
}
