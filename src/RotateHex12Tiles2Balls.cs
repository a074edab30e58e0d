/*
 * Runs one of levels 16, 17 or 18, chosen by DataScript.data.levelSelected, in which tapping one
 * of twelve rotatable pieces turns it 60 degrees and spends a move while two balls fall under
 * physics. Start slides every piece into a level-specific layout with global gravity at zero.
 * TurnOnGravity then activates the balls, freezes the board as kinematic and opens tapping. Update
 * turns each tap into RotateCircle, ChangeHexColor and a transparent-hex pulse, polls the win and
 * loss flags of the two TriggerManager and HitManager objects, and latches the first outcome in
 * gameOver. A win unlocks and saves the next level, shakes the board and offers the forward
 * button; a loss releases the board through EnableGravity and reloads the level through FadeLose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Public fields are set in the Inspector, and the private Rigidbody2D fields are filled by
/// GetComponent in Start, which Unity runs before the first Update, so they are set before Update
/// reads bodyBall1 and bodyBall2.
/// </summary>
public class RotateHex12Tiles2Balls : MonoBehaviour {

    // Serialize
    public CanvasGroup canvasGroup;
    /// <summary>
    /// Used only to find the SaveLoad component in Start; ray casting in Update goes through
    /// Camera.main instead.
    /// </summary>
    public Camera mainCamera;
    /// <summary>
    /// Loaded once in Start, then saved after a win unlocks the next level and after the forward
    /// button changes levelSelected.
    /// </summary>
    private SaveLoad saveLoad;
    /// <summary>
    /// Either trigger manager raising gameLose ends the game as a loss; these four manager objects
    /// are polled by Update on every unpaused frame and never call into this class.
    /// </summary>
    public TriggerManager tm;
    public TriggerManager2 tm2;
    /// <summary>
    /// ball1Win on hm and ball2Win on hm2 must both be true for a win, while either ball's lose
    /// flag alone is enough to lose.
    /// </summary>
    public HitManager hm;
    public HitManager2 hm2;
    /// <summary>
    /// Countdown in seconds used only after the moves run out; it is reset to 1 whenever either
    /// ball moves or a piece is rotating, and the loss is declared when it reaches 0.
    /// </summary>
    private float targetTime = 1f;
    /// <summary>
    /// Set per level in Start (6, 5 and 6 for levels 16, 17 and 18) and copied into currentMoves;
    /// each accepted tap lowers currentMoves by one.
    /// </summary>
    private int totalMoves;
    private int currentMoves;
    public Text totalMovesText;
    public Text currentMovesText;
    public Sprite clockwiseImage;
    public Sprite counterClockwiseImage;
    public Image rotateDirectionButtonImage;
    public Button rotateDirectionButton;
    /// <summary>
    /// True turns a tapped piece by -60 degrees about z and false by +60; it is read at tap time,
    /// so toggling never changes a turn already in progress.
    /// </summary>
    private bool rotateRight = true;
    /// <summary>
    /// Scene name read by LoadNextSceneCoroutine and FadeLose; each caller assigns it before the
    /// load starts.
    /// </summary>
    private string loadSceneString = "MainMenu";
    public GameObject forwardButton;
    public Image forwardButtonImage;
    /// <summary>
    /// Shown only by FadeWin, just as tryAgainObject is shown only by FadeLose; both are hidden in
    /// Start.
    /// </summary>
    public GameObject greatJobObject;
    public Text greatJobText;
    public GameObject tryAgainObject;
    public Text tryAgainText;
    /// <summary>
    /// Faded out and then deactivated by FadeWin after a win.
    /// </summary>
    public GameObject pauseButton;
    public Image pauseButtonImage;
    /// <summary>
    /// Quit and replay are hidden in Start and toggled by the pause button through
    /// FadeQuitReplayButtonIn and FadeQuitReplayButtonOut.
    /// </summary>
    public GameObject replayButton;
    public Image replayButtonImage;
    public GameObject quitButton;
    public Image quitButtonImage;
    /// <summary>
    /// Pulse overlays, one for each rotatable piece with the same number; they are hidden in Start
    /// and are active only while FadeHexOut runs.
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
    /// Shared scratch fields: ChangeHexColor and FadeHexOut each assign one of them on entry and
    /// read it again after yielding.
    /// </summary>
    private SpriteRenderer sprite;
    private SpriteRenderer transparentSprite;
    /// <summary>
    /// Gate for tap input: it is false until TurnOnGravity finishes, false while a piece rotates,
    /// and stays false once the game ends or the moves reach zero.
    /// </summary>
    private bool canTap;
    /// <summary>
    /// True for the whole of RotateCircle, which keeps the out-of-moves countdown from running
    /// while the last turn is still animating.
    /// </summary>
    private bool rotating;
    /// <summary>
    /// Latched on the first win or loss, so later flags from the managers cannot change the
    /// outcome; gameLost and gameWon are one-shot signals cleared in the same Update that acts on
    /// them.
    /// </summary>
    private bool gameOver;
    private bool gameLost;
    private bool gameWon;
    // Rotate Spheres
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
    // Balls
    public GameObject ball1;
    /// <summary>
    /// Its velocity is read by the out-of-moves check to tell when this ball has come to rest;
    /// bodyBall2 plays the same role for the second ball.
    /// </summary>
    private Rigidbody2D bodyBall1;
    public GameObject ball2;
    private Rigidbody2D bodyBall2;
    // Startphere
    public GameObject start1;
    /// <summary>
    /// Like the other board Rigidbody2D fields below, this is switched to Kinematic by
    /// TurnOnGravity so the global gravity no longer moves it, and back to Dynamic by EnableGravity
    /// so it falls.
    /// </summary>
    private Rigidbody2D bodyStart1;
    public GameObject start2;
    private Rigidbody2D bodyStart2;
    // Base Circles
    public GameObject base1;
    private Rigidbody2D bodyBase1;
    public GameObject base2;
    private Rigidbody2D bodyBase2;
    // Finish Circles
    public GameObject base1Home;
    private Rigidbody2D bodyBase1Home;
    public GameObject base2Home;
    private Rigidbody2D bodyBase2Home;
    // Hexagons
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
    // Shake Camera
    private bool shakeOn;
    private float shakePower;
    /// <summary>
    /// Snapshot taken by ShakeCameraOn; Update and ShakeCameraOff put the hexes back at these
    /// values.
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
    // Audio
    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
    public AudioSource hexSet;
    public AudioSource loseSlide;
    // Buttons
    private bool pauseButtonTapped;
    /// <summary>
    /// Set on the first forward tap so a second tap cannot advance levelSelected again.
    /// </summary>
    private bool forwardTapped;

    // Use this for initialization
    void Start () {
        // SaveLoad is looked up on the main camera, and Load runs before any of the levelSelected
        // checks below.
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();
        // FadeInCanvas hides the UI at once and brings it back only after 4 seconds, the same
        // delay TurnOnGravity waits before the balls appear.
        StartCoroutine(FadeInCanvas());       
        // Global gravity is set to zero so nothing falls while MoveOverSeconds slides the pieces
        // in; TurnOnGravity restores it after 5 seconds, once the longest slide of 3 seconds has
        // ended.
        Physics2D.gravity = new Vector2(0f, 0f);
        StartCoroutine(TurnOnGravity());
        // Taps stay blocked until TurnOnGravity sets canTap at the end of its 5-second wait.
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
        // These lookups finish before TurnOnGravity resumes 4 seconds later and before Update
        // reads the ball velocities.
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

        // Each level block sets the move budget and starts one MoveOverSeconds per piece. The
        // coroutines run in parallel, and their durations range from 2 seconds for the base
        // circles to 3 for the start points, so the pieces settle at different moments. Any other
        // level value leaves totalMoves at 0 and moves nothing.
        if (DataScript.data.levelSelected == 16) {
            totalMoves = 6;
            // Start Points Move
            StartCoroutine(
                MoveOverSeconds(
                    start1, 
                    new Vector3(-4f, 10.11f, 0), 
                    3f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    start2, 
                    new Vector3(4f, 10.11f, 0), 
                    3f)
                );
            // Rotate circles move
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle1, 
                    new Vector3(-4f, 6.89f, -1), 
                    2.8f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle2, 
                    new Vector3(4f, 6.89f, -1), 
                    2.7f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle3, 
                    new Vector3(-8f, 4.63f, -1), 
                    2.7f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle4, 
                    new Vector3(0f, 4.63f, -1), 
                    2.6f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle5, 
                    new Vector3(8f, 4.63f, -1), 
                    2.5f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle6, 
                    new Vector3(-4f, 2.27f, -1), 
                    2.6f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle7, 
                    new Vector3(4f, 2.27f, -1), 
                    2.4f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle8, 
                    new Vector3(-8f, -0.04f, -1), 
                    2.4f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle9, 
                    new Vector3(0f, -0.04f, -1), 
                    2.3f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle10, 
                    new Vector3(8f, -0.04f, -1), 
                    2.2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle11, 
                    new Vector3(-4f, -2.34f, -1), 
                    2.15f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle12, 
                    new Vector3(4f, -2.34f, -1), 
                    2.1f)
                );
            // Base Circles Move
            StartCoroutine(
                MoveOverSeconds(
                    base1, 
                    new Vector3(-4f, -5.7f, 0), 
                    2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    base2, 
                    new Vector3(4f, -5.7f, 0), 
                    2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    base1Home, 
                    new Vector3(-4f, -5.7f, 0), 
                    2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    base2Home, 
                    new Vector3(4f, -5.7f, 0), 
                    2f)
                );
        }
        // Level 17 also calls iOSReviewRequest.Request and has a budget of 5 moves. It swaps the x
        // positions of the two base circles and their home circles compared with level 16, putting
        // base1 at x 4 and base2 at x -4.
        if (DataScript.data.levelSelected == 17) {
            iOSReviewRequest.Request();
            totalMoves = 5;
            // Start Points
            StartCoroutine(
                MoveOverSeconds(
                    start1, 
                    new Vector3(-4f, 10.11f, 0), 
                    3f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    start2, 
                    new Vector3(4f, 10.11f, 0), 
                    3f)
                );
            // Rotate Circles
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle1, 
                    new Vector3(-4f, 6.89f, -1), 
                    2.8f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle2, 
                    new Vector3(4f, 6.89f, -1), 
                    2.7f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle3, 
                    new Vector3(-8f, 4.63f, -1), 
                    2.7f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle4, 
                    new Vector3(0f, 4.63f, -1), 
                    2.6f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle5, 
                    new Vector3(8f, 4.63f, -1), 
                    2.5f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle6, 
                    new Vector3(-4f, 2.27f, -1), 
                    2.6f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle7, 
                    new Vector3(4f, 2.27f, -1), 
                    2.4f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle8, 
                    new Vector3(-8f, -0.04f, -1), 
                    2.4f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle9, 
                    new Vector3(0f, -0.04f, -1), 
                    2.3f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle10, 
                    new Vector3(8f, -0.04f, -1), 
                    2.2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle11, 
                    new Vector3(-4f, -2.34f, -1), 
                    2.15f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle12, 
                    new Vector3(4f, -2.34f, -1), 
                    2.1f)
                );
            // Base Circles
            StartCoroutine(
                MoveOverSeconds(
                    base1, 
                    new Vector3(4f, -5.7f, 0), 
                    2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    base2, 
                    new Vector3(-4f, -5.7f, 0), 
                    2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    base1Home, 
                    new Vector3(4f, -5.7f, 0), 
                    2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    base2Home, 
                    new Vector3(-4f, -5.7f, 0), 
                    2f)
                );
        }
        // Level 18 uses the same layout as level 17, including the swapped base circles, but gives
        // 6 moves; the colours it passes in Update differ for several pieces.
        if (DataScript.data.levelSelected == 18) {
            totalMoves = 6;
            // Start Points Move
            StartCoroutine(
                MoveOverSeconds(
                    start1, 
                    new Vector3(-4f, 10.11f, 0), 
                    3f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    start2, 
                    new Vector3(4f, 10.11f, 0), 
                    3f)
                );
            // Rotate circles move
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle1, 
                    new Vector3(-4f, 6.89f, -1), 
                    2.8f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle2, 
                    new Vector3(4f, 6.89f, -1), 
                    2.7f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle3, 
                    new Vector3(-8f, 4.63f, -1), 
                    2.7f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle4, 
                    new Vector3(0f, 4.63f, -1), 
                    2.6f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle5, 
                    new Vector3(8f, 4.63f, -1), 
                    2.5f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle6, 
                    new Vector3(-4f, 2.27f, -1), 
                    2.6f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle7, 
                    new Vector3(4f, 2.27f, -1), 
                    2.4f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle8, 
                    new Vector3(-8f, -0.04f, -1), 
                    2.4f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle9, 
                    new Vector3(0f, -0.04f, -1), 
                    2.3f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle10, 
                    new Vector3(8f, -0.04f, -1), 
                    2.2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle11, 
                    new Vector3(-4f, -2.34f, -1), 
                    2.15f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    rotateCircle12, 
                    new Vector3(4f, -2.34f, -1), 
                    2.1f)
                );
            // Base Circles Move
            StartCoroutine(
                MoveOverSeconds(
                    base1, 
                    new Vector3(4f, -5.7f, 0), 
                    2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    base2, 
                    new Vector3(-4f, -5.7f, 0), 
                    2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    base1Home, 
                    new Vector3(4f, -5.7f, 0), 
                    2f)
                );
            StartCoroutine(
                MoveOverSeconds(
                    base2Home, 
                    new Vector3(-4f, -5.7f, 0), 
                    2f)
                );
        }
        // Both counters show the same number until the first tap, and totalMovesText is never
        // updated after this.
        currentMoves = totalMoves;
        totalMovesText.text = totalMoves.ToString();
        currentMovesText.text = currentMoves.ToString();	
	}

    /// <summary>
    /// Moves the object in a straight line from its position at the moment of the call to end, with
    /// t = elapsedTime / seconds; for seconds = 2, after 0.5 seconds the object is a quarter of the
    /// way. The loop can stop short of t = 1, so the final assignment places it exactly at end.
    /// hexSet then plays once for each object moved, so one level setup triggers it 18 times.
    /// </summary>
    IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
    {
       float elapsedTime = 0;
       Vector3 startingPos = objectToMove.transform.position;
       while (elapsedTime < seconds)
       {
           objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
           elapsedTime += Time.deltaTime;
           // Each pass of the loop resumes at the end of a frame, so the position advances one
           // step per frame.
           yield return new WaitForEndOfFrame();
       }
       objectToMove.transform.position = end;
       hexSet.Play();
    }

    /// <summary>
    /// At 4 seconds the balls are activated while gravity is still zero, and at 5 seconds gravity
    /// is set to -9.8 on y. Every board body is made Kinematic in that same step, so the start
    /// points, bases and hexes stay put while the balls fall. Tapping opens last.
    /// </summary>
    IEnumerator TurnOnGravity () 
    {
        yield return new WaitForSeconds(4);
        ball1.SetActive(true);
        ball2.SetActive(true);
        yield return new WaitForSeconds(1);
        Physics2D.gravity = new Vector2(0f, -9.8f);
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
        canTap = true;
    }
    
    // Update is called once per frame
    void Update () {
        // All tap handling and outcome checks sit inside this test; the shake block at the end of
        // Update runs even while paused.
        if (!pauseButtonTapped) {
            if (canTap && Input.GetMouseButtonDown(0)) {
            	// The screen point becomes a 3D ray from Camera.main, and GetRayIntersection
            	// returns the first 2D collider the ray crosses at any depth. A miss leaves
            	// hit.collider null, which each name test below checks.
            	Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit2D hit = Physics2D.GetRayIntersection(ray,Mathf.Infinity);
                
                // The twelve blocks differ only in the colour passed and the overlay pulsed, and
                // collider names are compared exactly, so a tap runs the block for the name it
                // hit. Starting RotateCircle runs its first lines at once, which sets canTap to
                // false before another frame can accept a tap.
                if (hit.collider != null && hit.collider.name == "RotateCircle1"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    // The colour arguments are passed as red, green, blue in that order. The value
                    // a tile returns to after flashing white depends on the tile and on the level.
                    if (DataScript.data.levelSelected == 16) {
                        // With these values ChangeHexColor sets (19/255, 255/255, 0/255), about
                        // (0.075, 1, 0), after its 0.25-second white flash.
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    // ScaleHexUp and FadeHexOut run together on the same overlay, so it grows
                    // toward scale 5 while fading to transparent over about half a second.
                    StartCoroutine(ScaleHexUp(transparentHex1));
                    StartCoroutine(FadeHexOut(transparentHex1));
                    // A negative z angle turns the piece clockwise with a 2D camera looking along
                    // +z, and a positive one turns it counter-clockwise.
                    if(rotateRight) {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
            	    } else {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
            	    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle2"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex2));
                    StartCoroutine(FadeHexOut(transparentHex2));
                    if(rotateRight) {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
            	    } else {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
            	    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle3"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            209, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            209, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            209, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex3));
                    StartCoroutine(FadeHexOut(transparentHex3));
                    if(rotateRight) {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
            	    } else {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
            	    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle4"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            236, 162, 255));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex4));
                    StartCoroutine(FadeHexOut(transparentHex4));
                    if(rotateRight) {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
            	    } else {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
            	    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle5"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            255, 206, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            255, 206, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            255, 206, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex5));
                    StartCoroutine(FadeHexOut(transparentHex5));
                    if(rotateRight) {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
            	    } else {
            		    StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
            	    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle6"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            209, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            209, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        // Level 18 gives this piece and piece 7 a different colour from levels 16
                        // and 17.
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            123, 255, 255));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex6));
                    StartCoroutine(FadeHexOut(transparentHex6));
                    if(rotateRight) {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
                    } else {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle7"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            255, 206, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            255, 206, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            123, 255, 255));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex7));
                    StartCoroutine(FadeHexOut(transparentHex7));
                    if(rotateRight) {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
                    } else {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle8"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex8));
                    StartCoroutine(FadeHexOut(transparentHex8));
                    if(rotateRight) {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
                    } else {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle9"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            236, 162, 255));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex9));
                    StartCoroutine(FadeHexOut(transparentHex9));
                    if(rotateRight) {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
                    } else {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle10"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex10));
                    StartCoroutine(FadeHexOut(transparentHex10));
                    if(rotateRight) {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
                    } else {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle11"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            255, 206, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        // Levels 17 and 18 share colours here that level 16 does not: piece 11
                        // goes to 209, 255, 0 and piece 12 to 255, 206, 0 in both.
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            209, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            209, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex11));
                    StartCoroutine(FadeHexOut(transparentHex11));
                    if(rotateRight) {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
                    } else {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle12"){
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 16) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            209, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 17) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            255, 206, 0));
                    }
                    if (DataScript.data.levelSelected == 18) {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 
                            255, 206, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex12));
                    StartCoroutine(FadeHexOut(transparentHex12));
                    if(rotateRight) {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * -60, 1));
                    } else {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, 
                            new Vector3(0, 0, 1) * 60, 1));
                    }
                }
            }
            // Either trigger manager reporting a loss ends the game, and gameOver keeps a later
            // win flag from overriding it.
            if (tm.gameLose || tm2.gameLose) {
                if (!gameOver) {
                    gameOver = true;
                    gameLost = true;
                }
            }
            if (hm.ball1Lose || hm2.ball2Lose) {
                if (!gameOver) {
                    gameOver = true;
                    gameLost = true;
                }
            }
            // A win needs both balls flagged at the same time; only the first frame where this
            // holds sets gameWon, because gameOver is latched there.
            if (hm.ball1Win && hm2.ball2Win) {
                if (!gameOver) {
                    gameOver = true;
                    gameWon = true;
                    Debug.Log("Made it Here Won!!!");
                }
            }
            // When the move count reaches zero, the loss is delayed until both balls have stopped
            // moving for targetTime seconds in a row (1 second). This lets a ball still rolling
            // after the last move reach its home and win. targetTime starts again whenever a ball
            // moves.
            if (currentMoves == 0) {
                // Taps stay closed on every frame once the moves reach zero, which also keeps
                // currentMoves from going below zero.
                canTap = false;
                // Example: if ball 2 keeps rolling for 0.4 seconds after the last turn ends,
                // targetTime stays at 1 during that time and then counts down once both balls are
                // still, so the loss comes about 1.4 seconds after the turn.
                if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0) &&
                    Mathf.Approximately(bodyBall2.velocity.magnitude, 0) && !rotating) {
                    targetTime -= Time.deltaTime;
                    if (targetTime <= 0.0f && !gameOver) {
                        if (!hm.ball1Win || !hm2.ball2Win) {
                            gameOver = true;
                            gameLost = true;
                        }                       
                    }
                } else {
                    targetTime = 1f;
                }
            }
            // The loss handler runs once: gameLost is cleared first, EnableGravity drops the
            // board, and FadeLose reloads the same level about 5 seconds later.
            if (gameLost) {
                gameLost = false;
                canTap = false;
                StartCoroutine(EnableGravity());
                StartCoroutine(FadeLose());
            }
            // The win handler runs once. It unlocks the level after the one being played and saves
            // before any scene change, then starts the shake, the win text sequence and the fade
            // of the direction button in parallel.
            if (gameWon) {
                gameWon = false;
                canTap = false;
                gameWinSound.Play();
                if (DataScript.data.levelSelected == 16) {
                    DataScript.data.level17Unlocked = true;
                }
                if (DataScript.data.levelSelected == 17) {
                    DataScript.data.level18Unlocked = true;
                }
                if (DataScript.data.levelSelected == 18) {
                    DataScript.data.level19Unlocked = true;
                }
                saveLoad.Save();
                StartCoroutine(TurnShakeOn());
                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
            }
        }
        // Each frame first restores the stored origins, then adds one random offset to all twelve
        // hexes, so they shake as one group around their recorded positions; with TurnShakeOn the
        // offset is at most 0.10 units.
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
            // insideUnitCircle returns a Vector2, and converting it to Vector3 sets z to 0; only x
            // and y are used below.
            Vector3 rand = Random.insideUnitCircle * shakePower;

            hex1.transform.position = new Vector3(hex1.transform.position.x + rand.x,
            hex1.transform.position.y + rand.y, hex1.transform.position.z );
            hex2.transform.position = new Vector3(hex2.transform.position.x + rand.x,
            hex2.transform.position.y + rand.y, hex2.transform.position.z );
            hex3.transform.position = new Vector3(hex3.transform.position.x + rand.x,
            hex3.transform.position.y + rand.y, hex3.transform.position.z );
            hex4.transform.position = new Vector3(hex4.transform.position.x + rand.x,
            hex4.transform.position.y + rand.y, hex4.transform.position.z );
            hex5.transform.position = new Vector3(hex5.transform.position.x + rand.x,
            hex5.transform.position.y + rand.y, hex5.transform.position.z );
            hex6.transform.position = new Vector3(hex6.transform.position.x + rand.x,
            hex6.transform.position.y + rand.y, hex6.transform.position.z );
            hex7.transform.position = new Vector3(hex7.transform.position.x + rand.x,
            hex7.transform.position.y + rand.y, hex7.transform.position.z );
            hex8.transform.position = new Vector3(hex8.transform.position.x + rand.x,
            hex8.transform.position.y + rand.y, hex8.transform.position.z );
            hex9.transform.position = new Vector3(hex9.transform.position.x + rand.x,
            hex9.transform.position.y + rand.y, hex9.transform.position.z );
            hex10.transform.position = new Vector3(hex10.transform.position.x + rand.x,
            hex10.transform.position.y + rand.y, hex10.transform.position.z );
            hex11.transform.position = new Vector3(hex11.transform.position.x + rand.x,
            hex11.transform.position.y + rand.y, hex11.transform.position.z );
            hex12.transform.position = new Vector3(hex12.transform.position.x + rand.x,
            hex12.transform.position.y + rand.y, hex12.transform.position.z );
        } 
    }

    /// <summary>
    /// Origins must be recorded before shakeOn becomes true, because the next Update snaps every
    /// hex to these stored positions. Calling this while a shake is running would record the shaken
    /// position as the new origin.
    /// </summary>
    public void ShakeCameraOn(float sPower){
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
    /// Clears the flag and puts each hex back exactly at its recorded origin, removing the offset
    /// from the last frame.
    /// </summary>
    public void ShakeCameraOff(){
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
    /// Shakes for 3 seconds at power 0.10. It starts in the same frame as FadeWin, so the shake
    /// ends one second before the forward button appears at 4 seconds.
    /// </summary>
    IEnumerator TurnShakeOn() {
        ShakeCameraOn(0.10f);
        yield return new WaitForSeconds(3);
        ShakeCameraOff();
    }

    /// <summary>
    /// Turns rotateHex by byAngles over inTime seconds. toAngle is built from the current Euler
    /// angles plus the offset, and Quaternion.Lerp follows the shorter arc, which for a 60-degree
    /// offset is the direction given. t grows by Time.deltaTime / inTime, so with inTime 1 at 60
    /// frames per second the turn takes about 60 steps; the loop can end below t = 1, so toAngle is
    /// assigned exactly afterwards.
    /// </summary>
    IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
        // These lines run inside the StartCoroutine call in Update, before the first yield, so
        // taps are closed in the same frame as the tap.
        softSlide.Play();
        canTap = false;
        rotating = true;
        var fromAngle = rotateHex.transform.rotation;
        var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
        for(var t = 0f; t < 1; t += Time.deltaTime / inTime) {
            rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
            yield return null;
        }
        rotateHex.transform.rotation = toAngle;
        // Taps are enabled again only if the game has not ended and moves remain.
        canTap = !gameOver && currentMoves > 0;
        // Clearing rotating lets the out-of-moves countdown in Update begin on the next frame.
        rotating = false;
    }

    //Change Temporarily Hex Colors
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b) {
        GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
        sprite = playPieceChild.GetComponent<SpriteRenderer>();
        sprite.color = new Color (255/255f, 255/255f, 255/255f);
        yield return new WaitForSeconds(0.25f);
        sprite.color = new Color (r/255f, g/255f, b/255f);
    }

    /// <summary>
    /// Flips rotateRight and shows the matching icon on the direction button; the change applies
    /// from the next tap on.
    /// </summary>
    public void ChangeRotateDirection () {
        click.Play();
        if (rotateRight) {
            rotateRight = false;
            rotateDirectionButton.GetComponent<Image>().sprite = counterClockwiseImage;
        } else {
            rotateRight = true;
            rotateDirectionButton.GetComponent<Image>().sprite = clockwiseImage;
        } 
    }

    /// <summary>
    /// Toggles pause and shows or hides the quit and replay buttons. Time and coroutines are not
    /// stopped, so rotations, physics and fades keep running; only the tap handling and outcome
    /// checks in Update wait.
    /// </summary>
    public void TapPauseButton () {
        click.Play();
        if (!pauseButtonTapped) {
            pauseButtonTapped = true;
            StartCoroutine(FadeQuitReplayButtonIn());
        } else {
            pauseButtonTapped = false;
            StartCoroutine(FadeQuitReplayButtonOut());
        }
    }

    /// <summary>
    /// Releases the board, then loads MainMenu after LoadNextSceneCoroutine fades the canvas and
    /// waits 4 seconds.
    /// </summary>
    public void TapQuitButton () {
        click.Play();
        StartCoroutine(EnableGravity());
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the current level's scene by name; any level other than 16 to 18 leaves
    /// loadSceneString at its last value.
    /// </summary>
    public void TapReplayButton () {
        click.Play();
        StartCoroutine(EnableGravity());
        if (DataScript.data.levelSelected == 16) {
            loadSceneString = "GameScene16";
        }
        if (DataScript.data.levelSelected == 17) {
            loadSceneString = "GameScene17";
        }
        if (DataScript.data.levelSelected == 18) {
            loadSceneString = "GameScene18";
        }
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Advances to the next level, and saves the new levelSelected before the scene load starts.
    /// </summary>
    public void TapForwardButton () {
        // Guards against a second tap, which would run the level checks again on the levelSelected
        // already advanced by the first.
        if (forwardTapped) {
            return;
        }
        forwardTapped = true;
        click.Play();
        StartCoroutine(EnableGravity());
        // The checks run from 18 down to 16 so an assignment cannot trigger a later check. If 16
        // were tested first, level 16 would become 17 and the next test would carry it on to 18,
        // skipping a level.
        if (DataScript.data.levelSelected == 18) {
            loadSceneString = "GameScene19";
            DataScript.data.levelSelected = 19;
        }
        if (DataScript.data.levelSelected == 17) {
            loadSceneString = "GameScene18";
            DataScript.data.levelSelected = 18;
        }
        if (DataScript.data.levelSelected == 16) {
            loadSceneString = "GameScene17";
            DataScript.data.levelSelected = 17;
        }
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// currentTime rises at four times real time and the lerp uses currentTime / 2, so the overlay
    /// reaches scale 5 in about 0.5 seconds. The do-while applies at least one step even on a long
    /// first frame. After a 0.25-second hold the scale is set to 0.25, which is where the next
    /// pulse starts, whatever size the overlay had before its first pulse.
    /// </summary>
    IEnumerator ScaleHexUp(GameObject transparentHex) {
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1f);
        float currentTime = 0.0f;
        do
        {
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2f);
            currentTime += Time.deltaTime*4;
            yield return null;
        }
        while(currentTime <= 2f);
        transparentHex.transform.localScale = destinationScale;
        yield return new WaitForSeconds(0.25f);
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1);
    }

    /// <summary>
    /// Shows the overlay at full alpha and lowers alpha by 2 per second, so it is transparent after
    /// about 0.5 seconds. Alpha is then set back to 1 before the overlay is hidden, which leaves it
    /// ready for the next pulse. Using the renderer's material property gives this renderer its own
    /// material instance.
    /// </summary>
    IEnumerator FadeHexOut(GameObject transparentHex) {
        transparentHex.SetActive(true);
        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
        Color color = transparentSprite.material.color;
        color.a = 1f;
        transparentSprite.material.color = color;
        while(color.a > 0.0f) {
            color.a = color.a - (2.0f * Time.deltaTime);
            transparentSprite.material.color = color;
            yield return null;
        }
        color.a = 1f;
        transparentSprite.material.color = color;
        transparentHex.SetActive(false);
    }

    /// <summary>
    /// Timeline from the win: the great-job text fades in from 2 to 4 seconds, the pause button
    /// fades out and the forward button fades in from 4 to 5 seconds, and the pause button is
    /// deactivated at 6 seconds. Setting alpha to 0.01 before CrossFadeAlpha to 1 makes each
    /// element start almost invisible and fade up.
    /// </summary>
    IEnumerator FadeWin() {
        yield return new WaitForSeconds(2);
        greatJobObject.SetActive(true);
        greatJobText.canvasRenderer.SetAlpha(0.01f);
        greatJobText.CrossFadeAlpha(1, 2.0f, false);
        yield return new WaitForSeconds(2);
        pauseButtonImage.CrossFadeAlpha(0, 1.0f, false);
        forwardButton.SetActive(true);
        forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
        forwardButtonImage.CrossFadeAlpha(1, 1.0f, false);
        yield return new WaitForSeconds(2);
        pauseButton.SetActive(false);
    }

    /// <summary>
    /// Timeline from the loss: the direction button fades over 1 second, and the try-again text
    /// appears at 3 seconds and fades in over 2. From 5 seconds the canvas fades out at 5 per
    /// second, about 0.2 seconds, and the current level's scene then loads directly, without the
    /// 4-second wait in LoadNextSceneCoroutine.
    /// </summary>
    IEnumerator FadeLose() {
        rotateDirectionButtonImage.CrossFadeAlpha(0, 1.0f, false);
        yield return new WaitForSeconds(3);
        tryAgainObject.SetActive(true);
        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1, 2.0f, false);
        yield return new WaitForSeconds(2);
        while(canvasGroup.alpha > 0) {
            canvasGroup.alpha -= Time.deltaTime * 5;
            yield return null;
        }
        // levelSelected is only read here, not changed, so the order of these tests does not
        // matter.
        if (DataScript.data.levelSelected == 18) {
            loadSceneString = "GameScene18";
        }
        if (DataScript.data.levelSelected == 17) {
            loadSceneString = "GameScene17";
        }
        if (DataScript.data.levelSelected == 16) {
            loadSceneString = "GameScene16";
        }
        SceneManager.LoadScene(loadSceneString);
    }

    /// <summary>
    /// Fades the direction button image to transparent over 2 seconds after a 0.5-second delay.
    /// </summary>
    IEnumerator FadeButtonOut () {
        yield return new WaitForSeconds(0.5f);
        rotateDirectionButtonImage.CrossFadeAlpha(0, 2.0f, false);
    }

    /// <summary>
    /// Activates quit and fades it in, then does the same for replay 0.25 seconds later; each fade
    /// runs for 0.5 seconds and starts from almost zero alpha.
    /// </summary>
    IEnumerator FadeQuitReplayButtonIn() {
        quitButton.SetActive(true);
        quitButtonImage.canvasRenderer.SetAlpha(0.01f);
        quitButtonImage.CrossFadeAlpha(1, 0.5f, false);
        yield return new WaitForSeconds(0.25f);
        replayButton.SetActive(true);
        replayButtonImage.canvasRenderer.SetAlpha(0.01f);
        replayButtonImage.CrossFadeAlpha(1, 0.5f, false);
    }

    /// <summary>
    /// Fades out replay, then quit 0.25 seconds later, and deactivates both at 0.75 seconds, when
    /// the quit fade has finished.
    /// </summary>
    IEnumerator FadeQuitReplayButtonOut() {
        replayButtonImage.CrossFadeAlpha(0, 0.5f, false);
        yield return new WaitForSeconds(0.25f);
        quitButtonImage.CrossFadeAlpha(0, 0.5f, false);
        yield return new WaitForSeconds(0.5f);
        replayButton.SetActive(false);
        quitButton.SetActive(false);
    }

    /// <summary>
    /// Makes the board bodies Dynamic in timed waves, so they fall under the -9.8 gravity set by
    /// TurnOnGravity. The base and home circles with hexes 2 and 4 go first, hexes 5 to 12 after
    /// 0.2 seconds, hex 3 at 0.4, hex 1 at 0.6 and the start points at 0.8; the balls are not
    /// changed here.
    /// </summary>
    IEnumerator EnableGravity() {
        loseSlide.Play();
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
    /// Alpha stays at 0 for 4 seconds and then rises by 0.5 per second, reaching 1 about 2 seconds
    /// later.
    /// </summary>
    IEnumerator FadeInCanvas() {
        canvasGroup.alpha = 0;
        yield return new WaitForSeconds(4);
        while(canvasGroup.alpha < 1) {
            canvasGroup.alpha += Time.deltaTime   * 0.5f;
            yield return null;
        }
    }

    /// <summary>
    /// Fades the canvas out at 5 per second, about 0.2 seconds from full, then waits 4 seconds
    /// while the released bodies fall before loading loadSceneString, which the caller must set
    /// before starting this coroutine.
    /// </summary>
    IEnumerator LoadNextSceneCoroutine() {
        while(canvasGroup.alpha > 0) {
            canvasGroup.alpha -= Time.deltaTime * 5;
            yield return null;
        }
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene(loadSceneString);
    }
}
