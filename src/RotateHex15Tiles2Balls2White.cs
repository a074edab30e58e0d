/*
 * Runs one puzzle level (33, 34 or 35) on a board of fifteen rotatable hex pieces with two balls
 * and two white balls. Start slides the pieces into place while 2D gravity is zero. TurnOnGravity
 * then drops the balls, makes the board kinematic and allows tapping. Each tap in Update spends a
 * move and starts RotateCircle, ChangeHexColor and the ScaleHexUp/FadeHexOut flash, and Update
 * also polls the trigger and hit managers to latch a single outcome through gameOver. A win
 * unlocks and saves the next level and shows the forward button, a loss reloads the same scene,
 * and quit, replay or forward collapse the board through EnableGravity before
 * LoadNextSceneCoroutine changes scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene objects are assigned as public fields, while the private Rigidbody2D fields are looked up
/// in Start, which Unity runs before the first Update and before any coroutine started here.
/// </summary>
public class RotateHex15Tiles2Balls2White : MonoBehaviour
{

    /// <summary>
    /// Faded in by FadeInCanvas and faded out by FadeLose and LoadNextSceneCoroutine at 5 per
    /// second, so from alpha 1 the UI disappears in about 0.2 s before a scene load.
    /// </summary>
    public CanvasGroup canvasGroup;

    public Camera mainCamera;
    /// <summary>
    /// Taken from mainCamera in Start; Save is called after a win and again when moving forward.
    /// </summary>
    private SaveLoad saveLoad;

    /// <summary>
    /// Polled every unpaused frame: a gameLose flag on any of these four, or ball1Lose on hm or
    /// ball2Lose on hm2, ends the game as a loss, and ball1Win on hm together with ball2Win on hm2
    /// ends it as a win.
    /// </summary>
    public TriggerManager tm;
    public TriggerManager2 tm2;
    public TriggerManagerWhite1 tmWhite1;
    public TriggerManagerWhite2 tmWhite2;
    public HitManager hm;
    public HitManager2 hm2;

    /// <summary>
    /// totalMoves is fixed per level in Start (10, 9 or 8 for levels 33, 34, 35). currentMoves
    /// drops by one per accepted tap, and at 0 further taps are blocked and the settle check in
    /// Update begins.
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
    /// true turns a tapped piece by -60 degrees about z and pairs with clockwiseImage; false turns
    /// it by +60 degrees and pairs with counterClockwiseImage. Only ChangeRotateDirection toggles
    /// it.
    /// </summary>
    private bool rotateRight = true;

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
    /// Overlay hex for each rotate circle, hidden in Start and flashed by ScaleHexUp and FadeHexOut
    /// when the RotateCircle with the same number is tapped.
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
    /// Shared by every ChangeHexColor call: each call assigns it before its 0.25 s wait and writes
    /// the final colour through it afterwards.
    /// </summary>
    private SpriteRenderer sprite;

    /// <summary>
    /// Used the same way by FadeHexOut for the overlay it was given.
    /// </summary>
    private SpriteRenderer transparentSprite;

    /// <summary>
    /// canTap gates taps in Update. It is false until TurnOnGravity finishes, false for each whole
    /// RotateCircle run, and false once moves run out or the game ends. rotating is true while a
    /// piece is turning, so the out-of-moves check waits for the last turn.
    /// </summary>
    private bool canTap;
    private bool rotating;

    /// <summary>
    /// gameOver latches on the first outcome and nothing in this class clears it, so a later flag
    /// cannot turn a loss into a win or the reverse. gameLost and gameWon are one-shot requests
    /// that Update consumes and clears, so each outcome's coroutines start once.
    /// </summary>
    private bool gameOver;
    private bool gameLost;
    private bool gameWon;

    /// <summary>
    /// Seconds both balls must stay still after the last move before the level counts as lost.
    /// Update resets it to 1 on any frame where a ball moves or a piece is turning.
    /// </summary>
    private float targetTime = 1.0f;

    /// <summary>
    /// The tappable pieces. Update identifies them by collider name RotateCircle1 to RotateCircle15
    /// and rotates the one hit, and Start slides each one to its board position.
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
    /// The four balls start inactive and are switched on together by TurnOnGravity, one second
    /// before gravity returns.
    /// </summary>
    public GameObject whiteBall1;
    private Rigidbody2D bodyWhiteBall1;
    public GameObject whiteBall2;
    private Rigidbody2D bodyWhiteBall2;

    /// <summary>
    /// bodyBall1 and bodyBall2 are read in Update for the settle check after the last move.
    /// </summary>
    public GameObject ball1;
    private Rigidbody2D bodyBall1;
    public GameObject ball2;
    private Rigidbody2D bodyBall2;

    /// <summary>
    /// Start, base and base-home pieces slide in during Start, become kinematic in TurnOnGravity
    /// and dynamic again in EnableGravity.
    /// </summary>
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
    /// The fifteen board hexes. Their bodies follow the same kinematic-then-dynamic path, and the
    /// win shake offsets their transforms.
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
    /// shakeOn is set by ShakeCameraOn and cleared by ShakeCameraOff; shakePower is the radius, in
    /// world units, of the random offset applied each frame.
    /// </summary>
    private bool shakeOn = false;
    private float shakePower;
    /// <summary>
    /// Hex positions captured when the shake starts. Update puts each hex back here before adding a
    /// fresh offset, so offsets never add up, and ShakeCameraOff restores them.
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

    // Start is called before the first frame update
    void Start()
    {
        // The level setup below reads DataScript.data.levelSelected, so Load is called first.
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();

        // FadeInCanvas keeps the UI hidden for 4 s, the same wait TurnOnGravity uses before the
        // balls appear.
        StartCoroutine(FadeInCanvas());

        // Physics2D.gravity is global to 2D physics; at zero nothing falls while the pieces are
        // moved by transform. TurnOnGravity sets (0, -9.8) five seconds later.
        Physics2D.gravity = Vector2.zero;

        StartCoroutine(TurnOnGravity());

        canTap = false;

        // The balls stay inactive, with no collisions, until the pieces have landed.
        ball1.SetActive(false);
        ball2.SetActive(false);
        whiteBall1.SetActive(false);
        whiteBall2.SetActive(false);

        // Result and menu UI stays hidden until FadeWin, FadeLose or FadeQuitReplayButtonIn shows
        // it.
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

        // Cached for TurnOnGravity and EnableGravity, which switch these bodies between kinematic
        // and dynamic, and for the ball velocity test in Update.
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

        // Each supported level sets its move budget and starts one MoveOverSeconds per piece. The
        // durations run from 2.0 to 3.0 s and all end before the 4 s wait in TurnOnGravity, so the
        // board is in place before the balls appear. Example: rotateCircle1 travels to (-4, 6.89,
        // -1) over 2.8 s.
        if (DataScript.data.levelSelected == 33)
        {
            totalMoves = 10;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(-4, 10.11f, 0), 3.0f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(4, 10.11f, 0), 3.0f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1.0f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1.0f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1.0f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1.0f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1.0f), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1.0f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1.0f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1.0f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1.0f), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1.0f), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1.0f), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2.0f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2.0f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2.0f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2.0f));
        }

        // Level 34 differs from 33 only in its budget of 9 and in swapping start1 and start2
        // between x = 4 and x = -4; the circles and bases get the same targets.
        if (DataScript.data.levelSelected == 34)
        {
            totalMoves = 9;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(4, 10.11f, 0), 3.0f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-4, 10.11f, 0), 3.0f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1.0f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1.0f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1.0f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1.0f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1.0f), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1.0f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1.0f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1.0f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1.0f), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1.0f), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1.0f), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2.0f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2.0f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2.0f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2.0f));
        }

        // Level 35 uses the level 34 layout with a budget of 8 moves.
        if (DataScript.data.levelSelected == 35)
        {
            totalMoves = 8;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(4, 10.11f, 0), 3.0f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-4, 10.11f, 0), 3.0f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1.0f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1.0f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1.0f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1.0f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1.0f), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1.0f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1.0f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1.0f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1.0f), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1.0f), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1.0f), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1.0f), 2.1f));
            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2.0f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2.0f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2.0f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2.0f));
        }

        // For a level other than 33, 34 or 35, totalMoves keeps its default 0, so the level starts
        // with no moves.
        currentMoves = totalMoves;
        totalMovesText.text = totalMoves.ToString();
        currentMovesText.text = currentMoves.ToString();
    }

    /// <summary>
    /// Moves an object from its current position to end with t = elapsedTime / seconds, one step
    /// per frame. Example: with seconds 2.0 and 0.02 s frames, the first frame uses t = 0 and the
    /// next t = 0.01. The loop leaves t just under 1, so the final assignment snaps to end. hexSet
    /// plays once per object as it lands, so Start's 21 calls give 21 landing sounds.
    /// </summary>
    IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
    {
        float elapsedTime = 0;
        Vector3 startingPos = objectToMove.transform.position;
        while (elapsedTime < seconds)
        {
            objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        objectToMove.transform.position = end;
        hexSet.Play();
    }

    /// <summary>
    /// Timeline from Start: at 4 s the balls appear, at 5 s gravity is restored, the board is made
    /// kinematic and tapping is allowed.
    /// </summary>
    IEnumerator TurnOnGravity()
    {
        yield return new WaitForSeconds(4.0f);
        ball1.SetActive(true);
        ball2.SetActive(true);
        whiteBall1.SetActive(true);
        whiteBall2.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Physics2D.gravity = new Vector2(0, -9.8f);

        // Kinematic bodies ignore gravity and are not pushed by the balls, so the board holds
        // still while the balls fall through it; EnableGravity reverses this.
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

        // Tapping first becomes possible here, about 5 s after Start.
        canTap = true;
    }

    // Update is called once per frame
    private bool pauseButtonTapped = false;
    /// <summary>
    /// Guards TapForwardButton so repeated taps cannot advance levelSelected more than once or
    /// start several saves and loads.
    /// </summary>
    private bool forwardTapped = false;
    void Update()
    {
        // While paused, neither taps nor the win and loss checks run, so an outcome flagged during
        // a pause is handled after unpausing; the shake below still runs.
        if (pauseButtonTapped == false)
        {
            if (canTap == true)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Uses Camera.main, not mainCamera. GetRayIntersection returns the first 2D
                    // collider along the ray, and a miss leaves hit.collider null, which each
                    // branch tests.
                    Ray rayClick = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit2D hit = Physics2D.GetRayIntersection(rayClick, Mathf.Infinity);

                    // Each branch matches an exact GameObject name, so renaming a circle in the
                    // scene leaves it untappable. A match spends a move, flashes the overlay with
                    // the same number, recolours the circle's first child and turns the circle 60
                    // degrees in the chosen direction.
                    if (hit.collider != null && hit.collider.name == "RotateCircle1")
                    {
                        // The move is spent before the turn starts, so the counter already shows 0
                        // while the last turn is still animating.
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        // Colours are given per level as 0-255 components; ChangeHexColor divides
                        // by 255, so (19, 255, 0) becomes about (0.075, 1, 0).
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));

                        StartCoroutine(ScaleHexUp(transparentHex1));
                        StartCoroutine(FadeHexOut(transparentHex1));
                        // StartCoroutine runs RotateCircle up to its first yield at once, which
                        // sets canTap false, so no later click can start a second turn until this
                        // one finishes.
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle2")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));

                        StartCoroutine(ScaleHexUp(transparentHex2));
                        StartCoroutine(FadeHexOut(transparentHex2));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle3")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));

                        StartCoroutine(ScaleHexUp(transparentHex3));
                        StartCoroutine(FadeHexOut(transparentHex3));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle4")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 84, 45, 45));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));

                        StartCoroutine(ScaleHexUp(transparentHex4));
                        StartCoroutine(FadeHexOut(transparentHex4));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle5")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));

                        StartCoroutine(ScaleHexUp(transparentHex5));
                        StartCoroutine(FadeHexOut(transparentHex5));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle6")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));

                        StartCoroutine(ScaleHexUp(transparentHex6));
                        StartCoroutine(FadeHexOut(transparentHex6));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle7")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));

                        StartCoroutine(ScaleHexUp(transparentHex7));
                        StartCoroutine(FadeHexOut(transparentHex7));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle8")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));

                        StartCoroutine(ScaleHexUp(transparentHex8));
                        StartCoroutine(FadeHexOut(transparentHex8));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle9")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        // A circle's colour can differ per level, as here, where each level gives
                        // circle 9 a different value.
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));

                        StartCoroutine(ScaleHexUp(transparentHex9));
                        StartCoroutine(FadeHexOut(transparentHex9));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle10")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));

                        StartCoroutine(ScaleHexUp(transparentHex10));
                        StartCoroutine(FadeHexOut(transparentHex10));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle11")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));

                        StartCoroutine(ScaleHexUp(transparentHex11));
                        StartCoroutine(FadeHexOut(transparentHex11));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle12")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));

                        StartCoroutine(ScaleHexUp(transparentHex12));
                        StartCoroutine(FadeHexOut(transparentHex12));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle13")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));

                        StartCoroutine(ScaleHexUp(transparentHex13));
                        StartCoroutine(FadeHexOut(transparentHex13));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle14")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));

                        StartCoroutine(ScaleHexUp(transparentHex14));
                        StartCoroutine(FadeHexOut(transparentHex14));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                    if (hit.collider != null && hit.collider.name == "RotateCircle15")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = currentMoves.ToString();
                        if (DataScript.data.levelSelected == 33)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        if (DataScript.data.levelSelected == 34)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        if (DataScript.data.levelSelected == 35)
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));

                        StartCoroutine(ScaleHexUp(transparentHex15));
                        StartCoroutine(FadeHexOut(transparentHex15));
                        if (rotateRight == true)
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1));
                        else
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1));
                    }
                }
            }

            //lose condition of proper color ball fell through
            if (tm.gameLose == true || tm2.gameLose == true || tmWhite1.gameLose == true || tmWhite2.gameLose == true)
            {
                // A loss is recorded only if nothing was latched before. These tests run ahead of
                // the win test, so a loss and a win flagged in the same frame count as a loss.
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

            // Both balls must report a win; one winning ball alone changes nothing.
            if (hm.ball1Win == true && hm2.ball2Win == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameWon = true;
                }
            }

            // Runs every frame once moves are used up, including while the last turn is still
            // animating.
            if (currentMoves == 0)
            {
                canTap = false;

                // Mathf.Approximately treats tiny float noise
                // as zero.
                if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0.0f) == true &&
                    Mathf.Approximately(bodyBall2.velocity.magnitude, 0.0f) == true && !rotating)
                {
                    // targetTime is reset whenever a ball moves, so this counts 1 s in a row
                    // during which both balls are still.
                    targetTime -= Time.deltaTime;
                    // Example at 60 fps: about 60 consecutive still frames bring targetTime from 1
                    // to 0, while one frame with a ball moving or rotating true puts it back to 1.
                    if (targetTime <= 0.0f)
                    {
                        if (gameOver == false)
                        {
                            // If both win flags were set, the win test above has already latched
                            // gameOver earlier in this frame, so this block only records a loss.
                            if (hm.ball1Win == true && hm2.ball2Win == true)
                            {
                                //nothing
                            }
                            else
                            {
                                gameOver = true;
                                gameLost = true;
                            }
                        }
                    }
                }
                else
                {
                    // Any movement restarts the wait from a full second.
                    targetTime = 1.0f;
                }
            }

            // Handled once: the flag is cleared at once, EnableGravity collapses the board, and
            // FadeLose reloads the level about 5.2 s later.
            if (gameLost == true)
            {
                gameLost = false;
                canTap = false;

                StartCoroutine(EnableGravity());
                StartCoroutine(FadeLose());
            }

            // The next level is unlocked and Save called before any celebration coroutine starts.
            // The pause, replay and quit buttons remain usable afterwards.
            if (gameWon == true)
            {
                gameWon = false;
                canTap = false;

                gameWinSound.Play();

                if (DataScript.data.levelSelected == 33)
                    DataScript.data.level34Unlocked = true;
                if (DataScript.data.levelSelected == 34)
                    DataScript.data.level35Unlocked = true;
                if (DataScript.data.levelSelected == 35)
                    DataScript.data.level36Unlocked = true;
                saveLoad.Save();

                StartCoroutine(TurnShakeOn());
                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
            }
        }

        // Runs regardless of pause, only while TurnShakeOn has the shake active.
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

            // One random offset inside a circle of radius shakePower is shared by all fifteen
            // hexes, so the board moves as a whole; with power 0.1 every hex stays within 0.1
            // units of its captured position.
            Vector2 hexShake = UnityEngine.Random.insideUnitCircle * shakePower;
            hex1.transform.position = new Vector3(hex1.transform.position.x + hexShake.x, hex1.transform.position.y + hexShake.y, hex1.transform.position.z);
            hex2.transform.position = new Vector3(hex2.transform.position.x + hexShake.x, hex2.transform.position.y + hexShake.y, hex2.transform.position.z);
            hex3.transform.position = new Vector3(hex3.transform.position.x + hexShake.x, hex3.transform.position.y + hexShake.y, hex3.transform.position.z);
            hex4.transform.position = new Vector3(hex4.transform.position.x + hexShake.x, hex4.transform.position.y + hexShake.y, hex4.transform.position.z);
            hex5.transform.position = new Vector3(hex5.transform.position.x + hexShake.x, hex5.transform.position.y + hexShake.y, hex5.transform.position.z);
            hex6.transform.position = new Vector3(hex6.transform.position.x + hexShake.x, hex6.transform.position.y + hexShake.y, hex6.transform.position.z);
            hex7.transform.position = new Vector3(hex7.transform.position.x + hexShake.x, hex7.transform.position.y + hexShake.y, hex7.transform.position.z);
            hex8.transform.position = new Vector3(hex8.transform.position.x + hexShake.x, hex8.transform.position.y + hexShake.y, hex8.transform.position.z);
            hex9.transform.position = new Vector3(hex9.transform.position.x + hexShake.x, hex9.transform.position.y + hexShake.y, hex9.transform.position.z);
            hex10.transform.position = new Vector3(hex10.transform.position.x + hexShake.x, hex10.transform.position.y + hexShake.y, hex10.transform.position.z);
            hex11.transform.position = new Vector3(hex11.transform.position.x + hexShake.x, hex11.transform.position.y + hexShake.y, hex11.transform.position.z);
            hex12.transform.position = new Vector3(hex12.transform.position.x + hexShake.x, hex12.transform.position.y + hexShake.y, hex12.transform.position.z);
            hex13.transform.position = new Vector3(hex13.transform.position.x + hexShake.x, hex13.transform.position.y + hexShake.y, hex13.transform.position.z);
            hex14.transform.position = new Vector3(hex14.transform.position.x + hexShake.x, hex14.transform.position.y + hexShake.y, hex14.transform.position.z);
            hex15.transform.position = new Vector3(hex15.transform.position.x + hexShake.x, hex15.transform.position.y + hexShake.y, hex15.transform.position.z);
        }
    }

    /// <summary>
    /// Captures the current hex positions as rest points before shakeOn is set, because Update
    /// snaps the hexes back to these values every frame of the shake. Calling it while already
    /// shaking would capture offset positions.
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
    /// Clears the flag first so Update stops offsetting, then returns every hex to its rest point,
    /// removing the last frame's offset.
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
    /// Win feedback: a 0.1-unit shake that lasts 3 s.
    /// </summary>
    IEnumerator TurnShakeOn()
    {
        ShakeCameraOn(0.1f);
        yield return new WaitForSeconds(3.0f);
        ShakeCameraOff();
    }

    /// <summary>
    /// Turns a piece by byAngles over inTime seconds with Quaternion.Lerp, t growing by
    /// Time.deltaTime / inTime per frame; with inTime 1 and 0.02 s frames that is about 50 frames.
    /// The target is the Euler angles at the start plus the delta, so each tap steps exactly 60
    /// degrees from the last snapped angle.
    /// </summary>
    IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
        softSlide.Play();

        canTap = false;
        rotating = true;
        Quaternion fromAngle = rotateHex.transform.rotation;
        Quaternion toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
        for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
        {
            rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
            yield return null;
        }
        // The loop ends with its last t just under 1, so this snap keeps the piece on an exact
        // multiple of the step for later turns.
        rotateHex.transform.rotation = toAngle;

        // Tapping returns only if the game is still running and moves remain; after the last move
        // it stays off, and rotating going false lets the settle check in Update start counting.
        canTap = !gameOver && currentMoves > 0;
        rotating = false;


    }

    /// <summary>
    /// Shows the first child of the tapped piece white for 0.25 s, then sets it to the given
    /// colour. r, g and b are 0-255 floats, and dividing by 255 maps them to 0-1, for example 236
    /// becomes about 0.925.
    /// </summary>
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        // The piece needs at least one child carrying a SpriteRenderer; GetChild(0) throws when
        // there are no children.
        GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
        sprite = playPieceChild.GetComponent<SpriteRenderer>();
        sprite.color = new Color(1f, 1f, 1f);

        yield return new WaitForSeconds(0.25f);

        sprite.color = new Color(r / 255, g / 255, b / 255);
    }

    /// <summary>
    /// UI handler that toggles rotateRight and swaps the button sprite to match. Only taps made
    /// afterwards use the new direction; a turn already running keeps its angle.
    /// </summary>
    public void ChangeRotateDirection()
    {
        click.Play();
        if (rotateRight == true)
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
    /// Toggles pause: pausing fades quit and replay in, unpausing fades them out. While paused,
    /// Update ignores taps and outcome checks.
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

    /// <summary>
    /// Collapses the board and loads MainMenu; the canvas fade and the 4 s wait in
    /// LoadNextSceneCoroutine run while EnableGravity's pieces fall.
    /// </summary>
    public void TapQuitButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the current level's scene. For a level outside 33-35 loadSceneString keeps its
    /// previous value, MainMenu unless something set it earlier.
    /// </summary>
    public void TapReplayButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());

        if (DataScript.data.levelSelected == 33)
            loadSceneString = "GameScene33";
        if (DataScript.data.levelSelected == 34)
            loadSceneString = "GameScene34";
        if (DataScript.data.levelSelected == 35)
            loadSceneString = "GameScene35";

        StartCoroutine(LoadNextSceneCoroutine());
    }

    public void TapForwardButton()
    {
        if (forwardTapped)
        {
            return;
        }
        forwardTapped = true;
        click.Play();
        StartCoroutine(EnableGravity());
        // Checked from 35 down so one call advances exactly one level: at 33 the first two tests
        // fail and only the last fires. In ascending order, 33 would become 34, then match the 34
        // test and become 35 in the same call.
        if (DataScript.data.levelSelected == 35)
        {
            loadSceneString = "GameScene36";
            DataScript.data.levelSelected = 36;
        }
        if (DataScript.data.levelSelected == 34)
        {
            loadSceneString = "GameScene35";
            DataScript.data.levelSelected = 35;
        }
        if (DataScript.data.levelSelected == 33)
        {
            loadSceneString = "GameScene34";
            DataScript.data.levelSelected = 34;
        }

        // Saves after levelSelected has been advanced.
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Grows the overlay from its current scale to 5x, holds it, then shrinks it back.
    /// </summary>
    IEnumerator ScaleHexUp(GameObject transparentHex)
    {
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1.0f);

        float currentTime = 0.0f;

        // Progress is currentTime / 2 while currentTime grows 4 per second, so the overlay reaches
        // 5x in about 0.5 s, the same time FadeHexOut takes at 2 alpha per second. The do-while
        // sets at least one frame.
        do
        {
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
            currentTime += Time.deltaTime * 4;
            yield return null;
        } while (currentTime <= 2);

        transparentHex.transform.localScale = destinationScale;
        yield return new WaitForSeconds(0.25f);
        // After a 0.25 s hold at full size it drops to 0.25, the scale the next flash starts from.
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1.0f);
    }

    /// <summary>
    /// Shows the overlay fully opaque and lowers alpha by 2 per second, so from 1 it is gone in
    /// about 0.5 s. Alpha is set back to 1 before hiding, so the next call starts opaque;
    /// ScaleHexUp keeps scaling the hidden object for its last 0.25 s.
    /// </summary>
    IEnumerator FadeHexOut(GameObject transparentHex)
    {
        transparentHex.SetActive(true);

        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();

        // Colour is read and written through the renderer's material rather than
        // SpriteRenderer.color.
        Color color = transparentSprite.material.color;
        color.a = 1f;
        transparentSprite.material.color = color;

        while (color.a > 0.0f)
        {
            color.a -= 2.0f * Time.deltaTime;
            transparentSprite.material.color = color;
            yield return null;
        }

        color.a = 1f;
        transparentSprite.material.color = color;

        transparentHex.SetActive(false);
    }

    /// <summary>
    /// Win timeline: at 2 s the text fades in over 2 s, at 4 s the pause button fades out and the
    /// forward button fades in, at 6 s the pause button is deactivated.
    /// </summary>
    IEnumerator FadeWin()
    {
        yield return new WaitForSeconds(2.0f);

        greatJobObject.SetActive(true);
        // CrossFadeAlpha animates from the canvas renderer's current alpha, so it is first set
        // near zero to produce a fade in.
        greatJobText.canvasRenderer.SetAlpha(0.01f);
        greatJobText.CrossFadeAlpha(1, 2.0f, false);

        yield return new WaitForSeconds(2.0f);

        pauseButtonImage.CrossFadeAlpha(0, 1.0f, false);

        forwardButton.SetActive(true);
        forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
        forwardButtonImage.CrossFadeAlpha(1, 1.0f, false);

        yield return new WaitForSeconds(2.0f);
        pauseButton.SetActive(false);
    }

    /// <summary>
    /// Loss timeline: the rotate button fades out, at 3 s the try-again text fades in, at 5 s the
    /// canvas fades, then the same level's scene is loaded.
    /// </summary>
    IEnumerator FadeLose()
    {
        rotateDirectionButtonImage.CrossFadeAlpha(0, 1.0f, false);

        yield return new WaitForSeconds(3.0f);

        tryAgainObject.SetActive(true);
        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1, 2.0f, false);

        yield return new WaitForSeconds(2.0f);

        // At 5 per second a full canvas fades in about 0.2 s; the loop stops once alpha reaches or
        // passes 0.
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5;
            yield return null;
        }

        // Picks the scene for the current level; for a level outside 33-35 loadSceneString keeps
        // its earlier value.
        if (DataScript.data.levelSelected == 35)
            loadSceneString = "GameScene35";
        if (DataScript.data.levelSelected == 34)
            loadSceneString = "GameScene34";
        if (DataScript.data.levelSelected == 33)
            loadSceneString = "GameScene33";

        SceneManager.LoadScene(loadSceneString);
    }

    /// <summary>
    /// Fades the rotate direction button out over 2 s, starting 0.5 s after a win.
    /// </summary>
    IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(0.5f);
        rotateDirectionButtonImage.CrossFadeAlpha(0, 2.0f, false);
    }


    /// <summary>
    /// Quit appears first and replay 0.25 s later, each fading in over 0.5 s.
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
    /// Reverse order of the fade in; both objects are deactivated only after the fades finish,
    /// about 0.75 s in.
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
    /// Makes the board dynamic in waves so it falls under the gravity set by TurnOnGravity.
    /// Timeline: bases, hex2 and hex4 at 0 s, hex5 to hex15 at 0.2 s, hex3 at 0.4 s, hex1 at 0.6 s,
    /// both start pieces at 0.8 s. Used by loss, quit, replay and forward.
    /// </summary>
    IEnumerator EnableGravity()
    {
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
    /// Keeps the UI invisible for 4 s, then raises alpha by 0.5 per second, so it is fully visible
    /// about 6 s after Start.
    /// </summary>
    IEnumerator FadeInCanvas()
    {
        canvasGroup.alpha = 0f;

        yield return new WaitForSeconds(4.0f);

        while (canvasGroup.alpha < 1)
        {
            canvasGroup.alpha += Time.deltaTime * 0.5f;
            yield return null;
        }
    }

    /// <summary>
    /// Target for the next load; set by TapQuitButton, TapReplayButton, TapForwardButton and
    /// FadeLose, and MainMenu until one of them runs.
    /// </summary>
    string loadSceneString = "MainMenu";
    /// <summary>
    /// Fades the canvas out at 5 per second, waits a further 4 s, then loads loadSceneString, so
    /// the value must be set before this coroutine reaches the load.
    /// </summary>
    IEnumerator LoadNextSceneCoroutine()
    {
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5;
            yield return null;
        }

        yield return new WaitForSeconds(4.0f);

        SceneManager.LoadScene(loadSceneString);
    }

}
