/*
 * Runs one hex-rotation puzzle scene for levels 19, 20 and 21. Start sets the level's move budget
 * and slides every piece into place, and TurnOnGravity shows the two balls and restores gravity
 * about five seconds in. After that, Update turns each tap on a named rotate circle into a
 * 60-degree turn that costs one move. Update also polls win and lose flags from two trigger
 * managers and two hit managers, and gameOver keeps only the first outcome. On a loss the board
 * collapses and the level reloads; on a win the next level is unlocked and saved and the forward
 * button fades in. Coroutines do all timed work, canTap and pauseButtonTapped together gate
 * tapping, and loadSceneString is the scene the loaders open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every piece is its own inspector field and must be assigned in the scene. The numbered
/// transparentHexN is the burst effect played when the object named RotateCircleN is tapped.
/// </summary>
public class RotateHex15Tiles2Balls : MonoBehaviour {

	/// <summary>
	/// Faded from 0 to 1 at the start and back to 0 before every scene load; FadeLose and
	/// LoadNextSceneCoroutine wait for its alpha to reach 0.
	/// </summary>
	public CanvasGroup canvasGroup;

	public Camera mainCamera;
	private SaveLoad saveLoad;
	/// <summary>
	/// The gameLose flags of tm and tm2 are read on every unpaused frame, and either one being true
	/// ends the game as a loss.
	/// </summary>
	public TriggerManager tm;
	public TriggerManager2 tm2;
	/// <summary>
	/// hm supplies ball1Win and ball1Lose, and hm2 supplies ball2Win and ball2Lose. A win needs
	/// both win flags at once; a loss needs only one lose flag.
	/// </summary>
	public HitManager hm;
	public HitManager2 hm2;

	/// <summary>
	/// totalMoves is set only in Start. currentMoves counts down from it on each accepted tap, and
	/// once it reaches 0 Update turns input off on every frame.
	/// </summary>
	private int totalMoves;
	private int currentMoves;
	public Text totalMovesText;
	public Text currentMovesText;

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
	/// Shared by every ChangeHexColor run. A tap locks input for the whole one-second rotation,
	/// which is longer than that coroutine's 0.25-second wait, so a second run cannot replace this
	/// renderer mid-use.
	/// </summary>
	private SpriteRenderer sprite;
	/// <summary>
	/// Shared by every FadeHexOut run. Its fade takes about 0.5 s, well inside the one-second tap
	/// lock, so runs do not overlap through taps.
	/// </summary>
	private SpriteRenderer transparentSprite;

	/// <summary>
	/// canTap gates tap handling in Update. rotating stays true while a RotateCircle coroutine
	/// runs, which holds off the out-of-moves countdown during a turn.
	/// </summary>
	private bool canTap;
	private bool rotating;

	/// <summary>
	/// gameOver keeps the first outcome, so later frames cannot report a second one. gameLost and
	/// gameWon are one-frame triggers that Update consumes in the same frame it sets them.
	/// </summary>
	private bool gameOver = false;
	private bool gameLost = false;
	private bool gameWon = false;

	/// <summary>
	/// These are slid to their grid positions in Start. A tap finds its target by GameObject name
	/// through a raycast, not through these fields.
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
	/// The balls stay inactive until TurnOnGravity shows them four seconds in. Their velocities
	/// decide when the out-of-moves loss fires.
	/// </summary>
	public GameObject ball1;
	private Rigidbody2D bodyBall1;
	public GameObject ball2;
	private Rigidbody2D bodyBall2;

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
	/// These bodies start under zero gravity, are made Kinematic when gravity returns, and become
	/// Dynamic in EnableGravity so they fall. A win shakes their transforms.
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

	/// <summary>
	/// When true, the next tap turns a piece by -60 degrees about z; when false, by +60.
	/// ChangeRotateDirection toggles it.
	/// </summary>
	private bool rotateRight = true;

	/// <summary>
	/// While shakeOn is true, Update offsets the fifteen hex pieces from their saved origins on
	/// every frame by up to shakePower units.
	/// </summary>
	private bool shakeOn = false;
	private float shakePower;

	/// <summary>
	/// ShakeCameraOn records these resting positions. Update rebases on them each frame, and
	/// ShakeCameraOff restores them.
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

	private float targetTime = 1.0f;

	public AudioSource click;
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;

	/// <summary>
	/// LoadNextSceneCoroutine and FadeLose load this scene. It keeps its last value when
	/// levelSelected is none of 19, 20 or 21.
	/// </summary>
	private string loadSceneString = "MainMenu";
	/// <summary>
	/// pauseButtonTapped suspends tap handling and the win and lose checks in Update. forwardTapped
	/// makes TapForwardButton act only once.
	/// </summary>
	bool pauseButtonTapped = false;
	bool forwardTapped = false;

	/// <summary>
	/// Starts the canvas fade-in and the delayed gravity, hides the balls and effects, caches the
	/// bodies, and then runs the level-specific slide-in. The coroutines started here run side by
	/// side, and TurnOnGravity's five-second delay outlasts the longest slide of 3 seconds.
	/// </summary>
	void Start()
	{
		// SaveLoad must be a component on mainCamera. Load is called before the level checks below
		// read DataScript.data.
		saveLoad = mainCamera.GetComponent<SaveLoad>();
		saveLoad.Load();

		StartCoroutine(FadeInCanvas());

		// Physics2D.gravity is global. Zeroing it keeps every 2D body in the scene from falling
		// while the pieces slide in, until TurnOnGravity sets it again.
		Physics2D.gravity = Vector2.zero;
		StartCoroutine(TurnOnGravity());

		// Input stays off until TurnOnGravity sets canTap, about 5 seconds after Start.
		canTap = false;
		ball1.SetActive (false);
		ball2.SetActive (false);
		forwardButton.SetActive (false);
		greatJobObject.SetActive(false);
		tryAgainObject.SetActive (false);
		replayButton.SetActive(false);
		quitButton.SetActive(false);
		// FadeHexOut activates each effect hex for its burst and deactivates it again afterward.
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

		// Every object cached here needs a Rigidbody2D; later code switches these bodies between
		// Kinematic and Dynamic.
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

		// Levels 19 and 20 share one layout and an 8-move budget; level 21 gives 6 moves and swaps
		// the two bases' x positions. Durations fall from 3.0 s for the starts to 2.0 s for the
		// bases, so the lower pieces land first.
		if (DataScript.data.levelSelected == 19) {
			totalMoves = 8;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-4.0f, 10.11f, 0.0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (4.0f, 10.11f, 0.0f), 3.0f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-4.0f, 6.89f, -1.0f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (4.0f, 6.89f, -1.0f), 2.7f));

			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (-8.0f, 4.63f, -1.0f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0.0f, 4.63f, -1.0f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (8.0f, 4.63f, -1.0f), 2.5f));

			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-4.0f, 2.27f, -1.0f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (4.0f, 2.27f, -1.0f), 2.4f));

			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (-8.0f, -0.04f, -1.0f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0.0f, -0.04f, -1.0f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (8.0f, -0.04f, -1.0f), 2.2f));

			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-4.0f, -2.34f, -1.0f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (4.0f, -2.34f, -1.0f), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (0.0f, -4.66f, -1.0f), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4.0f, -6.96f, -1.0f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4.0f, -6.96f, -1.0f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4.0f, -10.21f, 0.0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4.0f, -10.21f, 0.0f), 2.0f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4.0f, -10.21f, 0.0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4.0f, -10.21f, 0.0f), 2.0f));
		}
		if (DataScript.data.levelSelected == 20) {
			totalMoves = 8;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-4.0f, 10.11f, 0.0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (4.0f, 10.11f, 0.0f), 3.0f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-4.0f, 6.89f, -1.0f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (4.0f, 6.89f, -1.0f), 2.7f));

			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (-8.0f, 4.63f, -1.0f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0.0f, 4.63f, -1.0f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (8.0f, 4.63f, -1.0f), 2.5f));

			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-4.0f, 2.27f, -1.0f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (4.0f, 2.27f, -1.0f), 2.4f));

			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (-8.0f, -0.04f, -1.0f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0.0f, -0.04f, -1.0f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (8.0f, -0.04f, -1.0f), 2.2f));

			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-4.0f, -2.34f, -1.0f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (4.0f, -2.34f, -1.0f), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (0.0f, -4.66f, -1.0f), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4.0f, -6.96f, -1.0f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4.0f, -6.96f, -1.0f), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4.0f, -10.21f, 0.0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4.0f, -10.21f, 0.0f), 2.0f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4.0f, -10.21f, 0.0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4.0f, -10.21f, 0.0f), 2.0f));
		}
		if (DataScript.data.levelSelected == 21) {
			totalMoves = 6;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-4.0f, 10.11f, 0.0f), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (4.0f, 10.11f, 0.0f), 3.0f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-4.0f, 6.89f, -1.0f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (4.0f, 6.89f, -1.0f), 2.7f));

			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (-8.0f, 4.63f, -1.0f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0.0f, 4.63f, -1.0f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (8.0f, 4.63f, -1.0f), 2.5f));

			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-4.0f, 2.27f, -1.0f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (4.0f, 2.27f, -1.0f), 2.4f));

			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (-8.0f, -0.04f, -1.0f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0.0f, -0.04f, -1.0f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (8.0f, -0.04f, -1.0f), 2.2f));

			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-4.0f, -2.34f, -1.0f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (4.0f, -2.34f, -1.0f), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (0.0f, -4.66f, -1.0f), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4.0f, -6.96f, -1.0f), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4.0f, -6.96f, -1.0f), 2.1f));

			// On level 21 base1 goes to x = 4 and base2 to x = -4, the reverse of levels 19 and
			// 20. The home objects follow the same swap.
			StartCoroutine (MoveOverSeconds (base1, new Vector3 (4.0f, -10.21f, 0.0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (-4.0f, -10.21f, 0.0f), 2.0f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (4.0f, -10.21f, 0.0f), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (-4.0f, -10.21f, 0.0f), 2.0f));
		}

		// For any level outside 19 to 21, totalMoves keeps its default of 0. currentMoves then
		// starts at 0, and Update keeps input off from the first frame.
		currentMoves = totalMoves;
		totalMovesText.text = totalMoves.ToString ();
		currentMovesText.text = currentMoves.ToString ();
	}

	/// <summary>
	/// Moves objectToMove in a straight line from wherever it is when called to end, over the given
	/// seconds. It then snaps to end and plays hexSet.
	/// </summary>
	IEnumerator MoveOverSeconds (GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0f; 
		Vector3 startingPos = objectToMove.transform.position;
		// The lerp factor is elapsedTime / seconds. For example, with seconds 2.0 and elapsedTime
		// 1.0 the object is halfway between its start and end.
		while (elapsedTime < seconds) 
		{ 
			objectToMove.transform.position = Vector3.Lerp (startingPos, end, (elapsedTime / seconds)); 
			elapsedTime += Time.deltaTime; 
			yield return new WaitForEndOfFrame (); 
		} 
		// The loop's last step used a factor below 1, so this snap makes the final position exact.
		objectToMove.transform.position = end;
		// This plays once per completed move. Each level branch in Start makes 21 calls, so 21
		// plays are spread between 2.0 and 3.0 seconds.
		hexSet.Play ();
	}

	/// <summary>
	/// Waits 4 s and shows both balls, then waits 1 s more and restores gravity. The structural
	/// bodies are switched to Kinematic in the same frame so the new gravity does not pull them
	/// down.
	/// </summary>
	IEnumerator TurnOnGravity()
	{
		yield return new WaitForSeconds (4.0f);
		ball1.SetActive (true);
		ball2.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		// Sets downward gravity of 9.8 units per second squared. Kinematic bodies ignore gravity,
		// so the pieces switched below keep their places.
		Physics2D.gravity = new Vector2 (0.0f, -9.8f);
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

		// Tapping first becomes possible here, about 5 seconds after Start.
		canTap = true;
	}

	/// <summary>
	/// Handles taps on rotate circles, turns the manager flags into one outcome, runs the
	/// out-of-moves countdown, and applies the win shake. Outcome flags are set and consumed within
	/// a single frame.
	/// </summary>
	void Update()
	{
		// While paused, taps and the win and lose checks are skipped. The shake block at the end
		// still runs.
		if (!pauseButtonTapped) {
			if (canTap && Input.GetMouseButtonDown (0)) {
				// The ray comes from Camera.main, not the mainCamera field. GetRayIntersection
				// returns the first 2D collider along the ray.
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit2D hit = Physics2D.GetRayIntersection (ray, Mathf.Infinity);
				// Each of the fifteen branches follows this pattern: spend one move, flash the
				// piece and set its level color, burst the matching transparent hex, and turn the
				// piece 60 degrees over one second. The names are distinct, so at most one branch
				// runs per tap, and renaming an object in the scene disables its tap.
				if (hit.collider != null && hit.collider.name == "RotateCircle1") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						// Colors are given as 0-255 channel values, and ChangeHexColor divides
						// each by 255.
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex1));
					StartCoroutine (FadeHexOut (transparentHex1));
					// -60 about z turns the piece clockwise in Unity's default 2D view.
					// RotateCircle clears canTap, which locks taps for the second the turn takes.
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle2") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex2));
					StartCoroutine (FadeHexOut (transparentHex2));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle3") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					// From this piece on, the three levels can give one piece different colors;
					// here levels 19 and 21 match and level 20 differs.
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex3));
					StartCoroutine (FadeHexOut (transparentHex3));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle4") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236, Mathf.Round (162), 255));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236, Mathf.Round (162), 255));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236, Mathf.Round (162), 255));
					}
					StartCoroutine (ScaleHexUp (transparentHex4));
					StartCoroutine (FadeHexOut (transparentHex4));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle5") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex5));
					StartCoroutine (FadeHexOut (transparentHex5));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle6") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236, Mathf.Round (162), 255));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex6));
					StartCoroutine (FadeHexOut (transparentHex6));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle7") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236, Mathf.Round (162), 255));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex7));
					StartCoroutine (FadeHexOut (transparentHex7));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle8") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex8));
					StartCoroutine (FadeHexOut (transparentHex8));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle9") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, Mathf.Round (123), Mathf.Round (255), Mathf.Round (255)));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, Mathf.Round (123), Mathf.Round (255), Mathf.Round (255)));
					}
					if (DataScript.data.levelSelected == 21) {
						// Only on level 21 does piece 9 take this color; levels 19 and 20 share
						// the other one.
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, Mathf.Round (84), 45, 45));
					}
					StartCoroutine (ScaleHexUp (transparentHex9));
					StartCoroutine (FadeHexOut (transparentHex9));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle10") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, Mathf.Round (255), 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex10));
					StartCoroutine (FadeHexOut (transparentHex10));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle11") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex11));
					StartCoroutine (FadeHexOut (transparentHex11));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle12") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex12));
					StartCoroutine (FadeHexOut (transparentHex12));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle13") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, Mathf.Round (123), Mathf.Round (255), Mathf.Round (255)));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, Mathf.Round (123), Mathf.Round (255), Mathf.Round (255)));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, Mathf.Round (123), Mathf.Round (255), Mathf.Round (255)));
					}
					StartCoroutine (ScaleHexUp (transparentHex13));
					StartCoroutine (FadeHexOut (transparentHex13));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle14") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, Mathf.Round (255), 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex14));
					StartCoroutine (FadeHexOut (transparentHex14));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle15") {
					currentMoves--;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 19) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 20) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					if (DataScript.data.levelSelected == 21) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine (ScaleHexUp (transparentHex15));
					StartCoroutine (FadeHexOut (transparentHex15));
					if (rotateRight) {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * -60, 1.0f));
					} else {
						StartCoroutine (RotateCircle (hit.transform.gameObject, Vector3.forward * 60, 1.0f));
					}
				}
			}

			// Whichever win or lose condition appears first claims gameOver. Any later flag is
			// ignored.
			if (tm.gameLose || tm2.gameLose) {
				if (!gameOver) {
					gameOver = true;
					gameLost = true;
				}
			}
			// A loss needs only one ball to lose.
			if (hm.ball1Lose || hm2.ball2Lose) {
				if (!gameOver) {
					gameOver = true;
					gameLost = true;
				}
			}
			// Both balls must report a win in the same frame. If only one has won, nothing is
			// decided until the other wins, either ball loses, or the moves run out.
			if (hm.ball1Win && hm2.ball2Win) {
				if (!gameOver) {
					gameOver = true;
					gameWon = true;
				}
			}

			// With no moves left, input stays off every frame.
			if (currentMoves == 0) {
				canTap = false;
				// The out-of-moves loss is held back until both balls have no speed.
				// targetTime (1 second) then counts down only on frames when both are still; it
				// starts again whenever a ball moves, so the stillness is unbroken.
				if (Mathf.Approximately (bodyBall1.velocity.magnitude, 0.0f) &&
				    Mathf.Approximately (bodyBall2.velocity.magnitude, 0.0f) && !rotating) {
					targetTime -= Time.deltaTime;
					if (targetTime <= 0.0f && !gameOver) {
						// If both win flags were set, the win check above would already have set
						// gameOver in this frame. This check also keeps a loss from being declared
						// in that case.
						if (!hm.ball1Win || !hm2.ball2Win) {
							gameOver = true;
							gameLost = true;
						}
					}
				} else {
					targetTime = 1.0f;
				}
			}

			// Consumed in the frame it is set. EnableGravity collapses the board, and FadeLose
			// reloads the same level just over 5 seconds later.
			if (gameLost) {
				gameLost = false;
				canTap = false;
				StartCoroutine (EnableGravity ());
				StartCoroutine (FadeLose ());
			}
			// Unlocks the next level and saves before any animation, so the unlock is stored even
			// if the player leaves right away. The shake lasts 3 s, and the forward button appears
			// 4 s in.
			if (gameWon) {
				gameWon = false;
				canTap = false;
				gameWinSound.Play ();
				if (DataScript.data.levelSelected == 19) {
					DataScript.data.level20Unlocked = true;
				}
				if (DataScript.data.levelSelected == 20) {
					DataScript.data.level21Unlocked = true;
				}
				if (DataScript.data.levelSelected == 21) {
					DataScript.data.level22Unlocked = true;
				}
				saveLoad.Save ();
				StartCoroutine (TurnShakeOn ());
				StartCoroutine (FadeWin ());
				StartCoroutine (FadeButtonOut ());
			}
		}

		if (shakeOn) {
			// Each frame restarts from the saved origins so offsets do not pile up. One random
			// offset is shared by all fifteen pieces, so they shake as one block. With shakePower
			// 0.1 no piece strays more than 0.1 units in x and y, and z is left as is.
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
			Vector2 ran = Random.insideUnitCircle * shakePower;
			hex1.transform.position = new Vector3 (hex1.transform.position.x + ran.x, hex1.transform.position.y + ran.y, hex1.transform.position.z);
			hex2.transform.position = new Vector3 (hex2.transform.position.x + ran.x, hex2.transform.position.y + ran.y, hex2.transform.position.z);
			hex3.transform.position = new Vector3 (hex3.transform.position.x + ran.x, hex3.transform.position.y + ran.y, hex3.transform.position.z);
			hex4.transform.position = new Vector3 (hex4.transform.position.x + ran.x, hex4.transform.position.y + ran.y, hex4.transform.position.z);
			hex5.transform.position = new Vector3 (hex5.transform.position.x + ran.x, hex5.transform.position.y + ran.y, hex5.transform.position.z);
			hex6.transform.position = new Vector3 (hex6.transform.position.x + ran.x, hex6.transform.position.y + ran.y, hex6.transform.position.z);
			hex7.transform.position = new Vector3 (hex7.transform.position.x + ran.x, hex7.transform.position.y + ran.y, hex7.transform.position.z);
			hex8.transform.position = new Vector3 (hex8.transform.position.x + ran.x, hex8.transform.position.y + ran.y, hex8.transform.position.z);
			hex9.transform.position = new Vector3 (hex9.transform.position.x + ran.x, hex9.transform.position.y + ran.y, hex9.transform.position.z);
			hex10.transform.position = new Vector3 (hex10.transform.position.x + ran.x, hex10.transform.position.y + ran.y, hex10.transform.position.z);
			hex11.transform.position = new Vector3 (hex11.transform.position.x + ran.x, hex11.transform.position.y + ran.y, hex11.transform.position.z);
			hex12.transform.position = new Vector3 (hex12.transform.position.x + ran.x, hex12.transform.position.y + ran.y, hex12.transform.position.z);
			hex13.transform.position = new Vector3 (hex13.transform.position.x + ran.x, hex13.transform.position.y + ran.y, hex13.transform.position.z);
			hex14.transform.position = new Vector3 (hex14.transform.position.x + ran.x, hex14.transform.position.y + ran.y, hex14.transform.position.z);
			hex15.transform.position = new Vector3 (hex15.transform.position.x + ran.x, hex15.transform.position.y + ran.y, hex15.transform.position.z);
		}
	}

	/// <summary>
	/// Records where the fifteen hex pieces rest and starts the shake that Update applies to them.
	/// The origins are stored before shakeOn is set, so the first shaken frame uses the current
	/// positions.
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
	/// Clears the flag and puts every hex back at its recorded origin, which removes the last
	/// frame's offset. It relies on ShakeCameraOn having recorded those origins first.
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
	/// Started on a win: the hexes shake by up to 0.1 units for 3 seconds and then settle back.
	/// </summary>
	IEnumerator TurnShakeOn()
	{
		ShakeCameraOn (0.1f);
		yield return new WaitForSeconds (3.0f);
		ShakeCameraOff ();
	}

	/// <summary>
	/// Turns rotateHex by byAngles over inTime seconds. While it runs it blocks taps and marks
	/// rotating, and at the end it decides whether input comes back.
	/// </summary>
	IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
	{
		softSlide.Play ();
		canTap = false;
		rotating = true;

		var fromAngle = rotateHex.transform.rotation;
		// The target is the current Euler angles plus the step. For example, z = 0 plus -60 gives
		// a rotation equal to z = 300.
		var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);

		// t grows by deltaTime / inTime each frame. With inTime 1.0 at 60 fps that is about 0.0167
		// per step, so a turn spans about 60 frames.
		for(var t = 0f; t < 1.0f; t += Time.deltaTime/inTime) 
		{
			rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
			yield return null;
		}
		// The last loop step stopped short of t = 1, so the angle is snapped exactly to the
		// target.
		rotateHex.transform.rotation = toAngle;
		// Taps come back only if the game has not ended and moves remain. After the last move
		// currentMoves is 0, so input stays off and Update's still-balls countdown can start once
		// rotating clears.
		canTap = !gameOver && currentMoves > 0;
		rotating = false;
	}

	/// <summary>
	/// Flashes the tapped piece white for 0.25 s, then sets it to the given color.
	/// </summary>
	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
	{
		// The piece's first child must carry the SpriteRenderer; GetChild(0) throws on a piece
		// with no children.
		var playPieceChild = colorHex.transform.GetChild (0).gameObject;

		sprite = playPieceChild.GetComponent<SpriteRenderer>(); 
		sprite.color = new Color (1, 1, 1);

		yield return new WaitForSeconds (0.25f);

		// Channels come in on a 0-255 scale and are scaled to 0-1. For example, (255, 206, 0)
		// becomes (1.0, about 0.808, 0).
		sprite.color = new Color (r / 255.0f, g / 255.0f, b / 255.0f);
	}

	/// <summary>
	/// Changes only the direction of later taps; a turn already running keeps its angle. The
	/// button's sprite is swapped to match the new direction.
	/// </summary>
	public void ChangeRotateDirection()
	{
		click.Play ();
		if (rotateRight) {
			rotateRight = false;
			rotateDirectionButton.GetComponent<Image> ().sprite = counterClockwiseImage;
		} else {
			rotateRight = true;
			rotateDirectionButton.GetComponent<Image> ().sprite = clockwiseImage;
		}
	}

	/// <summary>
	/// Toggles the pause state that Update reads and fades the quit and replay buttons in or out.
	/// Coroutines that are already running, such as a rotation, carry on.
	/// </summary>
	public void TapPauseButton()
	{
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
	/// Collapses the board; LoadNextSceneCoroutine then fades the canvas and opens the main menu
	/// about 4.2 seconds later.
	/// </summary>
	public void TapQuitButton()
	{
		click.Play ();
		StartCoroutine (EnableGravity ());
		loadSceneString = "MainMenu";
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Reloads the current level's scene after the same collapse and fade. For a level outside 19
	/// to 21, loadSceneString keeps its last value.
	/// </summary>
	public void TapReplayButton()
	{
		click.Play ();
		StartCoroutine (EnableGravity ());
		if (DataScript.data.levelSelected == 19) {
			loadSceneString = "GameScene19";
		}
		if (DataScript.data.levelSelected == 20) {
			loadSceneString = "GameScene20";
		}
		if (DataScript.data.levelSelected == 21) {
			loadSceneString = "GameScene21";
		}
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// The guard stops a second tap from starting another load and advancing the level again.
	/// </summary>
	public void TapForwardButton()
	{
		if (forwardTapped)
		{
			return;
		}
		forwardTapped = true;
		click.Play ();
		StartCoroutine (EnableGravity ());
		// The checks run from 21 down so each level advances only once. If 19 were checked first
		// it would set 20, the next check would then set 21, and so on up to 22.
		if (DataScript.data.levelSelected == 21) {
			loadSceneString = "GameScene22";
			DataScript.data.levelSelected = 22;
		}
		if (DataScript.data.levelSelected == 20) {
			loadSceneString = "GameScene21";
			DataScript.data.levelSelected = 21;
		}
		if (DataScript.data.levelSelected == 19) {
			loadSceneString = "GameScene20";
			DataScript.data.levelSelected = 20;
		}
		// Save is called with the new levelSelected already set, before the scene changes.
		saveLoad.Save ();
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Grows the effect hex to 5x scale in about 0.5 s, holds it for 0.25 s, then drops it to 0.25
	/// scale.
	/// </summary>
	IEnumerator ScaleHexUp(GameObject transparentHex)
	{
		var originalScale = transparentHex.transform.localScale;
		var destinationScale = new Vector3(5.0f,5.0f,1.0f);

		float currentTime = 0.0f;

		// currentTime runs four times faster than real time, and the lerp uses currentTime / 2, so
		// reaching 5x takes about 0.5 s. At 60 fps each frame adds about 0.067.
		do
		{
			transparentHex.transform.localScale = Vector3.Lerp(originalScale,destinationScale, currentTime/2f);
			currentTime += Time.deltaTime *4;
			yield return null;
		}
		while(currentTime <= 2f);

		transparentHex.transform.localScale = destinationScale;

		yield return new WaitForSeconds (0.25f);

		// The hex is left at 0.25 scale; the next burst on this hex reads it as its starting
		// scale.
		transparentHex.transform.localScale = new Vector3 (0.25f, 0.25f, 1.0f);
	}

	/// <summary>
	/// Shows the effect hex at full alpha and fades it out. It then restores full alpha and hides
	/// the hex again.
	/// </summary>
	IEnumerator FadeHexOut(GameObject transparentHex)
	{
		transparentHex.SetActive (true);

		transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
		Color color = transparentSprite.material.color;
		color.a = 1.0f;
		transparentSprite.material.color = color;
		// Alpha falls by 2 per second, so the fade takes about 0.5 s, the same time as the
		// scale-up that runs alongside it.
		while (color.a > 0)
		{
			color.a -= 2 * Time.deltaTime;
			transparentSprite.material.color = color;
			yield return null;
		}
		// Full alpha is restored before hiding so the next activation starts opaque.
		color.a = 1.0f;
		transparentSprite.material.color = color;
		transparentHex.SetActive (false);
	}

	/// <summary>
	/// The win timeline: the message fades in over 2 s starting at 2 s; at 4 s the pause button
	/// fades out and the forward button fades in; at 6 s the pause button is deactivated.
	/// </summary>
	IEnumerator FadeWin()
	{
		yield return new WaitForSeconds (2.0f);
		greatJobObject.SetActive (true);
		// Alpha is set near zero first so the cross-fade to 1 over 2 seconds starts from almost
		// invisible.
		greatJobText.canvasRenderer.SetAlpha(0.01f);
		greatJobText.CrossFadeAlpha(1, 2, false);
		yield return new WaitForSeconds (2.0f);
		pauseButtonImage.CrossFadeAlpha (0, 1, false);
		forwardButton.SetActive (true);
		forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
		forwardButtonImage.CrossFadeAlpha(1, 1, false);
		yield return new WaitForSeconds (2.0f);
		// The pause button is deactivated only after its one-second fade has finished.
		pauseButton.SetActive (false);
	}

	/// <summary>
	/// The loss timeline: the rotate button fades out at once, the try-again text fades in at 3 s,
	/// and at 5 s the canvas fades and the same level reloads.
	/// </summary>
	IEnumerator FadeLose()
	{
		rotateDirectionButtonImage.CrossFadeAlpha (0, 1, false);
		yield return new WaitForSeconds (3.0f);
		tryAgainObject.SetActive (true);
		tryAgainText.canvasRenderer.SetAlpha(0.01f);
		tryAgainText.CrossFadeAlpha (1, 2, false);
		yield return new WaitForSeconds (2.0f);
		// Canvas alpha drops by 5 per second, which takes about 0.2 s from full.
		while (canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		// Reloads the level just played. The order of these checks has no effect here because none
		// of them changes levelSelected.
		if (DataScript.data.levelSelected == 21) {
			loadSceneString = "GameScene21";
		}
		if (DataScript.data.levelSelected == 20) {
			loadSceneString = "GameScene20";
		}
		if (DataScript.data.levelSelected == 19) {
			loadSceneString = "GameScene19";
		}
		SceneManager.LoadScene (loadSceneString);
	}

	/// <summary>
	/// After a win, waits 0.5 s and then fades the rotate direction button out over 2 s.
	/// </summary>
	IEnumerator FadeButtonOut()
	{
		yield return new WaitForSeconds (0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha (0, 2, false);
	}

	/// <summary>
	/// The quit button fades in first and the replay button follows 0.25 s later; each fade takes
	/// 0.5 s.
	/// </summary>
	IEnumerator FadeQuitReplayButtonIn()
	{
		quitButton.SetActive (true);
		quitButtonImage.canvasRenderer.SetAlpha(0.01f);
		quitButtonImage.CrossFadeAlpha(1, 0.5f, false);
		yield return new WaitForSeconds(0.25f);
		replayButton.SetActive (true);
		replayButtonImage.canvasRenderer.SetAlpha(0.01f);
		replayButtonImage.CrossFadeAlpha(1, 0.5f, false);
	}

	/// <summary>
	/// Fades out in the reverse order of FadeQuitReplayButtonIn: replay first, then quit.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut()
	{
		replayButtonImage.CrossFadeAlpha (0, 0.5f, false);
		yield return new WaitForSeconds(0.25f);
		quitButtonImage.CrossFadeAlpha (0, 0.5f, false);
		yield return new WaitForSeconds(0.5f);
		// Both buttons are hidden at 0.75 s, when the quit fade started at 0.25 s has finished.
		replayButton.SetActive (false);
		quitButton.SetActive (false);
	}

	/// <summary>
	/// Makes the board fall apart in stages by switching bodies to Dynamic under the restored
	/// gravity. The bases and hexes 2 and 4 go first, hexes 5 to 15 follow at 0.2 s, hex 3 at 0.4
	/// s, hex 1 at 0.6 s, and the starts at 0.8 s. Used on a loss and by the quit, replay and
	/// forward buttons.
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

		yield return new WaitForSeconds(0.2f);
		bodyHex1.bodyType = RigidbodyType2D.Dynamic;


		yield return new WaitForSeconds (0.2f);
		bodyStart1.bodyType = RigidbodyType2D.Dynamic;
		bodyStart2.bodyType = RigidbodyType2D.Dynamic;
	}

	/// <summary>
	/// Holds the canvas invisible for 4 s while the pieces slide in, then raises alpha by 0.5 per
	/// second, a fade-in of about 2 s.
	/// </summary>
	IEnumerator FadeInCanvas()
	{
		canvasGroup.alpha = 0f; 
		yield return new WaitForSeconds (4.0f);

		while (canvasGroup.alpha < 1) {
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}
	}

	/// <summary>
	/// Fades the canvas out in about 0.2 s, waits 4 s, then loads loadSceneString. The wait lets
	/// EnableGravity's collapse, whose last step comes 0.8 s in, play out before the scene changes.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while (canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		yield return new WaitForSeconds (4.0f);
		SceneManager.LoadScene (loadSceneString);
	}
}
