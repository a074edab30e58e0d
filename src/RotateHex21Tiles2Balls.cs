/*
 * Runs one puzzle screen for levels 22 to 25. Start reads DataScript.data.levelSelected and, with
 * gravity off, slides the start blocks, the 21 rotators and the bases into that level's layout.
 * Five seconds in, TurnOnGravity shows the balls, turns gravity on and makes the board pieces
 * kinematic, which unlocks taps. Each tap on a rotator in Update spends one move, tints the
 * rotator, pulses its transparent hex and turns it 60 degrees through RotateCircle, which blocks
 * taps until it ends. Update also reads flags from tm, tm2, hm and hm2, and runs a stillness timer
 * once moves reach zero; gameOver keeps only the first result. A win unlocks the next level, saves
 * and shakes the tiles, while a loss, quit or replay lets the board fall through EnableGravity
 * before a fade and a scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every numbered group of fields below (rotators, hexes, transparent hexes, origin positions) is
/// handled one by one rather than in a loop. A change to one member of a group has to be made in
/// Start, Update, TurnOnGravity, EnableGravity and the shake methods alike.
/// </summary>
public class RotateHex21Tiles2Balls : MonoBehaviour
{
	/// <summary>
	/// Its alpha goes from 0 to 1 in FadeInCanvas and back to 0 in FadeLose and
	/// LoadNextSceneCoroutine just before a scene loads.
	/// </summary>
	public CanvasGroup canvasGroup;

	/// <summary>
	/// Start gets the SaveLoad component from this camera, so the camera must carry one before the
	/// scene starts.
	/// </summary>
	public Camera mainCamera;
	/// <summary>
	/// Load runs once in Start. Save runs after a win has set the next unlock flag, and in
	/// TapForwardButton after levelSelected has moved on.
	/// </summary>
	SaveLoad saveLoad;

	/// <summary>
	/// Update reads only the gameLose flag of each of these, every frame while the game is not
	/// paused, and either one being true ends the game as a loss.
	/// </summary>
	public TriggerManager tm;
	public TriggerManager2 tm2;
	/// <summary>
	/// Update reads a lose flag and a win flag from each of these. A win needs hm.ball1Win and
	/// hm2.ball2Win together, but either lose flag alone ends the game.
	/// </summary>
	public HitManager hm;
	public HitManager2 hm2;

	/// <summary>
	/// Start sets this per level (9 for level 22, 8 for levels 23 to 25). On any other level no
	/// branch sets it, so it stays 0.
	/// </summary>
	private int totalMoves;
	/// <summary>
	/// Starts equal to totalMoves and drops by one on every tap that hits a rotator. At 0, Update
	/// stops input and starts the stillness countdown that can end the game as a loss.
	/// </summary>
	private int currentMoves;
	public Text totalMovesText;
	public Text currentMovesText;

	//right = true, left = false
	private bool rotateRight = true;
	/// <summary>
	/// ChangeRotateDirection swaps between these two sprites on the direction button so the icon
	/// matches rotateRight.
	/// </summary>
	public Sprite clockwiseImage;
	public Sprite counterClockwiseImage;
	/// <summary>
	/// This image is only faded out, by FadeLose and FadeButtonOut. ChangeRotateDirection changes
	/// the icon through the Image component of rotateDirectionButton instead.
	/// </summary>
	public Image rotateDirectionButtonImage;
	public Button rotateDirectionButton;

	/// <summary>
	/// Hidden in Start and shown only by FadeWin, so the player can go forward only after a win.
	/// </summary>
	public GameObject forwardButton;
	public Image forwardButtonImage;
	public GameObject greatJobObject;
	public Text greatJobText;
	public GameObject tryAgainObject;
	public Text tryAgainText;

	/// <summary>
	/// FadeWin fades this button out and then disables it, so pausing is not possible once the win
	/// sequence has played.
	/// </summary>
	public GameObject pauseButton;
	public Image pauseButtonImage;
	/// <summary>
	/// The replay and quit buttons are hidden in Start and shown or hidden as a pair by
	/// TapPauseButton through the FadeQuitReplayButton coroutines.
	/// </summary>
	public GameObject replayButton;
	public Image replayButtonImage;
	public GameObject quitButton;
	public Image quitButtonImage;

	/// <summary>
	/// Each of these is the tap highlight for the rotator with the same number. Start hides it,
	/// FadeHexOut shows it for about half a second per tap and then hides it again.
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
	public GameObject transparentHex16;
	public GameObject transparentHex17;
	public GameObject transparentHex18;
	public GameObject transparentHex19;
	public GameObject transparentHex20;
	public GameObject transparentHex21;
	/// <summary>
	/// This field is shared by every ChangeHexColor call, which stores the tapped rotator's child
	/// renderer here before its 0.25 second wait. This holds only while calls never overlap, which
	/// RotateCircle's one-second tap lock provides.
	/// </summary>
	SpriteRenderer sprite;
	/// <summary>
	/// This field is shared by FadeHexOut in the same way, and is overwritten each time a new fade
	/// starts.
	/// </summary>
	SpriteRenderer transparentSprite;

	//prevents the player from touching rotators before blocks have finished falling
	bool canTap;
	//true while a tile rotation is playing
	bool rotating;

	//constant timer to determine when a game is lost
	private float targetTime = 1.0f;

	//prevents "false" game over triggers from running
	bool gameOver = false;
	//when a game is lost
	bool gameLost = false;
	//when a game is won
	bool gameWon = false;

	/// <summary>
	/// These are the tap targets. Start moves them into the grid, but Update finds a tapped rotator
	/// by its collider's name ("RotateCircle1" and so on), not by these references, so the scene
	/// names must match that pattern.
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

	//list of special nodes vars
	public GameObject ball1;
	/// <summary>
	/// The velocity of bodyBall1 and bodyBall2 is read only in Update, to tell when both balls have
	/// come to rest after the last move.
	/// </summary>
	private Rigidbody2D bodyBall1;
	public GameObject ball2;
	private Rigidbody2D bodyBall2;
	/// <summary>
	/// The start and base pieces slide into place in Start, become kinematic in TurnOnGravity so
	/// they hold still under gravity, and become dynamic again in EnableGravity so they fall at the
	/// end.
	/// </summary>
	public GameObject start1;
	private Rigidbody2D bodyStart1;
	public GameObject start2;
	private Rigidbody2D bodyStart2;
	public GameObject base1;
	private Rigidbody2D bodyBase1;
	public GameObject base2;
	private Rigidbody2D bodyBase2;
	/// <summary>
	/// Start moves each home piece to the same spot as its base, so base and home arrive together
	/// and overlap.
	/// </summary>
	public GameObject base1Home;
	private Rigidbody2D bodyBase1Home;
	public GameObject base2Home;
	private Rigidbody2D bodyBase2Home;

	//list of rotating node vars
	public GameObject hex1;
	/// <summary>
	/// Start does not move these hex objects. They only change body type: kinematic in
	/// TurnOnGravity and dynamic in EnableGravity. Their positions are what the win shake moves.
	/// </summary>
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

	//vars for shaking effect on win
	private bool shakeOn;
	/// <summary>
	/// Radius of the random offset applied to every hex each frame while shakeOn is set.
	/// TurnShakeOn sets it to 0.1, so each tile moves by at most 0.1 units from its stored origin.
	/// </summary>
	private float shakePower;
	/// <summary>
	/// ShakeCameraOn fills these. Update puts each hex back here every frame before adding the new
	/// offset, so offsets never pile up and ShakeCameraOff can restore the exact layout.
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


	//vars for sounds
	public AudioSource click;
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;

	/// <summary>
	/// While true, Update skips tap handling and every win and lose check, so the stillness
	/// countdown also pauses. The win shake still runs because it sits outside this check.
	/// </summary>
	bool pauseButtonTapped;
	/// <summary>
	/// Set on the first tap of the forward button so later taps return at once and cannot advance
	/// levelSelected more than once or start a second load.
	/// </summary>
	bool forwardTapped;
	/// <summary>
	/// Scene name used by LoadNextSceneCoroutine and FadeLose. Replay and forward overwrite it only
	/// for levels 22 to 25, so on other levels it keeps its earlier value, "MainMenu" by default.
	/// </summary>
	string loadSceneString = "MainMenu";

	/// <summary>
	/// Runs once before the first frame. It sets up the intro: gravity is off so pieces can slide
	/// along scripted paths, objects that appear later are hidden, bodies are cached, and the
	/// chosen level's moves are queued. Nothing here waits, so every coroutine started below runs
	/// at the same time.
	/// </summary>
	private void Start()
	{
		//instance of script attached to another object
		saveLoad = mainCamera.GetComponent<SaveLoad>();
		// Load runs first so DataScript.data reflects the saved state before levelSelected is read
		// further down.
		saveLoad.Load();
		//fade screen in
		StartCoroutine(FadeInCanvas());

		//turn off gravity
		Physics2D.gravity = Vector2.zero;
		// Gravity stays zero for five seconds until TurnOnGravity sets it. That gives every
		// MoveOverSeconds call (3 seconds at most) time to finish, so nothing falls while the
		// board is still moving.
		StartCoroutine(TurnOnGravity());

		//prevents user input until the ball(s) map is fully set
		canTap = false;

		//disables the objects that are used based on level
      	ball1.SetActive(false);
      	// Both balls stay inactive until TurnOnGravity turns them on four seconds in, after the
      	// layout moves are done.
      	ball2.SetActive(false);
		forwardButton.SetActive(false);
		greatJobObject.SetActive(false);
		tryAgainObject.SetActive(false);
		replayButton.SetActive(false);
		quitButton.SetActive(false);
		// The transparent hexes stay hidden until FadeHexOut shows one for a tap.
		transparentHex1.SetActive(false);
		transparentHex2.SetActive(false);
		transparentHex3.SetActive(false);
		transparentHex4.SetActive(false);
		transparentHex5.SetActive(false);
		transparentHex6.SetActive(false);
		transparentHex7.SetActive(false);
		transparentHex8.SetActive(false);
		transparentHex9.SetActive(false);
		transparentHex10.SetActive(false);
		transparentHex11.SetActive(false);
		transparentHex12.SetActive(false);
		transparentHex13.SetActive(false);
		transparentHex14.SetActive(false);
		transparentHex15.SetActive(false);
		transparentHex16.SetActive(false);
		transparentHex17.SetActive(false);
		transparentHex18.SetActive(false);
		transparentHex19.SetActive(false);
		transparentHex20.SetActive(false);
		transparentHex21.SetActive(false);

		// Every object referenced here needs a Rigidbody2D, because TurnOnGravity and
		// EnableGravity later set bodyType on each cached body without checking it.
		bodyBall1 = ball1.GetComponent<Rigidbody2D>();
		bodyStart1 = start1.GetComponent<Rigidbody2D>();
		bodyBase1 = base1.GetComponent<Rigidbody2D>();
		bodyBase1Home = base1Home.GetComponent<Rigidbody2D>();
		bodyBall2 = ball2.GetComponent<Rigidbody2D>();
		bodyStart2 = start2.GetComponent<Rigidbody2D>();
		bodyBase2 = base2.GetComponent<Rigidbody2D>();
		bodyBase2Home = base2Home.GetComponent<Rigidbody2D>();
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

		// Level 22 layout. Each call slides one object from where it sits in the scene to a fixed
		// spot over the given number of seconds, and all the calls run at once.
		if (DataScript.data.levelSelected == 22)
		{
			// Nine taps are allowed on this level. Update spends one per rotator tap.
			totalMoves = 9;
			// The start blocks take the longest (3 seconds), so they land last, after the rotators
			// and bases under them are in place.
			StartCoroutine(MoveOverSeconds(start1, new Vector3(-4, 11.81f, 0), 3));
			StartCoroutine(MoveOverSeconds(start2, new Vector3(4, 11.81f, 0), 3));
			// The 21 rotators form five rows of three (x = -8, 0, 8) alternating with rows of two
			// (x = -4, 4), stepping down by about 2.3 in y, with one rotator alone at the bottom
			// (0, -7.6). Higher rows take longer, from 2.8 down to 2.1 seconds, so the board fills
			// from the bottom up.
			StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-8, 10.9f, -1), 2.8f));
			StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(0, 10.9f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(8, 10.9f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-4, 8.59f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(4, 8.59f, -1), 2.5f));
			StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-8, 6.28f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0, 6.28f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(8, 6.28f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(-4, 3.97f, -1), 2.3f));
			StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(4, 3.97f, -1), 2.2f));
			StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-8, 1.66f, -1), 2.15f));
			StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0, 1.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8, 1.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -0.64f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -0.64f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4, -5.26f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4, -5.26f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0, -7.6f, -1), 2.1f));
			// The bases arrive first, after 2 seconds, at the bottom under the rows of two.
			StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -8.51f, 0), 2));
			StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -8.51f, 0), 2));
			// Each home piece goes to exactly the same spot as its base.
			StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -8.51f, 0), 2));
			StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -8.51f, 0), 2));
		}

		// Level 23 uses the same rotator grid and bases as level 22. Only the start positions (x =
		// 8 and -8, higher up) and the move count of 8 differ.
		if (DataScript.data.levelSelected == 23)
		{
			totalMoves = 8;
			StartCoroutine(MoveOverSeconds(start1, new Vector3(8, 14.19f, 0), 3));
			StartCoroutine(MoveOverSeconds(start2, new Vector3(-8, 14.19f, 0), 3));
			StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-8, 10.9f, -1), 2.8f));
			StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(0, 10.9f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(8, 10.9f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-4, 8.59f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(4, 8.59f, -1), 2.5f));
			StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-8, 6.28f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0, 6.28f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(8, 6.28f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(-4, 3.97f, -1), 2.3f));
			StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(4, 3.97f, -1), 2.2f));
			StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-8, 1.66f, -1), 2.15f));
			StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0, 1.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8, 1.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -0.64f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -0.64f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4, -5.26f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4, -5.26f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0, -7.6f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -8.51f, 0), 2));
			StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -8.51f, 0), 2));
			StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -8.51f, 0), 2));
			StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -8.51f, 0), 2));
		}

		// Level 24 also places start2 at x = 0 and moves base1 and its home down to (0, -10.9),
		// below the bottom rotator. base2 keeps the usual spot.
		if (DataScript.data.levelSelected == 24)
		{
			totalMoves = 8;
			StartCoroutine(MoveOverSeconds(start1, new Vector3(-8, 14.2f, 0), 3));
			StartCoroutine(MoveOverSeconds(start2, new Vector3(0, 14.2f, 0), 3));
			StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-8, 10.9f, -1), 2.8f));
			StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(0, 10.9f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(8, 10.9f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-4, 8.59f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(4, 8.59f, -1), 2.5f));
			StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-8, 6.28f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0, 6.28f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(8, 6.28f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(-4, 3.97f, -1), 2.3f));
			StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(4, 3.97f, -1), 2.2f));
			StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-8, 1.66f, -1), 2.15f));
			StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0, 1.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8, 1.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -0.64f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -0.64f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4, -5.26f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4, -5.26f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0, -7.6f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(base1, new Vector3(0, -10.9f, 0), 2));
			StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -8.51f, 0), 2));
			StartCoroutine(MoveOverSeconds(base1Home, new Vector3(0, -10.9f, 0), 2));
			StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -8.51f, 0), 2));
		}

		// Level 25 matches level 23 except for the start blocks' y value.
		if (DataScript.data.levelSelected == 25)
		{
			totalMoves = 8;
			StartCoroutine(MoveOverSeconds(start1, new Vector3(8, 14.17f, 0), 3));
			StartCoroutine(MoveOverSeconds(start2, new Vector3(-8, 14.17f, 0), 3));
			StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-8, 10.9f, -1), 2.8f));
			StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(0, 10.9f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(8, 10.9f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-4, 8.59f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(4, 8.59f, -1), 2.5f));
			StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-8, 6.28f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0, 6.28f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(8, 6.28f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(-4, 3.97f, -1), 2.3f));
			StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(4, 3.97f, -1), 2.2f));
			StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-8, 1.66f, -1), 2.15f));
			StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0, 1.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8, 1.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -0.64f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -0.64f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8, -2.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4, -5.26f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4, -5.26f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0, -7.6f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -8.51f, 0), 2));
			StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -8.51f, 0), 2));
			StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -8.51f, 0), 2));
			StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -8.51f, 0), 2));
		}

		// Both counters and both labels start at the level's allowance. On a level outside 22 to
		// 25 they all show 0.
		currentMoves = totalMoves;
		totalMovesText.text = totalMoves.ToString();
		currentMovesText.text = currentMoves.ToString();
	}

	/// <summary>
	/// Moves an object by straight-line interpolation from its current position to end over the
	/// given seconds, then snaps it to end and plays hexSet. Each call plays the sound once, so the
	/// intro plays a series of clicks as the pieces arrive at their staggered times.
	/// </summary>
	IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0;
		// The start point is captured once, so the path is a straight line even if something else
		// moves the object during the slide.
		Vector3 startingPos = objectToMove.transform.position;
		while (elapsedTime < seconds)
		{
			// The fraction is elapsed time over duration. For example, with seconds = 2 and 1
			// second elapsed, the object is halfway between its start and end.
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			// The loop waits one frame at a time, and elapsedTime grows by that frame's deltaTime.
			yield return new WaitForEndOfFrame();
		}
		// The last frame of the loop can stop just short of end, so this snap makes sure every
		// piece lands exactly on its grid spot.
		objectToMove.transform.position = end;
		hexSet.Play();
	}

	/// <summary>
	/// Ends the intro on a fixed timer. At 4 seconds it shows the balls. At 5 seconds it turns on
	/// normal downward gravity, makes every start, base and hex body kinematic so only the balls
	/// fall, and finally unlocks taps.
	/// </summary>
	IEnumerator TurnOnGravity()
	{
		// Four seconds covers the longest layout move of 3 seconds with margin, so the balls
		// appear on a finished board.
		yield return new WaitForSeconds(4);
		ball1.SetActive(true);
		ball2.SetActive(true);
		yield return new WaitForSeconds(1);
		// The balls have been active for one second under zero gravity by now. Only from this
		// point do they start to fall toward the board.
		Physics2D.gravity = new Vector2(0, -9.8f);
		// Making these bodies kinematic keeps them from falling under the new gravity while they
		// still collide with the balls. EnableGravity reverses this at the end.
		bodyStart1.bodyType = RigidbodyType2D.Kinematic;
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
		// This is the only place taps are first allowed, about five seconds after Start.
		canTap = true;
	}

	/// <summary>
	/// Runs every frame. While the game is not paused it handles one tap, checks the four result
	/// flags and the out-of-moves timer, and reacts once to a loss or a win. After that, whether
	/// paused or not, it applies the win shake.
	/// </summary>
	private void Update()
	{

		// Pausing freezes all input and result checks, but the physics and any running coroutines
		// keep going.
		if (!pauseButtonTapped)
		{
			// canTap is false during the five-second intro, during each one-second rotation, once
			// moves reach zero and after the game ends, so taps in those periods are ignored.
			if (canTap && Input.GetMouseButtonDown(0))
			{
				// The ray goes from the camera through the tap point. GetRayIntersection returns
				// the first 2D collider along it, or a hit whose collider is null when nothing is
				// under the tap.
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
				// A tap on empty space or on a non-rotator object matches none of these names, so
				// it uses no move. Each branch below is the same except for the colour and the
				// transparent hex used.
				if (hit.collider != null && hit.collider.name == "RotateCircle1")
				{
					// The count cannot go below zero. RotateCircle turns canTap off right away and
					// turns it back on only while currentMoves > 0, so no tap is accepted after
					// the one that reaches zero.
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					// Each level gives each rotator its own tint. The values are 0 to 255 channel
					// values that ChangeHexColor scales to the 0 to 1 range.
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					// Both effects run on the same transparent hex at once: it grows from small to
					// scale 5 while its alpha falls from 1 to 0.
					StartCoroutine(ScaleHexUp(transparentHex1));
					StartCoroutine(FadeHexOut(transparentHex1));
					// RotateCircle is started with the direction in effect at the moment of the
					// tap, so flipping the direction button during a turn only affects later taps.
					if (rotateRight)
					{
						// A negative z angle turns clockwise in Unity's 2D view, so -60 matches
						// the clockwise icon. Six taps in one direction make a full turn.
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				// Same steps as rotator 1. Only the tint and transparentHex2 differ.
				if (hit.collider != null && hit.collider.name == "RotateCircle2")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex2));
					StartCoroutine(FadeHexOut(transparentHex2));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle3")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex3));
					StartCoroutine(FadeHexOut(transparentHex3));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				// On level 22, rotators 4 and 5 get the same tint, 19, 255, 0, which
				// ChangeHexColor turns into about (0.075, 1, 0).
				if (hit.collider != null && hit.collider.name == "RotateCircle4")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					StartCoroutine(ScaleHexUp(transparentHex4));
					StartCoroutine(FadeHexOut(transparentHex4));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle5")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					StartCoroutine(ScaleHexUp(transparentHex5));
					StartCoroutine(FadeHexOut(transparentHex5));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle6")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex6));
					StartCoroutine(FadeHexOut(transparentHex6));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle7")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 25)
					{
						// Level 25 gives this rotator 123, 255, 255, which becomes about (0.48, 1,
						// 1).
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
					}
					StartCoroutine(ScaleHexUp(transparentHex7));
					StartCoroutine(FadeHexOut(transparentHex7));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle8")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex8));
					StartCoroutine(FadeHexOut(transparentHex8));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle9")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
					}
					if (DataScript.data.levelSelected == 25)
					{
						// On level 25, 255, 102, 102 becomes (1, 0.4, 0.4).
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
					}
					StartCoroutine(ScaleHexUp(transparentHex9));
					StartCoroutine(FadeHexOut(transparentHex9));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle10")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex10));
					StartCoroutine(FadeHexOut(transparentHex10));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle11")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
					}
					StartCoroutine(ScaleHexUp(transparentHex11));
					StartCoroutine(FadeHexOut(transparentHex11));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle12")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						// 84, 45, 45 is the darkest tint used, about (0.33, 0.18, 0.18), and on
						// this level only rotator 12 gets it.
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 84, 45, 45));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex12));
					StartCoroutine(FadeHexOut(transparentHex12));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle13")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
					}
					StartCoroutine(ScaleHexUp(transparentHex13));
					StartCoroutine(FadeHexOut(transparentHex13));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle14")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 84, 45, 45));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex14));
					StartCoroutine(FadeHexOut(transparentHex14));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle15")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 84, 45, 45));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
					}
					StartCoroutine(ScaleHexUp(transparentHex15));
					StartCoroutine(FadeHexOut(transparentHex15));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle16")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex16));
					StartCoroutine(FadeHexOut(transparentHex16));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle17")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
					}
					StartCoroutine(ScaleHexUp(transparentHex17));
					StartCoroutine(FadeHexOut(transparentHex17));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle18")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex18));
					StartCoroutine(FadeHexOut(transparentHex18));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle19")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex19));
					StartCoroutine(FadeHexOut(transparentHex19));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle20")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex20));
					StartCoroutine(FadeHexOut(transparentHex20));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
				// The last rotator, alone at the bottom of the grid, follows the same pattern with
				// transparentHex21.
				if (hit.collider != null && hit.collider.name == "RotateCircle21")
				{
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 22)
					{ 
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 23)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					if (DataScript.data.levelSelected == 24)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
					}
					if (DataScript.data.levelSelected == 25)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp(transparentHex21));
					StartCoroutine(FadeHexOut(transparentHex21));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
					}
				}
			}

			//when a game ends in lose because the ball is not at a base
			if (tm.gameLose || tm2.gameLose)
			{
				// gameOver latches the first result. Once it is set, no later flag can change the
				// outcome, and gameLost or gameWon fires its handling only once.
				if (!gameOver)
				{
					gameOver = true;
					gameLost = true;
				}
			}

			//when a game ends in lose because the player ran out of moves
			if (hm.ball1Lose || hm2.ball2Lose)
			{
				// Either ball's lose flag alone is enough. The two HitManager objects are checked
				// independently.
				if (!gameOver)
				{
					gameOver = true;
					gameLost = true;
				}

			}

			//when a game is won
			if (hm.ball1Win && hm2.ball2Win && !gameOver)
			{
				// Both win flags must be true in the same frame. The lose checks above run first,
				// so if a lose flag and both win flags turn true in the same frame, the loss is
				// kept.
				gameOver = true;
				gameWon = true;
			}

			// After the last move, this block runs every frame until gameOver is set. It keeps
			// taps off and waits for the board to settle before deciding.
			if (currentMoves == 0)
			{
				// This repeats what RotateCircle already ensures, and it also covers the case of a
				// level that starts with zero moves.
				canTap = false;

				//this looks for if the Balls are at the side of Start boxes when currentMoves is 0
				if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0.0f) &&
				    Mathf.Approximately(bodyBall2.velocity.magnitude, 0.0f) && !rotating)
				{
					// The countdown only runs while both balls have no speed, and it starts
					// again whenever a ball moves. The one second is one unbroken still time
					// after the last move, so a ball that stops and starts again can still
					// reach its base.
					targetTime -= Time.deltaTime;
					// The countdown keeps running below zero until a ball moves, so once both
					// balls have stayed still for a full second, this branch runs on every later
					// frame until gameOver is set.
					if (targetTime <= 0.0f)
					{
						if (!gameOver)
						{
							// A loss is declared if either ball's win flag is still false. For
							// example, with ball1 resting on its base (ball1Win true) and ball2
							// stopped elsewhere, the game is lost after one still second.
							if (!hm.ball1Win || !hm2.ball2Win)
							{
								gameOver = true;
								gameLost = true;
							}
						}
					}
				}
				else
				{
					// Any motion of either ball, or a rotation still in progress, restores the
					// full second, so the countdown has to start over.
					targetTime = 1.0f;
				}
			}

			//when a game ends in lose
			if (gameLost)
			{
				// The flag is cleared at once so this block runs only once per game. gameOver
				// stays true, so no other result can follow.
				gameLost = false;
				canTap = false;
				// The board starts to fall at once while FadeLose shows the message. Both
				// coroutines run side by side.
				StartCoroutine(EnableGravity());
				StartCoroutine(FadeLose());
			}

			//when game ends in win
			if (gameWon)
			{
				// Cleared straight away, like gameLost, so the sound, unlock and save happen only
				// once.
				gameWon = false;
				canTap = false;
				gameWinSound.Play();
				// Each level unlocks the one after it. The unlock is set before Save so it is
				// written in the same call.
				if (DataScript.data.levelSelected == 22)
				{
					DataScript.data.level23Unlocked = true;
				}
				if (DataScript.data.levelSelected == 23)
				{
					DataScript.data.level24Unlocked = true;
				}
				if (DataScript.data.levelSelected == 24)
				{
					DataScript.data.level25Unlocked = true;
				}
				if (DataScript.data.levelSelected == 25)
				{
					DataScript.data.level26Unlocked = true;
				}
				saveLoad.Save();
				// The shake and the text fade run at the same time. The shake ends after 3
				// seconds, FadeWin finishes after about 6, and FadeButtonOut hides the direction
				// button within about 2.5.
				StartCoroutine(TurnShakeOn());
				StartCoroutine(FadeWin());
				StartCoroutine(FadeButtonOut());
			}

		}

		//game win "tile jumping"
		if (shakeOn)
		{
			// Each frame starts from the stored origins, so only one offset is ever applied and
			// the tiles stay within shakePower of their place.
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
			// One random point inside a circle of radius shakePower is shared by all 21 tiles, so
			// they move together as one block. z is left unchanged to keep the draw order.
			Vector2 ShakevCrazyOffset = Random.insideUnitCircle * shakePower;
			hex1.transform.position = new Vector3(hex1.transform.position.x + ShakevCrazyOffset.x, hex1.transform.position.y + ShakevCrazyOffset.y, hex1.transform.position.z);
			hex2.transform.position = new Vector3(hex2.transform.position.x + ShakevCrazyOffset.x, hex2.transform.position.y + ShakevCrazyOffset.y, hex2.transform.position.z);
			hex3.transform.position = new Vector3(hex3.transform.position.x + ShakevCrazyOffset.x, hex3.transform.position.y + ShakevCrazyOffset.y, hex3.transform.position.z);
			hex4.transform.position = new Vector3(hex4.transform.position.x + ShakevCrazyOffset.x, hex4.transform.position.y + ShakevCrazyOffset.y, hex4.transform.position.z);
			hex5.transform.position = new Vector3(hex5.transform.position.x + ShakevCrazyOffset.x, hex5.transform.position.y + ShakevCrazyOffset.y, hex5.transform.position.z);
			hex6.transform.position = new Vector3(hex6.transform.position.x + ShakevCrazyOffset.x, hex6.transform.position.y + ShakevCrazyOffset.y, hex6.transform.position.z);
			hex7.transform.position = new Vector3(hex7.transform.position.x + ShakevCrazyOffset.x, hex7.transform.position.y + ShakevCrazyOffset.y, hex7.transform.position.z);
			hex8.transform.position = new Vector3(hex8.transform.position.x + ShakevCrazyOffset.x, hex8.transform.position.y + ShakevCrazyOffset.y, hex8.transform.position.z);
			hex9.transform.position = new Vector3(hex9.transform.position.x + ShakevCrazyOffset.x, hex9.transform.position.y + ShakevCrazyOffset.y, hex9.transform.position.z);
			hex10.transform.position = new Vector3(hex10.transform.position.x + ShakevCrazyOffset.x, hex10.transform.position.y + ShakevCrazyOffset.y, hex10.transform.position.z);
			hex11.transform.position = new Vector3(hex11.transform.position.x + ShakevCrazyOffset.x, hex11.transform.position.y + ShakevCrazyOffset.y, hex11.transform.position.z);
			hex12.transform.position = new Vector3(hex12.transform.position.x + ShakevCrazyOffset.x, hex12.transform.position.y + ShakevCrazyOffset.y, hex12.transform.position.z);
			hex13.transform.position = new Vector3(hex13.transform.position.x + ShakevCrazyOffset.x, hex13.transform.position.y + ShakevCrazyOffset.y, hex13.transform.position.z);
			hex14.transform.position = new Vector3(hex14.transform.position.x + ShakevCrazyOffset.x, hex14.transform.position.y + ShakevCrazyOffset.y, hex14.transform.position.z);
			hex15.transform.position = new Vector3(hex15.transform.position.x + ShakevCrazyOffset.x, hex15.transform.position.y + ShakevCrazyOffset.y, hex15.transform.position.z);
			hex16.transform.position = new Vector3(hex16.transform.position.x + ShakevCrazyOffset.x, hex16.transform.position.y + ShakevCrazyOffset.y, hex16.transform.position.z);
			hex17.transform.position = new Vector3(hex17.transform.position.x + ShakevCrazyOffset.x, hex17.transform.position.y + ShakevCrazyOffset.y, hex17.transform.position.z);
			hex18.transform.position = new Vector3(hex18.transform.position.x + ShakevCrazyOffset.x, hex18.transform.position.y + ShakevCrazyOffset.y, hex18.transform.position.z);
			hex19.transform.position = new Vector3(hex19.transform.position.x + ShakevCrazyOffset.x, hex19.transform.position.y + ShakevCrazyOffset.y, hex19.transform.position.z);
			hex20.transform.position = new Vector3(hex20.transform.position.x + ShakevCrazyOffset.x, hex20.transform.position.y + ShakevCrazyOffset.y, hex20.transform.position.z);
			hex21.transform.position = new Vector3(hex21.transform.position.x + ShakevCrazyOffset.x, hex21.transform.position.y + ShakevCrazyOffset.y, hex21.transform.position.z);
		}
	}

	/// <summary>
	/// Stores the current position of each hex as the point the shake will move around, then turns
	/// the shake on with the given radius. The positions must be stored before shakeOn is set,
	/// because Update moves the tiles back to them on the very next frame.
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
	/// Clears the flag first so Update stops adding offsets, then puts every hex back at its stored
	/// origin so the board ends exactly where the shake began.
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
	/// Runs a 3-second shake of radius 0.1 and then ends it.
	/// </summary>
	IEnumerator TurnShakeOn()
	{
		ShakeCameraOn(0.1f);
		yield return new WaitForSeconds(3f);
		ShakeCameraOff();
	}

	//to make rotating cirlces work
	IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
	{
		// Turns one rotator by byAngles over inTime seconds. During the turn it keeps canTap false
		// and rotating true, so Update ignores taps and keeps the stillness countdown reset until
		// the turn has fully finished.
		softSlide.Play();
		canTap = false;
		rotating = true;
		// Both angles are worked out once. For example, a rotator at z = 300 tapped with -60 aims
		// for z = 240.
		var fromAngle = rotateHex.transform.rotation;
		var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
		// t goes from 0 to 1 in steps of deltaTime / inTime. With inTime = 1 at 60 frames per
		// second, that is about 60 steps of roughly 0.017, one per frame.
		for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
		{
			rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
			yield return null;
		}
		// The loop stops just short of t = 1, so the final rotation is set exactly to keep the
		// 60-degree steps from drifting.
		rotateHex.transform.rotation = toAngle;
		// Taps come back only if the game is still running and moves remain. After the tap that
		// spends the last move, they stay off for good.
		canTap = !gameOver && currentMoves > 0;
		rotating = false;

	}

	/// <summary>
	/// Gives feedback on a tapped rotator: its first child's sprite flashes white, then 0.25
	/// seconds later it takes the given tint. The rotator must have at least one child with a
	/// SpriteRenderer.
	/// </summary>
	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
	{
		GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
		sprite = playPieceChild.GetComponent<SpriteRenderer>();
		sprite.color = new Color(1.0f, 1.0f, 1.0f);
		// The white flash lasts a quarter of a second, well inside the one-second rotation lock,
		// so a second call cannot overwrite the shared sprite field before this one finishes.
		yield return new WaitForSeconds(0.25f);
		// The three values become red, green and blue in the order they are passed. For example, 255, 206, 0 gives the colour (1, 0.808, 0). Divide by
		// 255 because Color takes channels in the 0 to 1 range.
		sprite.color = new Color(r / 255, g / 255, b / 255);
	}


	//change roation direction to set hex

	public void ChangeRotateDirection()
	{
		// Flips rotateRight and shows the matching icon. The direction applies to later taps only;
		// a turn already running keeps the angle it started with.
		click.Play();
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

	/// <summary>
	/// Toggles the pause state. When paused it fades the quit and replay buttons in, and when
	/// resumed it fades them out. Pausing stops Update's taps and result checks but not the
	/// physics.
	/// </summary>
	public void TapPauseButton()
	{
		click.Play();
		if (!pauseButtonTapped)
		{
			pauseButtonTapped = true;
			StartCoroutine(FadeQuitReplayButtonIn());
		}
		else
		{
			pauseButtonTapped = false;
			StartCoroutine(FadeQuitReplayButtonOut());
		}
	}

	/// <summary>
	/// Lets the board fall, then goes back to the main menu once LoadNextSceneCoroutine's fade and
	/// 4-second wait are over, so the fall plays out on screen first.
	/// </summary>
	public void TapQuitButton()
	{
		click.Play();
		StartCoroutine(EnableGravity());
		loadSceneString = "MainMenu";
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Reloads the scene for the current level after the same fall and fade as quitting. Outside
	/// levels 22 to 25 no branch matches and the previous loadSceneString is used.
	/// </summary>
	public void TapReplayButton()

	{
		click.Play();
		StartCoroutine(EnableGravity());
		if (DataScript.data.levelSelected == 22)
		{
			loadSceneString = "GameScene22";
		}
		if (DataScript.data.levelSelected == 23)
		{
			loadSceneString = "GameScene23";
		}
		if (DataScript.data.levelSelected == 24)
		{
			loadSceneString = "GameScene24";
		}
		if (DataScript.data.levelSelected == 25)
		{
			loadSceneString = "GameScene25";
		}
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Moves on to the next level's scene after a win. The forwardTapped guard lets only the first
	/// tap through.
	/// </summary>
	public void TapForwardButton()
	{
		if (forwardTapped)
		{
			return;
		}
		forwardTapped = true;
		click.Play();
		StartCoroutine(EnableGravity());
		// The checks run from 25 down to 22 so each level moves up by exactly one. Going upward,
		// 22 would become 23 and the next check would move it again to 24. For example, with 23
		// the checks for 25 and 24 fail, 23 sets 24, and the 22 check fails.
		if (DataScript.data.levelSelected == 25)
		{
			loadSceneString = "GameScene26";
			DataScript.data.levelSelected = 26;
		}
		if (DataScript.data.levelSelected == 24)
		{
			loadSceneString = "GameScene25";
			DataScript.data.levelSelected = 25;
		}
		if (DataScript.data.levelSelected == 23)
		{
			loadSceneString = "GameScene24";
			DataScript.data.levelSelected = 24;
		}
		if (DataScript.data.levelSelected == 22)
		{
			loadSceneString = "GameScene23";
			DataScript.data.levelSelected = 23;
		}
		// Save writes the new levelSelected before the scene loads.
		saveLoad.Save();
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Grows a transparent hex from its current scale to (5, 5, 1) in about half a second, holds it
	/// there for 0.25 seconds, then sets it back to (0.25, 0.25, 1) so the next tap starts the
	/// pulse from that size.
	/// </summary>
	IEnumerator ScaleHexUp(GameObject transparentHex)
	{
		Vector3 originalScale = transparentHex.transform.localScale;
		Vector3 destinationScale = new Vector3(5, 5, 1);

		float currentTime = 0.0f;
		do
		{
			// currentTime grows four times faster than real time, and the lerp uses currentTime /
			// 2. At 60 frames per second it rises by about 0.067 per frame and reaches 2 after
			// about 0.5 seconds, or roughly 30 frames.
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2f);
			currentTime += Time.deltaTime * 4f;
			yield return null;
		} while (currentTime <= 2f);

		transparentHex.transform.localScale = destinationScale;
		// By the time the scale is reset, FadeHexOut has normally hidden the object already, so
		// the shrink happens out of sight.
		yield return new WaitForSeconds(0.25f);
		transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1);
	}

	/// <summary>
	/// Shows a transparent hex fully opaque, lowers its alpha by 2 per second until it reaches 0
	/// (about half a second), then restores alpha to 1 and hides it, so the next tap starts fully
	/// opaque again.
	/// </summary>
	IEnumerator FadeHexOut(GameObject transparentHex)
	{
		transparentHex.SetActive(true);
		transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
		// The colour is read and written through the renderer's material, not the SpriteRenderer
		// colour, so the fade acts on the material's alpha.
		Color color = transparentSprite.material.color;
		color.a = 1f;
		transparentSprite.material.color = color;
		while (color.a > 0.0f)
		{
			// At 60 frames per second alpha drops by about 0.033 a frame. The last step can take
			// it slightly below zero, which the reset below covers.
			color.a -= 2f * Time.deltaTime;
			transparentSprite.material.color = color;
			yield return null;
		}
		color.a = 1f;
		transparentSprite.material.color = color;
		transparentHex.SetActive(false);
	}

	/// <summary>
	/// Plays the win messages on a timer: "great job" text fades in at 2 seconds, the pause button
	/// fades out and the forward button fades in at 4 seconds, and the pause button is disabled at
	/// 6 seconds so it cannot be tapped.
	/// </summary>
	IEnumerator FadeWin()
	{
		yield return new WaitForSeconds(2);
		greatJobObject.SetActive(true);
		// The text starts almost transparent and fades to full over 2 seconds.
		greatJobText.canvasRenderer.SetAlpha(0.01f);
		greatJobText.CrossFadeAlpha(1, 2, false);
		yield return new WaitForSeconds(2);
		pauseButtonImage.CrossFadeAlpha(0, 1, false);
		forwardButton.SetActive(true);
		forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
		forwardButtonImage.CrossFadeAlpha(1, 1, false);
		yield return new WaitForSeconds(2);
		// The pause button is disabled only after its 1-second fade has finished.
		pauseButton.SetActive(false);
	}

	/// <summary>
	/// Runs the loss sequence: the direction button fades, "try again" fades in after 3 seconds,
	/// and 2 seconds later the canvas fades out at 5 per second (about 0.2 seconds from full)
	/// before the current level's scene reloads. Unlike LoadNextSceneCoroutine, there is no
	/// 4-second wait after the fade.
	/// </summary>
	IEnumerator FadeLose()
	{
		rotateDirectionButtonImage.CrossFadeAlpha(0, 1, false);
		yield return new WaitForSeconds(3);
		tryAgainObject.SetActive(true);
		tryAgainText.canvasRenderer.SetAlpha(0.01f);
		tryAgainText.CrossFadeAlpha(1, 2, false);
		yield return new WaitForSeconds(2);
		// The loop runs until alpha reaches 0, so the scene loads right after the fade with
		// nothing visible.
		while (canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		// Picks the current level's scene so a loss restarts the same level. levelSelected does
		// not change here, so the order of the checks does not matter.
		if (DataScript.data.levelSelected == 25)
		{
			loadSceneString = "GameScene25";
		}
		if (DataScript.data.levelSelected == 24)
		{
			loadSceneString = "GameScene24";
		}
		if (DataScript.data.levelSelected == 23)
		{
			loadSceneString = "GameScene23";
		}
		if (DataScript.data.levelSelected == 22)
		{
			loadSceneString = "GameScene22";
		}
		SceneManager.LoadScene(loadSceneString);
	}

	/// <summary>
	/// After half a second, hides the direction button over 2 seconds, since a won game has no more
	/// moves to steer.
	/// </summary>
	IEnumerator FadeButtonOut()
	{
		yield return new WaitForSeconds(0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha(0, 2, false);
	}

	/// <summary>
	/// Shows the quit button first and the replay button a quarter second later. Each starts almost
	/// transparent and fades to full over half a second.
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
	/// Fades replay first and quit a quarter second later, then disables both once the quit fade
	/// has ended, 0.75 seconds in total.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut()
	{
		replayButtonImage.CrossFadeAlpha(0f, 0.5f, false);
		yield return new WaitForSeconds(0.25f);
		quitButtonImage.CrossFadeAlpha(0, 0.5f, false);
		yield return new WaitForSeconds(0.5f);
		replayButton.SetActive(false);
		quitButton.SetActive(false);
	}

	/// <summary>
	/// Turns the board pieces back into dynamic bodies in timed waves so they fall under the
	/// gravity TurnOnGravity set, in about 0.6 seconds overall. Loss, quit, replay and forward all
	/// call it just before their scene change.
	/// </summary>
	IEnumerator EnableGravity()
	{
		loseSlide.Play();
		// The bases, their homes and hexes 2 and 4 go first.
		bodyBase1.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2.bodyType = RigidbodyType2D.Dynamic;
		bodyBase1Home.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2Home.bodyType = RigidbodyType2D.Dynamic;
		bodyHex2.bodyType = RigidbodyType2D.Dynamic;
		bodyHex4.bodyType = RigidbodyType2D.Dynamic;
		// Each 0.2-second wait separates the waves: next the rest of the hexes, then hex 3, then
		// hex 1.
		yield return new WaitForSeconds(0.2f);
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
		yield return new WaitForSeconds(0.2f);
		bodyHex3.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds(0.2f);
		bodyHex1.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds(0.2f);
		// The start blocks are released last, 0.6 seconds after the first wave.
		bodyStart1.bodyType = RigidbodyType2D.Dynamic;
		bodyStart2.bodyType = RigidbodyType2D.Dynamic;
	}

	/// <summary>
	/// Keeps the UI hidden for the 4-second intro, then raises its alpha by 0.5 per second, so it
	/// is fully shown about 6 seconds after Start, a second after taps are enabled.
	/// </summary>
	IEnumerator FadeInCanvas()
	{
		canvasGroup.alpha = 0;
		yield return new WaitForSeconds(4);
		while (canvasGroup.alpha < 1)
		{
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}

	}

	/// <summary>
	/// Fades the canvas out at 5 per second (about 0.2 seconds from full), then waits 4 seconds so
	/// the falling board can be seen before loadSceneString is loaded.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while (canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		// The wait is what gives EnableGravity's falling waves, started at the same moment by the
		// button handlers, time to play out before the scene changes.
		yield return new WaitForSeconds(4);
		SceneManager.LoadScene(loadSceneString);
	}
}
