/*
 * Runs one puzzle board of twelve rotating hex tiles, two coloured balls and two white balls, set
 * up for level 31 or 32. Start loads saved data, slides the pieces into place with staggered
 * coroutines, and after five seconds switches gravity on and allows taps. Each tap on a rotate
 * circle uses one move, recolours that tile and turns it 60 degrees, while Update polls the
 * trigger and hit managers and records the first win or loss in gameOver. A win unlocks the next
 * level, saves and shows the forward button. A loss, quit or replay drops the pieces under gravity
 * and loads a scene once the canvas has faded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Start, Update and the coroutines below all share the flags declared here. canTap, rotating and
/// gameOver together decide when a tap is accepted and when the round may end.
/// </summary>
public class RotateHex12Tiles2Balls2White : MonoBehaviour {
	
	/// <summary>
	/// Faded in by FadeInCanvas and faded out before every scene load, so its alpha gates what the
	/// player sees.
	/// </summary>
	public CanvasGroup canvasGroup;

	public Camera mainCamera;
	/// <summary>
	/// Taken from the main camera in Start. Its Save is called after a win and after the forward
	/// button changes the selected level.
	/// </summary>
	private SaveLoad saveLoad;
	/// <summary>
	/// Update only reads the gameLose flag on these four managers; any one of them being set ends
	/// the round as a loss.
	/// </summary>
	public TriggerManager tm;
	public TriggerManager2 tm2;
	public TriggerManagerWhite1 tmWhite1;
	public TriggerManagerWhite2 tmWhite2;
	/// <summary>
	/// Update reads ball1Lose, ball1Win, ball2Lose and ball2Win from these. A win needs both win
	/// flags set at once.
	/// </summary>
	public HitManager hm;
	public HitManager2 hm2;
	/// <summary>
	/// Taken from the level branch in Start: 7 for level 31 and 14 for level 32. It stays at its
	/// default 0 for any other level.
	/// </summary>
	private int totalMoves;
	/// <summary>
	/// Counts down by one per accepted tap. At 0, taps stop and the still-ball timer in Update
	/// starts.
	/// </summary>
	private int currentMoves;
	/// <summary>
	/// True turns the tapped circle by -60 degrees about z and false by +60. Only taps made after a
	/// toggle are affected.
	/// </summary>
	private bool rotateRight = true;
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
	/// Tap effects, one per rotate circle. Each is hidden in Start and only shown while FadeHexOut
	/// runs for it.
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
	/// <summary>
	/// Shared by every ChangeHexColor run and reassigned on each call, so it always holds the most
	/// recently tapped tile's sprite.
	/// </summary>
	private SpriteRenderer sprite;
	/// <summary>
	/// Shared in the same way by FadeHexOut, which reassigns it on each call.
	/// </summary>
	private SpriteRenderer transparentSprite;
	/// <summary>
	/// False until TurnOnGravity finishes, false during each rotation, and false for good once
	/// moves run out or the game ends.
	/// </summary>
	private bool canTap;
	/// <summary>
	/// Set for the whole of a RotateCircle run. Update's still test waits for it, so a spinning
	/// tile that is still pushing a ball cannot trigger a loss.
	/// </summary>
	private bool rotating;
	/// <summary>
	/// Latches the first outcome. Once set, later win or lose signals in Update are ignored.
	/// </summary>
	private bool gameOver;
	/// <summary>
	/// gameLost and gameWon are one-frame signals. Update acts on them and clears them in the same
	/// frame, so each ending runs only once.
	/// </summary>
	private bool gameLost;
	private bool gameWon;
	/// <summary>
	/// Seconds the balls must stay still, with no moves left, before a missing ball counts as a
	/// loss.
	/// </summary>
	private float targetTime = 1.0f;
	/// <summary>
	/// Scene that LoadNextSceneCoroutine loads. The quit, replay and forward handlers overwrite it
	/// before starting that coroutine.
	/// </summary>
	private string loadSceneString = "MainMenu";
	/// <summary>
	/// Only Start moves these. Update finds a tapped circle by its collider name, "RotateCircle1"
	/// to "RotateCircle12", and never through these fields.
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
	public GameObject whiteBall1;
	/// <summary>
	/// Each Rigidbody2D field is filled in Start by GetComponent on the GameObject above it.
	/// TurnOnGravity and EnableGravity switch the body types.
	/// </summary>
	private Rigidbody2D bodyWhiteBall1;
	public GameObject whiteBall2;
	private Rigidbody2D bodyWhiteBall2;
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
	/// <summary>
	/// While shakeOn is true, Update redraws all twelve hexes at their recorded origins plus a
	/// random offset of up to shakePower.
	/// </summary>
	private bool shakeOn = false;
	private float shakePower = 0.0f;
	/// <summary>
	/// Recorded by ShakeCameraOn. Update resets each hex to these before adding a new offset, so
	/// offsets never add up from frame to frame.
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
	public AudioSource click;
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;
	/// <summary>
	/// While true, Update skips input and the win and lose checks. Only the shake block still runs.
	/// </summary>
	private bool pauseButtonTapped;
	/// <summary>
	/// Stops a second forward tap from starting another scene load or moving the level on twice.
	/// </summary>
	private bool forwardTapped;

	// Use this for initialization
	void Start () {

		// Load runs before the level branches below read DataScript.data.levelSelected.
		saveLoad = mainCamera.GetComponent<SaveLoad>();
		saveLoad.Load();
		StartCoroutine(FadeInCanvas());
		// Physics2D.gravity is global. Zero gravity keeps bodies from falling while the pieces
		// slide in, and TurnOnGravity restores it.
		Physics2D.gravity = Vector2.zero;
		// Runs at the same time as the slide-in coroutines. Its five seconds outlast the longest
		// slide, which takes 3 seconds.
		StartCoroutine(TurnOnGravity());
		canTap = false;
		// All four balls stay hidden until TurnOnGravity shows them after 4 seconds.
		ball1.SetActive(false);
		ball2.SetActive(false);
		whiteBall1.SetActive(false);
		whiteBall2.SetActive(false);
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
		// These cached bodies are used later by TurnOnGravity, EnableGravity and the still-ball
		// test in Update.
		bodyBall1 = ball1.GetComponent<Rigidbody2D> ();
		bodyStart1 = start1.GetComponent<Rigidbody2D>();
		bodyBase1 = base1.GetComponent<Rigidbody2D>();
		bodyBase1Home = base1Home.GetComponent<Rigidbody2D>();
		bodyBall2 = ball2.GetComponent<Rigidbody2D> ();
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

		// Each piece slides from where the scene placed it to a fixed spot. The durations run from
		// 3.0 seconds for the start pieces down to 2.0 for the bases, so they land one after
		// another, each with a hexSet sound.
		if (DataScript.data.levelSelected == 31) {
			totalMoves = 7;
			StartCoroutine (MoveOverSeconds (start1, new Vector3 (-4f, 10.11f, 0), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (4f, 10.11f, 0), 3.0f));
			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-4f, 6.89f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (4f, 6.89f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (-8f, 4.63f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0f, 4.63f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (8f, 4.63f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-4f, 2.27f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (4f, 2.27f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (-8f, -0.04f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0f, -0.04f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (8f, -0.04f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-4f, -2.34f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (4f, -2.34f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -5.7f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -5.7f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -5.7f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -5.7f, 0), 2.0f));
		} 

		// Same layout as level 31 except that start1 and start2 swap x positions (4 and -4). This
		// level also allows 14 moves instead of 7.
		if (DataScript.data.levelSelected == 32) {
			totalMoves = 14;
			StartCoroutine (MoveOverSeconds (start1, new Vector3 (4f, 10.11f, 0), 3.0f));
			StartCoroutine (MoveOverSeconds (start2, new Vector3 (-4f, 10.11f, 0), 3.0f));
			StartCoroutine (MoveOverSeconds (rotateCircle1, new Vector3 (-4f, 6.89f, -1f), 2.8f));
			StartCoroutine (MoveOverSeconds (rotateCircle2, new Vector3 (4f, 6.89f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle3, new Vector3 (-8f, 4.63f, -1f), 2.7f));
			StartCoroutine (MoveOverSeconds (rotateCircle4, new Vector3 (0f, 4.63f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle5, new Vector3 (8f, 4.63f, -1f), 2.5f));
			StartCoroutine (MoveOverSeconds (rotateCircle6, new Vector3 (-4f, 2.27f, -1f), 2.6f));
			StartCoroutine (MoveOverSeconds (rotateCircle7, new Vector3 (4f, 2.27f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle8, new Vector3 (-8f, -0.04f, -1f), 2.4f));
			StartCoroutine (MoveOverSeconds (rotateCircle9, new Vector3 (0f, -0.04f, -1f), 2.3f));
			StartCoroutine (MoveOverSeconds (rotateCircle10, new Vector3 (8f, -0.04f, -1f), 2.2f));
			StartCoroutine (MoveOverSeconds (rotateCircle11, new Vector3 (-4f, -2.34f, -1f), 2.15f));
			StartCoroutine (MoveOverSeconds (rotateCircle12, new Vector3 (4f, -2.34f, -1f), 2.1f));
			StartCoroutine (MoveOverSeconds (base1, new Vector3 (-4f, -5.7f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base2, new Vector3 (4f, -5.7f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base1Home, new Vector3 (-4f, -5.7f, 0), 2.0f));
			StartCoroutine (MoveOverSeconds (base2Home, new Vector3 (4f, -5.7f, 0), 2.0f));
		} 

			
		// Both counters begin equal. totalMoves stays as the shown limit and currentMoves is what
		// taps use up.
		currentMoves = totalMoves;
		totalMovesText.text = totalMoves.ToString ();
		currentMovesText.text = currentMoves.ToString ();
	}

	/// <summary>
	/// Lerps the object from its current position to end, with elapsedTime/seconds going from 0
	/// toward 1. It then snaps to end, because the last lerp step stops below 1, and plays hexSet
	/// once.
	/// </summary>
	IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0;
		Vector3 startingPos = objectToMove.transform.position;
		while (elapsedTime < seconds)
		{
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			// Waits for the end of each frame, so each step uses that frame's deltaTime. For
			// example, at 60 fps a 2-second slide takes about 120 steps.
			yield return new WaitForEndOfFrame();
		}
		objectToMove.transform.position = end;
		hexSet.Play ();
	}

	/// <summary>
	/// Runs the opening timing: the balls appear at 4 seconds and gravity starts at 5 seconds. Only
	/// then does canTap become true.
	/// </summary>
	IEnumerator TurnOnGravity() {
		yield return new WaitForSeconds(4f);
		ball1.SetActive (true);
		ball2.SetActive (true);
		whiteBall1.SetActive(true);
		whiteBall2.SetActive(true);
		yield return new WaitForSeconds(1f);
		// Standard downward gravity. Every board piece is made kinematic in the same frame, so
		// only the balls fall and the board holds still.
		Physics2D.gravity = new Vector2 (0, -9.8f);
		bodyStart1.bodyType=RigidbodyType2D.Kinematic;
		bodyBase1.bodyType=RigidbodyType2D.Kinematic;
		bodyBase1Home.bodyType=RigidbodyType2D.Kinematic;
		bodyStart2.bodyType=RigidbodyType2D.Kinematic;
		bodyBase2.bodyType=RigidbodyType2D.Kinematic;
		bodyBase2Home.bodyType=RigidbodyType2D.Kinematic;
		bodyHex1.bodyType=RigidbodyType2D.Kinematic;
		bodyHex2.bodyType=RigidbodyType2D.Kinematic;
		bodyHex3.bodyType=RigidbodyType2D.Kinematic;
		bodyHex4.bodyType=RigidbodyType2D.Kinematic;
		bodyHex5.bodyType=RigidbodyType2D.Kinematic;
		bodyHex6.bodyType=RigidbodyType2D.Kinematic;
		bodyHex7.bodyType=RigidbodyType2D.Kinematic;
		bodyHex8.bodyType=RigidbodyType2D.Kinematic;
		bodyHex9.bodyType=RigidbodyType2D.Kinematic;
		bodyHex10.bodyType=RigidbodyType2D.Kinematic;
		bodyHex11.bodyType=RigidbodyType2D.Kinematic;
		bodyHex12.bodyType=RigidbodyType2D.Kinematic;
		// First point at which taps are accepted. RotateCircle and the end-of-game code switch it
		// off again later.
		canTap = true;
	}

	// Update is called once per frame
	void Update () {
		// Everything inside is skipped while paused, including the loss timer and the win check.
		if (pauseButtonTapped == false) {
			
			if(canTap && Input.GetMouseButtonDown(0))
			{
				// Casts a ray through the click point and takes the first 2D collider hit, so at
				// most one of the name checks below can match on a given click.
				Ray mousePos = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit2D hit = Physics2D.GetRayIntersection(mousePos, Mathf.Infinity);

				// Each circle block does the same things in the same order: spend a move, update
				// the counter text, recolour the tile for the current level, start the tap effect
				// and turn the tile. Only the colour values and the transparent hex used differ
				// between blocks.
				if (hit.collider != null && hit.collider.name == "RotateCircle1")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						// Levels other than 31 and 32 get no colour change here. The tile still
						// turns and the move is still spent.
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					} 
					// ScaleHexUp and FadeHexOut run together on the same transparent hex: it grows
					// to scale 5 while its alpha drops to 0, both in about half a second.
					StartCoroutine(ScaleHexUp(transparentHex1));
					StartCoroutine (FadeHexOut (transparentHex1));
					// Negative z is the clockwise turn in Unity's 2D view. Each tap turns the tile
					// 60 degrees, one sixth of a full turn.
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle2")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex2));
					StartCoroutine (FadeHexOut (transparentHex2));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle3")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex3));
					StartCoroutine (FadeHexOut (transparentHex3));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle4")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 236f, 162f, 255f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex4));
					StartCoroutine (FadeHexOut (transparentHex4));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle5")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex5));
					StartCoroutine (FadeHexOut (transparentHex5));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle6")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex6));
					StartCoroutine (FadeHexOut (transparentHex6));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle7")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex7));
					StartCoroutine (FadeHexOut (transparentHex7));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle8")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex8));
					StartCoroutine (FadeHexOut (transparentHex8));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle9")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 102f, 102f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex9));
					StartCoroutine (FadeHexOut (transparentHex9));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle10")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 19f, 255f, 0f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex10));
					StartCoroutine (FadeHexOut (transparentHex10));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle11")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 209f, 255f, 0f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex11));
					StartCoroutine (FadeHexOut (transparentHex11));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle12")
				{
					currentMoves = currentMoves - 1;
					currentMovesText.text = currentMoves.ToString ();
					if (DataScript.data.levelSelected == 31) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					} 
					if (DataScript.data.levelSelected == 32) {
						StartCoroutine (ChangeHexColor (hit.transform.gameObject, 255f, 206f, 0f));
					} 
					StartCoroutine(ScaleHexUp(transparentHex12));
					StartCoroutine (FadeHexOut (transparentHex12));
					if (rotateRight == true) {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * -(60), 1));
					} else {
						StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0,0,1) * (60), 1));
					}
				}

			}

			// Any trigger manager reporting a loss ends the round. The gameOver check means a
			// later signal cannot replace an outcome already recorded.
			if (tm.gameLose||tm2.gameLose||tmWhite1.gameLose||tmWhite2.gameLose) {
				if (gameOver == false) {
					gameOver = true;
					gameLost = true;
				}
			}

			// A loss reported by either hit manager is handled the same way as one from the
			// trigger managers.
			if (hm.ball1Lose||hm2.ball2Lose) {
				if (gameOver == false) {
					gameOver = true;
					gameLost = true;
				}
			}

			// Both balls must report a win. If one ball reaches home and the other has not, the
			// round goes on.
			if (hm.ball1Win && hm2.ball2Win) {
				if (gameOver == false) {
					gameOver = true;
					gameWon = true;
					Debug.Log ("Made it Here Won!!!");
				}
			}

			// With no moves left, input stops. The 1 second in targetTime counts down only on
			// frames where both balls have near-zero speed. It starts again whenever a ball moves,
			// so the still time is unbroken. A loss is declared only if a ball is
			// still not home when the count runs out.
			if (currentMoves == 0) { 
				canTap = false;
				// Only the two coloured balls are tested. Their speed must be within
				// Mathf.Approximately's tiny tolerance of zero, and no tile may be turning.
				if (Mathf.Approximately (bodyBall1.velocity.magnitude, 0f) &&
				    Mathf.Approximately (bodyBall2.velocity.magnitude, 0f) && !rotating) {
					targetTime -= Time.deltaTime;
					if (targetTime <= 0.0f && gameOver == false) {
						// Reached only after 1 second of unbroken stillness. For example, a ball
						// still rolling at 0.8 seconds resets targetTime to 1.0, and the count
						// starts over.
						if (hm.ball1Win == false || hm2.ball2Win == false) {
							gameOver = true;
							gameLost = true;
						}
					}
				} else {
					targetTime = 1.0f;
				}

			}
	
			// A loss turns off taps, collapses the board through EnableGravity and then lets
			// FadeLose reload the same level.
			if (gameLost) {
				gameLost = false;
				canTap = false;
				StartCoroutine (EnableGravity ());
				StartCoroutine (FadeLose());
			}

			if (gameWon) {
				gameWon = false;
				canTap = false;
				gameWinSound.Play ();
				// The level is unlocked before Save, so the saved data already contains it.
				if (DataScript.data.levelSelected == 31) {
					DataScript.data.level32Unlocked = true;
				}
				if (DataScript.data.levelSelected == 32) {
					DataScript.data.level33Unlocked = true;
				}
				saveLoad.Save ();
				// Three effects run together: a 3-second hex shake, the delayed win text with the
				// forward button, and the rotate-direction button fading out.
				StartCoroutine (TurnShakeOn ());
				StartCoroutine (FadeWin ());
				StartCoroutine (FadeButtonOut ());
			}	


		}	
		// Placed outside the pause check so a shake that has started keeps running even if the
		// player pauses.
		if (shakeOn) {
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
			// One random offset is used for all twelve hexes, so the board shakes as one piece.
			// insideUnitCircle times 0.1 keeps each offset within 0.1 units of the origin.
			Vector2 ShakePos = Random.insideUnitCircle * shakePower;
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
		}
	}

	/// <summary>
	/// Records the hexes' current positions first, so Update and ShakeCameraOff have a resting spot
	/// to return to. Despite its name, it moves the hexes and not the camera.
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
		shakeOn = true;
		shakePower = sPower;
	}
	/// <summary>
	/// Clears the flag first so Update does not move the hexes again, then puts each hex back on
	/// its recorded origin.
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
	}

	/// <summary>
	/// The shake lasts 3 seconds at power 0.1. ShakeCameraOff then leaves the hexes exactly where
	/// ShakeCameraOn found them.
	/// </summary>
	IEnumerator TurnShakeOn()
	{
		ShakeCameraOn(.1f);
		yield return new WaitForSeconds(3f);
		ShakeCameraOff();
	}

	/// <summary>
	/// Taps are blocked and rotating is set for the whole turn. The target angle is the tile's
	/// current Euler angles plus byAngles, so each turn starts from wherever the last one ended.
	/// </summary>
	IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime) {
		softSlide.Play ();
		canTap = false;
		rotating = true;
		var fromAngle = rotateHex.transform.rotation;
		var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
		// t rises by deltaTime/inTime each frame. With inTime 1 at 60 fps, that is about 60 steps
		// of roughly 0.0167. The loop ends before t reaches 1, which is why the rotation is then
		// set to toAngle exactly.
		for(var t = 0f; t < 1; t += Time.deltaTime/inTime) {
			rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
			yield return null;
		}
		rotateHex.transform.rotation = toAngle;
		// Taps come back only if the round is still running and moves remain. After the last move,
		// canTap stays false.
		canTap = !gameOver && currentMoves > 0;
		rotating = false;
	}

	/// <summary>
	/// Flashes the hex's first child sprite white for 0.25 seconds, then sets the level colour.
	/// The second argument fills green and the third fills blue.
	/// For example, 19, 255, 0 gives a colour with green at full and no blue. The values are on a 0
	/// to 255 scale and are divided to Unity's 0 to 1 range.
	/// </summary>
	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b){
		// Colours the tile's first child, not the tile itself, so each rotate circle needs a child
		// with a SpriteRenderer.
		var playPieceChild = colorHex.transform.GetChild (0).gameObject;
		sprite = playPieceChild.GetComponent<SpriteRenderer>();
		sprite.color = new Color (1f, 1f, 1f);
		yield return new WaitForSeconds(0.25f);
		// Each channel is divided by 255. For example, 209 becomes about 0.82 and 102 becomes 0.4.
		sprite.color = new Color (r / 255f, g / 255f, b / 255f);
	}

	/// <summary>
	/// Wired to the direction button. It flips rotateRight and swaps the button's sprite so the
	/// icon matches the direction of the next turn.
	/// </summary>
	public void ChangeRotateDirection() {
		click.Play ();
		if (rotateRight == true) {
			rotateRight = false;
			rotateDirectionButton.GetComponent<Image>().sprite = counterClockwiseImage;
		} else {
			rotateRight = true;
			rotateDirectionButton.GetComponent<Image>().sprite = clockwiseImage;
		}
	}

	/// <summary>
	/// The same button pauses and resumes. Pausing fades the quit and replay buttons in; resuming
	/// fades them out and hides them.
	/// </summary>
	public void TapPauseButton(){
		click.Play ();
		if (pauseButtonTapped == false) {
			pauseButtonTapped = true;
			StartCoroutine (FadeQuitReplayButtonIn ());
		} else {
			pauseButtonTapped = false;
			StartCoroutine (FadeQuitReplayButtonOut ());
		}
	}

	/// <summary>
	/// The board collapses while the canvas fades. LoadNextSceneCoroutine's 4-second wait gives the
	/// pieces time to fall before the menu loads.
	/// </summary>
	public void TapQuitButton() {
		click.Play ();
		StartCoroutine (EnableGravity ());
		loadSceneString = "MainMenu";
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Reloads the current level's scene. For any level other than 31 or 32, loadSceneString keeps
	/// its previous value.
	/// </summary>
	public void TapReplayButton() {
		click.Play ();
		StartCoroutine (EnableGravity ());
		if (DataScript.data.levelSelected == 31) {
			loadSceneString = "GameScene31";
		}
		if (DataScript.data.levelSelected == 32) {
			loadSceneString = "GameScene32";
		}
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// The level 32 check must come before the level 31 check. Otherwise level 31 would be set to
	/// 32 and then match the next check, jumping straight to scene 33.
	/// </summary>
	public void TapForwardButton() {
		if (forwardTapped) {
			return;
		}
		forwardTapped = true;
		click.Play ();
		StartCoroutine (EnableGravity ());
		if (DataScript.data.levelSelected == 32) {
			loadSceneString = "GameScene33";
			DataScript.data.levelSelected = 33;
		}
		if (DataScript.data.levelSelected == 31) {
			loadSceneString = "GameScene32";
			DataScript.data.levelSelected = 32;
		}
		// Saves after levelSelected changes, so the next scene's Start loads the new level number.
		saveLoad.Save ();
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// currentTime grows by four times deltaTime and is divided by 2 for the lerp, so the growth to
	/// scale 5 takes about 0.5 seconds. The hex then holds for 0.25 seconds and is set to scale
	/// 0.25, ready for the next tap.
	/// </summary>
	IEnumerator ScaleHexUp(GameObject transparentHex) {
		var originalScale = transparentHex.transform.localScale;
		Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1.0f);

		float currentTime = 0.0f;
		do
		{
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
			currentTime += Time.deltaTime * 4;
			yield return null;
		}
		while (currentTime <= 2);
		transparentHex.transform.localScale = destinationScale;
		yield return new WaitForSeconds(0.25f);
		transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1.0f);
	}

	/// <summary>
	/// Alpha falls 2 per second, so a full fade takes about 0.5 seconds. Alpha is set back to 1
	/// before the hex is hidden, so the next tap starts fully visible.
	/// </summary>
	IEnumerator FadeHexOut(GameObject transparentHex){
		transparentHex.SetActive(true);
		transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
		Color color = transparentSprite.material.color;
		color.a = 1f;
		transparentSprite.material.color = color;

		while (color.a > 0.0f)
		{
			color.a -= 2f * Time.deltaTime;
			transparentSprite.material.color = color;
			yield return null;
		}
		color.a = 1f;
		transparentSprite.material.color = color;
		transparentHex.SetActive(false);		
	}

	/// <summary>
	/// Timeline after a win: 2 seconds, then the win text fades in over 2 seconds; the pause button
	/// then fades out while the forward button fades in; 2 seconds later the pause button is
	/// hidden.
	/// </summary>
	IEnumerator FadeWin(){
		yield return new WaitForSeconds(2.0f);
		greatJobObject.SetActive (true);
		// Setting alpha to 0.01 first makes CrossFadeAlpha fade up from near-invisible rather than
		// from the text's current alpha.
		greatJobText.canvasRenderer.SetAlpha(.01f);
		greatJobText.CrossFadeAlpha (1.0f, 2.0f, false);
		yield return new WaitForSeconds(2.0f);
		pauseButtonImage.CrossFadeAlpha (0.0f, 1.0f, false);
		forwardButton.SetActive (true);
		forwardButtonImage.canvasRenderer.SetAlpha(.01f);
		forwardButtonImage.CrossFadeAlpha (1.0f, 1.0f, false);
		yield return new WaitForSeconds(2.0f);
		pauseButton.SetActive (false);
	}

	/// <summary>
	/// Timeline after a loss: the direction button fades, 3 seconds pass, the retry text fades in,
	/// 2 more seconds pass, and the canvas fades out at 5 per second. The same level's scene then
	/// loads.
	/// </summary>
	IEnumerator FadeLose(){
		rotateDirectionButtonImage.CrossFadeAlpha (0.0f, 1.0f, false);
		yield return new WaitForSeconds(3.0f);
		tryAgainObject.SetActive (true);
		tryAgainText.canvasRenderer.SetAlpha(.01f);
		tryAgainText.CrossFadeAlpha (1.0f, 2.0f, false);
		yield return new WaitForSeconds(2.0f);
		while (canvasGroup.alpha > 0f)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		// Both checks reload the level that was just played. For any other level, the scene name
		// keeps its earlier value, "MainMenu" unless a button has changed it.
		if (DataScript.data.levelSelected == 32) {
			loadSceneString = "GameScene32";
		}
		if (DataScript.data.levelSelected == 31) {
			loadSceneString = "GameScene31";
		}

			SceneManager.LoadScene (loadSceneString);
		
	}

	/// <summary>
	/// The half-second delay lets the win sound and shake start before the direction button begins
	/// its 2-second fade.
	/// </summary>
	IEnumerator FadeButtonOut(){
		yield return new WaitForSeconds(0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha (0.0f, 2.0f, false);
	}

	/// <summary>
	/// Quit appears first and replay 0.25 seconds later, each fading up from 0.01 over 0.5 seconds.
	/// </summary>
	IEnumerator FadeQuitReplayButtonIn(){
		quitButton.SetActive (true);
		quitButtonImage.canvasRenderer.SetAlpha(.01f);
		quitButtonImage.CrossFadeAlpha (1.0f, 0.5f, false);
		yield return new WaitForSeconds(0.25f);
		replayButton.SetActive (true);
		replayButtonImage.canvasRenderer.SetAlpha(.01f);
		replayButtonImage.CrossFadeAlpha (1.0f, 0.5f, false);

	}
	/// <summary>
	/// Fades out in the reverse order to FadeQuitReplayButtonIn. Both buttons are hidden only after
	/// the fades have had time to finish.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut(){
		replayButtonImage.CrossFadeAlpha (0.0f, 0.5f, false);
		yield return new WaitForSeconds(0.25f);
		quitButtonImage.CrossFadeAlpha (0.0f, 0.5f, false);
		yield return new WaitForSeconds(0.5f);
		replayButton.SetActive (false);
		quitButton.SetActive (false);
	}

	/// <summary>
	/// Makes the pieces dynamic in waves 0.2 seconds apart, so under the gravity from TurnOnGravity
	/// they fall in a cascade: bases with hexes 2 and 4 first, then hexes 5 to 12, then hex 3, then
	/// hex 1, and the start pieces last, about 0.8 seconds in.
	/// </summary>
	IEnumerator EnableGravity(){
		loseSlide.Play ();
		bodyBase1.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2.bodyType = RigidbodyType2D.Dynamic;
		bodyBase1Home.bodyType = RigidbodyType2D.Dynamic;
		bodyBase2Home.bodyType = RigidbodyType2D.Dynamic;
		bodyHex2.bodyType = RigidbodyType2D.Dynamic;
		bodyHex4.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds(0.2f);
		bodyHex5.bodyType = RigidbodyType2D.Dynamic;
		bodyHex6.bodyType = RigidbodyType2D.Dynamic;
		bodyHex7.bodyType = RigidbodyType2D.Dynamic;
		bodyHex8.bodyType = RigidbodyType2D.Dynamic;
		bodyHex9.bodyType = RigidbodyType2D.Dynamic;
		bodyHex10.bodyType = RigidbodyType2D.Dynamic;
		bodyHex11.bodyType = RigidbodyType2D.Dynamic;
		bodyHex12.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds(0.2f);
		bodyHex3.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds(0.2f);
		bodyHex1.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds(0.2f);
		bodyStart1.bodyType = RigidbodyType2D.Dynamic;
		bodyStart2.bodyType = RigidbodyType2D.Dynamic;	
	}


	/// <summary>
	/// Keeps the UI hidden for the same 4 seconds the balls stay hidden. Alpha then rises 0.5 per
	/// second, taking about 2 seconds to reach 1.
	/// </summary>
	IEnumerator FadeInCanvas()
	{
		canvasGroup.alpha = 0;
		yield return new WaitForSeconds(4f);
		while (canvasGroup.alpha < 1f)
		{
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}
	}

	/// <summary>
	/// Fades the canvas at 5 per second, about 0.2 seconds. It then waits 4 seconds so the collapse
	/// started by EnableGravity can play out before loadSceneString loads.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while (canvasGroup.alpha > 0f)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		yield return new WaitForSeconds(4f);

		SceneManager.LoadScene(loadSceneString);
	}
}
