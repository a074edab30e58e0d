/*
 * Runs one level (48, 49 or 50) of a puzzle in which the player taps hexes to turn them by 60
 * degrees while three balls move under 2D physics. Start slides the board pieces into
 * level-specific places, and TurnOnGravity enables gravity and tapping five seconds in. Update
 * turns each tap into one rotation that costs a move, then polls flags on six manager objects for
 * a win or a loss. After the last move it waits for the balls to stay still before declaring a
 * loss. The flags canTap, rotating and gameOver pass state between Update and the coroutines, and
 * the win or loss path then runs coroutines that shake or collapse the board, save progress and
 * load the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RotateHex21Tiles3Balls : MonoBehaviour {

	public CanvasGroup canvasGroup;

	public Camera mainCamera;
	private SaveLoad saveLoad;

	// Refer to the Scripts in the scene
	public TriggerManager tm;
	/// <summary>
	/// Update reads only the gameLose flag of tm, tm2 and tm3, and any one of them being true ends
	/// the level as lost.
	/// </summary>
	public TriggerManager2 tm2;
	public TriggerManager3 tm3;
	/// <summary>
	/// Update reads the lose and win flags from hm, hm2 and hm3. Any lose flag loses the level, and
	/// all three win flags together win it.
	/// </summary>
	public HitManager hm;
	public HitManager2 hm2;
	public HitManager3 hm3;

	// Keeping track of the number of moves
	private int totalMoves;
	/// <summary>
	/// currentMoves counts down by one per tapped hex and is shown in currentMovesText, while
	/// totalMoves keeps the level's starting budget. Reaching zero starts the stillness wait in
	/// Update.
	/// </summary>
	private int currentMoves;
	public Text totalMovesText;
	public Text currentMovesText;

	// Changing the image of the Rotate Direction Button
	public Sprite clockwiseImage;
	/// <summary>
	/// The two sprites are swapped onto the direction button by ChangeRotateDirection, so the
	/// button always shows the direction the next tap will turn.
	/// </summary>
	public Sprite counterClockwiseImage;
	public Image rotateDirectionButtonImage;
	public Button rotateDirectionButton;

	// The forward button
	public GameObject forwardButton;
	public Image forwardButtonImage;

	// Displaying Great Job and Try Again Messages
	public GameObject greatJobObject;
	public Text greatJobText;
	public GameObject tryAgainObject;
	public Text tryAgainText;

	// Turning the pause/quit/replay buttons off and on
	public GameObject pauseButton;
	public Image pauseButtonImage;
	public GameObject replayButton;
	public Image replayButtonImage;
	public GameObject quitButton;
	public Image quitButtonImage;

	/// <summary>
	/// One overlay per rotating hex. A tap on RotateCircleN activates, grows and fades
	/// transparentHexN, then hides it again, so index N must match the hex's collider name.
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
	/// The most recent renderer used by ChangeHexColor. Taps are blocked for the whole one-second
	/// turn, so only one call works through this field at a time.
	/// </summary>
	SpriteRenderer sprite;
	/// <summary>
	/// The most recent renderer used by FadeHexOut, reassigned on every call.
	/// </summary>
	SpriteRenderer transparentSprite;

	// Others
	private bool canTap;
	/// <summary>
	/// rotating is true while a RotateCircle coroutine is turning a hex. The out-of-moves check in
	/// Update will not count still time while it is set.
	/// </summary>
	private bool rotating;
	/// <summary>
	/// gameOver latches on the first outcome, so later win or lose flags in the same or later
	/// frames are ignored.
	/// </summary>
	private bool gameOver;
	/// <summary>
	/// gameLost and gameWon are one-frame triggers. Update sets one of them together with gameOver
	/// and clears it on the same pass after starting the ending coroutines.
	/// </summary>
	private bool gameLost;
	private bool gameWon;

	// The rotating hexs
	public GameObject rotateCircle1;
	/// <summary>
	/// The rotateCircle fields are used only by Start to slide the tappable hexes into place.
	/// Update finds the tapped hex by its collider name, not through these fields.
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
	/// The balls start inactive and are activated by TurnOnGravity. Their Rigidbody2D velocities
	/// decide when the board counts as still after the moves run out.
	/// </summary>
	public GameObject ball1;
	private Rigidbody2D bodyBall1;
	public GameObject ball2;
	private Rigidbody2D bodyBall2;
	public GameObject ball3;
	private Rigidbody2D bodyBall3;

	// The start zones
	public GameObject start1;
	/// <summary>
	/// The start zones, bases, base homes and hexes each have a Rigidbody2D. These bodies are
	/// switched to Kinematic once gravity starts and back to Dynamic when the board collapses.
	/// </summary>
	private Rigidbody2D bodyStart1;
	public GameObject start2;
	private Rigidbody2D bodyStart2;
	public GameObject start3;
	private Rigidbody2D bodyStart3;

	/// <summary>
	/// Bases are placed by Start per level, and their bodies take part in the Kinematic and Dynamic
	/// switches.
	/// </summary>
	public GameObject base1;
	private Rigidbody2D bodyBase1;
	public GameObject base2;
	private Rigidbody2D bodyBase2;
	public GameObject base3;
	private Rigidbody2D bodyBase3;

	/// <summary>
	/// Each home object is slid to the same position as its base in every level, so the pair sits
	/// together on the board.
	/// </summary>
	public GameObject base1Home;
	private Rigidbody2D bodyBase1Home;
	public GameObject base2Home;
	private Rigidbody2D bodyBase2Home;
	public GameObject base3Home;
	private Rigidbody2D bodyBase3Home;

	/// <summary>
	/// The hex objects are the ones moved by the win shake and dropped in stages by EnableGravity,
	/// separately from the rotateCircle objects.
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

	/// <summary>
	/// While shakeOn is set, Update redraws every hex at its saved origin plus a random offset of
	/// at most shakePower world units.
	/// </summary>
	private bool shakeOn;
	private float shakePower;
	/// <summary>
	/// Snapshot of each hex's position taken by ShakeCameraOn. The shake offsets from these values
	/// and ShakeCameraOff restores them, so they must be captured before shakeOn turns true.
	/// </summary>
	Vector3 originPositionHex1,
			originPositionHex2,
			originPositionHex3,
			originPositionHex4,
			originPositionHex5,
			originPositionHex6,
			originPositionHex7,
			originPositionHex8,
			originPositionHex9,
			originPositionHex10,
			originPositionHex11,
			originPositionHex12,
			originPositionHex13,
			originPositionHex14,
			originPositionHex15,
			originPositionHex16,
			originPositionHex17,
			originPositionHex18,
			originPositionHex19,
			originPositionHex20,
			originPositionHex21;

	public AudioSource click;
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;

	// Other Variables/Objects
	private bool pauseButtonTapped;
	/// <summary>
	/// Stops a second forward tap from advancing the level twice or starting a second scene load.
	/// </summary>
	private bool forwardTapped;
	/// <summary>
	/// true turns hexes by -60 degrees about z, which is clockwise on screen, and false turns them
	/// by +60 degrees.
	/// </summary>
	private bool rotateRight = true;
	
	/// <summary>
	/// targetTime is the unbroken still time, in seconds, that all balls need after moves run out
	/// before a loss is declared.
	/// </summary>
	private float targetTime = 1.0f;
	/// <summary>
	/// Scene name read by LoadNextSceneCoroutine and FadeLose. Quit, replay and forward set it
	/// before the load starts, and it keeps its last value if no level check matches.
	/// </summary>
	private string loadSceneString = "MainMenu";

	/// <summary>
	/// Sets up the level. Each level branch starts its moves with staggered lengths between 2.0 and
	/// 3.0 seconds, so the pieces land one after another before TurnOnGravity acts at the
	/// five-second mark.
	/// </summary>
	void Start () {

		// Saving/Loading Portion
		saveLoad = mainCamera.GetComponent<SaveLoad>();
		saveLoad.Load();

		// Start a coroutine that enables the canvas to fade in
		StartCoroutine(FadeInCanvas());

		// Gravity stays off while pieces slide in. TurnOnGravity sets it to -9.8 later, and the
		// Physics2D setting affects every body in the scene.
		Physics2D.gravity = Vector2.zero;
		StartCoroutine(TurnOnGravity());

		// Tapping stays off until TurnOnGravity finishes, so no move can be spent during the
		// intro.
		canTap = false;

		// The balls stay hidden until TurnOnGravity activates them four seconds in. Overlays, the
		// forward button, messages and the quit and replay buttons are also hidden until their own
		// coroutines show them.
		ball1.SetActive(false);
		ball2.SetActive(false);
		ball3.SetActive(false);
		forwardButton.SetActive(false);
		greatJobObject.SetActive(false);
		tryAgainObject.SetActive(false);
		replayButton.SetActive(false);
		quitButton.SetActive(false);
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

		// Gets the body for each ball
		bodyBall1 = ball1.GetComponent<Rigidbody2D>();
		// Bodies are cached once here because TurnOnGravity and EnableGravity switch their body
		// types later.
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

		// Only levels 48, 49 and 50 set a move budget or positions. Any other value leaves
		// totalMoves at 0, so Update disables tapping at once and declares a loss after one still
		// second.
		if (DataScript.data.levelSelected == 48) {
			// The budgets are 12 moves for level 48, 13 for level 49 and 11 for level 50.
			totalMoves = 12;

			// The start zones sit along the top row at y 14.2 with x of -8, 8 and 0. The three
			// levels only change which start zone takes which column.
			StartCoroutine(MoveOverSeconds (start1, new Vector3 (-8.0f, 14.2f, 0.0f), 3.0f));
			StartCoroutine(MoveOverSeconds (start2, new Vector3 (8.0f, 14.2f, 0.0f), 3.0f));
			StartCoroutine(MoveOverSeconds (start3, new Vector3 (0.0f, 14.2f, 0.0f), 3.0f));

			// Rotating Hexs
			StartCoroutine(MoveOverSeconds (rotateCircle1, new Vector3 (-8.0f, 10.9f, -1.0f), 2.8f));
			// The hex grid is the same in all three levels. Rows of three at x -8, 0 and 8
			// alternate with rows of two at x -4 and 4, spaced about 2.3 units apart in y, ending
			// with one hex at (0, -7.6). The z of -1 puts them in front of the pieces at z 0.
			StartCoroutine(MoveOverSeconds (rotateCircle2, new Vector3 (0.0f, 10.9f, -1.0f), 2.7f));
			StartCoroutine(MoveOverSeconds (rotateCircle3, new Vector3 (8.0f, 10.9f, -1.0f), 2.7f));

			StartCoroutine(MoveOverSeconds (rotateCircle4, new Vector3 (-4.0f, 8.59f, -1.0f), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle5, new Vector3 (4.0f, 8.59f, -1.0f), 2.5f));

			StartCoroutine(MoveOverSeconds (rotateCircle6, new Vector3 (-8.0f, 6.28f, -1.0f), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle7, new Vector3 (0.0f, 6.28f, -1.0f), 2.4f));
			StartCoroutine(MoveOverSeconds (rotateCircle8, new Vector3 (8.0f, 6.28f, -1.0f), 2.4f));

			StartCoroutine(MoveOverSeconds (rotateCircle9, new Vector3 (-4.0f, 3.97f, -1.0f), 2.3f));
			StartCoroutine(MoveOverSeconds (rotateCircle10, new Vector3 (4.0f, 3.97f, -1.0f), 2.2f));

			StartCoroutine(MoveOverSeconds (rotateCircle11, new Vector3 (-8.0f, 1.66f, -1.0f), 2.15f));
			StartCoroutine(MoveOverSeconds (rotateCircle12, new Vector3 (0.0f, 1.66f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle13, new Vector3 (8.0f, 1.66f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle14, new Vector3 (-4.0f, -0.64f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle15, new Vector3 (4.0f, -0.64f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle16, new Vector3 (-8.0f, -2.96f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle17, new Vector3 (0.0f, -2.96f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle18, new Vector3 (8.0f, -2.96f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle19, new Vector3 (-4.0f, -5.26f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle20, new Vector3 (4.0f, -5.26f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle21, new Vector3 (0.0f, -7.6f, -1.0f), 2.1f));

			// The bases/points
			StartCoroutine(MoveOverSeconds (base1, new Vector3 (-4.0f, -8.51f, 0.0f), 2.0f));
			// In levels 48 and 49 two bases sit at y -8.51 under the two-hex row, and the third
			// sits at (0, -10.9).
			StartCoroutine(MoveOverSeconds (base2, new Vector3 (4.0f, -8.51f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base3, new Vector3 (0.0f, -10.9f, 0.0f), 2.0f));

			StartCoroutine(MoveOverSeconds (base1Home, new Vector3 (-4.0f, -8.51f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base2Home, new Vector3 (4.0f, -8.51f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base3Home, new Vector3 (0.0f, -10.9f, 0.0f), 2.0f));
		}

		// Level 49 shares level 48's grid and bases. It differs only in the start-zone order, the
		// move budget and, in Update, the hex colors.
		if (DataScript.data.levelSelected == 49) {
			totalMoves = 13;

			StartCoroutine(MoveOverSeconds (start1, new Vector3 (0.0f, 14.2f, 0.0f), 3.0f));
			StartCoroutine(MoveOverSeconds (start2, new Vector3 (-8.0f, 14.2f, 0.0f), 3.0f));
			StartCoroutine(MoveOverSeconds (start3, new Vector3 (8.0f, 14.2f, 0.0f), 3.0f));

			// Rotating Hexs
			StartCoroutine(MoveOverSeconds (rotateCircle1, new Vector3 (-8.0f, 10.9f, -1.0f), 2.8f));
			StartCoroutine(MoveOverSeconds (rotateCircle2, new Vector3 (0.0f, 10.9f, -1.0f), 2.7f));
			StartCoroutine(MoveOverSeconds (rotateCircle3, new Vector3 (8.0f, 10.9f, -1.0f), 2.7f));

			StartCoroutine(MoveOverSeconds (rotateCircle4, new Vector3 (-4.0f, 8.59f, -1.0f), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle5, new Vector3 (4.0f, 8.59f, -1.0f), 2.5f));

			StartCoroutine(MoveOverSeconds (rotateCircle6, new Vector3 (-8.0f, 6.28f, -1.0f), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle7, new Vector3 (0.0f, 6.28f, -1.0f), 2.4f));
			StartCoroutine(MoveOverSeconds (rotateCircle8, new Vector3 (8.0f, 6.28f, -1.0f), 2.4f));

			StartCoroutine(MoveOverSeconds (rotateCircle9, new Vector3 (-4.0f, 3.97f, -1.0f), 2.3f));
			StartCoroutine(MoveOverSeconds (rotateCircle10, new Vector3 (4.0f, 3.97f, -1.0f), 2.2f));

			StartCoroutine(MoveOverSeconds (rotateCircle11, new Vector3 (-8.0f, 1.66f, -1.0f), 2.15f));
			StartCoroutine(MoveOverSeconds (rotateCircle12, new Vector3 (0.0f, 1.66f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle13, new Vector3 (8.0f, 1.66f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle14, new Vector3 (-4.0f, -0.64f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle15, new Vector3 (4.0f, -0.64f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle16, new Vector3 (-8.0f, -2.96f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle17, new Vector3 (0.0f, -2.96f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle18, new Vector3 (8.0f, -2.96f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle19, new Vector3 (-4.0f, -5.26f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle20, new Vector3 (4.0f, -5.26f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle21, new Vector3 (0.0f, -7.6f, -1.0f), 2.1f));

			// The bases/points
			StartCoroutine(MoveOverSeconds (base1, new Vector3 (-4.0f, -8.51f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base2, new Vector3 (4.0f, -8.51f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base3, new Vector3 (0.0f, -10.9f, 0.0f), 2.0f));

			StartCoroutine(MoveOverSeconds (base1Home, new Vector3 (-4.0f, -8.51f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base2Home, new Vector3 (4.0f, -8.51f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base3Home, new Vector3 (0.0f, -10.9f, 0.0f), 2.0f));
		}

		// Level 50 moves the two side bases out to x -8 and 8 at y -6.32 and keeps the third at
		// (0, -10.9).
		if(DataScript.data.levelSelected == 50) {
			totalMoves = 11;

			StartCoroutine(MoveOverSeconds (start1, new Vector3 (8.0f, 14.2f, 0.0f), 3.0f));
			StartCoroutine(MoveOverSeconds (start2, new Vector3 (-8.0f, 14.2f, 0.0f), 3.0f));
			StartCoroutine(MoveOverSeconds (start3, new Vector3 (0.0f, 14.2f, 0.0f), 3.0f));

			// Rotating Hexs
			StartCoroutine(MoveOverSeconds (rotateCircle1, new Vector3 (-8.0f, 10.9f, -1.0f), 2.8f));
			StartCoroutine(MoveOverSeconds (rotateCircle2, new Vector3 (0.0f, 10.9f, -1.0f), 2.7f));
			StartCoroutine(MoveOverSeconds (rotateCircle3, new Vector3 (8.0f, 10.9f, -1.0f), 2.7f));

			StartCoroutine(MoveOverSeconds (rotateCircle4, new Vector3 (-4.0f, 8.59f, -1.0f), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle5, new Vector3 (4.0f, 8.59f, -1.0f), 2.5f));

			StartCoroutine(MoveOverSeconds (rotateCircle6, new Vector3 (-8.0f, 6.28f, -1.0f), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle7, new Vector3 (0.0f, 6.28f, -1.0f), 2.4f));
			StartCoroutine(MoveOverSeconds (rotateCircle8, new Vector3 (8.0f, 6.28f, -1.0f), 2.4f));

			StartCoroutine(MoveOverSeconds (rotateCircle9, new Vector3 (-4.0f, 3.97f, -1.0f), 2.3f));
			StartCoroutine(MoveOverSeconds (rotateCircle10, new Vector3 (4.0f, 3.97f, -1.0f), 2.2f));

			StartCoroutine(MoveOverSeconds (rotateCircle11, new Vector3 (-8.0f, 1.66f, -1.0f), 2.15f));
			StartCoroutine(MoveOverSeconds (rotateCircle12, new Vector3 (0.0f, 1.66f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle13, new Vector3 (8.0f, 1.66f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle14, new Vector3 (-4.0f, -0.64f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle15, new Vector3 (4.0f, -0.64f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle16, new Vector3 (-8.0f, -2.96f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle17, new Vector3 (0.0f, -2.96f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle18, new Vector3 (8.0f, -2.96f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle19, new Vector3 (-4.0f, -5.26f, -1.0f), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle20, new Vector3 (4.0f, -5.26f, -1.0f), 2.1f));

			StartCoroutine(MoveOverSeconds (rotateCircle21, new Vector3 (0.0f, -7.6f, -1.0f), 2.1f));

			// The bases/points
			StartCoroutine(MoveOverSeconds (base1, new Vector3 (-8.0f, -6.32f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base2, new Vector3 (8.0f, -6.32f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base3, new Vector3 (0.0f, -10.9f, 0.0f), 2.0f));

			StartCoroutine(MoveOverSeconds (base1Home, new Vector3 (-8.0f, -6.32f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base2Home, new Vector3 (8.0f, -6.32f, 0.0f), 2.0f));
			StartCoroutine(MoveOverSeconds (base3Home, new Vector3 (0.0f, -10.9f, 0.0f), 2.0f));
		}

		// Both counters start from the level's budget. This runs after the level branches so the
		// displayed total is the one just chosen.
		currentMoves = totalMoves;
		totalMovesText.text = totalMoves.ToString();
		currentMovesText.text = currentMoves.ToString();

	}

	/// <summary>
	/// Slides an object from its current position to end over the given seconds. For seconds 2.0,
	/// at elapsedTime 1.0 the lerp factor is 0.5 and the object sits halfway.
	/// </summary>
	IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0;
		Vector3 startingPos = objectToMove.transform.position;
		// The factor elapsedTime/seconds stays below 1 inside the loop, so the last frame may fall
		// short of end. The assignment after the loop snaps it there.
		while (elapsedTime < seconds)
		{
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			// The loop resumes after each frame is rendered, and Time.deltaTime advances
			// elapsedTime by the real frame time.
			yield return new WaitForEndOfFrame();
		}
		objectToMove.transform.position = end;
		// Every slid object plays hexSet once on arrival. Because the durations are staggered,
		// Start produces a run of placement sounds.
		hexSet.Play();
	}

	/// <summary>
	/// Turns the intro into play. At four seconds the balls appear, and at five seconds gravity
	/// starts and taps are enabled. Both times are later than the longest slide of 3.0 seconds.
	/// </summary>
	IEnumerator TurnOnGravity() {
		yield return new WaitForSeconds(4.0f);
		ball1.SetActive(true);
		ball2.SetActive(true);
		ball3.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		// Gravity is set before the body types change. After this only the bodies left Dynamic,
		// which include the balls, fall.
		Physics2D.gravity = new Vector2 (0.0f, -9.8f);

		// Kinematic bodies ignore gravity and hold still unless moved by code. This keeps the
		// board fixed while the balls fall through it, until EnableGravity makes the pieces
		// Dynamic again.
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

		// Tapping becomes possible only here, at the end of the intro.
		canTap = true;

	}
		
	/// <summary>
	/// Runs every frame. When not paused it handles one tap, polls the outcome flags, runs the
	/// out-of-moves wait and starts the ending coroutines. The win shake runs outside the pause
	/// check.
	/// </summary>
	void Update () {

		// While paused, taps and all outcome checks are skipped, and so is the stillness
		// countdown. The shake block below still runs.
		if (!pauseButtonTapped) {
			// canTap is false during the intro, while a hex turns, after moves run out and after
			// the game ends, so this accepts at most one rotation at a time.
			if (canTap && Input.GetMouseButtonDown (0)) {
				
				// Camera.main is the scene camera tagged MainCamera, which is not necessarily the
				// mainCamera field.
				Ray castPoint = Camera.main.ScreenPointToRay(Input.mousePosition);
				// With Mathf.Infinity as its length, the ray returns the first 2D collider it
				// crosses. hit.collider is null when the tap misses every collider.
				RaycastHit2D hit = Physics2D.GetRayIntersection(castPoint, Mathf.Infinity);

				// Each block handles one hex by collider name. Names are distinct, so at most one
				// block runs per tap, and a tap on any other collider spends no move.
				if(hit.collider != null && hit.collider.name == "RotateCircle1")
				{
					// The move is spent as soon as the tap lands. The rotation, color change and
					// overlay effects are coroutines that finish over later frames.
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					// Each hex has a color per level, given in 0 to 255 RGB and scaled by
					// ChangeHexColor. A level without a matching branch keeps the hex's current
					// color.
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					// Grow and fade run together on the same overlay. Both last about half a
					// second.
					StartCoroutine (ScaleHexUp (transparentHex1));
					StartCoroutine (FadeHexOut (transparentHex1));
					// The coroutine sets canTap to false before its first yield, so the block
					// locks out further taps in this same frame.
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle2") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex2));
					StartCoroutine(FadeHexOut (transparentHex2));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle3") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex3));
					StartCoroutine (FadeHexOut (transparentHex3));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle4") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
					}
					StartCoroutine (ScaleHexUp (transparentHex4));
					StartCoroutine (FadeHexOut (transparentHex4));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle5") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
					}
					StartCoroutine (ScaleHexUp (transparentHex5));
					StartCoroutine (FadeHexOut (transparentHex5));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle6") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
					}
					StartCoroutine (ScaleHexUp (transparentHex6));
					StartCoroutine (FadeHexOut (transparentHex6));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle7") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					}
					StartCoroutine (ScaleHexUp (transparentHex7));
					StartCoroutine (FadeHexOut (transparentHex7));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle8") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex8));
					StartCoroutine (FadeHexOut (transparentHex8));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle9") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex9));
					StartCoroutine (FadeHexOut (transparentHex9));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle10") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex10));
					StartCoroutine (FadeHexOut (transparentHex10));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle11") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex11));
					StartCoroutine (FadeHexOut (transparentHex11));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle12") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
					}
					StartCoroutine (ScaleHexUp (transparentHex12));
					StartCoroutine (FadeHexOut (transparentHex12));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle13") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
					}
					StartCoroutine (ScaleHexUp (transparentHex13));
					StartCoroutine (FadeHexOut (transparentHex13));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle14") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex14));
					StartCoroutine (FadeHexOut (transparentHex14));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle15") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex15));
					StartCoroutine (FadeHexOut (transparentHex15));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle16") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex16));
					StartCoroutine (FadeHexOut (transparentHex16));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle17") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					}
					StartCoroutine (ScaleHexUp (transparentHex17));
					StartCoroutine (FadeHexOut (transparentHex17));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle18") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex18));
					StartCoroutine (FadeHexOut (transparentHex18));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle19") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123f, 255f, 255f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex19));
					StartCoroutine (FadeHexOut (transparentHex19));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle20") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex20));
					StartCoroutine (FadeHexOut (transparentHex20));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle21") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString();
					if (DataScript.data.levelSelected == 48) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 49) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					if (DataScript.data.levelSelected == 50) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					}
					StartCoroutine (ScaleHexUp (transparentHex21));
					StartCoroutine (FadeHexOut (transparentHex21));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * -60f, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0f, 0f, 1f) * 60f, 1.0f));
					}
				}
			}

			// Outcome flags are polled each frame. Loss checks come before the win check, so if
			// both become true in one frame gameOver is already set and the loss stands.
			if (tm.gameLose == true || tm2.gameLose == true || tm3.gameLose == true) {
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
			// All three win flags are needed for a win, while any one lose flag loses.
			if (hm.ball1Win == true && hm2.ball2Win == true && hm3.ball3Win == true) {
				if (gameOver == false) {
					gameOver = true;
					gameWon = true;
				}
			}

			// Running out of moves does not lose at once. Tapping stops, and the result waits
			// until all three balls have settled, so a ball still falling into its base
			// can still win.
			if (currentMoves == 0) {
				// Tapping is cut even if a rotation is still in flight. RotateCircle also leaves
				// canTap false when it finishes with no moves left.
				canTap = false;
				// Still means all three ball speeds are approximately zero and no hex is turning.
				// A single moving ball resets the countdown.
				if (Mathf.Approximately (bodyBall1.velocity.magnitude, 0f) &&
				    Mathf.Approximately (bodyBall2.velocity.magnitude, 0f) &&
				    Mathf.Approximately (bodyBall3.velocity.magnitude, 0f) && !rotating) {
					// targetTime is restored whenever a ball moves, so it counts one unbroken
					// second of still frames.
					targetTime -= Time.deltaTime;
					// At 60 frames per second about 60 still frames in a row reach zero. Once the
					// loss is declared gameOver blocks any repeat, although targetTime keeps
					// falling.
					if (targetTime <= 0.0f) {
						if (gameOver == false) {
							// The empty branch leaves a board where all three balls have won to
							// the win check above, which will already have set gameOver on that
							// frame.
							if (hm.ball1Win == true && hm2.ball2Win == true && hm3.ball3Win == true) {
							} else {
								gameOver = true;
								gameLost = true;
							}
						}
					}
				} else {
					// Any motion, or a rotation in progress, restores the full one-second wait.
					targetTime = 1.0f;
				}
			}

			// Consumed in the frame it was set. EnableGravity collapses the board and FadeLose
			// shows the message and reloads the same level.
			if (gameLost == true) {
				gameLost = false;
				canTap = false;
				// Both coroutines start together. FadeLose waits three seconds before its message,
				// which leaves time for the staged collapse of about 0.8 seconds.
				StartCoroutine (EnableGravity ());
				StartCoroutine (FadeLose ());
			}

			// Consumed once. This plays the sound, unlocks the next level and saves, then starts
			// the shake, the message and button fades, and the rotate button fade.
			if (gameWon == true) {
				gameWon = false;

				// Disabling the tap option, so that the player does not move any more hexs
				canTap = false;

				gameWinSound.Play();

				// Saving/Loading Portion
				if (DataScript.data.levelSelected == 48) {
					// The level after the current one is unlocked before Save runs, so the unlock
					// is in the saved data.
					DataScript.data.level49Unlocked = true;
				}
				if (DataScript.data.levelSelected == 49) {
					DataScript.data.level50Unlocked = true;
				}
				if (DataScript.data.levelSelected == 50) {
					DataScript.data.level51Unlocked = true;
				}
				// Save runs once per win because gameWon is cleared above.
				saveLoad.Save ();

				// Coroutine that turns shake on
				StartCoroutine (TurnShakeOn());

				// Coroutine that fades the word "Great Job!" in, fades in the forwardbutton, fades out the pause button 
				StartCoroutine (FadeWin());

				// Coroutine that fades the rotate direction button out
				StartCoroutine (FadeButtonOut());

			}


		}

		// The hexes are first put back on their saved origins and then moved by one shared random
		// offset. The whole board jitters as a unit and never drifts, since offsets do not build
		// up from frame to frame.
		if (shakeOn) {
			// Any transforming of transform follows this format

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

			// insideUnitCircle gives a point within radius 1, so with shakePower 0.1 each hex
			// moves at most 0.1 units in x and y. Its z is unchanged.
			Vector2 randomPosition = UnityEngine.Random.insideUnitCircle * shakePower;
			hex1.transform.position = new Vector3(hex1.transform.position.x + randomPosition.x, 
													hex1.transform.position.y + randomPosition.y, 
													hex1.transform.position.z);
			hex2.transform.position = new Vector3(hex2.transform.position.x + randomPosition.x, 
													hex2.transform.position.y + randomPosition.y, 
													hex2.transform.position.z);
			hex3.transform.position = new Vector3(hex3.transform.position.x + randomPosition.x, 
													hex3.transform.position.y + randomPosition.y, 
													hex3.transform.position.z);
			hex4.transform.position = new Vector3(hex4.transform.position.x + randomPosition.x, 
													hex4.transform.position.y + randomPosition.y, 
													hex4.transform.position.z);
			hex5.transform.position = new Vector3(hex5.transform.position.x + randomPosition.x, 
													hex5.transform.position.y + randomPosition.y, 
													hex5.transform.position.z);
			hex6.transform.position = new Vector3(hex6.transform.position.x + randomPosition.x, 
													hex6.transform.position.y + randomPosition.y, 
													hex6.transform.position.z);
			hex7.transform.position = new Vector3(hex7.transform.position.x + randomPosition.x, 
													hex7.transform.position.y + randomPosition.y, 
													hex7.transform.position.z);
			hex8.transform.position = new Vector3(hex8.transform.position.x + randomPosition.x, 
													hex8.transform.position.y + randomPosition.y, 
													hex8.transform.position.z);
			hex9.transform.position = new Vector3(hex9.transform.position.x + randomPosition.x, 
													hex9.transform.position.y + randomPosition.y, 
													hex9.transform.position.z);
			hex10.transform.position = new Vector3(hex10.transform.position.x + randomPosition.x, 
													hex10.transform.position.y + randomPosition.y, 
													hex10.transform.position.z);
			hex11.transform.position = new Vector3(hex11.transform.position.x + randomPosition.x, 
													hex11.transform.position.y + randomPosition.y, 
													hex11.transform.position.z);
			hex12.transform.position = new Vector3(hex12.transform.position.x + randomPosition.x, 
													hex12.transform.position.y + randomPosition.y, 
													hex12.transform.position.z);
			hex13.transform.position = new Vector3(hex13.transform.position.x + randomPosition.x, 
													hex13.transform.position.y + randomPosition.y, 
													hex13.transform.position.z);
			hex14.transform.position = new Vector3(hex14.transform.position.x + randomPosition.x, 
													hex14.transform.position.y + randomPosition.y, 
													hex14.transform.position.z);
			hex15.transform.position = new Vector3(hex15.transform.position.x + randomPosition.x, 
													hex15.transform.position.y + randomPosition.y, 
													hex15.transform.position.z);
			hex16.transform.position = new Vector3(hex16.transform.position.x + randomPosition.x, 
													hex16.transform.position.y + randomPosition.y, 
													hex16.transform.position.z);
			hex17.transform.position = new Vector3(hex17.transform.position.x + randomPosition.x, 
													hex17.transform.position.y + randomPosition.y, 
													hex17.transform.position.z);
			hex18.transform.position = new Vector3(hex18.transform.position.x + randomPosition.x, 
													hex18.transform.position.y + randomPosition.y, 
													hex18.transform.position.z);
			hex19.transform.position = new Vector3(hex19.transform.position.x + randomPosition.x, 
													hex19.transform.position.y + randomPosition.y, 
													hex19.transform.position.z);
			hex20.transform.position = new Vector3(hex20.transform.position.x + randomPosition.x, 
													hex20.transform.position.y + randomPosition.y, 
													hex20.transform.position.z);
			hex21.transform.position = new Vector3(hex21.transform.position.x + randomPosition.x, 
													hex21.transform.position.y + randomPosition.y, 
													hex21.transform.position.z);
		}
	}

	// Setting the parameters for shake
	public void ShakeCameraOn(float sPower)
	{
		
		// Origins are captured from wherever the hexes are now. Calling this while a shake is
		// already on would save jittered positions as the new origins.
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
		// shakeOn is set after all origins are stored, so Update never adds an offset to an unset
		// origin.
		shakeOn = true;
		shakePower = sPower;
	}

	// Turning the shake off, and resetting the hexs' positions
	public void ShakeCameraOff()
	{
		// Clearing the flag first stops Update from applying further offsets after the hexes are
		// restored below.
		shakeOn = false;
		// Any transforming of transform follows this format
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

	// Shake coroutine
	IEnumerator TurnShakeOn()
	{
		// The win shake uses a 0.1-unit radius for three seconds and then puts every hex back on
		// its origin.
		ShakeCameraOn(.1f);
		yield return new WaitForSeconds(3.0f);
		ShakeCameraOff();
	}

	/// <summary>
	/// Turns one hex by byAngles over inTime seconds. Taps stay blocked for the whole turn, and
	/// rotating keeps the stillness countdown from running.
	/// </summary>
	IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
	{

		// softSlide plays once for each turn.
		softSlide.Play();

		// Only one rotation can be in flight at a time. canTap returns to true at the end unless
		// the game has ended or the moves ran out.
		canTap = false;
		rotating = true;

		// The target is built from the current Euler angles plus the step, so repeated taps add
		// up. For example, two clockwise taps from 0 degrees give -60 and then -120.
		var fromAngle = rotateHex.transform.rotation;
		var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
		// t grows by Time.deltaTime/inTime per frame, so with inTime 1.0 at 60 frames per second
		// the turn takes about 60 frames. Quaternion.Lerp takes the short way, which suits a
		// 60-degree step.
		for(var t = 0f; t < 1; t += Time.deltaTime/inTime) {
			rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
			yield return null;
		}
		// The loop ends with t just below 1, so the hex is snapped to the exact target to keep
		// 60-degree steps from drifting.
		rotateHex.transform.rotation = toAngle;

		// Tapping returns only if the game is still on and moves remain. Otherwise Update's
		// out-of-moves wait or the ending path keeps it off.
		canTap = !gameOver && currentMoves > 0;
		rotating = false;
	}
	
	/// <summary>
	/// Flashes the tapped hex white for a quarter second, then tints it. Channels come in 0 to 255
	/// and are divided by 255, so (255, 102, 102) becomes (1.0, 0.4, 0.4).
	/// </summary>
	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
	{
		// The tint goes to the SpriteRenderer on the hex's first child, not on the hex itself, so
		// that child must exist and carry a renderer.
		GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
		sprite = playPieceChild.GetComponent<SpriteRenderer>();

		sprite.color = new Color (1f, 1f, 1f);
		yield return new WaitForSeconds(0.25f);
		// The quarter-second wait is shorter than the one-second turn that blocks taps, so the
		// tint lands before another tap can reach this code.
		sprite.color = new Color (r/255.0f, g/255.0f, b/255.0f);

	}

	// Changing the rotation direction when the rotate direction button is pressed
	public void ChangeRotateDirection()
	{
		click.Play();

		// Only rotations started after the toggle use the new direction. A turn already in flight
		// keeps its angle.
		if (rotateRight) {
			rotateRight = false;
			rotateDirectionButton.GetComponent<Image> ().sprite = counterClockwiseImage;
		} else {
			rotateRight = true;
			rotateDirectionButton.GetComponent<Image> ().sprite = clockwiseImage;
		}


	}

	/// <summary>
	/// Pausing blocks taps and outcome checks in Update and fades in quit and replay. Tapping again
	/// hides them and resumes.
	/// </summary>
	public void TapPauseButton() {
		click.Play();

		if (!pauseButtonTapped) {
			pauseButtonTapped = true;
			StartCoroutine (FadeQuitReplayButtonIn ());
		} else {
			pauseButtonTapped = false;
			StartCoroutine (FadeQuitReplayButtonOut ());
		} 
	}

	public void TapQuitButton() {
		click.Play();

		// Quitting collapses the board like a loss and then loads MainMenu after
		// LoadNextSceneCoroutine's fade and four-second wait.
		StartCoroutine (EnableGravity ());
		loadSceneString = "MainMenu";
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	public void TapReplayButton() {
		click.Play();

		StartCoroutine (EnableGravity ());
		// Replay reloads the current level's scene. With a level outside 48 to 50 the scene name
		// keeps its last value.
		if (DataScript.data.levelSelected == 48) {
			loadSceneString = "GameScene48";
		} 
		if (DataScript.data.levelSelected == 49) {
			loadSceneString = "GameScene49";
		}
		if (DataScript.data.levelSelected == 50) {
			loadSceneString = "GameScene50";
		}

		StartCoroutine (LoadNextSceneCoroutine ());
	}

	public void TapForwardButton() {
		// Only the first tap counts. A second tap during the fade would otherwise advance
		// levelSelected again.
		if (forwardTapped) {
			return;
		}
		forwardTapped = true;
		click.Play();

		StartCoroutine (EnableGravity ());
		// The checks run from the highest level down because each one raises levelSelected. In
		// ascending order, level 48 would become 49 and then match the 49 check and become 50.
		if (DataScript.data.levelSelected == 50) {
			loadSceneString = "GameScene51";
			DataScript.data.levelSelected = 51;
		} 
		if (DataScript.data.levelSelected == 49) {
			loadSceneString = "GameScene50";
			DataScript.data.levelSelected = 50;
		}
		if (DataScript.data.levelSelected == 48) {
			loadSceneString = "GameScene49";
			DataScript.data.levelSelected = 49;
		}
		// Saving here keeps the new levelSelected in the saved data before the scene changes.
		saveLoad.Save ();

		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Grows an overlay from its current scale to 5 by 5. currentTime advances four times faster
	/// than real time up to 2.0, so the growth takes about 0.5 seconds.
	/// </summary>
	IEnumerator ScaleHexUp(GameObject transparentHex) {

		Vector3 originalScale = transparentHex.transform.localScale;
		Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1.0f);

		float currentTime = 0.0f;

		do
		{
			// The lerp factor is currentTime/2.0. At 0.25 real seconds currentTime is about 1.0,
			// so the scale is halfway.
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2.0f);
			currentTime += Time.deltaTime * 4.0f;
			yield return null;
		} while (currentTime <= 2.0f);


		transparentHex.transform.localScale = destinationScale;

		// After the hold the overlay drops to 0.25 scale. The next tap on the same hex grows from
		// there, since each call starts from the current scale.
		yield return new WaitForSeconds(0.25f);
		transparentHex.transform.localScale = new Vector3 (0.25f, 0.25f, 1f);
		
	}

	/// <summary>
	/// Shows an overlay at full opacity and lowers its alpha by 2 per second, so it fades out in
	/// about 0.5 seconds, in step with ScaleHexUp. Then it resets alpha and hides the overlay.
	/// </summary>
	IEnumerator FadeHexOut(GameObject transparentHex) {
		transparentHex.SetActive (true);

		transparentSprite = transparentHex.GetComponent<SpriteRenderer>();

		// Alpha is set on the renderer's material color, so the fade acts on that material rather
		// than on the SpriteRenderer tint.
		Color color = transparentSprite.material.color;
		color.a = 1f;
		transparentSprite.material.color = color;

		// The last step can take alpha below zero. The loop ends there and the reset below puts it
		// back to 1 for the next use.
		while (color.a > 0){
			color.a -= 2.0f * Time.deltaTime;
			transparentSprite.material.color = color;
			yield return null;
		}

		// Opacity is restored before the overlay is hidden, so the next activation starts fully
		// visible.
		color.a = 1f;
		transparentSprite.material.color = color;
		transparentHex.SetActive (false);
	}

	/// <summary>
	/// Win timeline: at 2 seconds "Great Job" fades in over 2 seconds, at 4 seconds the pause
	/// button fades out and the forward button fades in over 1 second, and at 6 seconds the pause
	/// button is disabled.
	/// </summary>
	IEnumerator FadeWin() {
		yield return new WaitForSeconds (2.0f);
		greatJobObject.SetActive (true);
		// The alpha starts at 0.01 rather than 0 so the CrossFadeAlpha to 1 over 2 seconds has a
		// visible starting value.
		greatJobText.canvasRenderer.SetAlpha (0.01f);
		greatJobText.CrossFadeAlpha (1, 2, false);
		yield return new WaitForSeconds (2.0f);
		pauseButtonImage.CrossFadeAlpha (0, 1, false);
		forwardButton.SetActive(true);
		forwardButtonImage.canvasRenderer.SetAlpha (0.01f);
		forwardButtonImage.CrossFadeAlpha (1, 1, false);
		yield return new WaitForSeconds (2.0f);
		// The pause button is disabled only after its one-second fade has finished, so it cannot
		// be paused or tapped once the forward button is up.
		pauseButton.SetActive (false);
	}

	/// <summary>
	/// Loss timeline: the rotate button fades at once, "Try Again" fades in at 3 seconds, and at 5
	/// seconds the canvas fades at 5 alpha per second, about 0.2 seconds from full. Then the same
	/// level reloads.
	/// </summary>
	IEnumerator FadeLose() {
		rotateDirectionButtonImage.CrossFadeAlpha (0, 1, false);
		yield return new WaitForSeconds (3.0f);
		tryAgainObject.SetActive (true);
		tryAgainText.canvasRenderer.SetAlpha (0.01f);
		tryAgainText.CrossFadeAlpha (1, 2, false);
		yield return new WaitForSeconds (2.0f);

		// A loop that lowers alpha by 5 per second finishes in about 0.2 seconds when alpha starts
		// at 1.
		while (canvasGroup.alpha > 0){
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		// Each level reloads its own scene. No check here changes levelSelected, so the order of
		// the checks does not matter.
		if (DataScript.data.levelSelected == 50) {
			loadSceneString = "GameScene50";
		} 
		if (DataScript.data.levelSelected == 49) {
			loadSceneString = "GameScene49";
		}
		if (DataScript.data.levelSelected == 48) {
			loadSceneString = "GameScene48";
		}
		// The scene loads directly, without LoadNextSceneCoroutine's four-second wait.
		SceneManager.LoadScene(loadSceneString);
	}

	IEnumerator FadeButtonOut() {
		// Delay these button fades to the victory
		yield return new WaitForSeconds (0.5f);
		// The rotate direction button fades out over 2 seconds, starting half a second after the
		// win.
		rotateDirectionButtonImage.CrossFadeAlpha (0, 2, false);
	}

	/// <summary>
	/// Quit fades in first and replay follows 0.25 seconds later. Each starts at 0.01 alpha and
	/// reaches full opacity over half a second.
	/// </summary>
	IEnumerator FadeQuitReplayButtonIn() {
		quitButton.SetActive (true);
		quitButtonImage.canvasRenderer.SetAlpha (0.01f);
		quitButtonImage.CrossFadeAlpha (1, 0.5f, false);
		yield return new WaitForSeconds (0.25f);
		replayButton.SetActive (true);
		replayButtonImage.canvasRenderer.SetAlpha (0.01f);
		replayButtonImage.CrossFadeAlpha (1, 0.5f, false);
	}

	/// <summary>
	/// Buttons fade in reverse order. Both are disabled only after quit's fade ends, 0.75 seconds
	/// after the call.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut() {
		replayButtonImage.CrossFadeAlpha (0, 0.5f, false);
		yield return new WaitForSeconds (0.25f);
		quitButtonImage.CrossFadeAlpha (0, 0.5f, false);
		yield return new WaitForSeconds (0.5f);
		replayButton.SetActive (false);
		quitButton.SetActive (false);
	}

	/// <summary>
	/// Collapses the board in stages 0.2 seconds apart. The bases and hexes 2 and 4 go first, then
	/// hexes 5 to 21, then hex 3, then hex 1, and the start zones last, about 0.8 seconds in.
	/// Pieces fall only while gravity is on, and gravity is set by TurnOnGravity.
	/// </summary>
	IEnumerator EnableGravity() {

		loseSlide.Play();

		// Dynamic bodies respond to gravity and collisions again, which undoes the Kinematic
		// switch from TurnOnGravity.
		bodyBase1.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2.bodyType = RigidbodyType2D.Dynamic;
		bodyBase3.bodyType = RigidbodyType2D.Dynamic;

		bodyBase1Home.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2Home.bodyType = RigidbodyType2D.Dynamic;
		bodyBase3Home.bodyType = RigidbodyType2D.Dynamic;

		// The first hexes to drop are hex 2 and hex 4.
		bodyHex2.bodyType = RigidbodyType2D.Dynamic;
		bodyHex4.bodyType = RigidbodyType2D.Dynamic;

		yield return new WaitForSeconds (0.2f);

		// The wide middle group drops together in one frame.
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

		// The start zones drop last, after hex 1.
		bodyStart1.bodyType = RigidbodyType2D.Dynamic;
		bodyStart2.bodyType = RigidbodyType2D.Dynamic;
		bodyStart3.bodyType = RigidbodyType2D.Dynamic;

	}

	 /// <summary>
	 /// Keeps the canvas hidden for four seconds while the board slides in, then raises alpha by
	 /// 0.5 per second, so the canvas is fully shown about six seconds after Start.
	 /// </summary>
	 IEnumerator FadeInCanvas()
	{
		canvasGroup.alpha = 0;
		yield return new WaitForSeconds(4.0f);
		// The last step can take alpha above 1. CanvasGroup limits alpha to the 0 to 1 range, so
		// the loop still ends.
		while (canvasGroup.alpha < 1)
		{
			canvasGroup.alpha += Time.deltaTime * .5f;
			yield return null;
		}
	}

	/// <summary>
	/// Fades the canvas out in about 0.2 seconds, then waits four seconds so the collapse from
	/// EnableGravity can play out before the scene in loadSceneString loads.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine(){
		while (canvasGroup.alpha > 0){
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		yield return new WaitForSeconds(4.0f);
		SceneManager.LoadScene(loadSceneString);
	}
}
