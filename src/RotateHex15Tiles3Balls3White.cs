/*
 * Runs one puzzle board of fifteen turnable tiles, three coloured balls and three white balls, for
 * levels 51, 52, 61, 62, 63, 71, 72 and 73, chosen by DataScript.data.levelSelected. Start slides
 * every piece into place, and TurnOnGravity then shows the balls, turns gravity on and freezes the
 * board as kinematic. After that, Update turns a tapped tile by 60 degrees, spends one move and
 * tints the tile. Update also reads the trigger and hit managers every frame, latches a single win
 * or loss through gameOver, and starts the matching end sequence. A win unlocks the next level and
 * saves. A loss, quit, replay or forward tap drops the board with EnableGravity and loads the
 * scene named by loadSceneString.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// All state lives in this one component. Update and the coroutines pass work to each other mainly
/// through the private flags below (canTap, rotating, gameOver, gameLost, gameWon,
/// pauseButtonTapped) and through loadSceneString. RotateCircle shows how a piece-moving coroutine
/// sets and clears those flags around its work.
/// </summary>
public class RotateHex15Tiles3Balls3White : MonoBehaviour
{

    /// <summary>
    /// Drives the UI fades. FadeInCanvas raises its alpha after setup, and both
    /// LoadNextSceneCoroutine and FadeLose lower it to 0 before they call SceneManager.LoadScene.
    /// Because their loops test this alpha, neither scene load happens until the canvas is fully
    /// faded.
    /// </summary>
    public CanvasGroup canvasGroup;
    /// <summary>
    /// Used only in Start, to find the SaveLoad component. The tap raycast in Update goes through
    /// Camera.main, not through this field.
    /// </summary>
    public Camera mainCamera;
    /// <summary>
    /// Loaded once at the start of Start. Save is called right after the code writes an unlock flag
    /// (on a win) or a new levelSelected (on Forward) into DataScript.data.
    /// </summary>
    private SaveLoad saveLoad;

    /// <summary>
    /// Update reads only the gameLose flag of these six trigger managers. If any one of them is
    /// true, the level ends as a loss on the first frame it is seen, unless gameOver has already
    /// latched.
    /// </summary>
    public TriggerManager tm;
    public TriggerManager2 tm2;
    public TriggerManager3 tm3;
    /// <summary>
    /// The white-ball managers count exactly like the coloured ones. Their gameLose joins the same
    /// OR, and no white-ball flag is required for a win.
    /// </summary>
    public TriggerManagerWhite1 tmWhite1;
    public TriggerManagerWhite2 tmWhite2;
    public TriggerManagerWhite3 tmWhite3;
    /// <summary>
    /// Each hit manager carries a lose flag and a win flag for one coloured ball: hm for ball 1,
    /// hm2 for ball 2, hm3 for ball 3. Any lose flag loses the level. A win needs all three win
    /// flags true in the same frame, with no loss latched before it.
    /// </summary>
    public HitManager hm;
    public HitManager2 hm2;
    public HitManager3 hm3;
    /// <summary>
    /// Move budget for the level, set by the matching levelSelected block in Start. It ranges from
    /// 12 (level 62) to 24 (level 73). It stays 0 if levelSelected matches none of the blocks.
    /// </summary>
    private int totalMoves;
    /// <summary>
    /// Starts equal to totalMoves and drops by one on each accepted tap. It cannot go below 0. Taps
    /// need canTap, Update clears canTap on every frame while this is 0, and RotateCircle sets
    /// canTap back only while this is above 0.
    /// </summary>
    private int currentMoves;
    /// <summary>
    /// Both labels show plain integers built by concatenating with an empty string.
    /// currentMovesText is rewritten on every accepted tap, before the turn starts.
    /// </summary>
    public Text totalMovesText;
    public Text currentMovesText;
    /// <summary>
    /// clockwiseImage goes with rotateRight true, which turns tiles by -60 degrees, and
    /// counterClockwiseImage goes with false, which turns them by +60. ChangeRotateDirection swaps
    /// between them on rotateDirectionButton's Image.
    /// </summary>
    public Sprite clockwiseImage;
    public Sprite counterClockwiseImage;
    /// <summary>
    /// Faded to alpha 0 when a game ends: at once over 1 s on a loss (FadeLose), and over 2 s after
    /// a 0.5 s delay on a win (FadeButtonOut).
    /// </summary>
    public Image rotateDirectionButtonImage;
    public Button rotateDirectionButton;
    /// <summary>
    /// Hidden in Start and shown only by FadeWin, 4 s after a win is detected. It fades in from
    /// alpha 0.01 over 1 s.
    /// </summary>
    public GameObject forwardButton;
    public Image forwardButtonImage;
    /// <summary>
    /// Result banners, hidden in Start. FadeWin shows greatJobObject 2 s after a win, and FadeLose
    /// shows tryAgainObject 3 s after a loss. Each fades its text in over 2 s.
    /// </summary>
    public GameObject greatJobObject;
    public Text greatJobText;
    public GameObject tryAgainObject;
    public Text tryAgainText;
    /// <summary>
    /// Stays on screen through a loss. After a win, FadeWin fades its image out over 1 s starting
    /// at 4 s and deactivates the object at 6 s.
    /// </summary>
    public GameObject pauseButton;
    public Image pauseButtonImage;
    /// <summary>
    /// Replay and quit are shown and hidden as a pair by TapPauseButton, through
    /// FadeQuitReplayButtonIn and FadeQuitReplayButtonOut. Both are inactive from Start until the
    /// first pause tap.
    /// </summary>
    public GameObject replayButton;
    public Image replayButtonImage;
    public GameObject quitButton;
    public Image quitButtonImage;
    /// <summary>
    /// Pulse overlays for taps. transparentHexN answers a tap on the collider named RotateCircleN.
    /// All start inactive. On each tap, FadeHexOut shows the matching overlay for about 0.5 s while
    /// ScaleHexUp grows it to scale 5.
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
    /// Scratch reference. Each ChangeHexColor call points it at the tapped tile's first-child
    /// renderer and writes it again after a 0.25 s wait.
    /// </summary>
    private SpriteRenderer sprite;
    /// <summary>
    /// Scratch reference. FadeHexOut points it at the overlay it is fading and writes that
    /// overlay's material alpha through it every frame.
    /// </summary>
    private SpriteRenderer transparentSprite;

    /// <summary>
    /// Gate for tap handling in Update. It is false from Start until TurnOnGravity finishes, false
    /// during each 1 s turn, false on every frame once moves reach 0, and false after either end
    /// sequence begins.
    /// </summary>
    private bool canTap;
    /// <summary>
    /// True while RotateCircle runs. The out-of-moves check also requires this to be false, so a
    /// last turn still in motion cannot start the one-second settle countdown.
    /// </summary>
    private bool rotating;
    /// <summary>
    /// Latch. The first win or loss found sets it, and nothing in this class clears it. Every
    /// outcome branch tests it first, so a second end sequence can never start.
    /// </summary>
    private bool gameOver;
    /// <summary>
    /// gameLost and gameWon are one-frame triggers. Each is set together with gameOver and cleared
    /// by the block further down in the same Update, which starts the end coroutines. Those
    /// coroutines therefore start exactly once.
    /// </summary>
    private bool gameLost;
    private bool gameWon;
    /// <summary>
    /// While true, Update skips tap handling, the outcome checks and the out-of-moves countdown.
    /// Time, physics, running coroutines and the win shake carry on.
    /// </summary>
    private bool pauseButtonTapped;
    /// <summary>
    /// Lets TapForwardButton act only once. A second tap during the fade cannot advance
    /// levelSelected again or start a second load.
    /// </summary>
    private bool forwardTapped;
    /// <summary>
    /// Starts true, so a first tap turns its tile by -60 degrees about z unless the player switches
    /// direction first.
    /// </summary>
    private bool rotateRight = true;

    /// <summary>
    /// The settle timer for the out-of-moves check. Balls must be still for this many seconds in a
    /// row.
    /// </summary>
    private float targetTime = 1.0f;
    /// <summary>
    /// Scene name that LoadNextSceneCoroutine and FadeLose read when they call LoadScene, not when
    /// they start, so the last write before that call decides the scene. It keeps "MainMenu" if a
    /// replay or loss happens on a level outside the eight name mappings.
    /// </summary>
    private string loadSceneString = "MainMenu";

    /// <summary>
    /// Tappable tiles. This class uses these fields only as MoveOverSeconds targets in Start.
    /// Update finds a tapped tile by its collider's object name, "RotateCircle1" to
    /// "RotateCircle15", so renaming these scene objects stops taps from matching, with no compile
    /// error.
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
    /// White balls. They are inactive from Start until TurnOnGravity activates them at 4 s,
    /// together with the coloured balls.
    /// </summary>
    public GameObject whiteBall1;
    private Rigidbody2D bodyWhiteBall1;
    public GameObject whiteBall2;
    private Rigidbody2D bodyWhiteBall2;
    public GameObject whiteBall3;
    private Rigidbody2D bodyWhiteBall3;


    /// <summary>
    /// Coloured balls. The speeds of their Rigidbody2D bodies feed the out-of-moves settle check in
    /// Update.
    /// </summary>
    public GameObject ball1;
    private Rigidbody2D bodyBall1;
    public GameObject ball2;
    private Rigidbody2D bodyBall2;
    public GameObject ball3;
    private Rigidbody2D bodyBall3;
    /// <summary>
    /// Start pieces. Each level sends them to one of three top slots. TurnOnGravity makes them
    /// kinematic, and EnableGravity releases them last, at 0.8 s.
    /// </summary>
    public GameObject start1;
    private Rigidbody2D bodyStart1;
    public GameObject start2;
    private Rigidbody2D bodyStart2;
    public GameObject start3;
    private Rigidbody2D bodyStart3;

    /// <summary>
    /// Bottom pieces. Each base and the base home with the same number share one target position in
    /// every level, for example (-4, -10.21, 0) for base1 and base1Home.
    /// </summary>
    public GameObject base1;
    private Rigidbody2D bodyBase1;
    public GameObject base2;
    private Rigidbody2D bodyBase2;
    public GameObject base3;
    private Rigidbody2D bodyBase3;

    /// <summary>
    /// The base homes move, freeze and fall exactly in step with the bases: same targets in Start,
    /// kinematic together in TurnOnGravity, dynamic together in EnableGravity's first stage.
    /// </summary>
    public GameObject base1Home;
    private Rigidbody2D bodyBase1Home;
    public GameObject base2Home;
    private Rigidbody2D bodyBase2Home;
    public GameObject base3Home;
    private Rigidbody2D bodyBase3Home;

    /// <summary>
    /// The fifteen bodies that TurnOnGravity makes kinematic, EnableGravity releases in stages, and
    /// the win shake jitters. These fields are separate from rotateCircleN, and the code never
    /// links the two sets.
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
    /// Shake state, read at the end of every Update outside the pause check. ShakeCameraOn must run
    /// before shakeOn is true, because Update puts each hex back on originPositionHexN before
    /// adding the offset.
    /// </summary>
    private bool shakeOn;
    private float shakePower;
    /// <summary>
    /// Resting positions taken by ShakeCameraOn. Update restores them before each new offset, and
    /// ShakeCameraOff restores them at the end, so the jitter never builds up into drift.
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

    /// <summary>
    /// Sound roles by call site: click on UI buttons, gameWinSound on a win, softSlide at the start
    /// of each turn, hexSet at the end of each slide in MoveOverSeconds, and loseSlide at the start
    /// of EnableGravity.
    /// </summary>
    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
    public AudioSource hexSet;
    public AudioSource loseSlide;



    // Use this for initialization
    private void Start()
    {

        // The Load call comes first, before any read of DataScript.data in this method.
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();

        //fade in canvas
        StartCoroutine(FadeInCanvas());

        // Physics2D.gravity is a global setting, not per scene. It is zeroed here before the
        // pieces slide in, so no dynamic body falls during setup. TurnOnGravity restores -9.8 on y
        // in the same step that makes the board kinematic.
        Physics2D.gravity = Vector2.zero;
        StartCoroutine(TurnOnGravity());

        // Taps stay off until TurnOnGravity sets canTap, 5 s after Start.
        canTap = false;
        // All six balls stay hidden until TurnOnGravity activates them at 4 s, after the slowest
        // slide (3 s) has finished.
        ball1.SetActive(false);
        ball2.SetActive(false);
        ball3.SetActive(false);
        whiteBall1.SetActive(false);
        whiteBall2.SetActive(false);
        whiteBall3.SetActive(false);

        forwardButton.SetActive(false);
        greatJobObject.SetActive(false);
        tryAgainObject.SetActive(false);

        replayButton.SetActive(false);
        quitButton.SetActive(false);

        // Overlays start hidden. FadeHexOut activates one per tap and hides it again when its fade
        // ends.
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

        // These lookups run after the SetActive(false) calls above. GetComponent still finds
        // components on inactive objects, so ball1 to ball3 return their bodies here.
        bodyBall1 = ball1.GetComponent<Rigidbody2D>();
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

        // Each level block sets the move budget and starts one MoveOverSeconds per piece, 24 in
        // all: 3 starts, 15 tiles, 3 bases and 3 base homes, all in this frame. Tile and base
        // targets are the same in every block. Only totalMoves and the assignment of starts to the
        // three top slots change. Level 51: start1 goes left (-4, 10.11), start2 right (4, 10.11),
        // start3 centre (0, 8), with 15 moves.
        if (DataScript.data.levelSelected == 51)
        {
            totalMoves = 15;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(-4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0, 8f, 0), 3f));

            // Tiles sit at z = -1, in front of the other pieces at z = 0. Their slides last
            // between 2.1 s and 2.8 s. With the bases at 2 s and the starts at 3 s, the 24 hexSet
            // plays are spread from 2 s to 3 s.
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));

            // Bases arrive first, at 2 s. Each base home goes to the same spot as its base.
            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0, -8, 0), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0, -8, 0), 2f));

        }

        // Level 52 sends start1 to the centre slot, start2 to the left and start3 to the right,
        // with 18 moves.
        if (DataScript.data.levelSelected == 52)
        {
            totalMoves = 18;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 8f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(4, 10.11f, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0, -8, 0), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0, -8, 0), 2f));
        }

        // Level 61 uses level 51's start layout, with 17 moves.
        if (DataScript.data.levelSelected == 61)
        {
            totalMoves = 17;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(-4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0, 8f, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0, -8, 0), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0, -8, 0), 2f));

        }

        // Level 62 sends start1 right, start2 left and start3 to the centre, with 12 moves, the
        // smallest budget here. It is the only block that also calls iOSReviewRequest.Request
        // before its setup.
        if (DataScript.data.levelSelected == 62)
        {
            iOSReviewRequest.Request();
            totalMoves = 12;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0, 8, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0, -8, 0), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0, -8, 0), 2f));

        }

        // Level 63 sends start1 right, start2 to the centre and start3 left, with 14 moves.
        if (DataScript.data.levelSelected == 63)
        {
            totalMoves = 14;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(0, 8f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(-4, 10.11f, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0, -8, 0), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0, -8, 0), 2f));

        }

        // Level 71 uses level 51's start layout, with 15 moves.
        if (DataScript.data.levelSelected == 71)
        {
            totalMoves = 15;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(-4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0f, 8f, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0, -8, 0), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0, -8, 0), 2f));

        }

        // Level 72 uses level 62's start layout, with 15 moves.
        if (DataScript.data.levelSelected == 72)
        {
            totalMoves = 15;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0, 8f, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0, -8, 0), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0, -8, 0), 2f));

        }

        // Level 73 uses level 51's start layout, with 24 moves, the largest budget here.
        if (DataScript.data.levelSelected == 73)
        {
            totalMoves = 24;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(-4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(4, 10.11f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0, 8f, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-4, 6.89f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4, 6.89f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(-8, 4.63f, -1), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(8, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-4, 2.27f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(4, 2.27f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(-8, -0.04f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(0, -0.04f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(8, -0.04f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-4, -2.34f, -1), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(4, -2.34f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(0, -4.66f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4, -6.96f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4, -6.96f, -1), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0, -8, 0), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -10.21f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0, -8, 0), 2f));

        }

        // Runs after all the level blocks. If levelSelected matched none of them, both counts are
        // 0, nothing slides, and Update's out-of-moves check applies from the first frame.
        currentMoves = totalMoves;

        totalMovesText.text = "" + totalMoves;
        currentMovesText.text = "" + currentMoves;

    }

    /// <summary>
    /// Slides an object in a straight line from where it is when the coroutine starts to end, over
    /// the given seconds, then snaps it to end and plays hexSet. The fraction is elapsed / seconds.
    /// Example: with seconds = 2 and 0.5 s frames, the object is placed at 0, 0.25, 0.5 and 0.75 of
    /// the way, then snapped. With seconds of 0 or less the loop never runs, and the object jumps
    /// straight to end.
    /// </summary>
    IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
    {
        float elapsedTime = 0;
        Vector3 startingPos = objectToMove.transform.position;

        while (elapsedTime < seconds)
        {
            objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
            elapsedTime += Time.deltaTime;

            // The coroutine waits for the end of each frame, so it takes one step per rendered
            // frame and adds that frame's deltaTime.
            yield return new WaitForEndOfFrame();
        }
        // The snap covers the remaining fraction, because the loop exits as soon as elapsedTime
        // reaches seconds without placing the object at exactly 1.
        objectToMove.transform.position = end;
        // Plays once per finished slide, 24 times per level start.
        hexSet.Play();
    }

    /// <summary>
    /// Finishes the timed setup. It waits 4 s, past every slide, shows the six balls, waits 1 s
    /// more, then turns gravity on and makes every board body kinematic, so from then on only the
    /// balls fall. Taps open at 5 s. The canvas fade-in also starts at 4 s, so it is halfway done
    /// at that moment.
    /// </summary>
    IEnumerator TurnOnGravity()
    {
        // 4 s outlasts the slowest slide (3 s, for the starts), so the balls appear on a finished
        // board.
        yield return new WaitForSeconds(4);

        ball1.SetActive(true);
        ball2.SetActive(true);
        ball3.SetActive(true);
        whiteBall1.SetActive(true);
        whiteBall2.SetActive(true);
        whiteBall3.SetActive(true);

        // For this one second the balls are active while gravity is still zero.
        yield return new WaitForSeconds(1.0f);

        // Gravity comes on and the bodies switch to kinematic in one step, with no yield between.
        // No physics step can therefore run with gravity on while the board is still dynamic.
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

        // Kinematic bodies ignore gravity, and collisions do not push them, so the board holds
        // still while the balls roll across it.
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

        // From here Update accepts taps. A quit, replay or forward tap before this point runs
        // EnableGravity while gravity is still zero, so the released bodies do not fall.
        canTap = true;

    }

    /// <summary>
    /// Game driver, run once per frame. Inside the pause check it handles at most one tap, checks
    /// the trigger and hit managers, runs the out-of-moves countdown, and starts at most one end
    /// sequence. Outside the pause check it applies the win shake. The checks run in source order,
    /// so when a loss and a win show up in the same frame, the loss latches first.
    /// </summary>
    void Update()
    {

        if (pauseButtonTapped == false)
        {
            // A tap counts only on the frame the button goes down, and only while canTap is true.
            if (canTap && Input.GetMouseButtonDown(0))
            {
                // The ray comes from Camera.main through the tap point. GetRayIntersection returns
                // the first 2D collider along it. Mathf.Infinity lets the ray reach colliders at
                // any depth.
                Ray mousePos = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit2D mouseRayIntersection;

                mouseRayIntersection = Physics2D.GetRayIntersection(mousePos, Mathf.Infinity);
                // The collider is null when the ray hits nothing. A tap on empty space, or on any
                // object not named RotateCircle1 to RotateCircle15, does nothing and costs no
                // move.
                if (mouseRayIntersection.collider != null)
                {
                    // Tile 1 is tinted (19, 255, 0) in all eight levels, and its pulse uses
                    // transparentHex1. Every branch keeps the same order: spend the move, tint,
                    // pulse, turn.
                    if (mouseRayIntersection.collider.name == "RotateCircle1")
                    {
                        // The move is spent before the turn starts. A last tap therefore brings
                        // currentMoves to 0 while its own turn is still running, and the rotating
                        // flag holds the settle countdown until that turn ends.
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            // The tint target is the hit object. If levelSelected is none of the
                            // eight levels, no tint starts, but the move is still spent and the
                            // tile still turns.
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        // ScaleHexUp and FadeHexOut run side by side on the same overlay.
                        // FadeHexOut shows it and fades it over about 0.5 s, while ScaleHexUp
                        // grows it to 5 over the same 0.5 s and resets it to 0.25 another 0.25 s
                        // later. With steady frame times the overlay is already hidden by the time
                        // it resets.
                        StartCoroutine(ScaleHexUp(transparentHex1));
                        StartCoroutine(FadeHexOut(transparentHex1));

                        // rotateRight true gives -60 degrees about z, a clockwise turn as seen by
                        // a camera looking along +z. False gives +60.
                        if (rotateRight)
                        {
                            // The turn lasts 1 s and keeps canTap false until it ends, so one tap
                            // cannot overlap another.
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 2 behaves like tile 1: tinted (19, 255, 0) in every level, with its
                    // pulse on transparentHex2.
                    if (mouseRayIntersection.collider.name == "RotateCircle2")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex2));
                        StartCoroutine(FadeHexOut(transparentHex2));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 3's tint depends on the level: (209, 255, 0) for 51, 61, 62 and 72;
                    // (255, 102, 102) for 52 and 63; (255, 206, 0) for 71 and 73. Its pulse uses
                    // transparentHex3.
                    if (mouseRayIntersection.collider.name == "RotateCircle3")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            // ChangeHexColor divides each value by 255, so (255, 102, 102) becomes
                            // Color(1, 0.4, 0.4).
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex3));
                        StartCoroutine(FadeHexOut(transparentHex3));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 4 is tinted (19, 255, 0) in every level, with its pulse on
                    // transparentHex4.
                    if (mouseRayIntersection.collider.name == "RotateCircle4")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex4));
                        StartCoroutine(FadeHexOut(transparentHex4));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 5 is tinted (255, 206, 0) for 51, 52, 61, 62, 72 and 73, (255, 102,
                    // 102) for 63 and (209, 255, 0) for 71. Its pulse uses transparentHex5.
                    if (mouseRayIntersection.collider.name == "RotateCircle5")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex5));
                        StartCoroutine(FadeHexOut(transparentHex5));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 6 is tinted (255, 102, 102) for 51, 62 and 73, (209, 255, 0) for 52,
                    // 63, 71 and 72, and (255, 206, 0) for 61. Its pulse uses transparentHex6.
                    if (mouseRayIntersection.collider.name == "RotateCircle6")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex6));
                        StartCoroutine(FadeHexOut(transparentHex6));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 7 is tinted (255, 206, 0) for 51, 63, 71 and 72, (255, 102, 102) for 52
                    // and 62, and (209, 255, 0) for 61 and 73. Its pulse uses transparentHex7.
                    if (mouseRayIntersection.collider.name == "RotateCircle7")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex7));
                        StartCoroutine(FadeHexOut(transparentHex7));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 8 is tinted (19, 255, 0) in every level, with its pulse on
                    // transparentHex8.
                    if (mouseRayIntersection.collider.name == "RotateCircle8")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex8));
                        StartCoroutine(FadeHexOut(transparentHex8));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 9 has the widest spread of tints: (19, 255, 0) for 51 and 52, (255,
                    // 102, 102) for 61, (236, 162, 255) for 62, 63 and 72, (123, 255, 255) for 71,
                    // and (84, 45, 45) for 73. No other tile uses that last value. Its pulse uses
                    // transparentHex9.
                    if (mouseRayIntersection.collider.name == "RotateCircle9")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 236, 162, 255));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 236, 162, 255));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 123, 255, 255));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 236, 162, 255));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 84, 45, 45));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex9));
                        StartCoroutine(FadeHexOut(transparentHex9));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 10 is tinted (19, 255, 0) in every level, with its pulse on
                    // transparentHex10.
                    if (mouseRayIntersection.collider.name == "RotateCircle10")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex10));
                        StartCoroutine(FadeHexOut(transparentHex10));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 11 is tinted (255, 206, 0) for 51, (123, 255, 255) for 52 and 63, (209,
                    // 255, 0) for 61, 71 and 73, (19, 255, 0) for 62, and (255, 102, 102) for 72.
                    // Its pulse uses transparentHex11.
                    if (mouseRayIntersection.collider.name == "RotateCircle11")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 123, 255, 255));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 123, 255, 255));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex11));
                        StartCoroutine(FadeHexOut(transparentHex11));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 12 is tinted (255, 102, 102) for 51, 72 and 73, (236, 162, 255) for 52,
                    // (255, 206, 0) for 61 and 71, (19, 255, 0) for 62, and (123, 255, 255) for
                    // 63. Its pulse uses transparentHex12.
                    if (mouseRayIntersection.collider.name == "RotateCircle12")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 236, 162, 255));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 123, 255, 255));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex12));
                        StartCoroutine(FadeHexOut(transparentHex12));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 13 is tinted (19, 255, 0) for 51, 61, 71, 72 and 73, (255, 102, 102)
                    // for 52 and 63, and (236, 162, 255) for 62. Its pulse uses transparentHex13.
                    if (mouseRayIntersection.collider.name == "RotateCircle13")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 236, 162, 255));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex13));
                        StartCoroutine(FadeHexOut(transparentHex13));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 14 is tinted (209, 255, 0) in every level except 61, which uses (255,
                    // 206, 0). Its pulse uses transparentHex14.
                    if (mouseRayIntersection.collider.name == "RotateCircle14")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex14));
                        StartCoroutine(FadeHexOut(transparentHex14));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                    // Tile 15 mirrors tile 14: (255, 206, 0) in every level except 61, which uses
                    // (209, 255, 0). Its pulse uses transparentHex15.
                    if (mouseRayIntersection.collider.name == "RotateCircle15")
                    {
                        currentMoves--;
                        currentMovesText.text = "" + currentMoves;

                        //for level 51
                        if (DataScript.data.levelSelected == 51)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 52
                        if (DataScript.data.levelSelected == 52)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 61
                        if (DataScript.data.levelSelected == 61)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        //for level 62
                        if (DataScript.data.levelSelected == 62)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 63
                        if (DataScript.data.levelSelected == 63)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 71
                        if (DataScript.data.levelSelected == 71)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 72
                        if (DataScript.data.levelSelected == 72)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        //for level 73
                        if (DataScript.data.levelSelected == 73)
                        {
                            StartCoroutine(ChangeHexColor(mouseRayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex15));
                        StartCoroutine(FadeHexOut(transparentHex15));

                        if (rotateRight)
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(mouseRayIntersection.transform.gameObject, new Vector3(0, 0, 1) * 60, 1f));
                        }
                    }

                }
            }

            // If any of the six trigger managers reports gameLose, the game ends as a loss. The
            // gameOver test makes this happen once, even if the flags stay true on later frames.
            if (tm.gameLose == true || tm2.gameLose == true || tm3.gameLose == true || tmWhite1.gameLose == true || tmWhite2.gameLose == true || tmWhite3.gameLose == true)
            {
                if (gameOver == false)
                {
                    // gameLost is acted on further down in this same Update call, so the loss
                    // sequence starts on the frame the loss is detected.
                    gameOver = true;
                    gameLost = true;
                }
            }

            // A lose flag from any coloured ball's hit manager also loses. This check comes after
            // the trigger check and shares the same latch.
            if (hm.ball1Lose == true || hm2.ball2Lose == true || hm3.ball3Lose == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }
            }

            // The nested ifs need all three win flags in the same frame. This check comes after
            // both loss checks, so a loss found in the same frame latches gameOver first and the
            // win is ignored.
            if (hm.ball1Win == true)
            {
                if (hm2.ball2Win == true)
                {
                    if (hm3.ball3Win == true)
                    {
                        if (gameOver == false)
                        {
                            gameOver = true;
                            gameWon = true;
                        }
                    }
                }
            }

            // Once moves reach 0, the balls decide the outcome. A win flag that appears during the
            // settle second still wins through the check above. Otherwise the countdown ends in a
            // loss.
            if (currentMoves == 0)
            {
                // This clears canTap on every frame once the moves run out.
                canTap = false;

                if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0) &&
                    Mathf.Approximately(bodyBall2.velocity.magnitude, 0) &&
                    Mathf.Approximately(bodyBall3.velocity.magnitude, 0) && !rotating)
                {
                    // targetTime starts at 1 s and only counts down while all three
                    // coloured balls have a speed of roughly zero. It starts again
                    // whenever a ball moves, so the one second is unbroken.
                    targetTime -= Time.deltaTime;
                    // Example: at 60 frames per second the countdown needs about 60 frames in a
                    // row with all balls still. A single frame with movement, or one during a
                    // turn, sends the else branch back to a full second.
                    if (targetTime <= 0.0f)
                    {
                        if (gameOver == false)
                        {
                            // Once the moves are spent and the balls have been still for
                            // an unbroken second, the level is lost unless all three win
                            // flags are already set.
                            if (hm.ball1Win == false || hm2.ball2Win == false || hm3.ball3Win == false)
                            {
                                gameOver = true;
                                gameLost = true;
                            }
                        }
                    }
                }
                else
                {
                    targetTime = 1.0f;
                }
            }

            // gameLost is cleared at once, so EnableGravity and FadeLose start only on this frame.
            // gameOver stays true, so nothing sets gameLost again. The board drops while FadeLose
            // reloads this level about 5 s later.
            if (gameLost == true)
            {
                gameLost = false;
                canTap = false;

                StartCoroutine(EnableGravity());

                StartCoroutine(FadeLose());
            }

            // A win uses the same one-shot pattern: play the sound, set the next level's unlock
            // flag, save, then start the shake and the fades.
            if (gameWon == true)
            {
                gameWon = false;
                canTap = false;

                gameWinSound.Play();

                //for level 51
                if (DataScript.data.levelSelected == 51)
                {
                    // Each level unlocks the level one higher: 51 unlocks 52, 63 unlocks 64, 73
                    // unlocks 74. TapForwardButton loads these same next levels.
                    DataScript.data.level52Unlocked = true;
                }

                //for level 52
                if (DataScript.data.levelSelected == 52)
                {
                    DataScript.data.level53Unlocked = true;
                }

                //for level 61
                if (DataScript.data.levelSelected == 61)
                {
                    DataScript.data.level62Unlocked = true;
                }

                //for level 62
                if (DataScript.data.levelSelected == 62)
                {
                    DataScript.data.level63Unlocked = true;
                }

                //for level 63
                if (DataScript.data.levelSelected == 63)
                {
                    DataScript.data.level64Unlocked = true;
                }

                //for level 71
                if (DataScript.data.levelSelected == 71)
                {
                    DataScript.data.level72Unlocked = true;
                }

                //for level 72
                if (DataScript.data.levelSelected == 72)
                {
                    DataScript.data.level73Unlocked = true;
                }

                //for level 73
                if (DataScript.data.levelSelected == 73)
                {
                    DataScript.data.level74Unlocked = true;
                }

                // Save runs in the same frame as the unlock, before any button that leaves the
                // scene can act. Forward appears only 4 s later, and while paused this block does
                // not run at all.
                saveLoad.Save();

                // The shake lasts 3 s and overlaps the 2 s wait at the start of FadeWin, so it
                // ends just after the banner starts fading in.
                StartCoroutine(TurnShakeOn());

                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
            }
        }

        // Runs even while paused, so a started shake always runs to its end. Each frame first puts
        // the hexes back on their origins, so offsets never pile up, then moves all fifteen by one
        // shared offset, so they shake as a block. z is left unchanged.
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

            // insideUnitCircle picks a point in the unit disc. Scaled by shakePower 0.1, the
            // offset is at most 0.1 units long, and one sample serves all fifteen hexes this
            // frame.
            Vector2 ShakePos = Random.insideUnitCircle * shakePower;

            hex1.transform.position = new Vector3(hex1.transform.position.x + ShakePos.x, hex1.transform.position.y + ShakePos.y, hex1.transform.position.z);
            hex2.transform.position = new Vector3(hex2.transform.position.x + ShakePos.x, hex2.transform.position.y + ShakePos.y, hex2.transform.position.z);
            hex3.transform.position = new Vector3(hex3.transform.position.x + ShakePos.x, hex3.transform.position.y + ShakePos.y, hex3.transform.position.z);
            hex4.transform.position = new Vector3(hex4.transform.position.x + ShakePos.x, hex4.transform.position.y + ShakePos.y, hex4.transform.position.z);
            hex5.transform.position = new Vector3(hex5.transform.position.x + ShakePos.x, hex5.transform.position.y + ShakePos.y, hex5.transform.position.z);
            hex6.transform.position = new Vector3(hex6.transform.position.x + ShakePos.x, hex6.transform.position.y + ShakePos.y, hex6.transform.position.z);
            hex7.transform.position = new Vector3(hex7.transform.position.x + ShakePos.x, hex7.transform.position.y + ShakePos.y, hex7.transform.position.z);
            hex8.transform.position = new Vector3(hex8.transform.position.x + ShakePos.x, hex8.transform.position.y + ShakePos.y, hex8.transform.position.z);
            hex9.transform.position = new Vector3(hex9.transform.position.x + ShakePos.x, hex9.transform.position.y + ShakePos.y, hex9.transform.position.z);
            hex10.transform.position = new Vector3(hex10.transform.position.x + ShakePos.x, hex10.transform.position.y + ShakePos.y, hex10.transform.position.z);
            hex11.transform.position = new Vector3(hex11.transform.position.x + ShakePos.x, hex11.transform.position.y + ShakePos.y, hex11.transform.position.z);
            hex12.transform.position = new Vector3(hex12.transform.position.x + ShakePos.x, hex12.transform.position.y + ShakePos.y, hex12.transform.position.z);
            hex13.transform.position = new Vector3(hex13.transform.position.x + ShakePos.x, hex13.transform.position.y + ShakePos.y, hex13.transform.position.z);
            hex14.transform.position = new Vector3(hex14.transform.position.x + ShakePos.x, hex14.transform.position.y + ShakePos.y, hex14.transform.position.z);
            hex15.transform.position = new Vector3(hex15.transform.position.x + ShakePos.x, hex15.transform.position.y + ShakePos.y, hex15.transform.position.z);

        }
    }

    /// <summary>
    /// Stores each hex's current position as its shake origin, then turns the shake on with the
    /// given power. Only the fifteen hex objects move; no camera is touched. The origins are
    /// whatever positions the hexes have at the moment of the call.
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

        // shakeOn is set after the origins are stored, so the first shaken frame already has valid
        // origins to restore.
        shakeOn = true;
        shakePower = sPower;
    }

    /// <summary>
    /// Stops the shake and returns every hex to its stored origin, undoing the last frame's offset.
    /// </summary>
    public void ShakeCameraOff()
    {
        // The flag is cleared before the positions are restored. Once they are restored, no later
        // Update adds another offset on top.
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
    /// Shakes the hexes with power 0.1 for 3 s, then restores them.
    /// </summary>
    IEnumerator TurnShakeOn()
    {
        ShakeCameraOn(0.1f);

        yield return new WaitForSeconds(3.0f);

        ShakeCameraOff();

    }

    /// <summary>
    /// Turns a tile by byAngles over inTime seconds with Quaternion.Lerp, then snaps it to the
    /// exact target. While it runs, canTap is false and rotating is true. Example: a tile at z = 0
    /// tapped with rotateRight gets Euler(0, 0, -60) as its target. With inTime 1 at 60 fps, t
    /// rises by about 0.0167 per frame for about 60 frames.
    /// </summary>
    IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
        // softSlide starts with the turn, in the same frame as the tap.
        softSlide.Play();

        canTap = false;
        rotating = true;

        var fromAngle = rotateHex.transform.rotation;
        // The target comes from the current Euler angles plus the step, so turns add up: six -60
        // turns bring a tile back to where it started.
        var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);

        // t advances by deltaTime / inTime. With inTime 0 the step is infinite and the loop ends
        // after one frame. Every call in this class passes 1.
        for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
        {
            rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
            yield return null;
        }

        // Without this snap the tile would stop just short of the target, because the loop exits
        // before t reaches 1.
        rotateHex.transform.rotation = toAngle;

        // Taps come back on only after the turn completes, and only while the game runs and moves
        // remain.
        canTap = !gameOver && currentMoves > 0;
        // rotating is cleared after Update has already run this frame, so the settle countdown can
        // start on the next Update.
        rotating = false;
    }

    /// <summary>
    /// Tints the tile's first child sprite, flashing it white for 0.25 s first. Callers pass red,
    /// green, blue, and the values go to Color(r, g, b) in that same order. So the second argument
    /// always lands in the green channel. Example: (209,
    /// 255, 0) gives Color(0.82, 1, 0).
    /// </summary>
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        // Only the first child is tinted. GetChild(0) throws if the tapped object has no children.
        var playPieceChild = colorHex.transform.GetChild(0).gameObject;
        sprite = playPieceChild.GetComponent<SpriteRenderer>();

        // The white flash lasts 0.25 s. Taps stay blocked for the whole 1 s turn, so no second
        // ChangeHexColor can repoint the shared sprite field during this wait.
        sprite.color = new Color(1, 1, 1);

        yield return new WaitForSeconds(0.25f);

        // Each value is divided by 255 as a float, and alpha stays 1.
        sprite.color = new Color(r / 255, g / 255, b / 255);
    }

    /// <summary>
    /// Flips the direction for later taps only; a turn already running keeps its angle. The
    /// button's sprite is fetched through GetComponent on rotateDirectionButton each time, not
    /// through rotateDirectionButtonImage. This method is not gated by pause or gameOver.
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
    /// Toggles pause. Pausing fades in quit, then replay 0.25 s later. Unpausing fades them out and
    /// deactivates both 0.75 s later. Pause does not stop time or physics. It only stops tap
    /// handling and the game checks in Update.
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
    /// Drops the board with EnableGravity while LoadNextSceneCoroutine fades the canvas, waits 4 s
    /// and loads MainMenu.
    /// </summary>
    public void TapQuitButton()
    {
        click.Play();

        StartCoroutine(EnableGravity());

        // Set before the coroutine starts. LoadNextSceneCoroutine reads it only after its fade and
        // its 4 s wait.
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the current level's scene, named GameScene followed by the level number, after
    /// dropping the board. For a level outside the eight, loadSceneString keeps its earlier value,
    /// which is "MainMenu" unless something else set it.
    /// </summary>
    public void TapReplayButton()
    {
        click.Play();

        StartCoroutine(EnableGravity());

        if (DataScript.data.levelSelected == 51)
        {
            loadSceneString = "GameScene51";
        }
        if (DataScript.data.levelSelected == 52)
        {
            loadSceneString = "GameScene52";
        }

        if (DataScript.data.levelSelected == 61)
        {
            loadSceneString = "GameScene61";
        }
        if (DataScript.data.levelSelected == 62)
        {
            loadSceneString = "GameScene62";
        }
        if (DataScript.data.levelSelected == 63)
        {
            loadSceneString = "GameScene63";
        }

        if (DataScript.data.levelSelected == 71)
        {
            loadSceneString = "GameScene71";
        }
        if (DataScript.data.levelSelected == 72)
        {
            loadSceneString = "GameScene72";
        }
        if (DataScript.data.levelSelected == 73)
        {
            loadSceneString = "GameScene73";
        }

        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Moves to the next level. It picks the next scene name, writes the new levelSelected, saves,
    /// then fades and loads. Only the first tap does anything.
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

        // The checks run from the highest level down, so each level advances exactly once. For
        // example, 51 becomes 52 in the last check, after the 52 check has already been passed.
        // Run in ascending order, 51 would become 52 and then match the 52 check and become 53.
        if (DataScript.data.levelSelected == 73)
        {
            loadSceneString = "GameScene74";
            DataScript.data.levelSelected = 74;
        }

        if (DataScript.data.levelSelected == 72)
        {
            loadSceneString = "GameScene73";
            DataScript.data.levelSelected = 73;
        }

        if (DataScript.data.levelSelected == 71)
        {
            loadSceneString = "GameScene72";
            DataScript.data.levelSelected = 72;
        }

        if (DataScript.data.levelSelected == 63)
        {
            loadSceneString = "GameScene64";
            DataScript.data.levelSelected = 64;
        }

        if (DataScript.data.levelSelected == 62)
        {
            loadSceneString = "GameScene63";
            DataScript.data.levelSelected = 63;
        }

        if (DataScript.data.levelSelected == 61)
        {
            loadSceneString = "GameScene62";
            DataScript.data.levelSelected = 62;
        }

        if (DataScript.data.levelSelected == 52)
        {
            loadSceneString = "GameScene53";
            DataScript.data.levelSelected = 53;
        }

        if (DataScript.data.levelSelected == 51)
        {
            loadSceneString = "GameScene52";
            DataScript.data.levelSelected = 52;
        }

        // Save runs after levelSelected has changed, so the stored selection is the next level.
        saveLoad.Save();

        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Grows an overlay from its current scale to (5, 5, 1). currentTime runs four times faster
    /// than real time and the lerp uses currentTime / 2, so t equals twice the elapsed seconds and
    /// reaches 1 after about 0.5 s. At 60 fps t rises by about 0.033 per frame.
    /// </summary>
    IEnumerator ScaleHexUp(GameObject transparentHex)
    {

        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1.0f);

        float currentTime = 0.0f;

        // The do-while applies the t = 0 step before any time check, so the first frame always
        // sets the starting scale.
        do
        {
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
            currentTime += Time.deltaTime * 4f;
            yield return null;
        } while (currentTime <= 2.0f);

        // The snap to exactly 5 covers the last fraction the loop skips.
        transparentHex.transform.localScale = destinationScale;

        yield return new WaitForSeconds(0.25f);

        // After the 0.25 s hold the overlay is set to 0.25. The next pulse on this overlay starts
        // its growth from there.
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1.0f);

    }

    /// <summary>
    /// Shows the overlay at full alpha, lowers alpha by 2 per second, about 0.5 s from 1 to 0, then
    /// sets alpha back to 1 and hides the overlay.
    /// </summary>
    IEnumerator FadeHexOut(GameObject transparentHex)
    {

        transparentHex.SetActive(true);

        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();

        // Alpha is forced to 1 first, so each pulse starts opaque whatever the material held
        // before.
        Color color = transparentSprite.material.color;
        color.a = 1;
        transparentSprite.material.color = color;

        // The loop ends on the first frame alpha reaches 0 or below, after about 30 frames at 60
        // fps.
        while (color.a > 0.0f)
        {
            color.a = color.a - ((2f) * Time.deltaTime);
            transparentSprite.material.color = color;
            yield return null;
        }

        // The material goes back to alpha 1 before the overlay is hidden, so it is opaque while
        // inactive.
        color.a = 1.0f;
        transparentSprite.material.color = color;

        transparentHex.SetActive(false);

    }

    /// <summary>
    /// Win timeline, measured from the win frame. At 2 s the banner fades in over 2 s. At 4 s the
    /// pause button fades out over 1 s while the forward button fades in over 1 s. At 6 s the pause
    /// button is deactivated.
    /// </summary>
    IEnumerator FadeWin()
    {

        yield return new WaitForSeconds(2.0f);

        greatJobObject.SetActive(true);
        // Setting alpha to 0.01 first makes each CrossFadeAlpha fade-in start from almost
        // invisible.
        greatJobText.canvasRenderer.SetAlpha(0.01f);
        greatJobText.CrossFadeAlpha(1.0f, 2.0f, false);

        yield return new WaitForSeconds(2.0f);

        pauseButtonImage.CrossFadeAlpha(0.0f, 1.0f, false);

        forwardButton.SetActive(true);
        forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
        forwardButtonImage.CrossFadeAlpha(1.0f, 1.0f, false);

        yield return new WaitForSeconds(2.0f);

        // Deactivation waits until both 1 s fades have finished.
        pauseButton.SetActive(false);

    }

    /// <summary>
    /// Loss timeline. The direction button fades over 1 s at once. At 3 s the try-again banner
    /// fades in over 2 s. At 5 s the canvas fades at 5 alpha per second, about 0.2 s from full, and
    /// the level's own scene reloads directly, without LoadNextSceneCoroutine's 4 s wait.
    /// </summary>
    IEnumerator FadeLose()
    {

        rotateDirectionButtonImage.CrossFadeAlpha(0.0f, 1.0f, false);

        yield return new WaitForSeconds(3.0f);

        tryAgainObject.SetActive(true);
        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1.0f, 2.0f, false);

        yield return new WaitForSeconds(2.0f);

        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= (Time.deltaTime * 5);
            yield return null;
        }

        //for level 73
        if (DataScript.data.levelSelected == 73)
        {
            // The if chain maps each level to its own scene. A level outside the eight leaves
            // loadSceneString unchanged.
            loadSceneString = "GameScene73";
        }

        //for level 72
        if (DataScript.data.levelSelected == 72)
        {
            loadSceneString = "GameScene72";
        }

        //for level 71
        if (DataScript.data.levelSelected == 71)
        {
            loadSceneString = "GameScene71";
        }

        //for level 63
        if (DataScript.data.levelSelected == 63)
        {
            loadSceneString = "GameScene63";
        }

        //for level 62
        if (DataScript.data.levelSelected == 62)
        {
            loadSceneString = "GameScene62";
        }

        //for level 61
        if (DataScript.data.levelSelected == 61)
        {
            loadSceneString = "GameScene61";
        }

        //for level 52
        if (DataScript.data.levelSelected == 52)
        {
            loadSceneString = "GameScene52";
        }

        //for level 51
        if (DataScript.data.levelSelected == 51)
        {
            loadSceneString = "GameScene51";
        }

        // LoadScene runs in the same frame the canvas alpha reaches 0.
        SceneManager.LoadScene(loadSceneString);
    }

    /// <summary>
    /// Used only on a win. It waits 0.5 s, then fades the direction button over 2 s.
    /// </summary>
    IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(0.5f);
        rotateDirectionButtonImage.CrossFadeAlpha(0.0f, 2.0f, false);
    }

    /// <summary>
    /// Quit appears first and replay 0.25 s later. Each is activated, set to alpha 0.01, then faded
    /// to full over 0.5 s.
    /// </summary>
    IEnumerator FadeQuitReplayButtonIn()
    {

        quitButton.SetActive(true);
        quitButtonImage.canvasRenderer.SetAlpha(0.01f);
        quitButtonImage.CrossFadeAlpha(1.0f, 0.5f, false);

        yield return new WaitForSeconds(0.25f);

        replayButton.SetActive(true);
        replayButtonImage.canvasRenderer.SetAlpha(0.01f);
        replayButtonImage.CrossFadeAlpha(1.0f, 0.5f, false);

    }

    /// <summary>
    /// Runs the fade-in in reverse: replay first, quit 0.25 s later. Both are deactivated when
    /// quit's 0.5 s fade ends, 0.75 s after the call.
    /// </summary>
    IEnumerator FadeQuitReplayButtonOut()
    {

        replayButtonImage.CrossFadeAlpha(0.0f, 0.5f, false);

        yield return new WaitForSeconds(0.25f);

        quitButtonImage.CrossFadeAlpha(0.0f, 0.5f, false);

        yield return new WaitForSeconds(0.5f);

        replayButton.SetActive(false);
        quitButton.SetActive(false);
    }

    /// <summary>
    /// Releases the frozen board in stages by making its bodies dynamic again. Bases, base homes
    /// and hexes 2 and 4 go at once, hexes 5 to 15 at 0.2 s, hex 3 at 0.4 s, hex 1 at 0.6 s, and
    /// the three starts at 0.8 s. It is started on loss, quit, replay and forward.
    /// </summary>
    IEnumerator EnableGravity()
    {
        loseSlide.Play();

        // Dynamic bodies fall under Physics2D.gravity, which TurnOnGravity set to -9.8 on y.
        bodyBase1.bodyType = RigidbodyType2D.Dynamic;
        bodyBase2.bodyType = RigidbodyType2D.Dynamic;
        bodyBase3.bodyType = RigidbodyType2D.Dynamic;
        bodyBase1Home.bodyType = RigidbodyType2D.Dynamic;
        bodyBase2Home.bodyType = RigidbodyType2D.Dynamic;
        bodyBase3Home.bodyType = RigidbodyType2D.Dynamic;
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

        // The starts go last, 0.8 s after the first release. The whole release fits well inside
        // the 4 s wait in LoadNextSceneCoroutine.
        bodyStart1.bodyType = RigidbodyType2D.Dynamic;
        bodyStart2.bodyType = RigidbodyType2D.Dynamic;
        bodyStart3.bodyType = RigidbodyType2D.Dynamic;

    }

    /// <summary>
    /// The UI starts fully transparent. After the same 4 s delay that TurnOnGravity uses, alpha
    /// rises by 0.5 per second, so the UI is fully shown at about 6 s.
    /// </summary>
    IEnumerator FadeInCanvas()
    {
        canvasGroup.alpha = 0.0f;

        yield return new WaitForSeconds(4);

        // Example: at 0.5 per second, going from 0 to 1 takes 2 s, about 120 frames at 60 fps.
        while (canvasGroup.alpha < 1)
        {
            canvasGroup.alpha += Time.deltaTime * (0.5f);
            yield return null;
        }
    }

    /// <summary>
    /// Fades the canvas at 5 alpha per second, about 0.2 s from full, waits 4 s, then loads
    /// whatever scene loadSceneString names at that moment. The quit, replay and forward taps all
    /// end here.
    /// </summary>
    IEnumerator LoadNextSceneCoroutine()
    {

        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= (Time.deltaTime * 5);
            yield return null;
        }

        yield return new WaitForSeconds(4);
        // The name is read only now, after the wait, so a later write to loadSceneString during
        // the fade or the wait changes which scene loads.
        SceneManager.LoadScene(loadSceneString);
    }

}
