/*
 * Runs one timed rotate-the-hex puzzle level. The player taps any of twelve circles to turn it 60
 * degrees while a ball moves under physics. Start loads save data, slides the pieces into place
 * for levels 13 to 15 and sets the countdown. TurnOnGravity then shows the ball, turns gravity on,
 * locks the pieces and opens input and the timer. Each frame, Update handles taps, counts down and
 * checks the gameLose flag on tm and the ball1Win flag on hm. On a win it unlocks the next level,
 * saves, shakes the hexes and shows the forward button. On a loss it drops the pieces and reloads
 * the same scene. The flags canTap, rotating, gameOver, startTimer and pauseButtonTapped are the
 * state shared between Update and the coroutines.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class RotateHex12Tiles1BallTimed : MonoBehaviour
{

	/// <summary>
	/// Set to alpha 0 by FadeInCanvas at start and faded back to 0 before every scene load, by
	/// LoadNextSceneCoroutine or by FadeLose.
	/// </summary>
	public CanvasGroup canvasGroup;
	public Camera mainCamera;
	/// <summary>
	/// Taken from mainCamera in Start, not assigned in the Inspector. Save is called after a win
	/// has set its unlock flag and again when the forward button changes the selected level.
	/// </summary>
	SaveLoad saveLoad;

	/// <summary>
	/// Polled every unpaused frame; once its gameLose flag is true, the game ends as a loss unless
	/// a win was already latched.
	/// </summary>
	public TriggerManager tm;
	/// <summary>
	/// Its ball1Win flag ends the game as a win. It also stops the time-up loss from firing while
	/// the flag is set.
	/// </summary>
	public HitManager hm;

	/// <summary>
	/// These two sprites are swapped onto the direction button by ChangeRotateDirection to show the
	/// current value of rotateRight.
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

	//pause button
	public GameObject pauseButton;
	public Image pauseButtonImage;

	//replay and quit buttons
	public GameObject replayButton;
	public Image replayButtonImage;

	public GameObject quitButton;
	public Image quitButtonImage;

	/// <summary>
	/// Overlay for circle N, hidden in Start. When RotateCircleN is tapped it is shown, scaled up
	/// and faded out at the same time, then hidden again.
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
	/// Reassigned by every ChangeHexColor call to the tapped circle's first child renderer.
	/// </summary>
	SpriteRenderer sprite;
	SpriteRenderer transparentSprite;

	/// <summary>
	/// Master gate for taps. It stays false until TurnOnGravity finishes, is cleared during each
	/// rotation and at time-up or game end, and is restored only by RotateCircle.
	/// </summary>
	bool canTap = false;
	/// <summary>
	/// True while a RotateCircle coroutine runs. The time-up loss does not count down while it is
	/// set.
	/// </summary>
	bool rotating;
	/// <summary>
	/// Latched once per scene. Whichever of win or loss sets it first decides the outcome, and
	/// later signals are ignored.
	/// </summary>
	bool gameOver = false;
	/// <summary>
	/// gameLost and gameWon are one-shot triggers. Update clears each one in the same frame it
	/// handles it, so the end-of-game actions run a single time.
	/// </summary>
	bool gameLost = false;
	bool gameWon = false;

	//rotate circles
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

	//balls
	public GameObject ball1;
	/// <summary>
	/// Only its velocity is read, by the time-up stillness check in Update.
	/// </summary>
	Rigidbody2D bodyBall1;

	//hexes
	public GameObject start1;
	/// <summary>
	/// Each piece body is switched to Kinematic by TurnOnGravity so it holds still under gravity.
	/// EnableGravity switches it back to Dynamic so it falls at game end or on leaving.
	/// </summary>
	Rigidbody2D bodyStart1;
	public GameObject base1;
	Rigidbody2D bodyBase1;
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

	//shake

	bool shakeOn = false;
	float shakePower = 0f;
	/// <summary>
	/// Snapshot taken in ShakeCameraOn. Each shaking frame first resets to these positions before
	/// adding a new offset, so the jitter never drifts away from the snapshot.
	/// </summary>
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

	//audio
	public AudioSource click;
	public AudioSource gameWinSound;
	public AudioSource softSlide;
	public AudioSource hexSet;
	public AudioSource loseSlide;

	/// <summary>
	/// True rotates by -60 degrees about z, false by +60. It is toggled by ChangeRotateDirection
	/// and read at each tap.
	/// </summary>
	bool rotateRight = true;
	/// <summary>
	/// While true, Update skips taps, the countdown and all win or loss checks. Time.timeScale is
	/// not touched, so physics and running coroutines continue.
	/// </summary>
	bool pauseButtonTapped = false;
	/// <summary>
	/// Lets TapForwardButton act only once, so repeated taps cannot advance the level twice or
	/// start a second load.
	/// </summary>
	bool forwardTapped = false;

	//Timer
	float currentTime;
	public Text countdownText;
	bool startTimer = false;

	//scene manager
	string loadSceneString = "MainMenu";

	/// <summary>
	/// Seconds of stillness still needed after time runs out before the loss fires. Any ball
	/// movement or running rotation resets it to 1.
	/// </summary>
	float targetTime = 1.0f;

	/// <summary>
	/// Defaults to 60 s. Only levels 13, 14 and 15 replace it in Start.
	/// </summary>
	float startingTime = 60f;


	void Start()
	{
		//get savedata from saveload script
		saveLoad = mainCamera.GetComponent<SaveLoad>();
		// Called before any of the level branches below read DataScript.data.levelSelected.
		saveLoad.Load();

		//canvas group (fade in)
		StartCoroutine(FadeInCanvas());

		//initial gravity
		Physics2D.gravity = new Vector2(0, 0);
		// Physics2D.gravity is global, so the zero gravity set just above holds until
		// TurnOnGravity restores it 5 s later. That is after the longest intro slide, which takes
		// 3 s.
		StartCoroutine(TurnOnGravity());
		canTap = false;

		//store objects
		bodyBall1 = ball1.GetComponent<Rigidbody2D>();

		// Bodies are cached once here so TurnOnGravity and EnableGravity can switch their types
		// without repeated lookups.
		bodyStart1 = start1.GetComponent<Rigidbody2D>();
		bodyBase1 = base1.GetComponent<Rigidbody2D>();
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

		//setActive objects
		ball1.SetActive(false);
		// All end-of-game and pause-menu UI starts hidden. FadeWin, FadeLose and the pause
		// coroutines reveal it later.
		forwardButton.SetActive(false);
		greatJobObject.SetActive(false);
		tryAgainObject.SetActive(false);
		replayButton.SetActive(false);
		quitButton.SetActive(false);
		// Overlays start hidden. FadeHexOut activates one only for the length of its fade.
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

		//level specific
		if (DataScript.data.levelSelected == 13)
		{
			// Level 13 gives 15 s. Each piece slides from its scene position to a fixed target.
			// Durations run from 2 s for base1 down the list to 3 s for start1, so the bottom
			// lands first and the top last, each with a hexSet sound.
			startingTime = 15f;
			StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 12.35f, 0), 3f));
			StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0, 9.25f, -1), 2.8f));
			StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(-4, 6.89f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(4, 6.89f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-8, 4.63f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(0, 4.63f, -1), 2.5f));
			StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(8, 4.63f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(-4, 2.27f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(4, 2.27f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
			StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(-4, -2.34f, -1), 2.2f));
			StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(4, -2.34f, -1), 2.15f));
			StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0, -4.69f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(base1, new Vector3(0, -8.02f, 0), 2f));
		}

		if (DataScript.data.levelSelected == 14)
		{
			// Level 14 uses the same layout and timings as level 13 but gives 20 s.
			startingTime = 20f;
			StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 12.35f, 0), 3f));
			StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0, 9.25f, -1), 2.8f));
			StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(-4, 6.89f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(4, 6.89f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-8, 4.63f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(0, 4.63f, -1), 2.5f));
			StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(8, 4.63f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(-4, 2.27f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(4, 2.27f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
			StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(-4, -2.34f, -1), 2.2f));
			StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(4, -2.34f, -1), 2.15f));
			StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0, -4.69f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(base1, new Vector3(0, -8.02f, 0), 2f));
		}

		if (DataScript.data.levelSelected == 15)
		{
			// Level 15 uses the same layout again with only 6 s.
			startingTime = 6f;
			StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 12.35f, 0), 3f));
			StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0, 9.25f, -1), 2.8f));
			StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(-4, 6.89f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(4, 6.89f, -1), 2.7f));
			StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-8, 4.63f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(0, 4.63f, -1), 2.5f));
			StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(8, 4.63f, -1), 2.6f));
			StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(-4, 2.27f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(4, 2.27f, -1), 2.4f));
			StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
			StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(-4, -2.34f, -1), 2.2f));
			StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(4, -2.34f, -1), 2.15f));
			StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0, -4.69f, -1), 2.1f));
			StartCoroutine(MoveOverSeconds(base1, new Vector3(0, -8.02f, 0), 2f));
		}


		//timer
		currentTime = startingTime;

		// Splits the start time for display. For example, 15 gives minutes 0 and seconds 15, and
		// 75 gives minutes 1 and seconds 15.
		int minutes = Mathf.FloorToInt(currentTime / 60);
		int seconds = Mathf.FloorToInt(currentTime - minutes * 60);

		// Under a minute only seconds show, so 15 shows "15". From 1 to 9 minutes the minute is
		// unpadded, so 75 shows "1 : 15". Ten minutes or more pads both parts.
		if (minutes < 1)
		{
			countdownText.text = string.Format("{0:00}", seconds);
		}
		else if (minutes >= 1 && minutes < 10)
		{
			countdownText.text = string.Format("{0:0} : {1:00}", minutes, seconds);
		}
		else
		{
			countdownText.text = string.Format("{0:00} : {1:00}", minutes, seconds);
		}
	}
	/// <summary>
	/// Moves a piece by linear interpolation over the given seconds. For example, with 2 s the
	/// piece is halfway at 1 s elapsed. The final assignment snaps it exactly onto the end point,
	/// and hexSet then plays once per call. If seconds is 0 or less, the loop is skipped and it
	/// snaps at once.
	/// </summary>
	IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0;
		Vector3 startingPos = objectToMove.transform.position;
		while (elapsedTime < seconds)
		{
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			// Resumes after the current frame renders, so elapsedTime grows by one deltaTime per
			// frame.
			yield return new WaitForEndOfFrame();
		}
		objectToMove.transform.position = end;
		hexSet.Play();
	}

	/// <summary>
	/// Runs the start sequence. It shows the ball at 4 s, turns on gravity at 5 s, locks every
	/// piece, then opens taps and the timer in the same frame.
	/// </summary>
	IEnumerator TurnOnGravity()
	{
		yield return new WaitForSeconds(4f);
		ball1.SetActive(true);
		yield return new WaitForSeconds(1f);
		Physics2D.gravity = new Vector2(0, -9.8f);
		// Kinematic bodies are not moved by gravity, so the pieces stay where the intro left them.
		// Only the ball, whose body type is not changed here, falls.
		bodyStart1.bodyType = RigidbodyType2D.Kinematic;
		bodyBase1.bodyType = RigidbodyType2D.Kinematic;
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
		// Input and countdown begin together, so the player gets the full startingTime from the
		// moment taps work.
		canTap = true;
		startTimer = true;
	}

	void Update()
	{
		// Everything game-related sits inside this gate. Only the shake block below runs while
		// paused.
		if (!pauseButtonTapped)
		{
			//tap
			if (canTap && Input.GetMouseButtonDown(0))
			{
				// Casts from Camera.main through the tap point. GetRayIntersection returns the
				// first 2D collider on the ray, and hit.collider is null on a miss, which each
				// name check below guards against.
				Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit2D hit = Physics2D.GetRayIntersection(camRay, Mathf.Infinity);
				// Circles are identified by exact collider name. "RotateCircle1" does not match
				// "RotateCircle10", and a renamed scene object simply stops responding.
				if (hit.collider != null && hit.collider.name == "RotateCircle1"){
					// Circle 1 gets the same color in all three levels. Each branch flashes white
					// first, then sets the color.
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f)); //green
					}
					if (DataScript.data.levelSelected == 14)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f)); //green
					}
					if (DataScript.data.levelSelected == 15)
					{
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f)); //green
					}
					// The overlay pulse for this circle runs alongside the rotation and takes
					// about 0.75 s in all.
					StartCoroutine(ScaleHexUp(transparentHex1));
					StartCoroutine(FadeHexOut(transparentHex1));
					// Both directions take 1 s for one sixth of a turn. The same pattern repeats
					// in every circle branch below.
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle2")
				{
					// From this circle on, the colors can differ per level. Here level 15 uses a
					// different color from levels 13 and 14.
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f)); //purple
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f)); //purple
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f)); //yellow
					}
					StartCoroutine(ScaleHexUp(transparentHex2));
					StartCoroutine(FadeHexOut(transparentHex2));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle3"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f)); //purple
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f)); //purple
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f)); //yellow-green
					}
					StartCoroutine(ScaleHexUp(transparentHex3));
					StartCoroutine(FadeHexOut(transparentHex3));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle4"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f)); //yellow-green
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f)); //yellow-green
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123f, 255f, 255f)); //blue
					}
					StartCoroutine(ScaleHexUp(transparentHex4));
					StartCoroutine(FadeHexOut(transparentHex4));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle5"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f)); //purple
					}
					if (DataScript.data.levelSelected == 14) {
						// Circle 5 uses a different color in each of the three levels.
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 84f, 45f, 45f)); //brown
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f)); //green
					}
					StartCoroutine(ScaleHexUp(transparentHex5));
					StartCoroutine(FadeHexOut(transparentHex5));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle6"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f)); //yellow
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f)); //yellow
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123f, 255f, 255f)); //blue
					}
					StartCoroutine(ScaleHexUp(transparentHex6));
					StartCoroutine(FadeHexOut(transparentHex6));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}
				if (hit.collider != null && hit.collider.name == "RotateCircle7"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f)); //yellow-green
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123f, 255f, 255f)); //blue
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f)); //yellow-green
					}
					StartCoroutine(ScaleHexUp(transparentHex7));
					StartCoroutine(FadeHexOut(transparentHex7));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle8"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f)); //yellow
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123f, 255f, 255f)); //blue
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f)); //yellow
					}
					StartCoroutine(ScaleHexUp(transparentHex8));
					StartCoroutine(FadeHexOut(transparentHex8));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle9"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f)); //green
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f)); //purple
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f)); //green
					}
					StartCoroutine(ScaleHexUp(transparentHex9));
					StartCoroutine(FadeHexOut(transparentHex9));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				// Circle 10 shares one color across all three levels, as do circles 11 and 12
				// below.
				if (hit.collider != null && hit.collider.name == "RotateCircle10"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f)); //yellow-green
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f)); //yellow-green
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f)); //yellow-green
					}
					StartCoroutine(ScaleHexUp(transparentHex10));
					StartCoroutine(FadeHexOut(transparentHex10));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle11"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f)); //yellow
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f)); //yellow
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f)); //yellow
					}
					StartCoroutine(ScaleHexUp(transparentHex11));
					StartCoroutine(FadeHexOut(transparentHex11));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}

				if (hit.collider != null && hit.collider.name == "RotateCircle12"){
					if (DataScript.data.levelSelected == 13) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f)); //green
					}
					if (DataScript.data.levelSelected == 14) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f)); //green
					}
					if (DataScript.data.levelSelected == 15) {
						StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f)); //green
					}
					StartCoroutine(ScaleHexUp(transparentHex12));
					StartCoroutine(FadeHexOut(transparentHex12));
					if (rotateRight)
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * -60f, 1f));
					}
					else
					{
						StartCoroutine(RotateCircle(hit.transform.gameObject, Vector3.forward * 60f, 1f));
					}
				}
			}

			//timer
			if (startTimer)
			{
				// Pausing freezes the countdown because this block is skipped, although physics
				// keeps running.
				currentTime -= 1 * Time.deltaTime;

				if (currentTime <= 0)
				{
					currentTime = 0;
					// Stops new taps. A rotation already in progress finishes, and RotateCircle
					// then keeps canTap false because currentTime is 0.
					canTap = false;

					// When time is up, the loss waits until the ball's speed is about zero for
					// targetTime (1 s) in a row. A ball still falling toward the goal can therefore
					// still win. The wait starts again whenever the ball moves.
					if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0) && !rotating)
					{
						// Approximately allows only a tiny tolerance around zero. At 60 frames per
						// second the loss needs about 60 consecutive still frames with no rotation
						// running.
						targetTime -= Time.deltaTime;

						// The ball1Win check stops a ball that has already scored from also
						// triggering the loss. The gameOver check makes the loss latch only once.
						if (targetTime <= 0 && gameOver == false && hm.ball1Win == false)
						{
							gameOver = true;
							gameLost = true;
						}
					}
					else
					{
						targetTime = 1.0f;
					}
				}

				// Same display rule as in Start. Seconds are floored, so 5.7 s left shows "05",
				// and time-up shows "00".
				int minutes = Mathf.FloorToInt(currentTime / 60);
				int seconds = Mathf.FloorToInt(currentTime - minutes * 60);

				if (minutes < 1)
				{
					countdownText.text = string.Format("{0:00}", seconds);
				}
				else if (minutes >= 1 && minutes < 10)
				{
					countdownText.text = string.Format("{0:0} : {1:00}", minutes, seconds);
				}
				else
				{
					countdownText.text = string.Format("{0:00} : {1:00}", minutes, seconds);
				}
			}

			//game actions
			if (tm.gameLose && gameOver == false)
			{
				// The loss check runs before the win check. If both flags turn true in the same
				// frame, the loss latches gameOver first and the win is ignored.
				gameOver = true;
				gameLost = true;
			}

			if (hm.ball1Win && gameOver == false)
			{
				gameOver = true;
				gameWon = true;
			}

			if (gameLost)
			{
				// The trigger is cleared first so this block runs once. The pieces then drop while
				// FadeLose shows the message and reloads the level.
				gameLost = false;
				canTap = false;
				startTimer = false;
				StartCoroutine(EnableGravity());
				StartCoroutine(FadeLose());
			}

			if (gameWon)
			{
				// Cleared immediately so the unlock, save and effects below run only once.
				gameWon = false;
				canTap = false;
                startTimer = false;
                gameWinSound.Play();
				// Each level unlocks exactly the next one. The levelSelected value itself does not
				// change until the forward button is tapped.
				if (DataScript.data.levelSelected == 13)
				{
					DataScript.data.level14Unlocked = true;
				}
				if (DataScript.data.levelSelected == 14)
				{
					DataScript.data.level15Unlocked = true;
				}
				if (DataScript.data.levelSelected == 15)
				{
					DataScript.data.level16Unlocked = true;
				}
				// Saved right after the unlock so the new flag persists even if the player quits
				// instead of going forward.
				saveLoad.Save();
				// Shake, message fade and direction-button fade run in parallel. The shake stops
				// after 3 s, and the forward button appears at 4 s.
				StartCoroutine(TurnShakeOn());
                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
			}
		}

		//shake
		if (shakeOn)
		{
			// Every shaking frame resets all twelve hexes to their snapshot before adding one
			// shared offset, so the grid moves as one and never accumulates drift.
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
			// A random point within a circle of radius shakePower. With 0.1 from TurnShakeOn, each
			// hex moves at most 0.1 units in x and y, while z stays the same.
			Vector2 t = Random.insideUnitCircle * shakePower;
			hex1.transform.position = new Vector3(hex1.transform.position.x + t.x, hex1.transform.position.y + t.y, hex1.transform.position.z);
			hex2.transform.position = new Vector3(hex2.transform.position.x + t.x, hex2.transform.position.y + t.y, hex2.transform.position.z);
			hex3.transform.position = new Vector3(hex3.transform.position.x + t.x, hex3.transform.position.y + t.y, hex3.transform.position.z);
			hex4.transform.position = new Vector3(hex4.transform.position.x + t.x, hex4.transform.position.y + t.y, hex4.transform.position.z);
			hex5.transform.position = new Vector3(hex5.transform.position.x + t.x, hex5.transform.position.y + t.y, hex5.transform.position.z);
			hex6.transform.position = new Vector3(hex6.transform.position.x + t.x, hex6.transform.position.y + t.y, hex6.transform.position.z);
			hex7.transform.position = new Vector3(hex7.transform.position.x + t.x, hex7.transform.position.y + t.y, hex7.transform.position.z);
			hex8.transform.position = new Vector3(hex8.transform.position.x + t.x, hex8.transform.position.y + t.y, hex8.transform.position.z);
			hex9.transform.position = new Vector3(hex9.transform.position.x + t.x, hex9.transform.position.y + t.y, hex9.transform.position.z);
			hex10.transform.position = new Vector3(hex10.transform.position.x + t.x, hex10.transform.position.y + t.y, hex10.transform.position.z);
			hex11.transform.position = new Vector3(hex11.transform.position.x + t.x, hex11.transform.position.y + t.y, hex11.transform.position.z);
			hex12.transform.position = new Vector3(hex12.transform.position.x + t.x, hex12.transform.position.y + t.y, hex12.transform.position.z);
		}
	}

	//shake code
	public void ShakeCameraOn(float sPower)
	{
		// Snapshots the twelve hex positions that Update shakes around. The camera itself is not
		// moved by this code.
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

	public void ShakeCameraOff()
	{
		// Restores the snapshot after turning shaking off, so the hexes end exactly where they
		// were before.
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
	/// Shakes the hexes at strength 0.1 for 3 s, then puts them back.
	/// </summary>
	IEnumerator TurnShakeOn()
	{
		ShakeCameraOn(0.1f);
		yield return new WaitForSeconds(3f);
		ShakeCameraOff();
	}

	/// <summary>
	/// Turns a circle by byAngles over inTime seconds, with t stepping by deltaTime/inTime per
	/// frame. For example, a circle at z 0 with -60 targets z -60, that is 300, and gets there in
	/// about 1 s. The final assignment snaps exactly onto the target so repeated turns do not
	/// drift.
	/// </summary>
	IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
	{
		softSlide.Play();
		// Blocks further taps until this rotation ends, so a circle cannot start a second turn
		// mid-motion.
		canTap = false;
		rotating = true;
		var fromAngle = rotateHex.transform.rotation;
		// The target is built from the current Euler angles, so each tap turns 60 degrees more
		// from wherever the circle now sits.
		var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
		for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
		{
			rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
			yield return null;
		}
		rotateHex.transform.rotation = toAngle;
		// Taps come back only if the game is still running and time remains. For example, if time
		// hits 0 mid-turn, taps stay off.
		canTap = !gameOver && currentTime > 0;
		rotating = false;
	}

	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
	{
		// The tapped circle must have at least one child. Child 0 is the piece that gets
		// recolored.
		GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
		sprite = playPieceChild.GetComponent<SpriteRenderer>();
		sprite.color = new Color(1, 1, 1);
		yield return new WaitForSeconds(0.25f);
		// Inputs are on a 0 to 255 scale. For example, 236, 162, 255 becomes about 0.925, 0.635,
		// 1.0 in Unity's 0 to 1 color.
		sprite.color = new Color(r / 255, g / 255, b / 255);
	}

	/// <summary>
	/// Toggles rotateRight and swaps the button sprite to match. It affects only taps made after
	/// the toggle.
	/// </summary>
	public void ChangeRotateDirection()
	{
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
	/// Toggles pause. The first tap fades the quit and replay buttons in, and the second fades them
	/// out.
	/// </summary>
	public void TapPauseButton()
	{
		click.Play();
		if (pauseButtonTapped == false)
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

	public void TapQuitButton()
	{
		click.Play();
		// The pieces drop during the fade-out before MainMenu loads.
		StartCoroutine(EnableGravity());
		loadSceneString = "MainMenu";
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Reloads the current level. For levels other than 13 to 15, loadSceneString keeps its current
	/// value.
	/// </summary>
	public void TapReplayButton()
	{
		click.Play();
		StartCoroutine(EnableGravity());
		if (DataScript.data.levelSelected == 13)
		{
			loadSceneString = "GameScene13";
		}
        if (DataScript.data.levelSelected == 14)
        {
            loadSceneString = "GameScene14";
        }
        if (DataScript.data.levelSelected == 15)
        {
            loadSceneString = "GameScene15";
        }
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Advances to the next level scene and saves the new levelSelected before loading.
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
		// Checked from 15 down to 13 so each tap advances exactly one level. If 13 came first, it
		// would set 14, the 14 branch would then match and set 15, and the result would skip a
		// level.
		if (DataScript.data.levelSelected == 15)
		{
			loadSceneString = "GameScene16";
			DataScript.data.levelSelected = 16;
		}
        if (DataScript.data.levelSelected == 14)
        {
            loadSceneString = "GameScene15";
			DataScript.data.levelSelected = 15;
        }
        if (DataScript.data.levelSelected == 13)
        {
            loadSceneString = "GameScene14";
			DataScript.data.levelSelected = 14;
        }
		// Persists the new levelSelected before the scene change.
		saveLoad.Save();
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Grows the overlay to scale 5. The local currentTime shadows the timer field and advances at
	/// 4 times real time, so reaching 2 takes about 0.5 s. The overlay then holds 0.25 s and drops
	/// to 0.25 scale, ready for the next pulse.
	/// </summary>
	IEnumerator ScaleHexUp(GameObject transparentHex)
	{
		Vector3 originalScale = transparentHex.transform.localScale;
		Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1.0f);
		float currentTime = 0;
		// A do-while loop, so the first frame always applies the starting scale even if deltaTime
		// is large.
		do
		{
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
			currentTime += Time.deltaTime * 4.0f;
			yield return null;
		} while (currentTime <= 2);
		transparentHex.transform.localScale = destinationScale;
		yield return new WaitForSeconds(0.25f);
		transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1.0f);
	}

	IEnumerator FadeHexOut(GameObject transparentHex)
	{
		// Activated here because Start hid every overlay. Alpha is reset to 1 before fading so
		// each pulse starts fully visible.
		transparentHex.SetActive(true);
		transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
		Color color = transparentSprite.material.color;
		color.a = 1;
		transparentSprite.material.color = color;
		while (color.a > 0.0f)
		{
			// Loses 2 alpha per second, so the fade lasts about 0.5 s, matching the scale-up.
			color.a -= 2.0f * Time.deltaTime;
			transparentSprite.material.color = color;
			yield return null;
		}
		// Alpha is put back to 1 while the overlay is hidden, so its next activation does not
		// start invisible.
		color.a = 1;
		transparentSprite.material.color = color;
		transparentHex.SetActive(false);
	}

	/// <summary>
	/// Win timeline: the message fades in from 2 s to 4 s. At 4 s the pause button fades out and
	/// the forward button fades in over 1 s. At 6 s the pause button is deactivated.
	/// </summary>
	IEnumerator FadeWin()
	{
		yield return new WaitForSeconds(2f);
		greatJobObject.SetActive(true);
		// CrossFadeAlpha fades from the renderer's current alpha, so it is first set to 0.01 to
		// fade up from nearly invisible.
		greatJobText.canvasRenderer.SetAlpha(0.01f);
		greatJobText.CrossFadeAlpha(1, 2, false);
		yield return new WaitForSeconds(2f);
		pauseButtonImage.CrossFadeAlpha(0, 1, false);
		forwardButton.SetActive(true);
		forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
		forwardButtonImage.CrossFadeAlpha(1, 1, false);
		yield return new WaitForSeconds(2f);
		pauseButton.SetActive(false);
	}

    /// <summary>
    /// Loss timeline: the direction button fades at once. The try-again text appears at 3 s. At 5 s
    /// the canvas fades at 5 alpha per second, about 0.2 s, and then the same level reloads.
    /// </summary>
    IEnumerator FadeLose()
    {
		rotateDirectionButtonImage.CrossFadeAlpha(0, 1, false);
		yield return new WaitForSeconds(3);
		tryAgainObject.SetActive(true);
		tryAgainText.canvasRenderer.SetAlpha(0.01f);
		tryAgainText.CrossFadeAlpha(1, 2, false);
		yield return new WaitForSeconds(2);
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5;
            yield return null;
        }

		// Picks the current level's scene so the player retries the same level.
		if (DataScript.data.levelSelected == 15)
		{
			loadSceneString = "GameScene15";
		}
		if (DataScript.data.levelSelected == 14)
		{
			loadSceneString = "GameScene14";
		}
		if (DataScript.data.levelSelected == 13)
		{
			loadSceneString = "GameScene13";
		}

        SceneManager.LoadScene(loadSceneString);
    }

	/// <summary>
	/// Hides the direction button 0.5 s into the win, after further taps have been blocked.
	/// </summary>
	IEnumerator FadeButtonOut()
	{
		yield return new WaitForSeconds(0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha(0, 2, false);
	}

	/// <summary>
	/// Quit appears first and replay 0.25 s later, each fading in over 0.5 s from near-zero alpha.
	/// </summary>
	IEnumerator FadeQuitReplayButtonIn()
	{
		quitButton.SetActive(true);
		quitButtonImage.canvasRenderer.SetAlpha(0.01f);
		quitButtonImage.CrossFadeAlpha(1, 0.5f, false);
		yield return new WaitForSeconds(0.25f);
		replayButton.SetActive(true);
		replayButtonImage.canvasRenderer.SetAlpha(0.01f);
		replayButtonImage.CrossFadeAlpha(1, 0.5f, false);
	}

	/// <summary>
	/// Reverses the fade-in order. Both buttons are deactivated after 0.75 s, once their fades have
	/// finished.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut()
	{
		replayButtonImage.CrossFadeAlpha(0, 0.5f, false);
		yield return new WaitForSeconds(0.25f);
		quitButtonImage.CrossFadeAlpha(0, 0.5f, false);
		yield return new WaitForSeconds(0.5f);
		replayButton.SetActive(false);
		quitButton.SetActive(false);
	}

	/// <summary>
	/// Releases the pieces to fall in four timed waves 0.2 s apart, finishing after 0.8 s. It is
	/// used on loss, quit, replay and forward.
	/// </summary>
	IEnumerator EnableGravity()
	{
		loseSlide.Play();
		// First wave: base1, hex2 and hex4. Later waves follow the order set by the comments
		// below.
		bodyBase1.bodyType = RigidbodyType2D.Dynamic;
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

		//hex3 after the rows away from sensor
		bodyHex3.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds(0.2f);

		//hex1 after the sensor
		bodyHex1.bodyType = RigidbodyType2D.Dynamic;
		yield return new WaitForSeconds(0.2f);

		bodyStart1.bodyType = RigidbodyType2D.Dynamic;
	}

	IEnumerator FadeInCanvas()
	{
		// Hidden first, so nothing shows while the pieces slide in.
		canvasGroup.alpha = 0f;
		yield return new WaitForSeconds(3f);

		while (canvasGroup.alpha < 1)
		{
			// Gains 0.5 alpha per second after the 3 s wait, reaching full at about 5 s, when
			// TurnOnGravity opens input.
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}
	}

	/// <summary>
	/// Fades the canvas at 5 alpha per second, about 0.2 s, then waits 4 s before loading.
	/// EnableGravity, started just before this by every caller, finishes its drops within 0.8 s of
	/// that.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while (canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		yield return new WaitForSeconds(4f);
		SceneManager.LoadScene(loadSceneString);
	}
}
