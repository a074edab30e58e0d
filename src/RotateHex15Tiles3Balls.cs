/*
 * Runs one hex-rotation puzzle level, 46 or 47, chosen by DataScript.data.levelSelected. Start
 * slides the board pieces into place, and TurnOnGravity then drops three balls, makes the board
 * pieces kinematic and allows taps. Each tap on a RotateCircle object spends a move and turns that
 * circle 60 degrees, while Update polls the three TriggerManager and HitManager components for
 * lose and win flags. The shared flags canTap, rotating and gameOver gate input, so one turn must
 * finish before the next tap. A win unlocks and saves the next level and shakes the hex tiles,
 * while a loss or a menu choice makes the pieces fall through EnableGravity before a scene is
 * loaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RotateHex15Tiles3Balls : MonoBehaviour {

	public CanvasGroup canvasGroup;

	public Camera mainCamera;

	/// <summary>
	/// Fetched from the main camera in Start. Load runs there before any level data is read, and
	/// Save is called after a win and on the forward button.
	/// </summary>
	SaveLoad saveLoad;

	/// <summary>
	/// Polled every unpaused frame; any one of the three gameLose flags ends the level as a loss.
	/// </summary>
	public TriggerManager tm;
	public TriggerManager2 tm2;
	public TriggerManager3 tm3;

	/// <summary>
	/// Polled every unpaused frame: any ballNLose flag means a loss, and all three ballNWin flags
	/// together mean a win.
	/// </summary>
	public HitManager hm;
	public HitManager2 hm2;
	public HitManager3 hm3;

	/// <summary>
	/// Move budget for the level, set only for levels 46 (10 moves) and 47 (11 moves); for any
	/// other level it stays 0.
	/// </summary>
	int totalMoves;
	/// <summary>
	/// Counts down by one per tap from totalMoves; reaching 0 stops input and starts the idle timer
	/// in Update.
	/// </summary>
	int currentMoves;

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

	/// <summary>
	/// Overlay paired by number with a circle: tapping RotateCircleN pulses transparentHexN, which
	/// is otherwise kept inactive.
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
	/// Renderer held by ChangeHexColor between its white flash and its final color write.
	/// </summary>
	SpriteRenderer sprite;
	/// <summary>
	/// Renderer held by FadeHexOut while it fades the overlay's material alpha.
	/// </summary>
	SpriteRenderer transparentSprite;

	/// <summary>
	/// True gives a -60 degree z turn, which is clockwise for a camera looking down +z; false gives
	/// +60.
	/// </summary>
	private bool rotateRight = true;

	/// <summary>
	/// Gate for board taps: off until TurnOnGravity finishes, off while a circle turns, and off for
	/// good once moves run out or the game ends.
	/// </summary>
	private bool canTap;
	/// <summary>
	/// Set for the length of a RotateCircle, so the out-of-moves check does not treat a turning
	/// board as settled.
	/// </summary>
	private bool rotating;

	/// <summary>
	/// Countdown used only once currentMoves is 0; see the idle check in Update.
	/// </summary>
	private float targetTime = 1f;

	/// <summary>
	/// Latched true by the first win or loss, so later checks in Update cannot record a second
	/// result.
	/// </summary>
	private bool gameOver;

	/// <summary>
	/// One-shot requests: Update clears each one in the same frame it acts on it, so the
	/// end-of-level coroutines start only once.
	/// </summary>
	private bool gameLost;
	private bool gameWon;

	/// <summary>
	/// Tappable circles found by collider name, "RotateCircle1" to "RotateCircle15"; Start slides
	/// them to fixed board positions at z = -1.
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
	/// Balls stay inactive until TurnOnGravity, and the speed of their bodies drives the
	/// out-of-moves idle check.
	/// </summary>
	public GameObject ball1;
	private Rigidbody2D bodyBall1;
	public GameObject ball2;
	private Rigidbody2D bodyBall2;
	public GameObject ball3;
	private Rigidbody2D bodyBall3;

	/// <summary>
	/// Start, base and home pieces are made kinematic once gravity is on, and are made dynamic
	/// again by EnableGravity so that they fall.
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

	public GameObject base1Home;
	private Rigidbody2D bodyBase1Home;
	public GameObject base2Home;
	private Rigidbody2D bodyBase2Home;
	public GameObject base3Home;
	private Rigidbody2D bodyBase3Home;

	/// <summary>
	/// Hex tiles are kinematic during play, shaken together after a win, and dropped in stages by
	/// EnableGravity.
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
	/// While true, Update jitters all fifteen hex tiles around their recorded origins every frame,
	/// even while paused.
	/// </summary>
	private bool shakeOn;

	/// <summary>
	/// Radius of the random offset used by the shake; TurnShakeOn sets it to 0.1.
	/// </summary>
	private float shakePower;

	/// <summary>
	/// Resting positions captured by ShakeCameraOn; both the shake and ShakeCameraOff put the tiles
	/// back here.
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

	public AudioSource click;
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;

	/// <summary>
	/// Scene that LoadNextSceneCoroutine and FadeLose load; the tap handlers overwrite it before
	/// they start a load.
	/// </summary>
	private string loadSceneString = "MainMenu";

	/// <summary>
	/// While true, Update skips input and win/loss handling.
	/// </summary>
	private bool pauseButtonTapped;
	/// <summary>
	/// Keeps repeated forward taps from starting more than one scene load.
	/// </summary>
	private bool forwardTapped;

	void Start()
	{
		// Load runs here, before the level data below is read.
		saveLoad = mainCamera.GetComponent<SaveLoad> ();
		saveLoad.Load ();

		// The canvas stays hidden for 4 s and then fades in, so the UI appears once the pieces
		// have slid into place.
		StartCoroutine(FadeInCanvas());

		// Gravity is zeroed so nothing falls during the slide-in; TurnOnGravity restores it about
		// 5 s later.
		Physics2D.gravity = Vector2.zero;
		StartCoroutine(TurnOnGravity());

		canTap = false;

		// The balls, the result texts and the forward, replay and quit buttons start hidden; the
		// coroutines reveal them later.
		ball1.SetActive (false);
		ball2.SetActive (false);
		ball3.SetActive (false);
		forwardButton.SetActive (false);
		greatJobObject.SetActive (false);
		tryAgainObject.SetActive (false);
		replayButton.SetActive (false);
		quitButton.SetActive (false);

		// Overlays are shown only during a tap's pulse, by FadeHexOut.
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

		// Bodies are cached once here because TurnOnGravity and EnableGravity switch their body
		// types later.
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


		// Level 46 layout. All MoveOverSeconds calls run in parallel, and their lengths range from
		// 2.0 s for the bases to 3.0 s for the start pieces, so pieces lower on the board land
		// first; each arrival plays hexSet.
		if (DataScript.data.levelSelected == 46) {
			totalMoves = 10;

			StartCoroutine(MoveOverSeconds (start1, new Vector3(-4, 10.11f, 0), 3.0f));
			StartCoroutine(MoveOverSeconds (start2, new Vector3(4, 10.11f, 0), 3.0f));
			StartCoroutine(MoveOverSeconds (start3, new Vector3(0, 7.92f, 0), 3.0f));
			StartCoroutine(MoveOverSeconds (rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
			StartCoroutine(MoveOverSeconds (rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds (rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds (rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
			StartCoroutine(MoveOverSeconds (rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds (rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds (rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
			StartCoroutine(MoveOverSeconds (rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
			StartCoroutine(MoveOverSeconds (rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
			StartCoroutine(MoveOverSeconds (rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds (base1, new Vector3(-4, -10.21f, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base2, new Vector3(4, -10.21f, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base3, new Vector3(0, -8, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base1Home, new Vector3(-4, -10.21f, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base2Home, new Vector3(4, -10.21f, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base3Home, new Vector3(0, -8, 0), 2.0f));

		}

		// Level 47 uses the same board with a budget of 11 and swaps the start pieces: start1 goes
		// to the centre spot at (0, 7.92), and start2 and start3 go to the side spots.
		if (DataScript.data.levelSelected == 47) {

			totalMoves = 11;

			StartCoroutine(MoveOverSeconds (start1, new Vector3(0, 7.92f, 0), 3.0f));
			StartCoroutine(MoveOverSeconds (start2, new Vector3(-4, 10.11f, 0), 3.0f));
			StartCoroutine(MoveOverSeconds (start3, new Vector3(4, 10.11f, 0), 3.0f));
			StartCoroutine(MoveOverSeconds (rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
			StartCoroutine(MoveOverSeconds (rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds (rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds (rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
			StartCoroutine(MoveOverSeconds (rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds (rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds (rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds (rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
			StartCoroutine(MoveOverSeconds (rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
			StartCoroutine(MoveOverSeconds (rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
			StartCoroutine(MoveOverSeconds (rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds (rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds (base1, new Vector3(-4, -10.21f, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base2, new Vector3(4, -10.21f, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base3, new Vector3(0, -8, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base1Home, new Vector3(-4, -10.21f, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base2Home, new Vector3(4, -10.21f, 0), 2.0f));
			StartCoroutine(MoveOverSeconds (base3Home, new Vector3(0, -8, 0), 2.0f));

		}

		// Both counters show the full budget at first; the taps then count currentMoves down.
		currentMoves = totalMoves;
		totalMovesText.text = totalMoves.ToString ();
		currentMovesText.text = currentMoves.ToString ();

	}

	/// <summary>
	/// Moves objectToMove in a straight line from its current position to end over the given
	/// seconds; for example, with seconds = 2 it is halfway at elapsed 1. The loop can stop short
	/// of t = 1, so the position is snapped to end before the arrival sound plays.
	/// </summary>
	IEnumerator MoveOverSeconds (GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0;
		Vector3 startingPos = objectToMove.transform.position;
		while (elapsedTime < seconds) {
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			// WaitForEndOfFrame resumes once per frame, so elapsedTime advances by one frame's
			// deltaTime on each pass.
			yield return new WaitForEndOfFrame();
		}
		objectToMove.transform.position = end;
		hexSet.Play ();
	}

	/// <summary>
	/// Starts its work at 4 s, after the longest 3 s slide has ended, so the balls appear on a
	/// settled board.
	/// </summary>
	IEnumerator TurnOnGravity()
	{
		yield return new WaitForSeconds (4f);
		// The balls are activated while gravity is still zero, so they stay in place for one
		// second.
		ball1.SetActive (true);
		ball2.SetActive (true);
		ball3.SetActive (true);
		// After another second, gravity is switched on and the listed board pieces become
		// kinematic, so they are not pulled down with the balls; taps are enabled last.
		yield return new WaitForSeconds (1f);
		Physics2D.gravity = new Vector2(0, -9.8f);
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
		canTap = true;
	}

	void Update()
	{

		// All input and game-state handling is skipped while paused; the shake block further down
		// still runs.
		if (!pauseButtonTapped)
		{



			// A 2D ray from the tap point returns the first collider it meets; only objects named
			// RotateCircle1 to RotateCircle15 react.
			if (canTap && Input.GetMouseButtonDown(0))
			{

				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);

				// Each circle branch follows the same steps: spend a move, recolor the circle's
				// first child for the current level, pulse the matching overlay, and start a
				// 60-degree turn whose sign comes from rotateRight.
				if (hit.collider != null && hit.collider.name == "RotateCircle1")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						// Colors are RGB triples in the 0-255 range; for this circle, levels 46
						// and 47 pass the same values.
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}
					// ScaleHexUp and FadeHexOut run side by side, so the overlay grows while it
					// fades over the same half second.
					StartCoroutine(ScaleHexUp (transparentHex1));
					StartCoroutine(FadeHexOut (transparentHex1));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle2")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp (transparentHex2));
					StartCoroutine(FadeHexOut (transparentHex2));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle3")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}
					StartCoroutine(ScaleHexUp (transparentHex3));
					StartCoroutine(FadeHexOut (transparentHex3));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle4")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp (transparentHex4));
					StartCoroutine(FadeHexOut (transparentHex4));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle5")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine(ScaleHexUp (transparentHex5));
					StartCoroutine(FadeHexOut (transparentHex5));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle6")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						// The two levels differ here: 209,255,0 on level 46 against 123,255,255 on
						// level 47. Circles 7, 9, 11 and 12 also differ between the levels; the
						// rest match.
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123, 255, 255));
					}
					StartCoroutine(ScaleHexUp (transparentHex6));
					StartCoroutine(FadeHexOut (transparentHex6));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle7")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236, 162, 255));
					}
					StartCoroutine(ScaleHexUp (transparentHex7));
					StartCoroutine(FadeHexOut (transparentHex7));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle8")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp (transparentHex8));
					StartCoroutine(FadeHexOut (transparentHex8));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle9")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 102, 102));
					}
					StartCoroutine(ScaleHexUp (transparentHex9));
					StartCoroutine(FadeHexOut (transparentHex9));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle10")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp (transparentHex10));
					StartCoroutine(FadeHexOut (transparentHex10));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle11")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236, 162, 255));
					}
					StartCoroutine(ScaleHexUp (transparentHex11));
					StartCoroutine(FadeHexOut (transparentHex11));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle12")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123, 255, 255));
					}
					StartCoroutine(ScaleHexUp (transparentHex12));
					StartCoroutine(FadeHexOut (transparentHex12));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle13")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}
					StartCoroutine(ScaleHexUp (transparentHex13));
					StartCoroutine(FadeHexOut (transparentHex13));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle14")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}
					StartCoroutine(ScaleHexUp (transparentHex14));
					StartCoroutine(FadeHexOut (transparentHex14));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}

				if (hit.collider != null && hit.collider.name == "RotateCircle15")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString();

					if (DataScript.data.levelSelected == 46) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					if (DataScript.data.levelSelected == 47) 
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}
					StartCoroutine(ScaleHexUp (transparentHex15));
					StartCoroutine(FadeHexOut (transparentHex15));

					if (rotateRight)
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1f));
					else
						StartCoroutine(RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1f));

				}


			}

			// Loss checks run before the win check. If a loss flag and all three win flags appear
			// in the same frame, gameOver is already set and the level counts as lost.
			if (tm.gameLose || tm2.gameLose || tm3.gameLose) 
			{
				if (!gameOver) 
				{
					gameOver = true;
					gameLost = true;
				} 
			}
			if (hm.ball1Lose || hm2.ball2Lose || hm3.ball3Lose) 
			{
				if (!gameOver) 
				{
					gameOver = true;
					gameLost = true;
				} 
			}

			// A win needs all three balls' win flags at once, and gameOver keeps a win from
			// replacing an earlier loss.
			if (hm.ball1Win && hm2.ball2Win && hm3.ball3Win) 
			{
				if (!gameOver) 
				{
					gameOver = true;
					gameWon = true;
				} 
			}

			// When no moves are left, tapping stops. The loss is only declared after all three
			// balls have had near-zero speed for targetTime (1 second) in a row. That gives balls
			// still in flight a chance to land. The timer starts again whenever a ball moves.
			if (currentMoves == 0) 
			{
				canTap = false;
				if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0f) && (Mathf.Approximately(bodyBall2.velocity.magnitude, 0f)) && (Mathf.Approximately(bodyBall3.velocity.magnitude, 0f)) && !rotating) 
				{
					targetTime -= Time.deltaTime;

					// For example, at 60 fps about 60 still frames in a row bring targetTime from
					// 1 to 0. A win found earlier has already set gameOver and skips this.
					if (targetTime <= 0.0f && !gameOver) 
					{
						// Getting here means not every ball reached its win state, so the idle
						// board counts as a loss.
						if (!hm.ball1Win || !hm2.ball2Win || !hm3.ball3Win) 
						{
							gameOver = true;
							gameLost = true;
						}
					}
				}
				else
				{
					targetTime = 1f;
				}
			}


			// gameLost is cleared at once, so EnableGravity and FadeLose start only one time;
			// FadeLose then reloads the level.
			if (gameLost) 
			{
				gameLost = false;
				canTap = false;
				StartCoroutine (EnableGravity ());
				StartCoroutine (FadeLose ());
			}

			// The next level is unlocked and saved in the same frame the win is found, before any
			// of the win animations run.
			if (gameWon) 
			{
				gameWon = false;
				canTap = false;
				gameWinSound.Play ();
				if (DataScript.data.levelSelected == 46) 
				{
					DataScript.data.level47Unlocked = true;
				}
				if (DataScript.data.levelSelected == 47) 
				{
					DataScript.data.level48Unlocked = true;
				}
				saveLoad.Save ();
				StartCoroutine (TurnShakeOn ());
				StartCoroutine (FadeWin ());
				StartCoroutine (FadeButtonOut ());
			}
		}

		// Each frame the tiles are first put back on their origins and then moved by one shared
		// random offset. All fifteen therefore move together, and the offsets never add up across
		// frames.
		if (shakeOn)
		{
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

			// With shakePower 0.1 the offset has length at most 0.1 in the x-y plane, and z is
			// left unchanged.
			Vector2 ShakePos = UnityEngine.Random.insideUnitCircle * shakePower;
			hex1.transform.position = new Vector3 (hex1.transform.position.x + ShakePos.x, hex1.transform.position.y + ShakePos.y, hex1.transform.position.z);
			hex2.transform.position = new Vector3 (hex2.transform.position.x + ShakePos.x, hex2.transform.position.y + ShakePos.y, hex2.transform.position.z);
			hex3.transform.position = new Vector3 (hex3.transform.position.x + ShakePos.x, hex3.transform.position.y + ShakePos.y, hex3.transform.position.z);
			hex4.transform.position = new Vector3 (hex4.transform.position.x + ShakePos.x, hex4.transform.position.y + ShakePos.y, hex4.transform.position.z);
			hex5.transform.position = new Vector3 (hex5.transform.position.x + ShakePos.x, hex5.transform.position.y + ShakePos.y, hex5.transform.position.z);
			hex6.transform.position = new Vector3 (hex6.transform.position.x + ShakePos.x, hex6.transform.position.y + ShakePos.y, hex6.transform.position.z);
			hex7.transform.position = new Vector3 (hex7.transform.position.x + ShakePos.x, hex7.transform.position.y + ShakePos.y, hex7.transform.position.z);
			hex8.transform.position = new Vector3 (hex8.transform.position.x + ShakePos.x, hex8.transform.position.y + ShakePos.y, hex8.transform.position.z);
			hex9.transform.position = new Vector3 (hex9.transform.position.x + ShakePos.x, hex9.transform.position.y + ShakePos.y, hex9.transform.position.z);
			hex10.transform.position = new Vector3 (hex10.transform.position.x + ShakePos.x, hex10.transform.position.y + ShakePos.y, hex10.transform.position.z);
			hex11.transform.position = new Vector3 (hex11.transform.position.x + ShakePos.x, hex11.transform.position.y + ShakePos.y, hex11.transform.position.z);
			hex12.transform.position = new Vector3 (hex12.transform.position.x + ShakePos.x, hex12.transform.position.y + ShakePos.y, hex12.transform.position.z);
			hex13.transform.position = new Vector3 (hex13.transform.position.x + ShakePos.x, hex13.transform.position.y + ShakePos.y, hex13.transform.position.z);
			hex14.transform.position = new Vector3 (hex14.transform.position.x + ShakePos.x, hex14.transform.position.y + ShakePos.y, hex14.transform.position.z);
			hex15.transform.position = new Vector3 (hex15.transform.position.x + ShakePos.x, hex15.transform.position.y + ShakePos.y, hex15.transform.position.z);
		}
	}

	/// <summary>
	/// Moves the hex tiles, not the camera. It records where each tile rests before turning the
	/// shake on; Update reads these origins every frame, so they must be set before shakeOn becomes
	/// true.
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
	/// Turns the shake off and puts every tile back on its recorded origin, so the last random
	/// offset does not remain.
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
	/// Shakes the tiles for 3 s with power 0.1; it is started when a win is found.
	/// </summary>
	IEnumerator TurnShakeOn()
	{
		ShakeCameraOn (0.1f);
		yield return new WaitForSeconds (3.0f);
		ShakeCameraOff ();
	}

	/// <summary>
	/// Turns rotateHex by byAngles over inTime seconds. Taps are blocked and rotating is set for
	/// the whole turn, so a second tap cannot start an overlapping turn.
	/// </summary>
	IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
	{

		softSlide.Play ();

		canTap = false;
		rotating = true;

		var fromAngle = rotateHex.transform.rotation;
		// The target is the current Euler angles plus the offset, so repeated taps add up; for
		// example, three clockwise taps from 0 reach -180 degrees.
		var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
		// t rises by deltaTime/inTime each frame, which is about 60 frames for inTime 1 at 60 fps.
		// The loop can end below t = 1, so the rotation is snapped to toAngle afterwards.
		for(var t = 0f; t < 1; t += Time.deltaTime/inTime)
		{
			rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
			yield return null;
		}
		rotateHex.transform.rotation = toAngle;

		// Taps come back only if the game is still on and moves remain; after the last move
		// currentMoves is 0, so taps stay off.
		canTap = !gameOver && currentMoves > 0;
		rotating = false;

	}

	/// <summary>
	/// Flashes the circle's first child sprite white for 0.25 s and then applies the given color.
	/// The circle must have a child that carries a SpriteRenderer.
	/// </summary>
	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
	{

		var playPieceChild = colorHex.transform.GetChild(0).gameObject;
		sprite = playPieceChild.GetComponent<SpriteRenderer>();
		sprite.color = new Color(1, 1, 1);
		yield return new WaitForSeconds (0.25f);
		// r, g and b are floats, so dividing by 255 gives a fraction rather than cutting it to 0
		// as whole-number division would.
		sprite.color = new Color(r/255, g/255, b/255);

	}

	/// <summary>
	/// Toggles the turn direction used by later taps and swaps the button sprite to match; a turn
	/// that is already running keeps its direction.
	/// </summary>
	public void ChangeRotateDirection()
	{
		click.Play ();
		if (rotateRight) 
		{
			rotateRight = false;
			rotateDirectionButton.GetComponent<Image> ().sprite = counterClockwiseImage;
		} 
		else 
		{
			rotateRight = true;
			rotateDirectionButton.GetComponent<Image> ().sprite = clockwiseImage;
		}
	}

	/// <summary>
	/// Toggles pause: pausing fades the quit and replay buttons in, and unpausing fades them out
	/// and then hides them.
	/// </summary>
	public void TapPauseButton()
	{
		click.Play ();
		if (!pauseButtonTapped) 
		{
			pauseButtonTapped = true;
			StartCoroutine (FadeQuitReplayButtonIn());
		} 
		else 
		{
			pauseButtonTapped = false;
			StartCoroutine (FadeQuitReplayButtonOut());

		}

	}

	/// <summary>
	/// Drops the board pieces and loads the main menu; LoadNextSceneCoroutine waits 4 s after the
	/// UI fade, so the fall can play first.
	/// </summary>
	public void TapQuitButton()
	{
		click.Play ();
		StartCoroutine(EnableGravity());
		loadSceneString = "MainMenu";
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Reloads the current level's scene after the same fall and fade. For levels other than 46 and
	/// 47, loadSceneString keeps its last value.
	/// </summary>
	public void TapReplayButton()
	{
		click.Play ();
		StartCoroutine(EnableGravity());
		if (DataScript.data.levelSelected == 46) 
		{
			loadSceneString = "GameScene46";
		}
		if (DataScript.data.levelSelected == 47) 
		{
			loadSceneString = "GameScene47";
		}
		StartCoroutine(LoadNextSceneCoroutine());
	}

	public void TapForwardButton()
	{
		if (forwardTapped)
		{
			return;
		}
		forwardTapped = true;
		click.Play ();
		StartCoroutine(EnableGravity());
		// The 47 check comes before the 46 check. In the other order, a move from 46 to 47 would
		// at once match the 47 check and jump on to 48 in the same call.
		if (DataScript.data.levelSelected == 47) 
		{
			loadSceneString = "GameScene48";
			DataScript.data.levelSelected = 48;
		} 
		if (DataScript.data.levelSelected == 46) 
		{
			loadSceneString = "GameScene47";
			DataScript.data.levelSelected = 47;
		} 
		saveLoad.Save ();
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Grows the overlay from its current scale to 5 x 5. currentTime runs 4 times faster than real
	/// time and stops past 2, so the growth lasts about 0.5 s. After a 0.25 s hold the scale is
	/// reset to 0.25, ready for the next tap.
	/// </summary>
	IEnumerator ScaleHexUp(GameObject transparentHex)
	{
		Vector3 originalScale = transparentHex.transform.localScale;
		Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1.0f);
		float currentTime = 0.0f;

		do
		{
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2f);
			currentTime += Time.deltaTime * 4f;
			yield return null;
		} while (currentTime <= 2f);
		transparentHex.transform.localScale = destinationScale;
		yield return new WaitForSeconds (0.25f);
		transparentHex.transform.localScale = new Vector3 (0.25f, 0.25f, 1f);
	}

	/// <summary>
	/// Shows the overlay and lowers its material alpha by 2 per second, from 1 to 0 in about 0.5 s.
	/// It then restores alpha 1 and hides the object, so the next pulse starts opaque.
	/// </summary>
	IEnumerator FadeHexOut(GameObject transparentHex)
	{
		transparentHex.SetActive (true);
		transparentSprite = transparentHex.GetComponent<SpriteRenderer> ();
		Color color = transparentSprite.material.color;
		color.a = 1f;
		transparentSprite.material.color = color;

		while (color.a > 0.0f) 
		{
			color.a -= 2f * (Time.deltaTime);
			transparentSprite.material.color = color;
			yield return null;
		}

		color.a = 1f;
		transparentSprite.material.color = color;
		transparentHex.SetActive (false);
	}

	/// <summary>
	/// Win sequence: after a 2 s delay greatJobText fades in over 2 s, then the pause button fades
	/// out while the forward button fades in, and the pause button is hidden 2 s later.
	/// </summary>
	IEnumerator FadeWin()
	{

		yield return new WaitForSeconds (2.0f);

		greatJobObject.SetActive (true);
		// Alpha starts at 0.01 and CrossFadeAlpha raises it to 1; the fade-ins below use the same
		// pattern.
		greatJobText.canvasRenderer.SetAlpha(0.01f);
		greatJobText.CrossFadeAlpha (1, 2.0f, false);

		yield return new WaitForSeconds (2.0f);

		pauseButtonImage.CrossFadeAlpha (0, 1.0f, false);

		forwardButton.SetActive (true);
		forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
		forwardButtonImage.CrossFadeAlpha (1, 1.0f, false);

		yield return new WaitForSeconds (2.0f);
		pauseButton.SetActive (false);

	}

	/// <summary>
	/// Loss sequence: fade out the direction button, wait 3 s, fade in tryAgainText, wait 2 s, fade
	/// the canvas at 5 per second (about 0.2 s), then reload the current level.
	/// </summary>
	IEnumerator FadeLose()
	{
		rotateDirectionButtonImage.CrossFadeAlpha (0, 1.0f, false);
		yield return new WaitForSeconds (3.0f);

		tryAgainObject.SetActive (true);
		tryAgainText.canvasRenderer.SetAlpha(0.01f);
		tryAgainText.CrossFadeAlpha (1, 2.0f, false);
		yield return new WaitForSeconds (2);

		while (canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		// If the level is neither 46 nor 47, loadSceneString keeps its current value, which is
		// "MainMenu" unless a tap handler changed it.
		if (DataScript.data.levelSelected == 47) 
		{
			loadSceneString = "GameScene47";
		} 

		if (DataScript.data.levelSelected == 46) 
		{
			loadSceneString = "GameScene46";
		}
			
		// LoadScene replaces this scene, which also ends all of this component's coroutines.
		SceneManager.LoadScene(loadSceneString);
	}

	/// <summary>
	/// Fades the direction button out over 2 s, starting half a second after a win.
	/// </summary>
	IEnumerator FadeButtonOut()
	{
		yield return new WaitForSeconds (0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha (0, 2.0f, false);
	}

	/// <summary>
	/// Quit appears first and replay 0.25 s later, each fading in over 0.5 s.
	/// </summary>
	IEnumerator FadeQuitReplayButtonIn()
	{
		quitButton.SetActive (true);
		quitButtonImage.canvasRenderer.SetAlpha(0.01f);
		quitButtonImage.CrossFadeAlpha (1, 0.5f, false);
		yield return new WaitForSeconds (0.25f);

		replayButton.SetActive (true);
		replayButtonImage.canvasRenderer.SetAlpha(0.01f);
		replayButtonImage.CrossFadeAlpha (1, 0.5f, false);
		
	}

	/// <summary>
	/// Fades the buttons in reverse order and hides them after 0.75 s, once both 0.5 s fades have
	/// finished.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut()
	{
		replayButtonImage.CrossFadeAlpha (0, 0.5f, false);
		yield return new WaitForSeconds (0.25f);
		quitButtonImage.CrossFadeAlpha (0, 0.5f, false);
		yield return new WaitForSeconds (0.5f);
		replayButton.SetActive (false);
		quitButton.SetActive (false);

	}

	/// <summary>
	/// Switches pieces from kinematic to dynamic in waves 0.2 s apart, so they fall under the
	/// gravity set by TurnOnGravity. The bases and hexes 2 and 4 go first, then hexes 5 to 15, then
	/// hex 3, then hex 1, then the start pieces. It is used on a loss and by the quit, replay and
	/// forward buttons.
	/// </summary>
	IEnumerator EnableGravity()
	{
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
	/// Hides the canvas for 4 s and then raises its alpha by 0.5 per second, so the fade-in takes
	/// about 2 s.
	/// </summary>
	IEnumerator FadeInCanvas()
	{
		canvasGroup.alpha = 0;
		yield return new WaitForSeconds (4);
		while (canvasGroup.alpha < 1)
		{
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}
	}


	/// <summary>
	/// Fades the canvas out at 5 per second (about 0.2 s from full), waits 4 s while the pieces
	/// fall, then loads loadSceneString; callers set that string before they start this.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while (canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		yield return new WaitForSeconds (4);
		SceneManager.LoadScene(loadSceneString);
	}

}
