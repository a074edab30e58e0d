/*
 * Runs one three-level stage of a hex-rotation puzzle (levels 38, 39 and 40). The player spends a
 * fixed budget of taps turning 21 rotating circles by 60 degrees while two coloured balls and
 * three white balls move under 2D gravity. Start slides the board pieces into level-specific
 * positions with gravity off, and TurnOnGravity later shows the balls, restores gravity, freezes
 * the board as kinematic and allows taps. Each unpaused frame, Update turns a tap on a circle into
 * one spent move, a tint flash, a pulse on the matching transparent hex and a RotateCircle
 * coroutine, then reads win and loss flags from the trigger and hit manager objects. A shared
 * gameOver latch makes the first outcome final: a loss drops the board and reloads the level,
 * while a win unlocks and saves the next level, shakes the tiles and offers the forward button.
 * Pause, quit, replay and forward handlers fade the UI and load scenes through coroutines that
 * share loadSceneString.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start, Update and the coroutines dereference the public object fields without null checks, so
/// each one must be set before the scene runs.
/// </summary>
public class RotateHex21Tiles2Balls3White : MonoBehaviour
{
    /// <summary>
    /// Its alpha is the fade level of the whole UI. FadeInCanvas raises it from 0 to 1 starting 4
    /// seconds in, and FadeLose and LoadNextSceneCoroutine lower it to 0 before a scene load.
    /// </summary>
    public CanvasGroup canvasGroup;

    /// <summary>
    /// Used only in Start to fetch the SaveLoad component; the tap ray in Update is built from
    /// Camera.main instead.
    /// </summary>
    public Camera mainCamera;
    /// <summary>
    /// Found on mainCamera in Start, where Load runs once; Save runs after a win and in
    /// TapForwardButton.
    /// </summary>
    SaveLoad saveLoad;

    /// <summary>
    /// Update reads gameLose on these five trigger objects every unpaused frame, and any one of
    /// them being true ends the game as a loss.
    /// </summary>
    public TriggerManager tm;
    public TriggerManager2 tm2;
    public TriggerManagerWhite1 tmWhite1;
    public TriggerManagerWhite2 tmWhite2;
    public TriggerManagerWhite3 tmWhite3;

    /// <summary>
    /// hm supplies ball1Win and ball1Lose and hm2 supplies ball2Win and ball2Lose; a win needs both
    /// win flags true in the same frame.
    /// </summary>
    public HitManager hm;
    public HitManager2 hm2;

    /// <summary>
    /// Move budget set in Start from levelSelected: 9 for level 38, 11 for 39 and 10 for 40. It
    /// stays 0 for any other level.
    /// </summary>
    int totalMoves;
    /// <summary>
    /// Moves left. Each accepted tap lowers it by one, and RotateCircle re-enables taps only while
    /// it is above 0.
    /// </summary>
    int currentMoves;


    /// <summary>
    /// Both labels show plain integers built by string concatenation; totalMovesText is written
    /// only in Start.
    /// </summary>
    public Text totalMovesText;
    public Text currentMovesText;

    public Sprite clockwiseImage;
    public Sprite counterClockwiseImage;
    /// <summary>
    /// Faded out on both a win and a loss. ChangeRotateDirection swaps the sprite through
    /// rotateDirectionButton's own Image component rather than through this field.
    /// </summary>
    public Image rotateDirectionButtonImage;
    public Button rotateDirectionButton;
    /// <summary>
    /// Hidden in Start and shown only by FadeWin, so TapForwardButton can only be reached after a
    /// win.
    /// </summary>
    public GameObject forwardButton;
    public Image forwardButtonImage;

    /// <summary>
    /// Hidden in Start and shown by FadeWin 2 seconds after the win is handled.
    /// </summary>
    public GameObject greatJobObject;
    public Text greatJobText;

    /// <summary>
    /// Hidden in Start and shown by FadeLose 3 seconds after the loss is handled.
    /// </summary>
    public GameObject tryAgainObject;
    public Text tryAgainText;

    /// <summary>
    /// The pause button stays visible during play, and FadeWin fades it out and then deactivates
    /// it. Quit and replay start hidden and appear only through the pause toggle.
    /// </summary>
    public GameObject pauseButton;
    public Image pauseButtonImage;
    public GameObject replayButton;
    public Image replayButtonImage;
    public GameObject quitButton;
    public Image quitButtonImage;

    /// <summary>
    /// Pulse overlays, one per rotate circle with the same number: the RotateCircleN branch in
    /// Update animates transparentHexN. Each overlay is inactive except while FadeHexOut runs.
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
    /// Written by ChangeHexColor and FadeHexOut and read again after their yields. A new tap cannot
    /// start another of these coroutines within about 1 second, because canTap stays false while
    /// RotateCircle runs, and both coroutines finish inside that time.
    /// </summary>
    SpriteRenderer sprite;
    SpriteRenderer transparentSprite;

    /// <summary>
    /// True makes each tap turn the circle by -60 degrees about z, false by +60.
    /// ChangeRotateDirection flips it and swaps the button sprite to match.
    /// </summary>
    bool rotateRight = true;
    /// <summary>
    /// Gate for taps in Update. It is off at start and set on by TurnOnGravity about 5 seconds in.
    /// It is cleared during each rotation, at zero moves and when a win or loss is handled.
    /// </summary>
    bool canTap;
    /// <summary>
    /// True while RotateCircle animates. The zero-move loss timer in Update does not count down
    /// while it is set, so the last rotation finishes before the still-ball check starts.
    /// </summary>
    bool rotating;
    /// <summary>
    /// Latch set by the first win or loss and never cleared in this class. Every outcome check
    /// tests it first, so only one outcome is handled per scene.
    /// </summary>
    bool gameOver;
    /// <summary>
    /// One-frame signals set together with gameOver. Update clears each one in the same pass that
    /// starts its sequence, so the lose or win sequence starts once.
    /// </summary>
    bool gameLost;
    bool gameWon;

    /// <summary>
    /// The 21 tappable pieces, which Start slides to the same grid positions at z = -1 in all three
    /// levels. Taps are not matched against these references: Update compares the hit collider's
    /// name with RotateCircle1 to RotateCircle21.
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
    public GameObject rotateCircle16;
    public GameObject rotateCircle17;
    public GameObject rotateCircle18;
    public GameObject rotateCircle19;
    public GameObject rotateCircle20;
    public GameObject rotateCircle21;

    /// <summary>
    /// The three white balls are hidden in Start and shown with the coloured balls by
    /// TurnOnGravity; their losses reach this class through the tmWhite objects.
    /// </summary>
    public GameObject whiteBall1;
    Rigidbody2D bodyWhiteBall1;
    public GameObject whiteBall2;
    Rigidbody2D bodyWhiteBall2;
    public GameObject whiteBall3;
    Rigidbody2D bodyWhiteBall3;

    /// <summary>
    /// bodyBall1 and bodyBall2 are the only ball bodies whose velocity Update reads, for the
    /// zero-move loss check.
    /// </summary>
    public GameObject ball1;
    Rigidbody2D bodyBall1;
    public GameObject ball2;
    Rigidbody2D bodyBall2;
    /// <summary>
    /// The start, base and baseHome pieces are slid in by Start, held kinematic from TurnOnGravity
    /// on and made dynamic again by EnableGravity.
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
    /// The 21 board tiles. TurnOnGravity makes their bodies kinematic so gravity leaves them in
    /// place, and EnableGravity makes them dynamic so the board falls. These are the objects the
    /// win shake moves.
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
    public GameObject hex16;
    Rigidbody2D bodyHex16;
    public GameObject hex17;
    Rigidbody2D bodyHex17;
    public GameObject hex18;
    Rigidbody2D bodyHex18;
    public GameObject hex19;
    Rigidbody2D bodyHex19;
    public GameObject hex20;
    Rigidbody2D bodyHex20;
    public GameObject hex21;
    Rigidbody2D bodyHex21;

    /// <summary>
    /// shakeOn makes Update re-place all 21 tiles every frame. shakePower is the largest offset in
    /// world units, since Random.insideUnitCircle returns a vector of length at most 1.
    /// </summary>
    bool shakeOn;
    float shakePower;
    /// <summary>
    /// Rest positions captured by ShakeCameraOn. Update restores them before adding each frame's
    /// offset so the offsets do not add up, and ShakeCameraOff restores them at the end.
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
    Vector3 originPositionHex16;
    Vector3 originPositionHex17;
    Vector3 originPositionHex18;
    Vector3 originPositionHex19;
    Vector3 originPositionHex20;
    Vector3 originPositionHex21;

    /// <summary>
    /// click plays in each button handler, softSlide on each rotation, hexSet whenever a
    /// MoveOverSeconds slide ends, loseSlide when EnableGravity drops the board and gameWinSound on
    /// a win.
    /// </summary>
    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
    public AudioSource hexSet;
    public AudioSource loseSlide;

    /// <summary>
    /// While true, Update skips taps and every outcome check. Coroutines already running and the
    /// tile shake still carry on.
    /// </summary>
    bool pauseButtonTapped;
    /// <summary>
    /// Makes TapForwardButton act once; a later tap returns before saving or loading anything.
    /// </summary>
    bool forwardTapped;

    /// <summary>
    /// Seconds of still-ball frames needed after the last move before a loss is called. The value
    /// starts again whenever a ball moves.
    /// </summary>
    float targetTime = 1.0f;

    /// <summary>
    /// Scene name read by LoadNextSceneCoroutine after its fade and 4-second wait, and by FadeLose.
    /// Handlers set it before starting that coroutine. Its initial value is MainMenu.
    /// </summary>
    string loadSceneString = "MainMenu";

    /// <summary>
    /// Setup runs in a fixed order: load save data, start the canvas fade, zero gravity and
    /// schedule its return, hide balls and UI, cache the bodies, then start the level-specific
    /// slide-in. Every slide lasts at most 3 seconds, so all pieces are in place before
    /// TurnOnGravity shows the balls at 4 seconds.
    /// </summary>
    void Start()
    {
        // Load runs before any DataScript.data value is read below.
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();

        StartCoroutine(FadeInCanvas());

        // Physics2D.gravity applies to the whole scene, so zeroing it keeps every dynamic 2D body
        // from falling while the pieces slide in. TurnOnGravity restores it about 5 seconds later.
        Physics2D.gravity = Vector2.zero;
        StartCoroutine(TurnOnGravity());

        // No taps are accepted until TurnOnGravity finishes.
        canTap = false;

        // The balls stay inactive until TurnOnGravity, so none of them can touch a piece while the
        // board is still moving into place.
        ball1.SetActive(false);
        ball2.SetActive(false);
        whiteBall1.SetActive(false);
        whiteBall2.SetActive(false);
        whiteBall3.SetActive(false);
        forwardButton.SetActive(false);
        greatJobObject.SetActive(false);
        tryAgainObject.SetActive(false);
        replayButton.SetActive(false);
        quitButton.SetActive(false);

        // FadeHexOut is the only code that shows an overlay again, for about half a second per
        // tap.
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

        // Bodies are cached once here. TurnOnGravity and EnableGravity switch their bodyType, and
        // Update reads the two ball velocities.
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
        bodyHex16 = hex16.GetComponent<Rigidbody2D>();
        bodyHex17 = hex17.GetComponent<Rigidbody2D>();
        bodyHex18 = hex18.GetComponent<Rigidbody2D>();
        bodyHex19 = hex19.GetComponent<Rigidbody2D>();
        bodyHex20 = hex20.GetComponent<Rigidbody2D>();
        bodyHex21 = hex21.GetComponent<Rigidbody2D>();

        // Each level block sets the move budget and starts one MoveOverSeconds slide per piece.
        // The durations run from 2 to 3 seconds, so pieces arrive at different times and hexSet
        // plays once per arrival.
        if (DataScript.data.levelSelected == 38)
        {
            // With 9 moves, the ninth accepted tap leaves currentMoves at 0 and starts the
            // still-ball timer in Update.
            totalMoves = 9;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(-8f, 14.23f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(8f, 14.23f, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-8f, 10.9f, -1f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(0f, 10.9f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(8f, 10.9f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-4f, 8.59f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(4f, 8.59f, -1f), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-8f, 6.28f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0f, 6.28f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(8f, 6.28f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(-4f, 3.97f, -1f), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(4f, 3.97f, -1f), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-8f, 1.66f, -1f), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.10f));

            // In every level, base1 and base1Home are sent to the same point, and so are base2 and
            // base2Home.
            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0), 2f));
        }

        // Level 39 uses the same circle grid as level 38 but different start positions, and swaps
        // the base x positions: base1 goes to x 4 and base2 to x -4.
        if (DataScript.data.levelSelected == 39)
        {
            totalMoves = 11;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(8f, 14.14f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(0f, 14.14f, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-8f, 10.9f, -1f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(0f, 10.9f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(8f, 10.9f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-4f, 8.59f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(4f, 8.59f, -1f), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-8f, 6.28f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0f, 6.28f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(8f, 6.28f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(-4f, 3.97f, -1f), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(4f, 3.97f, -1f), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-8f, 1.66f, -1f), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.10f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(4f, -8.51f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(-4f, -8.51f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(4f, -8.51f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(-4f, -8.51f, 0), 2f));
        }

        // Level 40 places start2 at (-4, 11.81), lower than the other start positions, and keeps
        // the level 38 base positions.
        if (DataScript.data.levelSelected == 40)
        {
            totalMoves = 10;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 14.13f, 0), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-4f, 11.81f, 0), 3f));

            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-8f, 10.9f, -1f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(0f, 10.9f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(8f, 10.9f, -1f), 2.7f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-4f, 8.59f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(4f, 8.59f, -1f), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(-8f, 6.28f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0f, 6.28f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle8, new Vector3(8f, 6.28f, -1f), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle9, new Vector3(-4f, 3.97f, -1f), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle10, new Vector3(4f, 3.97f, -1f), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle11, new Vector3(-8f, 1.66f, -1f), 2.15f));
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.10f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.10f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0), 2f));
        }

        // If levelSelected is none of 38, 39 or 40, no piece is moved and totalMoves stays 0, so
        // Update's zero-move branch runs from the first frame.
        currentMoves = totalMoves;
        // Both labels start at the same value; only currentMovesText changes afterward.
        totalMovesText.text = "" + totalMoves;
        currentMovesText.text = "" + currentMoves;
    }

    /// <summary>
    /// Linear slide from wherever the object is when the coroutine starts to end, over about the
    /// given seconds. The fraction elapsedTime / seconds is taken before elapsedTime grows, so the
    /// first frame uses 0. For example, with seconds = 2 and 0.5 seconds elapsed, the object sits a
    /// quarter of the way along. The last loop frame stops short of end, which is why end is
    /// assigned after the loop. With seconds of 0 or less the loop never runs and the object jumps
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

            // WaitForEndOfFrame resumes once per rendered frame, so elapsedTime advances by one
            // Time.deltaTime per step.
            yield return new WaitForEndOfFrame();
        }
        objectToMove.transform.position = end;
        // Plays for every finished slide, so the slide-in plays hexSet once per piece.
        hexSet.Play();
    }

    /// <summary>
    /// Timed against the slide-in in Start: the longest slide lasts 3 seconds, the balls appear at
    /// 4 seconds, and at 5 seconds gravity returns, the board is frozen and taps are allowed.
    /// </summary>
    IEnumerator TurnOnGravity()
    {
        yield return new WaitForSeconds(4f);

        // The balls become active one second before gravity returns, while Physics2D.gravity is
        // still zero.
        ball1.SetActive(true);
        ball2.SetActive(true);
        whiteBall1.SetActive(true);
        whiteBall2.SetActive(true);
        whiteBall3.SetActive(true);

        yield return new WaitForSeconds(1f);

        // The drop in EnableGravity depends on this value, because dynamic bodies fall only under
        // a non-zero Physics2D.gravity.
        Physics2D.gravity = new Vector2(0, -9.8f);

        // Kinematic bodies are not moved by gravity or pushed by collisions, so the board holds
        // its shape while the balls fall onto it. Only scripted moves, such as rotations and the
        // shake, change it.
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
        bodyHex16.bodyType = RigidbodyType2D.Kinematic;
        bodyHex17.bodyType = RigidbodyType2D.Kinematic;
        bodyHex18.bodyType = RigidbodyType2D.Kinematic;
        bodyHex19.bodyType = RigidbodyType2D.Kinematic;
        bodyHex20.bodyType = RigidbodyType2D.Kinematic;
        bodyHex21.bodyType = RigidbodyType2D.Kinematic;

        // The first tap can come about 5 seconds after Start.
        canTap = true;
    }

    /// <summary>
    /// Everything except the tile shake sits inside the pause check. Inside it the order matters: a
    /// tap is handled first, then the loss checks, the win check and the zero-move timer, and only
    /// then are gameLost and gameWon acted on. An outcome found this frame is therefore handled in
    /// this same frame, and because losses are checked before the win, a loss and a win flagged in
    /// the same frame end as a loss.
    /// </summary>
    void Update()
    {
        if (pauseButtonTapped == false)
        {
            // GetMouseButtonDown is true only on the frame the button goes down, so holding it
            // counts as one tap.
            if (canTap == true && Input.GetMouseButtonDown(0))
            {
                // The ray runs from Camera.main through the pointer, and GetRayIntersection
                // returns the first 2D collider it meets, with no depth limit.
                Ray worldPoint = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit2D hit = Physics2D.GetRayIntersection(worldPoint, Mathf.Infinity);
                // A tap that hits nothing, or hits a collider whose name matches no branch, spends
                // no move.
                if (hit.collider != null)
                {
                    // Each RotateCircleN branch does the same four things: spend a move, flash the
                    // tapped object's first child white and then tint it for the level, pulse
                    // transparentHexN and start a 60-degree turn. The names are distinct, so at
                    // most one branch runs per tap. Circle 1 gets the same tint in all three
                    // levels.
                    if (hit.collider.name == "RotateCircle1")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            // ChangeHexColor takes channels from 0 to 255 and divides each by 255,
                            // so 209, 255, 0 becomes about 0.82, 1, 0. If levelSelected is none of
                            // 38 to 40, no tint runs and the child keeps its colour, but the move
                            // is still spent.
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }

                        // Both coroutines act on the same overlay. ScaleHexUp grows it to scale 5
                        // over about half a second, while FadeHexOut shows it, fades its alpha to
                        // 0 over about the same time and then hides it.
                        StartCoroutine(ScaleHexUp(transparentHex1));
                        StartCoroutine(FadeHexOut(transparentHex1));

                        // In Unity a negative angle about z turns clockwise as seen from the
                        // default 2D camera, so rotateRight true gives -60. Each turn is a sixth
                        // of a full circle.
                        if (rotateRight == true)
                        {
                            // Taps stay blocked for about 1 second while this runs, because
                            // RotateCircle clears canTap before its first yield.
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }
            
                    // Circle 2's tint depends on the level: level 38 has its own value, and levels
                    // 39 and 40 share one.
                    if (hit.collider.name == "RotateCircle2")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 84, 45, 45));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex2));
                        StartCoroutine(FadeHexOut(transparentHex2));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 3 shares a tint between levels 38 and 39 and uses a different one in
                    // level 40.
                    if (hit.collider.name == "RotateCircle3")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex3));
                        StartCoroutine(FadeHexOut(transparentHex3));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 4 shares a tint between levels 38 and 39 and uses a different one in
                    // level 40.
                    if (hit.collider.name == "RotateCircle4")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex4));
                        StartCoroutine(FadeHexOut(transparentHex4));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 5 uses one tint in all three levels.
                    if (hit.collider.name == "RotateCircle5")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex5));
                        StartCoroutine(FadeHexOut(transparentHex5));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 6 shares a tint between levels 38 and 39 and uses a different one in
                    // level 40.
                    if (hit.collider.name == "RotateCircle6")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex6));
                        StartCoroutine(FadeHexOut(transparentHex6));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 7 gets a different tint in each of the three levels.
                    if (hit.collider.name == "RotateCircle7")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex7));
                        StartCoroutine(FadeHexOut(transparentHex7));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 8 uses one tint in all three levels.
                    if (hit.collider.name == "RotateCircle8")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex8));
                        StartCoroutine(FadeHexOut(transparentHex8));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }
            
                    // Circle 9 shares a tint between levels 38 and 40 and uses a different one in
                    // level 39.
                    if (hit.collider.name == "RotateCircle9")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 84, 45, 45));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex9));
                        StartCoroutine(FadeHexOut(transparentHex9));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }
                    // Circle 10 gets a different tint in each of the three levels.
                    if (hit.collider.name == "RotateCircle10")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 84, 45, 45));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex10));
                        StartCoroutine(FadeHexOut(transparentHex10));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 11 shares a tint between levels 39 and 40 and uses a different one in
                    // level 38.
                    if (hit.collider.name == "RotateCircle11")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex11));
                        StartCoroutine(FadeHexOut(transparentHex11));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }
            
                    // Circle 12 shares a tint between levels 38 and 39 and uses a different one in
                    // level 40.
                    if (hit.collider.name == "RotateCircle12")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex12));
                        StartCoroutine(FadeHexOut(transparentHex12));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }
            
                    // Circle 13 shares a tint between levels 38 and 39 and uses a different one in
                    // level 40.
                    if (hit.collider.name == "RotateCircle13")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex13));
                        StartCoroutine(FadeHexOut(transparentHex13));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }
            
                    // Circle 14 shares a tint between levels 38 and 39 and uses a different one in
                    // level 40.
                    if (hit.collider.name == "RotateCircle14")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex14));
                        StartCoroutine(FadeHexOut(transparentHex14));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 15 shares a tint between levels 39 and 40 and uses a different one in
                    // level 38.
                    if (hit.collider.name == "RotateCircle15")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex15));
                        StartCoroutine(FadeHexOut(transparentHex15));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 16 uses one tint in all three levels.
                    if (hit.collider.name == "RotateCircle16")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex16));
                        StartCoroutine(FadeHexOut(transparentHex16));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }
            
                    // Circle 17 gets a different tint in each of the three levels.
                    if (hit.collider.name == "RotateCircle17")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex17));
                        StartCoroutine(FadeHexOut(transparentHex17));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }
            
                    // Circle 18 shares a tint between levels 38 and 39 and uses a different one in
                    // level 40.
                    if (hit.collider.name == "RotateCircle18")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex18));
                        StartCoroutine(FadeHexOut(transparentHex18));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 19 uses one tint in all three levels.
                    if (hit.collider.name == "RotateCircle19")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex19));
                        StartCoroutine(FadeHexOut(transparentHex19));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 20 uses one tint in all three levels.
                    if (hit.collider.name == "RotateCircle20")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex20));
                        StartCoroutine(FadeHexOut(transparentHex20));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }

                    // Circle 21 uses one tint in all three levels.
                    if (hit.collider.name == "RotateCircle21")
                    {
                        currentMoves = currentMoves - 1;
                        currentMovesText.text = "" + currentMoves;

                        if (DataScript.data.levelSelected == 38)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 39)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 40)
                        {
                            StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex21));
                        StartCoroutine(FadeHexOut(transparentHex21));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }
                    }
                }
            }
            // gameLose on any of the five trigger objects ends the game as a loss. Once gameOver
            // is set, later flags from any source are ignored.
            if (tm.gameLose == true || tm2.gameLose || tmWhite1.gameLose == true || tmWhite2.gameLose == true || tmWhite3.gameLose == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }   
            }
            // A lose flag from either hit manager also counts as a loss, and it is checked before
            // the win check in the same frame.
            if (hm.ball1Lose == true || hm2.ball2Lose == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                } 
            }
            // A win needs both coloured balls' win flags at once; one ball's flag alone ends
            // nothing.
            if (hm.ball1Win == true && hm2.ball2Win == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameWon = true;
                }             
            }

            // A move budget of zero does not end the game at once. It waits until both coloured
            // balls have no velocity, so a ball still rolling toward its base can finish
            // the level.
            if (currentMoves == 0)
            {
                // Taps are blocked from the frame the budget runs out.
                canTap = false;
                // Mathf.Approximately compares with a small tolerance, so a velocity magnitude
                // within it counts as still. Only the two coloured balls are checked here.
                if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0) == true &&
                    Mathf.Approximately(bodyBall2.velocity.magnitude, 0) == true && !rotating)
                {
                    // targetTime only counts down while both balls are still, and it starts
                    // again whenever a ball moves. The loss is called after about 1 second of
                    // still frames in a row, for example about 60 still frames at 60 fps.
                    targetTime = targetTime - Time.deltaTime;

                    // Once a win or an earlier loss has set gameOver, this branch does nothing
                    // even when the timer reaches 0.
                    if (targetTime <= 0 && gameOver == false)
                    {
                        // The timer calls a loss only when at least one coloured ball lacks its
                        // win flag. If both had it, the win check above would already have set
                        // gameOver this frame.
                        if (hm.ball1Win == false || hm2.ball2Win == false)
                        {
                            gameOver = true;
                            gameLost = true;
                        }
                    }   
                }
                else
                {
                    // Any ball motion, or a rotation still in progress, puts the full second back,
                    // so the loss needs an unbroken still stretch.
                    targetTime = 1.0f;
                }
            }

            // Clearing gameLost straight away makes this block run once. EnableGravity drops the
            // board while FadeLose shows the message and then reloads the level.
            if (gameLost == true)
            {
                gameLost = false;
                canTap = false;

                StartCoroutine(EnableGravity());

                StartCoroutine(FadeLose());
            }
            // The same one-shot pattern for a win: the successor of levelSelected is unlocked and
            // saved at once, and the shake, message and button fades start together.
            if (gameWon == true)
            {
                gameWon = false;
                canTap = false;
                gameWinSound.Play();

                // Each level unlocks only its successor; any other level number unlocks nothing,
                // but Save still runs.
                if (DataScript.data.levelSelected == 38)
                {
                    DataScript.data.level39Unlocked = true;
                }
                if (DataScript.data.levelSelected == 39)
                {
                    DataScript.data.level40Unlocked = true;
                }
                if (DataScript.data.levelSelected == 40)
                {
                    DataScript.data.level41Unlocked = true;
                }
                // Saving here, before any fade, stores the unlock even if the player leaves during
                // the win sequence.
                saveLoad.Save();

                StartCoroutine(TurnShakeOn());
                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
            }
        }

        // This block sits outside the pause check, so the shake keeps running while paused. Each
        // frame it restores the captured rest points first and then adds one fresh offset, so the
        // tiles jitter around fixed points instead of drifting.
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
            hex16.transform.position = originPositionHex16;
            hex17.transform.position = originPositionHex17;
            hex18.transform.position = originPositionHex18;
            hex19.transform.position = originPositionHex19;
            hex20.transform.position = originPositionHex20;
            hex21.transform.position = originPositionHex21;

            // One offset is shared by all 21 tiles, so the board moves as one piece. With
            // shakePower 0.1 from TurnShakeOn, the offset is at most 0.1 units long in the x-y
            // plane, and z is left unchanged.
            Vector2 shakePos = Random.insideUnitCircle * shakePower;

            hex1.transform.position = new Vector3(hex1.transform.position.x + shakePos.x, hex1.transform.position.y + shakePos.y, hex1.transform.position.z);
            hex2.transform.position = new Vector3(hex2.transform.position.x + shakePos.x, hex2.transform.position.y + shakePos.y, hex2.transform.position.z);
            hex3.transform.position = new Vector3(hex3.transform.position.x + shakePos.x, hex3.transform.position.y + shakePos.y, hex3.transform.position.z);
            hex4.transform.position = new Vector3(hex4.transform.position.x + shakePos.x, hex4.transform.position.y + shakePos.y, hex4.transform.position.z);
            hex5.transform.position = new Vector3(hex5.transform.position.x + shakePos.x, hex5.transform.position.y + shakePos.y, hex5.transform.position.z);
            hex6.transform.position = new Vector3(hex6.transform.position.x + shakePos.x, hex6.transform.position.y + shakePos.y, hex6.transform.position.z);
            hex7.transform.position = new Vector3(hex7.transform.position.x + shakePos.x, hex7.transform.position.y + shakePos.y, hex7.transform.position.z);
            hex8.transform.position = new Vector3(hex8.transform.position.x + shakePos.x, hex8.transform.position.y + shakePos.y, hex8.transform.position.z);
            hex9.transform.position = new Vector3(hex9.transform.position.x + shakePos.x, hex9.transform.position.y + shakePos.y, hex9.transform.position.z);
            hex10.transform.position = new Vector3(hex10.transform.position.x + shakePos.x, hex10.transform.position.y + shakePos.y, hex10.transform.position.z);
            hex11.transform.position = new Vector3(hex11.transform.position.x + shakePos.x, hex11.transform.position.y + shakePos.y, hex11.transform.position.z);
            hex12.transform.position = new Vector3(hex12.transform.position.x + shakePos.x, hex12.transform.position.y + shakePos.y, hex12.transform.position.z);
            hex13.transform.position = new Vector3(hex13.transform.position.x + shakePos.x, hex13.transform.position.y + shakePos.y, hex13.transform.position.z);
            hex14.transform.position = new Vector3(hex14.transform.position.x + shakePos.x, hex14.transform.position.y + shakePos.y, hex14.transform.position.z);
            hex15.transform.position = new Vector3(hex15.transform.position.x + shakePos.x, hex15.transform.position.y + shakePos.y, hex15.transform.position.z);
            hex16.transform.position = new Vector3(hex16.transform.position.x + shakePos.x, hex16.transform.position.y + shakePos.y, hex16.transform.position.z);
            hex17.transform.position = new Vector3(hex17.transform.position.x + shakePos.x, hex17.transform.position.y + shakePos.y, hex17.transform.position.z);
            hex18.transform.position = new Vector3(hex18.transform.position.x + shakePos.x, hex18.transform.position.y + shakePos.y, hex18.transform.position.z);
            hex19.transform.position = new Vector3(hex19.transform.position.x + shakePos.x, hex19.transform.position.y + shakePos.y, hex19.transform.position.z);
            hex20.transform.position = new Vector3(hex20.transform.position.x + shakePos.x, hex20.transform.position.y + shakePos.y, hex20.transform.position.z);
            hex21.transform.position = new Vector3(hex21.transform.position.x + shakePos.x, hex21.transform.position.y + shakePos.y, hex21.transform.position.z);
        }
    }

    /// <summary>
    /// Records each hex tile's current position as its rest point and turns on the jitter that
    /// Update applies with strength sPower. Calling it again while a shake is running records the
    /// shaken positions as the new rest points.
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
        originPositionHex16 = hex16.transform.position;
        originPositionHex17 = hex17.transform.position;
        originPositionHex18 = hex18.transform.position;
        originPositionHex19 = hex19.transform.position;
        originPositionHex20 = hex20.transform.position;
        originPositionHex21 = hex21.transform.position;

        shakeOn = true;
        shakePower = sPower;
    }

    /// <summary>
    /// Stops the jitter and snaps every tile back to the positions ShakeCameraOn recorded, so no
    /// offset from the last shaken frame remains.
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
        hex16.transform.position = originPositionHex16;
        hex17.transform.position = originPositionHex17;
        hex18.transform.position = originPositionHex18;
        hex19.transform.position = originPositionHex19;
        hex20.transform.position = originPositionHex20;
        hex21.transform.position = originPositionHex21;
    }

    /// <summary>
    /// Shakes the tiles at strength 0.1 for 3 seconds after a win, then returns them to rest.
    /// </summary>
    IEnumerator TurnShakeOn()
    {
        ShakeCameraOn(0.1f);
        yield return new WaitForSeconds(3f);
        ShakeCameraOff();
    }

    /// <summary>
    /// Turns rotateHex by byAngles over about inTime seconds. t rises by Time.deltaTime / inTime
    /// each frame, so with inTime 1 at 60 fps the turn takes about 60 frames. Quaternion.Lerp gives
    /// the in-between poses, and the assignment after the loop sets the exact target the last step
    /// fell short of. The target adds byAngles to the current Euler angles, so a circle at z 0
    /// turned by -60 ends at an angle Unity reports as 300.
    /// </summary>
    IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
        // canTap and rotating are set before the first yield, so they take effect in the same
        // frame as the tap that started this coroutine.
        softSlide.Play();
        canTap = false;
        rotating = true;

        var fromAngle = rotateHex.transform.rotation;
        var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
        for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
        {
            rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
            yield return null;
        }
        rotateHex.transform.rotation = toAngle;

        // canTap is turned back on here only while the game runs and moves remain.
        canTap = !gameOver && currentMoves > 0;
        // Clearing rotating lets the zero-move timer in Update start counting on the next still
        // frame.
        rotating = false;
    }

    /// <summary>
    /// Flashes the tapped piece's first child white for 0.25 seconds, then applies the given tint.
    /// Channels are passed as 0 to 255 and divided by 255 because Color uses 0 to 1; for example,
    /// 255, 206, 0 becomes 1, about 0.81, 0. GetChild(0) throws if the tapped object has no child.
    /// </summary>
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        Transform playPiece = colorHex.transform.GetChild(0);
        GameObject playPieceChild = playPiece.gameObject;

        sprite = playPieceChild.GetComponent<SpriteRenderer>();
        // 255 / 255f is 1 for every channel, which gives white; alpha stays at its default of 1.
        sprite.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);

        yield return new WaitForSeconds(.25f);

        sprite.color = new Color(r / 255f, g / 255f, b / 255f);
    }

    /// <summary>
    /// Flips rotateRight and shows the matching sprite. Only taps made afterward are affected,
    /// because RotateCircle receives its angle when it starts.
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
    /// Toggles the pause flag that Update checks, fading the quit and replay buttons in on pause
    /// and out on resume. Time.timeScale is not changed, so physics and running coroutines continue
    /// while paused.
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
    /// Drops the board and loads the main menu after LoadNextSceneCoroutine's fade and 4-second
    /// wait.
    /// </summary>
    public void TapQuitButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the current level's scene. For a level other than 38 to 40, loadSceneString keeps
    /// its previous value, which is MainMenu unless another handler has changed it.
    /// </summary>
    public void TapReplayButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());

        if (DataScript.data.levelSelected == 38)
        {
            loadSceneString = "GameScene38";
        }
        if (DataScript.data.levelSelected == 39)
        {
            loadSceneString = "GameScene39";
        }
        if (DataScript.data.levelSelected == 40)
        {
            loadSceneString = "GameScene40";
        }
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Advances levelSelected by one and loads that level's scene. The checks must run from 40 down
    /// to 38, because each matching check changes levelSelected: checking 38 first would set it to
    /// 39, which would then match the 39 check and move on to 41. In descending order only the
    /// original level matches, so 38 becomes 39 and loads GameScene39.
    /// </summary>
    public void TapForwardButton()
    {
        if (forwardTapped)
        {
            return;
        }
        // Set before anything else, so repeated taps during the load cannot run the level switch
        // or Save a second time.
        forwardTapped = true;
        click.Play();
        StartCoroutine(EnableGravity());

        if (DataScript.data.levelSelected == 40)
        {
            loadSceneString = "GameScene41";
            DataScript.data.levelSelected = 41;
        }
        if (DataScript.data.levelSelected == 39)
        {
            loadSceneString = "GameScene40";
            DataScript.data.levelSelected = 40;
        }
        if (DataScript.data.levelSelected == 38)
        {
            loadSceneString = "GameScene39";
            DataScript.data.levelSelected = 39;
        }

        // Saved before the load so the advanced levelSelected is stored along with the unlock from
        // the win.
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Grows the overlay from its current scale to 5 by 5, then sets it to 0.25. currentTime
    /// advances at four times real time and the fraction is currentTime / 2, so the growth takes
    /// about 0.5 seconds; at 0.25 real seconds the fraction is 0.5. After a 0.25-second hold the
    /// scale drops to 0.25, about when FadeHexOut has already hidden the overlay, and every later
    /// pulse starts from that scale.
    /// </summary>
    IEnumerator ScaleHexUp(GameObject transparentHex)
    {
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5f, 5f, 1f);

        float currentTime = 0.0f;

        do
        {
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2f);
            currentTime += Time.deltaTime * 4f;
            // The do-while always runs at least one frame, so the first frame shows the starting
            // scale before any growth.
            yield return null;
        } while (currentTime <= 2f);

        transparentHex.transform.localScale = destinationScale;
        yield return new WaitForSeconds(.25f);
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
    }

    /// <summary>
    /// Shows the overlay at full alpha and lowers alpha by 2 per second until it is no longer above
    /// 0, which takes about 0.5 seconds; the last step can take it below 0. Alpha is put back to 1
    /// before the overlay is hidden, so its material is left at full alpha while hidden.
    /// </summary>
    IEnumerator FadeHexOut(GameObject transparentHex)
    {
        transparentHex.SetActive(true);

        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
        // The colour is read from and written to the renderer's material, not through the
        // SpriteRenderer.color property.
        Color color = transparentSprite.material.color;
        color.a = 1;
        transparentSprite.material.color = color;

        while (color.a > 0.0f)
        {
            color.a = color.a - (2f * Time.deltaTime);
            transparentSprite.material.color = color;
            yield return null;
        }

        color.a = 1;
        transparentSprite.material.color = color;
        transparentHex.SetActive(false);
    }

    /// <summary>
    /// Win UI timeline, counted from the frame the win is handled. At 2 seconds the message fades
    /// in over 2 seconds. At 4 seconds the pause button fades out while the forward button fades in
    /// over 1 second. At 6 seconds the pause button is deactivated. SetAlpha(0.01) before each
    /// CrossFadeAlpha makes the fade start from almost transparent rather than from the element's
    /// current alpha.
    /// </summary>
    IEnumerator FadeWin()
    {
        yield return new WaitForSeconds(2f);

        greatJobObject.SetActive(true);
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
    /// Loss timeline: the direction button fades over 1 second, the message appears at 3 seconds
    /// and fades in over 2, and at 5 seconds the whole canvas fades at 5 alpha per second, about
    /// 0.2 seconds from full. The level's own scene is then loaded again, while the board dropped
    /// by EnableGravity keeps falling throughout.
    /// </summary>
    IEnumerator FadeLose()
    {
        rotateDirectionButtonImage.CrossFadeAlpha(0, 1, false);

        yield return new WaitForSeconds(3f);

        tryAgainObject.SetActive(true);
        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1, 2, false);

        yield return new WaitForSeconds(2f);

        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5f;

            yield return null;
        }

        // These checks only read levelSelected, so their order does not matter here; any other
        // level leaves loadSceneString unchanged.
        if (DataScript.data.levelSelected == 40)
        {
            loadSceneString = "GameScene40";
        }
        if (DataScript.data.levelSelected == 39)
        {
            loadSceneString = "GameScene39";
        }
        if (DataScript.data.levelSelected == 38)
        {
            loadSceneString = "GameScene38";
        }

        // The level reloads directly here, without the 4-second wait that LoadNextSceneCoroutine
        // adds.
        SceneManager.LoadScene(loadSceneString);
    }

    /// <summary>
    /// Fades the rotate-direction button over 2 seconds, starting half a second after the win is
    /// handled.
    /// </summary>
    IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(.5f);
        rotateDirectionButtonImage.CrossFadeAlpha(0, 2, false);
    } 

    /// <summary>
    /// Quit fades in first and replay 0.25 seconds later, each from near-zero alpha over half a
    /// second.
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
    /// Fades the buttons out in reverse order and deactivates both 0.75 seconds after the call,
    /// once both fades have had time to end.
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
    /// Makes the board dynamic in timed waves so it falls apart piece by piece. The bases and tiles
    /// 2 and 4 go at once, the remaining tiles except 1 and 3 after 0.2 seconds, tile 3 at 0.4,
    /// tile 1 at 0.6 and the two start pieces at 0.8. The pieces then fall under Physics2D.gravity,
    /// and loseSlide plays as the drop begins.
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

        yield return new WaitForSeconds(.2f);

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

        yield return new WaitForSeconds(.2f);

        bodyHex3.bodyType = RigidbodyType2D.Dynamic;

        yield return new WaitForSeconds(.2f);

        bodyHex1.bodyType = RigidbodyType2D.Dynamic;

        yield return new WaitForSeconds(.2f);

        bodyStart1.bodyType = RigidbodyType2D.Dynamic;
        bodyStart2.bodyType = RigidbodyType2D.Dynamic;

    }

    /// <summary>
    /// Hides the UI at once, waits 4 seconds, then raises alpha by 0.5 per second. The UI therefore
    /// reaches full alpha about 6 seconds after Start, about a second after taps are first allowed.
    /// </summary>
    IEnumerator FadeInCanvas()
    {
        canvasGroup.alpha = 0f;

        yield return new WaitForSeconds(4f);

        while (canvasGroup.alpha < 1)
        {
            canvasGroup.alpha += Time.deltaTime * (0.5f);
            yield return null;
        }
    }

    /// <summary>
    /// Fades the canvas out at 5 alpha per second, about 0.2 seconds from full, waits 4 more
    /// seconds and then loads loadSceneString. The name is read only at that moment, so a value set
    /// during the wait is the one loaded.
    /// </summary>
    IEnumerator LoadNextSceneCoroutine()
    {

        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5f;

            yield return null;
        }
        // During this wait the pieces made dynamic by EnableGravity keep falling on screen before
        // the scene changes.
        yield return new WaitForSeconds(4f);

        SceneManager.LoadScene(loadSceneString);
    }
}
