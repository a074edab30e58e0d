/*
 * Runs one hex-rotation puzzle level, numbered 36 or 37, where the player spends a fixed budget of
 * moves turning fifteen tappable circles by sixty degrees while two balls and three white balls
 * move under gravity. Start slides the board pieces into place, and TurnOnGravity then activates
 * the balls, locks the board kinematic and allows taps. Update turns each tap into a rotation, a
 * colour flash and a ripple, polls the win and lose flags of the trigger and hit managers, and
 * latches the first outcome in gameOver. A win unlocks the next level, saves and shakes the board.
 * A loss or any scene change makes the board dynamic so it falls, then fades the canvas and loads
 * a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RotateHex15Tiles2Balls3White : MonoBehaviour
{
	/// <summary>
	/// Alpha of the whole UI. FadeInCanvas raises it after the intro, and FadeLose and
	/// LoadNextSceneCoroutine lower it to zero before a scene load.
	/// </summary>
	public CanvasGroup canvasGroup;
	public Camera mainCamera;
	/// <summary>
	/// Found on mainCamera in Start. Load runs there, and Save runs after a win and on the forward
	/// button.
	/// </summary>
	SaveLoad saveLoad;

	/// <summary>
	/// Each of these exposes a gameLose flag that Update polls on every unpaused frame. Any one of
	/// them being true ends the level as a loss.
	/// </summary>
	public TriggerManager tm;
	public TriggerManager2 tm2;
	public TriggerManagerWhite1 tmWhite1;
	public TriggerManagerWhite2 tmWhite2;
	public TriggerManagerWhite3 tmWhite3;

	/// <summary>
	/// hm supplies ball1Win and ball1Lose, and hm2 supplies ball2Win and ball2Lose. A win needs
	/// both win flags true in the same frame.
	/// </summary>
	public HitManager hm;
	public HitManager2 hm2;

	/// <summary>
	/// The move budget is set per level in Start: 9 for level 36 and 12 for level 37. currentMoves
	/// starts equal to it and drops by one on every accepted tap.
	/// </summary>
	int totalMoves;
	int currentMoves;

	public Text totalMovesText;
	public Text currentMovesText;

	/// <summary>
	/// ChangeRotateDirection swaps these onto the direction button so it shows the current value of
	/// rotateRight.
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
	/// Ripple overlays, one for each rotate circle with the same number. Start hides them, and each
	/// one is shown only while a FadeHexOut runs on it.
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
	/// Scratch references that each ChangeHexColor and FadeHexOut call reassigns.
	/// </summary>
	SpriteRenderer sprite;
	SpriteRenderer transparentSprite;

	/// <summary>
	/// Gate for tap handling. It is false during the intro, during every rotation, and once the
	/// game is over or the moves run out.
	/// </summary>
	bool canTap = false;
	/// <summary>
	/// Stays true for the whole of a RotateCircle, so the no-moves check waits for the last turn to
	/// finish.
	/// </summary>
	bool rotating;
	/// <summary>
	/// Latched by the first outcome. gameLost and gameWon are one-frame signals that Update
	/// consumes in the same frame, so each end sequence starts once.
	/// </summary>
	bool gameOver = false;
	bool gameLost = false;
	bool gameWon = false;

	/// <summary>
	/// When true, a tapped circle turns by -60 degrees about z, which is clockwise in Unity's 2D
	/// view. When false it turns +60 degrees.
	/// </summary>
	bool rotateRight = true;

	/// <summary>
	/// Update recognises the tapped circles by the hit collider's name, "RotateCircle1" to
	/// "RotateCircle15", not through these references. Start only uses them to slide the circles
	/// into place.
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
	/// Kept inactive until TurnOnGravity activates it four seconds in. The white balls' outcome
	/// reaches this class through the white trigger managers.
	/// </summary>
	public GameObject whiteBall1;
	Rigidbody2D bodyWhiteBall1;

	public GameObject whiteBall2;
	Rigidbody2D bodyWhiteBall2;

	public GameObject whiteBall3;
	Rigidbody2D bodyWhiteBall3;

	/// <summary>
	/// The no-moves check reads this ball's Rigidbody2D velocity to judge when it has come to rest.
	/// </summary>
	public GameObject ball1;
	Rigidbody2D bodyBall1;

	public GameObject ball2;
	Rigidbody2D bodyBall2;

	/// <summary>
	/// Board end pieces that Start slides into place and TurnOnGravity makes kinematic.
	/// EnableGravity releases the start pieces last and the base pieces first.
	/// </summary>
	public GameObject start1;
	Rigidbody2D bodyStart1;

	public GameObject start2;
	Rigidbody2D bodyStart2;

	public GameObject base1;
	Rigidbody2D bodyBase1;
	public GameObject base2;
	Rigidbody2D bodyBase2;

	public GameObject base1Home;
	Rigidbody2D bodyBase1Home;
	public GameObject base2Home;
	Rigidbody2D bodyBase2Home;

	/// <summary>
	/// Board hexes that stay kinematic during play. The win shake jitters them, and EnableGravity
	/// drops them in stages.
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
	/// While shakeOn is true, Update jitters all fifteen hexes each frame by up to shakePower units
	/// around the positions saved in originPositionHex1 to originPositionHex15.
	/// </summary>
	bool shakeOn = false;
	float shakePower = 0.1f;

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
	/// Seconds of unbroken stillness needed before a no-moves loss.
	/// </summary>
	float targetTime = 1f;

	/// <summary>
	/// Scene loaded by LoadNextSceneCoroutine or FadeLose. The tap handlers and FadeLose overwrite
	/// it before loading.
	/// </summary>
	string loadSceneString = "MainMenu";

	public AudioSource click;
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;

	/// <summary>
	/// While true, Update skips all tap handling and outcome checks.
	/// </summary>
	bool pauseButtonTapped = false;
	/// <summary>
	/// Set by the first forward tap so that repeated taps cannot start more saves and loads.
	/// </summary>
	bool forwardTapped = false;

	void Start()
	{
		// Saved data is loaded first, before the level number is read below.
		saveLoad = mainCamera.GetComponent<SaveLoad>();
		saveLoad.Load ();

		StartCoroutine (FadeInCanvas ());
	
		// Gravity is zero during the intro so that no rigidbody falls while MoveOverSeconds slides
		// the pieces into place. TurnOnGravity restores it five seconds in.
		Physics2D.gravity = Vector2.zero;
		StartCoroutine (TurnOnGravity ());

		canTap = false;

		// The balls stay inactive until TurnOnGravity activates them, so they cannot touch the
		// board while it is still moving.
		ball1.SetActive (false);
		ball2.SetActive (false);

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

		// Cached so that TurnOnGravity and EnableGravity can switch these bodies between kinematic
		// and dynamic.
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

		// Each piece slides from its scene position to a fixed slot on a grid with x at -8, -4, 0,
		// 4 or 8. Durations run from 2.0 s for the base pieces to 3.0 s for the start pieces, so
		// the lower pieces land first.
		if (DataScript.data.levelSelected == 36)
		{
			totalMoves = 9;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-4, 10.11f, 0), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (4, 10.11f, 0), 3.0f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-4, 6.89f, -1), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (4, 6.89f, -1), 2.7f));

			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (-8, 4.63f, -1), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0, 4.63f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (8, 4.63f, -1), 2.5f));

			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-4, 2.27f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (4, 2.27f, -1), 2.4f));

			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (-8, -0.04f, -1), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0, -0.04f, -1), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (8, -0.04f, -1), 2.2f));

			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-4, -2.34f, -1), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (4, -2.34f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (0, -4.66f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4, -6.96f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4, -6.96f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4, -10.21f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4, -10.21f, 0), 2.0f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4, -10.21f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4, -10.21f, 0), 2.0f));
		}

		// Uses the same layout as level 36, except that start1 and start2 swap between x = 4 and x
		// = -4 and the budget is 12 moves. iOSReviewRequest.Request is called only on this level.
		if (DataScript.data.levelSelected == 37)
		{
			iOSReviewRequest.Request ();
			totalMoves = 12;

			StartCoroutine (MoveOverSeconds (start1, new Vector3 (4, 10.11f, 0), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (-4, 10.11f, 0), 3.0f));

			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-4, 6.89f, -1), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (4, 6.89f, -1), 2.7f));

			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (-8, 4.63f, -1), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0, 4.63f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (8, 4.63f, -1), 2.5f));

			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-4, 2.27f, -1), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (4, 2.27f, -1), 2.4f));

			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (-8, -0.04f, -1), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0, -0.04f, -1), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (8, -0.04f, -1), 2.2f));

			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-4, -2.34f, -1), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (4, -2.34f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle13, new Vector3 (0, -4.66f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (rotateCircle14, new Vector3 (-4, -6.96f, -1), 2.1f));
			StartCoroutine (MoveOverSeconds (rotateCircle15, new Vector3 (4, -6.96f, -1), 2.1f));

			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4, -10.21f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4, -10.21f, 0), 2.0f));

			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4, -10.21f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4, -10.21f, 0), 2.0f));
		}

		// Set after the level branches, so both labels show the chosen budget.
		currentMoves = totalMoves;

		totalMovesText.text = totalMoves.ToString();
		currentMovesText.text = currentMoves.ToString();
	}

	/// <summary>
	/// Moves the object in a straight line from its current position to end over the given seconds.
	/// The loop exits before the lerp fraction reaches 1, so the object is snapped to end
	/// afterwards. hexSet then plays once for every piece that arrives. Example: with seconds 2.0
	/// and 0.5 s elapsed, the fraction is 0.25.
	/// </summary>
	IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0;
		Vector3 startingPos = objectToMove.transform.position;
		while (elapsedTime < seconds)
		{
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;

			// Waits one frame per step, so the step size follows the frame's deltaTime.
			yield return new WaitForEndOfFrame();
		}
		objectToMove.transform.position = end;

		hexSet.Play ();
	}

	/// <summary>
	/// At 4 s the balls appear, as FadeInCanvas starts raising the UI alpha. At 5 s gravity becomes
	/// -9.8, every board piece is locked kinematic so only the balls respond to it, and taps are
	/// enabled. Both waits outlast the longest 3.0 s intro move.
	/// </summary>
	IEnumerator TurnOnGravity()
	{
		yield return new WaitForSeconds (4.0f);
		ball1.SetActive (true);
		ball2.SetActive (true);

		whiteBall1.SetActive (true);
		whiteBall2.SetActive (true);
		whiteBall3.SetActive (true);

		yield return new WaitForSeconds (1.0f);
		Physics2D.gravity = new Vector2(0, -9.8f);
	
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

		canTap = true;
	}
	
	/// <summary>
	/// Game logic runs only while not paused. The shake block at the end runs even while paused.
	/// </summary>
	void Update()
	{
		if (pauseButtonTapped == false)
		{
			// Only the frame of the press counts, and only while canTap is true. A 2D ray from the
			// pointer finds the object under it.
			if (canTap == true && Input.GetMouseButtonDown(0))
			{
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit2D hit = Physics2D.GetRayIntersection (ray, Mathf.Infinity);

				// The fifteen handlers share one pattern: spend a move, flash and recolour the
				// circle's first child, ripple the transparent hex with the same number, and turn
				// the circle 60 degrees over 1 s. Collider names are distinct, so at most one
				// handler runs per tap.
				if (hit.collider != null && hit.collider.name == "RotateCircle1")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						// Colours are given as 0–255 components and vary by circle and by level.
						// For circle 1, both levels use (19, 255, 0).
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					// Scaling and fading run at the same time on the same overlay.
					StartCoroutine (ScaleHexUp (transparentHex1));
					StartCoroutine(FadeHexOut(transparentHex1));

					// rotateRight is read at tap time, so changing direction affects only later
					// taps.
					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle2")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex2));
					StartCoroutine(FadeHexOut(transparentHex2));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle3")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						// Circle 3 is one of the handlers whose colour differs between levels:
						// (255, 206, 0) on level 36 and (209, 255, 0) on level 37.
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex3));
					StartCoroutine(FadeHexOut(transparentHex3));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle4")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						// On level 36, circles 4 and 13 use (123, 255, 255). On level 37, circle 4
						// uses (255, 102, 102), as circles 6 and 7 do.
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123, 255, 255));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 102, 102));
					}

					StartCoroutine (ScaleHexUp (transparentHex4));
					StartCoroutine(FadeHexOut(transparentHex4));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle5")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex5));
					StartCoroutine(FadeHexOut(transparentHex5));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle6")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 102, 102));
					}

					StartCoroutine (ScaleHexUp (transparentHex6));
					StartCoroutine(FadeHexOut(transparentHex6));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle7")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 102, 102));
					}

					StartCoroutine (ScaleHexUp (transparentHex7));
					StartCoroutine(FadeHexOut(transparentHex7));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle8")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex8));
					StartCoroutine(FadeHexOut(transparentHex8));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle9")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						// Circle 9 on level 37 is the only handler with (236, 162, 255).
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236, 162, 255));
					}

					StartCoroutine (ScaleHexUp (transparentHex9));
					StartCoroutine(FadeHexOut(transparentHex9));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle10")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex10));
					StartCoroutine(FadeHexOut(transparentHex10));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle11")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex11));
					StartCoroutine(FadeHexOut(transparentHex11));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle12")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex12));
					StartCoroutine(FadeHexOut(transparentHex12));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle13")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 123, 255, 255));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19, 255, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex13));
					StartCoroutine(FadeHexOut(transparentHex13));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle14")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209, 255, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex14));
					StartCoroutine(FadeHexOut(transparentHex14));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle15")
				{
					currentMoves -= 1;
					currentMovesText.text = currentMoves.ToString ();

					if (DataScript.data.levelSelected == 36)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					if (DataScript.data.levelSelected == 37)
					{
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255, 206, 0));
					}

					StartCoroutine (ScaleHexUp (transparentHex15));
					StartCoroutine(FadeHexOut(transparentHex15));

					if (rotateRight == true)
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * -60, 1));
					}

					else
					{
						StartCoroutine (RotateCircle (hit.transform.gameObject, new Vector3 (0, 0, 1) * 60, 1));
					}
				}
			}


			// Any trigger manager's lose flag ends the game. The gameOver check stops a later flag
			// from starting the end sequence again.
			if (tm.gameLose == true || tm2.gameLose == true || tmWhite1.gameLose == true || tmWhite2.gameLose == true || tmWhite3.gameLose == true)
			{
				if (gameOver == false) {
					gameOver = true;
					gameLost = true;
				}
			}

			// Either ball's lose flag also ends the game as a loss.
			if (hm.ball1Lose == true || hm2.ball2Lose == true)
			{
				if (gameOver == false) {
					gameOver = true;
					gameLost = true;
				}
			}

			// The lose checks run first, so a frame in which both lose and win flags are set
			// counts as a loss.
			if (hm.ball1Win == true && hm2.ball2Win == true) {
				if (gameOver == false) {
					gameOver = true;
					gameWon = true;
				}
			}

			// With no moves left, the loss is declared only after both balls have stopped moving.
			// targetTime counts down only on frames where both are still and starts again
			// whenever a ball moves. The still time therefore has to last 1 s in a row. A ball
			// arriving home during that time prevents the loss.
			if (currentMoves == 0)
			{
				// Tapping stops once the budget is spent, even while the last rotation is still
				// running.
				canTap = false;

				// Mathf.Approximately compares each speed with 0 within a small tolerance. The
				// rotating check keeps the frames of the final turn from counting as still.
				// Example: at 60 fps, about 60 consecutive still frames are needed.
				if (Mathf.Approximately (bodyBall1.velocity.magnitude, 0) &&
				    Mathf.Approximately (bodyBall2.velocity.magnitude, 0) && !rotating)
				{
					targetTime -= Time.deltaTime;

					if (targetTime <= 0.0f && gameOver == false)
					{
						// A timeout becomes a loss only when at least one of the two win flags is
						// still false.
						if (hm.ball1Win == false || hm2.ball2Win == false) {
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

			// The signal is cleared at once so the coroutines start only once. The board collapses
			// while the lose text fades in.
			if (gameLost == true) {
				gameLost = false;

				canTap = false;

				StartCoroutine (EnableGravity ());

				StartCoroutine (FadeLose ());
			}

			// A win unlocks the level after the current one, saves it, then shakes the board,
			// shows the result and fades out the direction button.
			if (gameWon == true) {
				gameWon = false;

				canTap = false;

				gameWinSound.Play ();

				// Only levels 36 and 37 set an unlock flag here.
				if (DataScript.data.levelSelected == 36)
				{
					DataScript.data.level37Unlocked = true;
				}

				if (DataScript.data.levelSelected == 37)
				{
					DataScript.data.level38Unlocked = true;
				}

				saveLoad.Save ();

				StartCoroutine (TurnShakeOn());
				StartCoroutine (FadeWin ());
				StartCoroutine (FadeButtonOut ());
			}
		}
			
		// Each frame first restores the saved positions and then adds one shared random offset.
		// Offsets therefore do not pile up, and all hexes move together. Example: with shakePower
		// 0.1, each hex stays within 0.1 units of its saved x and y, and z is unchanged.
		if (shakeOn == true)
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

			Vector2 rand = Random.insideUnitCircle * shakePower;

			hex1.transform.position = new Vector3 (hex1.transform.position.x + rand.x, hex1.transform.position.y + rand.y, hex1.transform.position.z);
			hex2.transform.position = new Vector3 (hex2.transform.position.x + rand.x, hex2.transform.position.y + rand.y, hex2.transform.position.z);
			hex3.transform.position = new Vector3 (hex3.transform.position.x + rand.x, hex3.transform.position.y + rand.y, hex3.transform.position.z);
			hex4.transform.position = new Vector3 (hex4.transform.position.x + rand.x, hex4.transform.position.y + rand.y, hex4.transform.position.z);
			hex5.transform.position = new Vector3 (hex5.transform.position.x + rand.x, hex5.transform.position.y + rand.y, hex5.transform.position.z);
			hex6.transform.position = new Vector3 (hex6.transform.position.x + rand.x, hex6.transform.position.y + rand.y, hex6.transform.position.z);
			hex7.transform.position = new Vector3 (hex7.transform.position.x + rand.x, hex7.transform.position.y + rand.y, hex7.transform.position.z);
			hex8.transform.position = new Vector3 (hex8.transform.position.x + rand.x, hex8.transform.position.y + rand.y, hex8.transform.position.z);
			hex9.transform.position = new Vector3 (hex9.transform.position.x + rand.x, hex9.transform.position.y + rand.y, hex9.transform.position.z);
			hex10.transform.position = new Vector3 (hex10.transform.position.x + rand.x, hex10.transform.position.y + rand.y, hex10.transform.position.z);
			hex11.transform.position = new Vector3 (hex11.transform.position.x + rand.x, hex11.transform.position.y + rand.y, hex11.transform.position.z);
			hex12.transform.position = new Vector3 (hex12.transform.position.x + rand.x, hex12.transform.position.y + rand.y, hex12.transform.position.z);
			hex13.transform.position = new Vector3 (hex13.transform.position.x + rand.x, hex13.transform.position.y + rand.y, hex13.transform.position.z);
			hex14.transform.position = new Vector3 (hex14.transform.position.x + rand.x, hex14.transform.position.y + rand.y, hex14.transform.position.z);
			hex15.transform.position = new Vector3 (hex15.transform.position.x + rand.x, hex15.transform.position.y + rand.y, hex15.transform.position.z);
		}
	}

	/// <summary>
	/// Saves every hex's position before setting shakeOn. If the flag came first, the next Update
	/// would restore positions that had not been recorded yet. sPower is the radius of the random
	/// offset.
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
	/// Clears the flag before restoring positions, so no later frame adds another offset and every
	/// hex is left exactly where it was saved.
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
	/// Shakes the board for 3 s at power 0.1, then puts every hex back.
	/// </summary>
	IEnumerator TurnShakeOn()
	{
		ShakeCameraOn (0.1f);
		
		yield return new WaitForSeconds(3.0f);
		ShakeCameraOff ();
	}

/// <summary>
/// Turns rotateHex by byAngles over inTime seconds while blocking taps. The target comes from the
/// current Euler angles plus the offset, Quaternion.Lerp steps t by deltaTime / inTime, and the
/// rotation snaps to the target at the end. Example: with inTime 1 at 30 fps, t rises by about 1/30
/// per frame. Afterwards taps return only if the game is not over and moves remain, so the final
/// move leaves tapping disabled.
/// </summary>
IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime) 
{
	softSlide.Play ();
	canTap = false;
	rotating = true;

	Quaternion fromAngle = rotateHex.transform.rotation;
	Quaternion toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);

	for(var t = 0f; t < 1; t += Time.deltaTime / inTime) 
	{
		rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
		yield return null;
	}
	rotateHex.transform.rotation = toAngle;

	canTap = !gameOver && currentMoves > 0;
	rotating = false;
}

	/// <summary>
	/// Flashes the first child's sprite white for 0.25 s and then tints it, dividing each 0–255
	/// component by 255. Example: (255, 102, 102) becomes (1, 0.4, 0.4). colorHex needs a first
	/// child with a SpriteRenderer.
	/// </summary>
	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b) {
		GameObject playPieceChild = colorHex.transform.GetChild (0).gameObject;
		sprite = playPieceChild.GetComponent<SpriteRenderer>();
		sprite.color = new Color (1f, 1f, 1f);
		yield return new WaitForSeconds (0.25f);
		sprite.color = new Color (r/255, g/255, b/255);
	}

	/// <summary>
	/// Toggles the direction of later rotations and swaps the button sprite to match. A rotation
	/// already running keeps its direction.
	/// </summary>
	public void ChangeRotateDirection() {
		click.Play ();
		if (rotateRight == true)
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
	/// Toggles pauseButtonTapped and shows or hides the quit and replay buttons. Time.timeScale is
	/// not changed, so physics and running coroutines keep going, and only Update's game section
	/// stops.
	/// </summary>
	public void TapPauseButton() {
		click.Play ();
		if (pauseButtonTapped == false)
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


	/// <summary>
	/// Starts the board collapse, then returns to MainMenu after the canvas fade and a 4 s wait.
	/// </summary>
	public void TapQuitButton() {
		click.Play ();

		StartCoroutine (EnableGravity ());

		loadSceneString = "MainMenu";
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Collapses the board and reloads the scene that matches the current level number.
	/// </summary>
	public void TapReplayButton() {
		click.Play ();

		StartCoroutine (EnableGravity ());

		if (DataScript.data.levelSelected == 36)
		{
			loadSceneString = "GameScene36";
		}

		if (DataScript.data.levelSelected == 37)
		{
			loadSceneString = "GameScene37";
		}

		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Level 37 is checked before level 36. A level-36 tap sets levelSelected to 37, and the
	/// reverse order would then advance it again to 38 in the same call. Save runs after the change
	/// so the new selection is stored.
	/// </summary>
	public void TapForwardButton() {
		if (forwardTapped) {
			return;
		}
		forwardTapped = true;
		click.Play ();

		StartCoroutine (EnableGravity ());

		if (DataScript.data.levelSelected == 37)
		{
			loadSceneString = "GameScene38";
			DataScript.data.levelSelected = 38;
		}

		if (DataScript.data.levelSelected == 36)
		{
			loadSceneString = "GameScene37";
			DataScript.data.levelSelected = 37;
		}

		saveLoad.Save ();

		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// currentTime grows by 4 × deltaTime up to 2.0, so growing from the starting scale to 5 takes
	/// about 0.5 s. The overlay holds that size for 0.25 s and then drops to 0.25 so the next
	/// ripple starts small. Example: after 0.25 s real time, currentTime is 1.0 and the lerp
	/// fraction is 0.5.
	/// </summary>
	IEnumerator ScaleHexUp(GameObject transparentHex)
	{
		Vector3 originalScale = transparentHex.transform.localScale;
		Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1.0f);

		float currentTime = 0.0f;

		do
		{
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2.0f) ;
			currentTime += Time.deltaTime * 4;
			yield return null;
		}
		while (currentTime <= 2.0f);

		transparentHex.transform.localScale = destinationScale;

		yield return new WaitForSeconds (0.25f);

		transparentHex.transform.localScale = new Vector3 (0.25f, 0.25f, 1f);
	}

	/// <summary>
	/// Shows the overlay and lowers its material alpha from 1 at 2 per second, which takes about
	/// 0.5 s. It then restores alpha 1 and hides the overlay so the next tap starts fully opaque.
	/// The overlay is hidden before ScaleHexUp's 0.25 s hold ends.
	/// </summary>
	IEnumerator FadeHexOut(GameObject transparentHex)
	{
		transparentHex.SetActive (true);

		transparentSprite = transparentHex.GetComponent<SpriteRenderer> ();
		Color color = transparentSprite.material.color;
		color.a = 1;
		transparentSprite.material.color = color;
		
		while (color.a > 0)
		{
			color.a -= 2.0f * Time.deltaTime;
			transparentSprite.material.color = color;
			
			yield return null;
		}
		
		color.a = 1;
		transparentSprite.material.color = color;

		transparentHex.SetActive (false);
	}

	/// <summary>
	/// Timed from the win: at 2 s the great-job text fades in over 2 s; at 4 s the pause button
	/// fades out while the forward button fades in over 1 s; at 6 s the pause button is
	/// deactivated. SetAlpha(0.01) before each CrossFadeAlpha makes the fade start from nearly
	/// invisible.
	/// </summary>
	IEnumerator FadeWin()
	{
		yield return new WaitForSeconds (2.0f);

		greatJobObject.SetActive (true);
		greatJobText.canvasRenderer.SetAlpha (0.01f);
		greatJobText.CrossFadeAlpha (1.0f, 2.0f, false);

		yield return new WaitForSeconds (2.0f);

		pauseButtonImage.CrossFadeAlpha (0.0f, 1.0f, false);
		forwardButton.SetActive (true);
		forwardButtonImage.canvasRenderer.SetAlpha (0.01f);
		forwardButtonImage.CrossFadeAlpha (1.0f, 1.0f, false);

		yield return new WaitForSeconds (2.0f);
		pauseButton.SetActive (false);
	}

	/// <summary>
	/// The direction button fades at once. At 3 s the try-again text fades in. At 5 s the canvas
	/// alpha drops at 5 per second, taking about 0.2 s, and the current level's scene is then
	/// reloaded.
	/// </summary>
	IEnumerator FadeLose()
	{
		rotateDirectionButtonImage.CrossFadeAlpha(0.0f, 1.0f, false);

		yield return new WaitForSeconds (3.0f);

		tryAgainObject.SetActive (true);
		tryAgainText.canvasRenderer.SetAlpha(0.01f);
		tryAgainText.CrossFadeAlpha(1.0f, 2.0f, false);

		yield return new WaitForSeconds (2.0f);

		while (canvasGroup.alpha > 0f)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		if (DataScript.data.levelSelected == 37)
		{
			loadSceneString = "GameScene37";
		}

		if (DataScript.data.levelSelected == 36)
		{
			loadSceneString = "GameScene36";
		}

		SceneManager.LoadScene(loadSceneString);
	}

	/// <summary>
	/// Fades the direction button out over 2 s, starting 0.5 s after a win.
	/// </summary>
	IEnumerator FadeButtonOut()
	{
		yield return new WaitForSeconds (0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha(0.0f, 2.0f, false);
	}

	/// <summary>
	/// The quit button appears first and the replay button 0.25 s later, each fading in over 0.5 s.
	/// </summary>
	IEnumerator FadeQuitReplayButtonIn()
	{
		quitButton.SetActive (true);
		quitButtonImage.canvasRenderer.SetAlpha(0.01f);
		quitButtonImage.CrossFadeAlpha(1.0f, 0.5f, false);

		yield return new WaitForSeconds (0.25f);

		replayButton.SetActive (true);
		replayButtonImage.canvasRenderer.SetAlpha(0.01f);
		replayButtonImage.CrossFadeAlpha(1.0f, 0.5f, false);
	}

	/// <summary>
	/// Fades out in the reverse order. Both buttons are deactivated at 0.75 s, once the later fade
	/// has finished.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut()
	{
		replayButtonImage.CrossFadeAlpha(0.0f, 0.5f, false);

		yield return new WaitForSeconds (0.25f);

		quitButtonImage.CrossFadeAlpha(0.0f, 0.5f, false);

		yield return new WaitForSeconds (0.5f);

		replayButton.SetActive (false);
		quitButton.SetActive (false);
	}

	/// <summary>
	/// Releases the board in stages by making bodies dynamic, so they fall under the gravity set by
	/// TurnOnGravity. The base pieces, hex2 and hex4 go first, then the other hexes, then hex3 and
	/// hex1, each 0.2 s apart. The start pieces go last, at 0.8 s.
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

		yield return new WaitForSeconds (0.2f);

		bodyHex1.bodyType = RigidbodyType2D.Dynamic;

		yield return new WaitForSeconds (0.2f);

		bodyStart1.bodyType = RigidbodyType2D.Dynamic;
		bodyStart2.bodyType = RigidbodyType2D.Dynamic;
	}

	/// <summary>
	/// Keeps the UI hidden for 4 s, then raises its alpha at 0.5 per second, reaching full in about
	/// 2 s.
	/// </summary>
	IEnumerator FadeInCanvas ()
	{
		canvasGroup.alpha = 0;

		yield return new WaitForSeconds (4.0f);

		while (canvasGroup.alpha < 1f)
		{
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}
	}

	/// <summary>
	/// Fades the canvas at 5 per second, taking about 0.2 s. The 4 s wait then lets EnableGravity's
	/// 0.8 s staged release finish before loadSceneString is loaded.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while (canvasGroup.alpha > 0f) {
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		
		yield return new WaitForSeconds (4);

		SceneManager.LoadScene(loadSceneString);
	}
}
