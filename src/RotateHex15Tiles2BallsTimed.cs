/*
 * Runs one timed puzzle level in which the player taps rotating hex pieces to steer two falling
 * balls into their bases, for levels 28, 29 and 30. Start loads saved data, slides every piece
 * into a layout chosen by DataScript.data.levelSelected, and sets the countdown length.
 * TurnOnGravity then releases the balls, locks the pieces as kinematic, and opens input and the
 * timer. Each frame, Update turns a tap into a 60-degree RotateCircle, a colour flash and a ring
 * effect, and counts the clock down. It also reads the win and lose flags on the TriggerManager
 * and HitManager objects; gameOver lets only the first outcome through, and the win branch unlocks
 * the next level and saves. The quit, replay, forward and lose paths drop the pieces with
 * EnableGravity, fade the canvas and load another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class RotateHex15Tiles2BallsTimed: MonoBehaviour
{    
    /// <summary>
    /// Alpha of the whole UI group: Start sets it to 0 and FadeInCanvas raises it, and the fade
    /// loops in LoadNextSceneCoroutine and FadeLose take it back down before a scene load.
    /// </summary>
    public CanvasGroup canvasGroup;

    /// <summary>
    /// Used only to find the SaveLoad component; the tap raycast in Update goes through Camera.main
    /// instead.
    /// </summary>
    public Camera mainCamera;

    /// <summary>
    /// Saves are written on a win and on the forward button, so level unlocks and levelSelected
    /// outlast the scene reload.
    /// </summary>
    SaveLoad saveLoad;

    /// <summary>
    /// True gives a -60 degree z turn per tap and false gives +60; ChangeRotateDirection flips it
    /// and swaps the button sprite to match.
    /// </summary>
    private bool rotateRight = true;

    /// <summary>
    /// Scene that LoadNextSceneCoroutine and FadeLose load; each exit path sets it just before
    /// starting the load.
    /// </summary>
    string loadSceneString = "MainMenu";

    /// <summary>
    /// Read each frame in Update and never written here: gameLose on either trigger manager, or
    /// ball1Lose or ball2Lose on the hit managers, ends the level as lost, and ball1Win together
    /// with ball2Win ends it as won.
    /// </summary>
    public TriggerManager tm;
    public TriggerManager2 tm2;
    public HitManager hm;
    public HitManager2 hm2;

    /// <summary>
    /// Shown on the direction button: clockwise goes with rotateRight true, counterClockwise with
    /// false.
    /// </summary>
    public Sprite clockwiseImage;
    public Sprite counterClockwiseImage;

    public Image rotateDirectionButtonImage;
    public Button rotateDirectionButton;

    /// <summary>
    /// Hidden in Start and turned on by FadeWin only after a win, so the forward button exists only
    /// once the next level is unlocked.
    /// </summary>
    public GameObject forwardButton;
    public Image forwardButtonImage;

    /// <summary>
    /// Both outcome panels are hidden in Start; FadeWin fades in greatJob and FadeLose fades in
    /// tryAgain.
    /// </summary>
    public GameObject greatJobObject;
    public Text greatJobText;

    public GameObject tryAgainObject;
    public Text tryAgainText;

    /// <summary>
    /// The pause button stays visible during play; quit and replay are hidden until TapPauseButton
    /// fades them in.
    /// </summary>
    public GameObject pauseButton;
    public Image pauseButtonImage;
    public GameObject replayButton;
    public Image replayButtonImage;
    public GameObject quitButton;
    public Image quitButtonImage;

    /// <summary>
    /// Ring overlays, one per tappable circle: a tap on the collider named RotateCircleN runs
    /// ScaleHexUp and FadeHexOut on transparentHexN. All fifteen start inactive, and FadeHexOut
    /// turns each one on and off again.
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
    /// Scratch reference reset by each ChangeHexColor call; because RotateCircle blocks taps for
    /// one second, only one colour change is ever waiting on it.
    /// </summary>
    SpriteRenderer sprite;
    /// <summary>
    /// Scratch reference reset by each FadeHexOut call before it fades that overlay's material
    /// alpha.
    /// </summary>
    SpriteRenderer transparentSprite;

    /// <summary>
    /// Gate for taps: true only after TurnOnGravity finishes and while no rotation runs. It is
    /// forced false on timeout, win and loss, and RotateCircle turns it back on only if the level
    /// is still live.
    /// </summary>
    private bool canTap = false;
    /// <summary>
    /// True for the length of a RotateCircle; the timeout check will not count down targetTime
    /// while a piece is turning.
    /// </summary>
    private bool rotating;
    /// <summary>
    /// Latch set by the first outcome; all later outcome checks test it, so a level cannot end
    /// twice or end as both lost and won.
    /// </summary>
    private bool gameOver = false;
    /// <summary>
    /// One-frame requests: Update clears each one in the frame it is acted on, so the loss or win
    /// coroutines start only once.
    /// </summary>
    private bool gameLost = false;
    private bool gameWon = false;

	/// <summary>
	/// Seconds both balls must stay still after the clock reaches zero before a timeout counts as a
	/// loss.
	/// </summary>
	private float targetTime = 1f;

    /// <summary>
    /// Moved into place by Start for the chosen level; taps match colliders by the names
    /// RotateCircle1 to RotateCircle15, not by these fields.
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
    /// Both balls start inactive and appear four seconds in. TurnOnGravity never makes their bodies
    /// kinematic, so they are the bodies gravity moves; the timeout check reads their speed.
    /// </summary>
    public GameObject ball1;
    Rigidbody2D bodyBall1;
    public GameObject ball2;
    Rigidbody2D bodyBall2;

    /// <summary>
    /// Start pieces, bases and base homes: made kinematic by TurnOnGravity and dynamic again by
    /// EnableGravity. Start slides all of them except base homes into place per level.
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
    /// Hex pieces whose bodies switch kinematic and dynamic alongside the start pieces and bases;
    /// the win shake moves these fifteen transforms.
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
    /// While true, Update offsets every hex from its recorded origin each frame; shakePower is the
    /// largest offset in world units.
    /// </summary>
    bool shakeOn;
    float shakePower;

    /// <summary>
    /// Positions recorded by ShakeCameraOn; each shaken frame starts from these, so the random
    /// offsets never add up over frames.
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
    Vector3 originPositionHex13;
    Vector3 originPositionHex14;
    Vector3 originPositionHex15;

    /// <summary>
    /// Sound cues: click for buttons, softSlide per rotation, hexSet each time a MoveOverSeconds
    /// finishes, loseSlide when pieces are dropped, gameWinSound on a win.
    /// </summary>
    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
    public AudioSource hexSet;
    public AudioSource loseSlide;

    /// <summary>
    /// While true, Update skips taps, the timer and every outcome check; the shake still runs.
    /// </summary>
    bool pauseButtonTapped;
    /// <summary>
    /// Guards TapForwardButton so a second tap cannot step levelSelected again or start a second
    /// load.
    /// </summary>
    bool forwardTapped;

	/// <summary>
	/// Seconds left, counted down by Update. startTimer holds it still until TurnOnGravity finishes
	/// and again once the level ends.
	/// </summary>
	float currentTime;
	public Text countdownText;
	bool startTimer;
	/// <summary>
	/// Countdown length for any level other than 28 to 30; Start changes it to 25 for those three.
	/// </summary>
	float startingTime = 60f;

	// Use this for initialization
	void Start()
    {
        // Loaded before anything reads DataScript.data, so levelSelected and the unlock flags
        // below come from the last save.
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();

		// FadeInCanvas waits four seconds and the canvas starts at alpha 0, so the UI stays hidden
		// while the pieces slide in.
		StartCoroutine(FadeInCanvas());

        // Physics2D.gravity is global. With it at zero, no Dynamic body falls while
        // MoveOverSeconds is moving the pieces; TurnOnGravity restores it five seconds later.
        Physics2D.gravity = Vector2.zero;

        StartCoroutine(TurnOnGravity());

        // Input stays locked until TurnOnGravity has placed the balls and frozen the pieces.
        canTap = false;
        ball1.SetActive(false);
        ball2.SetActive(false);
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

        // Bodies are cached once here; TurnOnGravity and EnableGravity switch their bodyType, and
        // the timeout check reads the ball speeds.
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

        // The three level blocks share their hex positions and differ only in where the start
        // pieces and bases end up. Levels 29 and 30 swap base1 and base2 between x = -4 and x = 4,
        // and level 30 also moves start1 to (0, 7.87).
        if (DataScript.data.levelSelected == 28)
        {
            // Each of levels 28 to 30 gets 25 seconds in place of the default 60.
            startingTime = 25f;

            // Every target keeps z = 0 for start pieces and bases and z = -1 for the circles.
            // Durations run from 3 s down to 2 s, so the lower parts settle first and the start
            // pieces last. All moves finish before TurnOnGravity acts at 5 s.
            StartCoroutine(MoveOverSeconds(start1, new Vector3(-4f, 10.11f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(4f, 10.11f, 0f), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4f, 6.89f, -1f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4f, 6.89f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8f, 4.63f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0f, 4.63f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8f, 4.63f, -1f), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4f, 2.27f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4f, 2.27f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8f, -0.04f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0f, -0.04f, -1f), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8f, -0.04f, -1f), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4f, -2.34f, -1f), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4f, -2.34f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0f, -4.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -6.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -6.96f, -1f), 2.1f));

            // base1 and base1Home go to the same point, as do base2 and base2Home, so each pair
            // overlaps.
            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -10.21f, 0f), 2f));
        }

        // Same layout as level 28 except that both base pairs swap sides.
        if (DataScript.data.levelSelected == 29)
        {
            startingTime = 25f;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(-4f, 10.11f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(4f, 10.11f, 0f), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4f, 6.89f, -1f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4f, 6.89f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8f, 4.63f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0f, 4.63f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8f, 4.63f, -1f), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4f, 2.27f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4f, 2.27f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8f, -0.04f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0f, -0.04f, -1f), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8f, -0.04f, -1f), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4f, -2.34f, -1f), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4f, -2.34f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0f, -4.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -6.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -6.96f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(-4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(-4f, -10.21f, 0f), 2f));
        }

        // Level 30 moves start1 to the top middle at (0, 7.87) and start2 to y = 10.12; the
        // circles move as in the other two levels.
        if (DataScript.data.levelSelected == 30)
        {
            startingTime = 25f;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(0f, 7.87f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(4f, 10.12f, 0f), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4f, 6.89f, -1f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4f, 6.89f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8f, 4.63f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0f, 4.63f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8f, 4.63f, -1f), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4f, 2.27f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4f, 2.27f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8f, -0.04f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0f, -0.04f, -1f), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8f, -0.04f, -1f), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4f, -2.34f, -1f), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4f, -2.34f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0f, -4.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -6.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -6.96f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(-4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(-4f, -10.21f, 0f), 2f));
        }

        // The countdown text is filled in once here, so it shows the full time before the timer
        // starts. With 25 s the format below gives "25".
        currentTime = startingTime;

		// Splits seconds into whole minutes and the rest, for example 60 gives 1 and 0 and 75.9
		// gives 1 and 15.
		int intMinutes = Mathf.FloorToInt (currentTime / 60);
		int intSeconds = Mathf.FloorToInt (currentTime - intMinutes * 60);

		// Under a minute only two-digit seconds are shown ("25"). From 1 to 9 minutes the format
		// is "1 : 00", and from 10 minutes on it is "10 : 00".
		if (intMinutes < 1) {
			countdownText.text = string.Format("{0:00}", intSeconds);
		} else if (intMinutes >= 1 && intMinutes < 10) {
			countdownText.text = string.Format("{0:0} : {1:00}", intMinutes, intSeconds);
		} else {
			countdownText.text = string.Format("{0:00} : {1:00}", intMinutes, intSeconds);
		}
    }

	/// <summary>
	/// Slides an object in a straight line to end over the given seconds, starting from wherever it
	/// is now.
	/// </summary>
	IEnumerator MoveOverSeconds (GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0f;

		// The start is read once, so the lerp keeps a fixed start point; for seconds = 2 the
		// object is halfway at 1 s.
		Vector3 startingPos = objectToMove.transform.position;

		while (elapsedTime < seconds)
		{
			// elapsedTime / seconds stays below 1 inside the loop, so the last frame can fall
			// short of end; the assignment after the loop snaps it there.
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		// Each finished move plays hexSet, so the 21 moves Start begins produce a spread of set
		// sounds between 2 s and 3 s.
		objectToMove.transform.position = end;
        hexSet.Play();
    }

    /// <summary>
    /// Runs once from Start and hands the level over to the player after a fixed intro.
    /// </summary>
    IEnumerator TurnOnGravity()
    {
        // The wait covers the 3 s longest MoveOverSeconds and matches the 4 s delay in
        // FadeInCanvas, so the balls appear as the UI starts to fade in.
        yield return new WaitForSeconds(4f);
        ball1.SetActive(true);
        ball2.SetActive(true);
        yield return new WaitForSeconds(1f);
        // The balls get one second on screen before gravity starts; from here only bodies left
        // dynamic, which excludes everything set kinematic below, are pulled down.
        Physics2D.gravity = new Vector2(0f, -9.8f);
        // Kinematic bodies ignore gravity and collisions cannot push them, so the pieces stay put
        // while the balls fall onto them. Rotation moves them only through their transforms.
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
        // Input and countdown begin together, so the player gets the full time from the moment
        // tapping works.
        canTap = true;
		startTimer = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Pause freezes input, the clock and outcome handling. Coroutines already running, such as
        // rotations, fades and the ball physics, keep going because time scale is not changed.
        if (!pauseButtonTapped)
        {
            // GetMouseButtonDown is true for one frame per press, so holding the button rotates a
            // piece only once.
            if (canTap && Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // GetRayIntersection returns the first 2D collider along the camera ray;
                // hit.collider is null when the tap lands on empty space.
                RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);

                if (hit.collider != null)
                {
                    // Colliders are told apart only by GameObject name, so renaming a circle in
                    // the scene stops its taps from being handled. Each name gets its own if, and
                    // since the names differ at most one block runs per tap.
                    if (hit.collider.name == "RotateCircle1")
                    {
                        // The flash colour depends on both the circle and the level.
                        // ChangeHexColor turns the piece's first child white and then, 0.25 s
                        // later, sets it to this RGB triple in the 0 to 255 range.
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f));
                        }

                        // Both overlay coroutines run on the same object at once: one grows it to
                        // scale 5 over about 0.5 s while the other fades its alpha out over about
                        // 0.5 s.
                        StartCoroutine(ScaleHexUp(transparentHex1));
                        StartCoroutine(FadeHexOut(transparentHex1));

                        // Negative z is clockwise when the camera looks down +z, so the default
                        // direction turns pieces clockwise 60 degrees, one hex side, in one
                        // second.
                        if (rotateRight == true)
                        {
                            // RotateCircle sets canTap false before it first yields, so no second
                            // tap can start a rotation until this one ends.
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    // Circles 2 to 15 repeat the RotateCircle1 steps with their own colour per
                    // level and their own overlay; only the RGB values and overlay index differ.
                    if (hit.collider.name == "RotateCircle2")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex2));
                        StartCoroutine(FadeHexOut(transparentHex2));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle3")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 102f, 102f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex3));
                        StartCoroutine(FadeHexOut(transparentHex3));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle4")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123f, 255f, 255f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex4));
                        StartCoroutine(FadeHexOut(transparentHex4));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle5")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 102f, 102f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex5));
                        StartCoroutine(FadeHexOut(transparentHex5));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle6")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123f, 255f, 255f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex6));
                        StartCoroutine(FadeHexOut(transparentHex6));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle7")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 102f, 102f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex7));
                        StartCoroutine(FadeHexOut(transparentHex7));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle8")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex8));
                        StartCoroutine(FadeHexOut(transparentHex8));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    // On level 29 circle 9 flashes a different colour from circles 8 and 10, which
                    // use the same triple on all three levels.
                    if (hit.collider.name == "RotateCircle9")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123f, 255f, 255f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 102f, 102f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex9));
                        StartCoroutine(FadeHexOut(transparentHex9));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle10")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex10));
                        StartCoroutine(FadeHexOut(transparentHex10));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle11")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 102f, 102f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex11));
                        StartCoroutine(FadeHexOut(transparentHex11));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle12")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123f, 255f, 255f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex12));
                        StartCoroutine(FadeHexOut(transparentHex12));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle13")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236f, 162f, 255f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123f, 255f, 255f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex13));
                        StartCoroutine(FadeHexOut(transparentHex13));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    if (hit.collider.name == "RotateCircle14")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209f, 255f, 0f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex14));
                        StartCoroutine(FadeHexOut(transparentHex14));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                    // Circle 15 uses the same colour on all three levels.
                    if (hit.collider.name == "RotateCircle15")
                    {
                        if (DataScript.data.levelSelected == 28)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f));
                        }

                        if (DataScript.data.levelSelected == 29)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f));
                        }

                        if (DataScript.data.levelSelected == 30)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255f, 206f, 0f));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex15));
                        StartCoroutine(FadeHexOut(transparentHex15));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                        }
                    }

                }
            }

			// The countdown runs only between TurnOnGravity and the end of the level; a win or
			// loss sets startTimer false and freezes the shown time.
			if (startTimer == true) {
				// Subtracts real frame time, so one unit is one second; at 60 fps each frame
				// removes about 0.0167.
				currentTime -= 1 * Time.deltaTime;

				// Once time runs out, the clock is pinned at 0 and taps stay blocked. A rotation
				// that ends after this point leaves canTap false because it checks currentTime >
				// 0.
				if (currentTime <= 0) {
					currentTime = 0;
					canTap = false;

					// On timeout the loss is not immediate. targetTime is only drained while both
					// balls have near-zero velocity, so a ball still falling can land in its base
					// after the clock shows 0. targetTime is reset whenever a ball moves, so the 1 s
					// is one unbroken stretch in which both balls are still.
					if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0f) &&
					    Mathf.Approximately (bodyBall2.velocity.magnitude, 0f) && !rotating) {
						// Example: at 60 fps, 60 straight still frames take targetTime from 1 to
						// 0; a single moving frame puts it back to 1.
						targetTime -= Time.deltaTime;
						if (targetTime <= 0f && gameOver == false) {
							// A timeout becomes a loss only if either ball has not reached its win
							// state. If both already had, the win check below would have ended the
							// level in an earlier frame.
							if (hm.ball1Win == false || hm2.ball2Win == false) {
								gameOver = true;
								gameLost = true;
							}
						}
					} else {
						// Any movement, or a rotation still running, restarts the one-second
						// settle window.
						targetTime = 1f;
					}
				}

				// Same formatting as in Start, repeated every frame while the timer runs, so the
				// display drops one step each time a whole second passes.
				int intMinutes = Mathf.FloorToInt (currentTime / 60);
				int intSeconds = Mathf.FloorToInt (currentTime - intMinutes * 60);

				if (intMinutes < 1) {
					countdownText.text = string.Format("{0:00}", intSeconds);
				} else if (intMinutes >= 1 && intMinutes < 10) {
					countdownText.text = string.Format("{0:0} : {1:00}", intMinutes, intSeconds);
				} else {
					countdownText.text = string.Format("{0:00} : {1:00}", intMinutes, intSeconds);
				}
			}

            // Loss flags are checked before the win flag in the same frame, so if a loss and both
            // wins arrive together the level counts as lost.
            if (tm.gameLose == true || tm2.gameLose == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }
            }

            if (hm.ball1Lose == true || hm2.ball2Lose == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }
            }

            // Both balls must have won. One ball home with the other still moving leaves the level
            // running, until the timeout or a loss flag ends it.
            if (hm.ball1Win == true && hm2.ball2Win == true && gameOver == false)
            {
                gameOver = true;
                gameWon = true;
            }

            // The loss path drops all pieces and, through FadeLose, reloads the same level.
            // gameOver stays true, so nothing here can start the loss handling again.
            if (gameLost == true)
            {
                gameLost = false;
                canTap = false;
                startTimer = false;
                // EnableGravity makes the frozen pieces dynamic so they fall under the gravity
                // TurnOnGravity set; FadeLose waits three seconds before showing the message,
                // which gives them time to fall.
                StartCoroutine(EnableGravity());
                StartCoroutine(FadeLose());
            }

            // The win path runs once: it unlocks the next level, saves, shakes the pieces and
            // swaps the controls for the forward button.
            if (gameWon == true)
            {
                gameWon = false;
                canTap = false;
                startTimer = false;
                gameWinSound.Play();

                // Each level unlocks the one after it: 28 unlocks 29, 29 unlocks 30, 30 unlocks
                // 31. Saving right after keeps the unlock even if the player quits.
                if (DataScript.data.levelSelected == 28)
                {
                    DataScript.data.level29Unlocked = true;
                }

                if (DataScript.data.levelSelected == 29)
                {
                    DataScript.data.level30Unlocked = true;
                }

                if (DataScript.data.levelSelected == 30)
                {
                    DataScript.data.level31Unlocked = true;
                }

                saveLoad.Save();
                // Three coroutines run side by side: a 3 s shake, the delayed message and forward
                // button, and the direction button fading out after 0.5 s.
                StartCoroutine(TurnShakeOn());
                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
            }
        }

        // Outside the pause gate, so a running shake keeps moving even while paused.
        if (shakeOn == true)
        {
            // Each frame first resets every hex to the position recorded by ShakeCameraOn, so the
            // jitter stays within shakePower of that spot and does not drift.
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

            // One random offset inside a circle of radius shakePower is shared by all fifteen
            // hexes, so the whole board shifts as one piece. With power 0.1 no hex moves more than
            // 0.1 units.
            Vector2 shakeDelta = Random.insideUnitCircle * shakePower;

            // Only x and y are offset; z is kept so draw order does not change during the shake.
            hex1.transform.position = new Vector3(hex1.transform.position.x + shakeDelta.x, hex1.transform.position.y + shakeDelta.y, hex1.transform.position.z);
            hex2.transform.position = new Vector3(hex2.transform.position.x + shakeDelta.x, hex2.transform.position.y + shakeDelta.y, hex2.transform.position.z);
            hex3.transform.position = new Vector3(hex3.transform.position.x + shakeDelta.x, hex3.transform.position.y + shakeDelta.y, hex3.transform.position.z);
            hex4.transform.position = new Vector3(hex4.transform.position.x + shakeDelta.x, hex4.transform.position.y + shakeDelta.y, hex4.transform.position.z);
            hex5.transform.position = new Vector3(hex5.transform.position.x + shakeDelta.x, hex5.transform.position.y + shakeDelta.y, hex5.transform.position.z);
            hex6.transform.position = new Vector3(hex6.transform.position.x + shakeDelta.x, hex6.transform.position.y + shakeDelta.y, hex6.transform.position.z);
            hex7.transform.position = new Vector3(hex7.transform.position.x + shakeDelta.x, hex7.transform.position.y + shakeDelta.y, hex7.transform.position.z);
            hex8.transform.position = new Vector3(hex8.transform.position.x + shakeDelta.x, hex8.transform.position.y + shakeDelta.y, hex8.transform.position.z);
            hex9.transform.position = new Vector3(hex9.transform.position.x + shakeDelta.x, hex9.transform.position.y + shakeDelta.y, hex9.transform.position.z);
            hex10.transform.position = new Vector3(hex10.transform.position.x + shakeDelta.x, hex10.transform.position.y + shakeDelta.y, hex10.transform.position.z);
            hex11.transform.position = new Vector3(hex11.transform.position.x + shakeDelta.x, hex11.transform.position.y + shakeDelta.y, hex11.transform.position.z);
            hex12.transform.position = new Vector3(hex12.transform.position.x + shakeDelta.x, hex12.transform.position.y + shakeDelta.y, hex12.transform.position.z);
            hex13.transform.position = new Vector3(hex13.transform.position.x + shakeDelta.x, hex13.transform.position.y + shakeDelta.y, hex13.transform.position.z);
            hex14.transform.position = new Vector3(hex14.transform.position.x + shakeDelta.x, hex14.transform.position.y + shakeDelta.y, hex14.transform.position.z);
            hex15.transform.position = new Vector3(hex15.transform.position.x + shakeDelta.x, hex15.transform.position.y + shakeDelta.y, hex15.transform.position.z);
        }

    }

    /// <summary>
    /// Starts the board shake. It records the current hex positions as the rest points and moves
    /// the fifteen hex transforms, not a camera.
    /// </summary>
    public void ShakeCameraOn (float sPower)
    {
        // Origins must be recorded before shakeOn turns true, because Update resets the hexes to
        // these values on the next frame.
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
    /// Stops the shake and puts every hex back on its recorded origin.
    /// </summary>
    public void ShakeCameraOff ()
    {
        // Cleared first so Update cannot apply one more offset after the positions are restored.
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
    /// Shakes the board for three seconds at a strength of 0.1 units, then restores it.
    /// </summary>
    IEnumerator TurnShakeOn ()
    {
        ShakeCameraOn(0.1f);

        yield return new WaitForSeconds(3f);

        ShakeCameraOff();
    }

    /// <summary>
    /// Turns one piece by byAngles over inTime seconds, blocking taps for the whole turn.
    /// </summary>
    IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
        softSlide.Play();

        // canTap blocks new taps and rotating stops the timeout settle count from running during
        // the turn.
        canTap = false;
        rotating = true;

        var fromAngle = rotateHex.transform.rotation;
        // The target adds the turn to the current Euler angles. Lerp between the two rotations
        // takes the shorter way, so a -60 step from z = 0 goes to 300 by turning 60 degrees
        // clockwise, not 300 the other way.
        var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);

        // t moves by deltaTime / inTime per frame. With inTime = 1 and 0.02 s frames that is 50
        // steps; t never reaches 1 inside the loop.
        for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
        {
            rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
            yield return null;
        }
        // Snaps to the exact target, so rounding from the last partial step does not build up over
        // many taps.
        rotateHex.transform.rotation = toAngle;
        // Taps come back only if the level has not ended and time remains; a turn that finishes
        // after a win, loss or timeout leaves input off.
        canTap = !gameOver && currentTime > 0;
        rotating = false;
    }

    /// <summary>
    /// Flashes a piece's first child white for 0.25 s, then tints it with r, g, b given in the 0 to
    /// 255 range.
    /// </summary>
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        // The tapped object must have at least one child with a SpriteRenderer; the colour change
        // goes on that child, not on the tapped collider.
        GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
        sprite = playPieceChild.GetComponent<SpriteRenderer>();

        sprite.color = new Color(1f, 1f, 1f);

        yield return new WaitForSeconds(0.25f);
        // Dividing by 255 maps the inspector-style values into Unity's 0 to 1 colour range, for
        // example 255 becomes 1 and 102 becomes 0.4.
        sprite.color = new Color(r / 255f, g / 255f, b / 255f);
    }

    /// <summary>
    /// Toggles the rotation direction used by later taps; a rotation already running keeps its
    /// direction.
    /// </summary>
    public void ChangeRotateDirection()
    {
        click.Play();

        if (rotateRight == true)
        {
            rotateRight = false;
            // The shown sprite matches the direction the next tap will use.
            rotateDirectionButton.GetComponent<Image>().sprite = counterClockwiseImage;
        }
        else
        {
            rotateRight = true;
            rotateDirectionButton.GetComponent<Image>().sprite = clockwiseImage;
        }
    }

    /// <summary>
    /// Toggles the pause menu. While pauseButtonTapped is true, Update ignores taps and stops the
    /// clock and outcome checks.
    /// </summary>
    public void TapPauseButton()
    {
        click.Play();

        // The first press shows quit, then replay 0.25 s later; the second press fades them out in
        // the opposite order and deactivates them.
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
    /// Leaves for the main menu. Pieces fall first, then the canvas fades and
    /// LoadNextSceneCoroutine waits four seconds before loading.
    /// </summary>
    public void TapQuitButton()
    {
        click.Play();

        StartCoroutine(EnableGravity());
        // Set here because FadeLose or an earlier path may have left another scene name in the
        // field.
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the current level scene after the same drop and fade used by quit.
    /// </summary>
    public void TapReplayButton()
    {
        click.Play();

        StartCoroutine(EnableGravity());

        // Only levels 28 to 30 map to a scene; for any other value the field keeps whatever it
        // already held, which starts as MainMenu.
        if (DataScript.data.levelSelected == 28)
        {
            loadSceneString = "GameScene28";
        }

        if (DataScript.data.levelSelected == 29)
        {
            loadSceneString = "GameScene29";
        }

        if (DataScript.data.levelSelected == 30)
        {
            loadSceneString = "GameScene30";
        }

        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Moves to the next level after a win: steps levelSelected, saves it and loads that level's
    /// scene.
    /// </summary>
    public void TapForwardButton()
    {
        // A second tap is ignored, so levelSelected cannot be stepped twice and a second load
        // cannot start.
        if (forwardTapped)
        {
            return;
        }
        forwardTapped = true;
        click.Play();

        StartCoroutine(EnableGravity());

        // Checks run from 30 down to 28 because each one changes levelSelected. Checking 28 first
        // would turn it into 29, and the 29 check would then run too and skip to 30.
        if (DataScript.data.levelSelected == 30)
        {
            loadSceneString = "GameScene31";
            DataScript.data.levelSelected = 31;
        }

        if (DataScript.data.levelSelected == 29)
        {
            loadSceneString = "GameScene30";
            DataScript.data.levelSelected = 30;
        }

        if (DataScript.data.levelSelected == 28)
        {
            loadSceneString = "GameScene29";
            DataScript.data.levelSelected = 29;
        }

        // Saving before the load means the new scene's Start reads the updated levelSelected from
        // disk.
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Grows a ring overlay from its current scale to 5 in about half a second, holds it, then
    /// shrinks it back to 0.25 for the next tap.
    /// </summary>
    IEnumerator ScaleHexUp (GameObject transparentHex)
    {
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5f, 5f, 1f);
        // This local hides the countdown field of the same name, so the ring timing never touches
        // the level clock.
        float currentTime = 0.0f;

        do
        {
            // The lerp fraction is currentTime / 2 while currentTime gains four times frame time,
            // so the 0 to 2 range takes about 0.5 s of real time.
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
            currentTime += Time.deltaTime * 4;
            yield return null;
        }
        while ( currentTime <= 2f);

        // The loop can end on a fraction slightly under 1, so the final scale is set exactly.
        transparentHex.transform.localScale = destinationScale;

        yield return new WaitForSeconds(0.25f);
        // The reset to 0.25 assumes that is the overlay's resting scale; originalScale is used
        // only as the start of this one lerp.
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
    }

    /// <summary>
    /// Turns an overlay on at full opacity and fades it out over about half a second, then hides it
    /// with its alpha set back to 1.
    /// </summary>
    IEnumerator FadeHexOut(GameObject transparentHex)
    {
        // The overlay must be active before its SpriteRenderer is used, and this activation is
        // what makes the ring visible at all.
        transparentHex.SetActive(true);

        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
        // Fades through the material colour, not the SpriteRenderer colour, so the alpha change
        // applies to this renderer's material.
        Color color = transparentSprite.material.color;

        color.a = 1f;
        transparentSprite.material.color = color;

        while (color.a > 0)
        {
            // Alpha falls by 2 per second, so from 1 it reaches 0 after about 0.5 s, roughly 30
            // frames at 60 fps.
            color.a -= 2f * Time.deltaTime;
            transparentSprite.material.color = color;

            yield return null;
        }

        // Alpha goes back to 1 before the overlay is hidden, so the next tap starts from full
        // opacity.
        color.a = 1f;
        transparentSprite.material.color = color;
        transparentHex.SetActive(false);
    }

    /// <summary>
    /// Win presentation: the message appears at 2 s, the pause button fades and the forward button
    /// appears at 4 s, and the pause button is removed at 6 s.
    /// </summary>
    IEnumerator FadeWin()
    {
        yield return new WaitForSeconds(2f);
        greatJobObject.SetActive(true);
        // The alpha is set near zero before CrossFadeAlpha, so the text fades in rather than
        // starting fully visible.
        greatJobText.canvasRenderer.SetAlpha(0.01f);
        greatJobText.CrossFadeAlpha(1f, 2f, false);
        yield return new WaitForSeconds(2f);
        pauseButtonImage.CrossFadeAlpha(0f, 1f, false);
        forwardButton.SetActive(true);
        forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
        forwardButtonImage.CrossFadeAlpha(1f, 1f, false);
        yield return new WaitForSeconds(2f);
        // The pause button is deactivated only after its one-second fade, so it does not vanish in
        // a single frame; without it, quit and replay cannot be brought up again.
        pauseButton.SetActive(false);
    }

    /// <summary>
    /// Loss presentation: hides the direction button, shows the try-again text at 3 s, fades the
    /// canvas and reloads the same level.
    /// </summary>
    IEnumerator FadeLose()
    {
        rotateDirectionButtonImage.CrossFadeAlpha(0f, 1f, false);
        yield return new WaitForSeconds(3f);
        tryAgainObject.SetActive(true);
        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1f, 2f, false);
        yield return new WaitForSeconds(2f);

        // The canvas fades at 5 per second, about 0.2 s from full, before the scene is loaded
        // directly without the extra 4 s wait that LoadNextSceneCoroutine adds.
        while (canvasGroup.alpha > 0f)
        {
            canvasGroup.alpha -= Time.deltaTime * 5;
            yield return null;
        }

        // Only levels 28 to 30 set the scene; any other value loads whatever name the field
        // already holds. These checks do not change levelSelected, so their order does not matter.
        if (DataScript.data.levelSelected == 30)
        {
            loadSceneString = "GameScene30";
        }

        if (DataScript.data.levelSelected == 29)
        {
            loadSceneString = "GameScene29";
        }

        if (DataScript.data.levelSelected == 28)
        {
            loadSceneString = "GameScene28";
        }

        SceneManager.LoadScene(loadSceneString);
    }

    /// <summary>
    /// Fades the direction button over 2 s after a 0.5 s delay, so it is gone before the win
    /// message appears at 2 s.
    /// </summary>
    IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(0.5f);
        rotateDirectionButtonImage.CrossFadeAlpha(0f, 2f, false);
    }

    /// <summary>
    /// Shows quit at once and replay 0.25 s later. Both start near zero alpha and reach full over
    /// 0.5 s.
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
    /// Fades replay, then quit 0.25 s later, and deactivates both once quit has had its full 0.5 s
    /// fade.
    /// </summary>
    IEnumerator FadeQuitReplayButtonOut()
    {
        replayButtonImage.CrossFadeAlpha(0f, 0.5f, false);
        yield return new WaitForSeconds(0.25f);
        quitButtonImage.CrossFadeAlpha(0f, 0.5f, false);
        yield return new WaitForSeconds(0.5f);
        // Deactivating matters because faded buttons that stay active could still take taps.
        replayButton.SetActive(false);
        quitButton.SetActive(false);
    }

    /// <summary>
    /// Drops the level apart: unlocks the bases and pieces in timed waves, about 0.8 s in all, with
    /// loseSlide playing at the start.
    /// </summary>
    IEnumerator EnableGravity()
    {
        loseSlide.Play();

        // Dynamic bodies fall under the global gravity TurnOnGravity set to -9.8; Start sets
        // gravity to zero, so before TurnOnGravity has run nothing falls.
        bodyBase1.bodyType = RigidbodyType2D.Dynamic;
        bodyBase2.bodyType = RigidbodyType2D.Dynamic;
        bodyBase1Home.bodyType = RigidbodyType2D.Dynamic;
        bodyBase2Home.bodyType = RigidbodyType2D.Dynamic;

        // Pieces are released in waves 0.2 s apart: hex2 and hex4, then hexes 5 to 15, then hex3,
        // then hex1, and last the start pieces. The falls are staggered rather than all at once.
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
        bodyHex13.bodyType = RigidbodyType2D.Dynamic;
        bodyHex14.bodyType = RigidbodyType2D.Dynamic;
        bodyHex15.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyHex3.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyHex1.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyStart1.bodyType = RigidbodyType2D.Dynamic;
        bodyStart2.bodyType = RigidbodyType2D.Dynamic;
    }

	/// <summary>
	/// Runs from Start. The UI stays hidden for four seconds, the same delay TurnOnGravity uses
	/// before showing the balls, then fades in at 0.5 per second, reaching full about 2 s later.
	/// </summary>
	IEnumerator FadeInCanvas()
	{
		canvasGroup.alpha = 0;

		yield return new WaitForSeconds (4f);

		// The loop stops once alpha reaches or passes 1, so the last step may overshoot slightly.
		while (canvasGroup.alpha < 1f)
		{
			canvasGroup.alpha += Time.deltaTime * 0.5f;
			yield return null;
		}
	}

	/// <summary>
	/// Shared exit for quit, replay and forward: fades the canvas out, waits, then loads
	/// loadSceneString.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		// Alpha falls by 5 per second, so a full canvas fades in about 0.2 s.
		while (canvasGroup.alpha > 0f)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}

		// The four-second pause keeps the scene on screen while the pieces dropped by
		// EnableGravity fall, before the next scene replaces it.
		yield return new WaitForSeconds(4f);

		SceneManager.LoadScene (loadSceneString);
	}
}
