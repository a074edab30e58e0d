/*
 * Runs one puzzle level on a board of 21 rotating hex circles with three balls and three white
 * balls, for levels 53–55, 64–67 and 74–77. Start picks the level's move budget and slides the
 * start pieces, circles and bases into place. TurnOnGravity then shows the balls, switches global
 * 2D gravity on and makes the board pieces kinematic before it allows taps. Each tap in Update
 * spends one move, recolors and ripples the tapped circle, and turns it 60 degrees through
 * RotateCircle, which keeps canTap off until the turn ends. Update also polls lose and win flags
 * on the tm and hm fields and latches a single outcome in gameOver. It then starts either the win
 * sequence (unlock, save, shake, fades) or the loss sequence (collapse through EnableGravity,
 * fade, reload), and every scene change reads loadSceneString, which the handlers set first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every per-level table in this class is keyed by DataScript.data.levelSelected. A level added
/// here needs matching branches in Start, in each of the 21 tap branches, in the win unlocks, in
/// TapReplayButton, in TapForwardButton and in FadeLose. Without them the level gets no moves, no
/// colors, no unlock and no scene name.
/// </summary>
public class RotateHex21Tiles3Balls3White : MonoBehaviour {

    /// <summary>
    /// Holds the alpha of the whole UI. FadeInCanvas raises it from 0 after 4 s, and FadeLose and
    /// LoadNextSceneCoroutine lower it to 0 before a scene loads.
    /// </summary>
    public CanvasGroup canvasGroup;
    /// <summary>
    /// Used only in Start to fetch the SaveLoad component. Tap rays are cast from Camera.main in
    /// Update, not from this reference.
    /// </summary>
    public Camera mainCamera;
    /// <summary>
    /// Loaded once in Start. It is saved after a win unlocks the next level, and after
    /// TapForwardButton has advanced levelSelected.
    /// </summary>
    SaveLoad saveLoad;
    /// <summary>
    /// Update reads gameLose on this and on tm2, tm3, tmWhite1, tmWhite2 and tmWhite3 every
    /// unpaused frame; any one of the six set to true ends the level as lost.
    /// </summary>
    public TriggerManager tm;
    public TriggerManager2 tm2;
    public TriggerManager3 tm3;
    public TriggerManagerWhite1 tmWhite1;
    public TriggerManagerWhite2 tmWhite2;
    public TriggerManagerWhite3 tmWhite3;
    /// <summary>
    /// Update reads ball1Lose and ball1Win here, ball2Lose and ball2Win on hm2, and ball3Lose and
    /// ball3Win on hm3. A single lose flag loses the level, and all three win flags together win
    /// it.
    /// </summary>
    public HitManager hm;
    public HitManager2 hm2;
    public HitManager3 hm3;
    /// <summary>
    /// Move budget of the selected level, set in Start. For a level number Start doesn't list, it
    /// stays 0.
    /// </summary>
    int totalMoves;
    /// <summary>
    /// Moves left; each accepted tap lowers it by one. Update switches canTap off once it reaches
    /// 0, and RotateCircle turns canTap back on only while it is above 0.
    /// </summary>
    int currentMoves;
    /// <summary>
    /// Both labels show plain integers: both are written once at the end of Start, and the current
    /// one again after each tap.
    /// </summary>
    public Text totalMovesText;
    public Text currentMovesText;
    /// <summary>
    /// ChangeRotateDirection swaps these two sprites in so the button shows the direction the next
    /// tap will turn.
    /// </summary>
    public Sprite clockwiseImage;
    public Sprite counterClockwiseImage;
    /// <summary>
    /// This image is only faded, by FadeLose and FadeButtonOut. The sprite swap goes through
    /// rotateDirectionButton's own Image component.
    /// </summary>
    public Image rotateDirectionButtonImage;
    public Button rotateDirectionButton;
    /// <summary>
    /// True turns the tapped circle by −60° about z and false by +60°. It starts true, and only
    /// ChangeRotateDirection flips it.
    /// </summary>
    bool rotateRight = true;
    /// <summary>
    /// Hidden in Start and shown only by FadeWin, about 4 s after a win.
    /// </summary>
    public GameObject forwardButton;
    public Image forwardButtonImage;
    /// <summary>
    /// Win message, hidden in Start and faded in by FadeWin 2 s after the win.
    /// </summary>
    public GameObject greatJobObject;
    public Text greatJobText;
    /// <summary>
    /// Loss message, hidden in Start and faded in by FadeLose 3 s after the loss.
    /// </summary>
    public GameObject tryAgainObject;
    public Text tryAgainText;
    /// <summary>
    /// Visible during play. FadeWin fades its image out 4 s after a win and deactivates it at 6 s,
    /// so a won level can't be paused after that.
    /// </summary>
    public GameObject pauseButton;
    public Image pauseButtonImage;
    /// <summary>
    /// Hidden in Start. Pausing shows it and quitButton through FadeQuitReplayButtonIn, and
    /// resuming hides both again.
    /// </summary>
    public GameObject replayButton;
    public Image replayButtonImage;
    public GameObject quitButton;
    public Image quitButtonImage;
    /// <summary>
    /// Overlay N belongs to RotateCircleN. A tap on that circle activates the overlay, grows it to
    /// scale 5 and fades it out through ScaleHexUp and FadeHexOut, which then deactivate it again.
    /// All 21 overlays start inactive.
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
    /// Scratch reference shared by every ChangeHexColor call, and read again after a 0.25 s wait.
    /// This holds because each turn keeps taps off for 1 s, so no second call can reassign the
    /// field during that wait.
    /// </summary>
    SpriteRenderer sprite;
    /// <summary>
    /// Shared by FadeHexOut calls across their frames. Each fade lasts about 0.5 s, less than the 1
    /// s a turn blocks new taps, so fades don't overlap.
    /// </summary>
    SpriteRenderer transparentSprite;
    /// <summary>
    /// Gate for tap input. It is false until TurnOnGravity finishes, off during each turn, and off
    /// once the game is over or the moves run out.
    /// </summary>
    bool canTap;
    /// <summary>
    /// True while a RotateCircle turn runs. The zero-moves check waits for it, so the last turn
    /// finishes before the stillness countdown can start.
    /// </summary>
    bool rotating;
    /// <summary>
    /// Latch: the first win or loss sets it, and every later outcome check is skipped, so a level
    /// ends only once.
    /// </summary>
    bool gameOver;
    /// <summary>
    /// One-frame request set together with gameOver. Update clears it later in the same pass and
    /// starts the loss sequence once.
    /// </summary>
    bool gameLost;
    /// <summary>
    /// One-frame request like gameLost. Update clears it in the same pass and runs the unlock, save
    /// and win effects once.
    /// </summary>
    bool gameWon;
    /// <summary>
    /// Seconds all three balls must be still after the last move before an unfinished board
    /// counts as lost. It starts again whenever a ball moves, so the still frames are unbroken.
    /// </summary>
    float targetTime = 1.0f;
    /// <summary>
    /// The tappable circles. Start slides them into the grid, but Update recognises a tap by the
    /// hit collider's GameObject name, RotateCircle1 to RotateCircle21, not by these fields, so
    /// those scene names must stay unchanged. The turn rotates the hit object itself, and
    /// ChangeHexColor recolors its first child.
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
    /// Hidden in Start and activated with the three balls by TurnOnGravity, 4 s into the level.
    /// </summary>
    public GameObject whiteBall1;
    Rigidbody2D bodyWhiteBall1;
    public GameObject whiteBall2;
    Rigidbody2D bodyWhiteBall2;
    public GameObject whiteBall3;
    Rigidbody2D bodyWhiteBall3;
    /// <summary>
    /// bodyBall1 to bodyBall3 feed the zero-moves stillness check in Update. The balls start
    /// inactive and appear 1 s before gravity is switched on.
    /// </summary>
    public GameObject ball1;
    Rigidbody2D bodyBall1;
    public GameObject ball2;
    Rigidbody2D bodyBall2;
    public GameObject ball3;
    Rigidbody2D bodyBall3;
    /// <summary>
    /// The start pieces slide over 3 s to level-specific positions at the top of the board. They
    /// become kinematic when gravity comes on, and dynamic again last, at 0.8 s, in EnableGravity.
    /// </summary>
    public GameObject start1;
    Rigidbody2D bodyStart1;
    public GameObject start2;
    Rigidbody2D bodyStart2;
    public GameObject start3;
    Rigidbody2D bodyStart3;
    /// <summary>
    /// A base and the baseHome with the same number always get the same target in Start. All six
    /// become kinematic when gravity comes on, and dynamic first when EnableGravity runs.
    /// </summary>
    public GameObject base1;
    Rigidbody2D bodyBase1;
    public GameObject base2;
    Rigidbody2D bodyBase2;
    public GameObject base3;
    Rigidbody2D bodyBase3;
    public GameObject base1Home;
    Rigidbody2D bodyBase1Home;
    public GameObject base2Home;
    Rigidbody2D bodyBase2Home;
    public GameObject base3Home;
    Rigidbody2D bodyBase3Home;
    /// <summary>
    /// Board tiles. Start doesn't move them. They become kinematic when gravity comes on, are
    /// offset together by the win shake, and are released to fall in stages by EnableGravity.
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
    /// While true, Update re-offsets every hex each frame around its saved origin. ShakeCameraOn
    /// sets it and ShakeCameraOff clears it.
    /// </summary>
    bool shakeOn = false;
    /// <summary>
    /// Radius of the random offset. TurnShakeOn passes 0.1, so each hex sits at most 0.1 units from
    /// its origin during the shake.
    /// </summary>
    float shakePower;
    /// <summary>
    /// Snapshot taken by ShakeCameraOn. Every shake frame starts from these positions and
    /// ShakeCameraOff restores them, so anything else that moved a hex during the shake would be
    /// undone.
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
    /// click plays in every button handler and hexSet each time a MoveOverSeconds slide lands.
    /// softSlide plays at the start of each turn, loseSlide when EnableGravity starts, and
    /// gameWinSound on a win.
    /// </summary>
    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
    public AudioSource hexSet;
    public AudioSource loseSlide;
    /// <summary>
    /// While true, Update skips input and every win, loss and move check. Only the win shake keeps
    /// running, and coroutines already started carry on.
    /// </summary>
    bool pauseButtonTapped;
    /// <summary>
    /// The first TapForwardButton call sets it, so later calls return at once and levelSelected
    /// advances only one step.
    /// </summary>
    bool forwardTapped;
    /// <summary>
    /// Scene to load next. Each handler and FadeLose set it before loading. A level number with no
    /// matching branch leaves the previous value, which starts as MainMenu.
    /// </summary>
    string loadSceneString = "MainMenu";

	/// <summary>
	/// Runs once. It loads saved data, hides balls, buttons and overlays, caches the rigidbodies,
	/// starts the per-level slide-in and sets the move counters. Nothing is tappable until
	/// TurnOnGravity sets canTap about 5 s later.
	/// </summary>
	void Start () {

        // The object assigned to mainCamera must carry a SaveLoad component. Load runs before any
        // levelSelected check below.
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();
        // Started, not awaited. The canvas stays at alpha 0 for 4 s while the pieces slide in.
        StartCoroutine(FadeInCanvas());
        // Physics2D.gravity is a global setting, so every 2D body in the scene feels no gravity
        // until TurnOnGravity sets −9.8 at the 5 s mark. Bodies not yet kinematic are therefore
        // not pulled down while they slide.
        Physics2D.gravity = new Vector2(0, 0);
        // Runs alongside the slides: Start continues at once, and the coroutine's 4 s and 1 s
        // waits count from this frame.
        StartCoroutine(TurnOnGravity());
        canTap = false;
        // Inactive objects take no part in physics, so the balls can't fall or touch anything
        // until TurnOnGravity activates them.
        ball1.SetActive(false);
        ball2.SetActive(false);
        ball3.SetActive(false);
        whiteBall1.SetActive(false);
        whiteBall2.SetActive(false);
        whiteBall3.SetActive(false);
        // The forward button, both messages, replay and quit are shown later only by the win, loss
        // and pause coroutines.
        forwardButton.SetActive(false);
        greatJobObject.SetActive(false);
        tryAgainObject.SetActive(false);
        replayButton.SetActive(false);
        quitButton.SetActive(false);
        // Each overlay is shown only during its own ripple, by FadeHexOut.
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
        // Bodies are cached once here. Each listed object needs a Rigidbody2D, because
        // GetComponent returns null for a missing one and its first use here or in TurnOnGravity,
        // Update or EnableGravity would then throw.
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
        bodyHex16 = hex16.GetComponent<Rigidbody2D>();
        bodyHex17 = hex17.GetComponent<Rigidbody2D>();
        bodyHex18 = hex18.GetComponent<Rigidbody2D>();
        bodyHex19 = hex19.GetComponent<Rigidbody2D>();
        bodyHex20 = hex20.GetComponent<Rigidbody2D>();
        bodyHex21 = hex21.GetComponent<Rigidbody2D>();
        // Level 53: 12 moves, with start1, start2 and start3 going to x −8, 8 and 0 at y 14.24.
        // The circle and base targets are the same in every level block; only the move count and
        // the start positions differ from level to level.
        if (DataScript.data.levelSelected == 53)
        {
            totalMoves = 12;
            // Each slide is its own coroutine. Start pieces take 3 s, circles from 2.8 s at the
            // top down to 2.1 s at the bottom, and bases 2 s, so the board fills from the bottom
            // up and every piece has landed by the 3 s mark.
            StartCoroutine(MoveOverSeconds(start1, new Vector3(-8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0f, 14.24f, 0f), 3f));

            // Circle grid: rows step down about 2.31 units from y 10.9. Rows of three circles at x
            // −8, 0 and 8 alternate with rows of two at x −4 and 4, and circle 21 sits alone at
            // (0, −7.6). Circles use z −1 while the other pieces use z 0.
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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            // Each base and its baseHome share a target; base1 and base1Home, for example, both go
            // to (−4, −8.51), and base3 and base3Home both go to (0, −10.9).
            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }
        // Level 54: 14 moves, with the starts at x 0, −8 and 8, so start1 is in the middle.
        if (DataScript.data.levelSelected == 54)
        {
            totalMoves = 14;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(0f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(8f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }
        // Level 55: 14 moves, with the starts at x 0, 8 and −8.
        if (DataScript.data.levelSelected == 55)
        {
            totalMoves = 14;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(0f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(-8f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }

        // Level 64: 13 moves, with the same start layout as level 53.
        if (DataScript.data.levelSelected == 64)
        {
            totalMoves = 13;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(-8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }

        // Level 65: 16 moves, with the same start layout as level 54.
        if (DataScript.data.levelSelected == 65)
        {
            totalMoves = 16;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(0f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(8f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }

        // Level 66: 17 moves, with the starts at x 8, 0 and −8.
        if (DataScript.data.levelSelected == 66)
        {
            totalMoves = 17;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(0f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(-8f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }
        // Level 67: 16 moves. It is the only block whose start1 and start2 sit lower, at (4,
        // 11.81) and (−4, 11.81), while start3 goes to (0, 14.24).
        if (DataScript.data.levelSelected == 67)
        {
            totalMoves = 16;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(4f, 11.81f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-4f, 11.81f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }

        // Level 74: 24 moves, with the same start layout as level 53.
        if (DataScript.data.levelSelected == 74)
        {
            totalMoves = 24;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(-8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }
        // Level 75: 22 moves, with the same start layout as level 53.
        if (DataScript.data.levelSelected == 75)
        {
            totalMoves = 22;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(-8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }
        // Level 76: 24 moves, with the same start layout as level 53.
        if (DataScript.data.levelSelected == 76)
        {
            totalMoves = 24;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(-8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }

        // Level 77: 26 moves, the largest budget here, with the same start layout as level 53.
        if (DataScript.data.levelSelected == 77)
        {
            totalMoves = 26;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(-8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(8f, 14.24f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start3, new Vector3(0f, 14.24f, 0f), 3f));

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
            StartCoroutine(MoveOverSeconds(rotateCircle12, new Vector3(0f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle13, new Vector3(8f, 1.66f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle14, new Vector3(-4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle15, new Vector3(4f, -0.64f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle16, new Vector3(-8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle17, new Vector3(0f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle18, new Vector3(8f, -2.96f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle19, new Vector3(-4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle20, new Vector3(4f, -5.26f, -1f), 2.1f));
            StartCoroutine(MoveOverSeconds(rotateCircle21, new Vector3(0f, -7.6f, -1f), 2.1f));

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3, new Vector3(0f, -10.9f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -8.51f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base3Home, new Vector3(0f, -10.9f, 0f), 2f));
        }
        // Both counters start equal. currentMoves then counts down per tap while totalMoves stays
        // as the shown budget. A level with no block above leaves both at 0, so taps are never
        // enabled and the zero-moves check applies from the first frame.
        currentMoves = totalMoves;
        totalMovesText.text = totalMoves.ToString();
        currentMovesText.text = currentMoves.ToString();
    }

    /// <summary>
    /// Slides an object in a straight line from where it is when the coroutine starts to end, over
    /// the given seconds. Progress is elapsed time divided by seconds, so with 2 seconds the object
    /// is halfway after 1 s. When done it snaps to end and plays hexSet once, so the 30 slides in
    /// Start give one sound per landing piece.
    /// </summary>
    IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
    {
        float elapsedTime = 0;
        // The start position is captured once, so every frame lerps from the same origin and the
        // speed stays constant.
        Vector3 startingPos = objectToMove.transform.position;
        while (elapsedTime < seconds)
        {
            objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
            elapsedTime += Time.deltaTime;
            // Resumes once per frame after rendering; elapsedTime grows by that frame's deltaTime.
            yield return new WaitForEndOfFrame();
        }
        // The loop can stop with progress just under 1, so this line places the object exactly on
        // end.
        objectToMove.transform.position = end;
        hexSet.Play();
    }

    /// <summary>
    /// Timeline from Start: balls and white balls appear at 4 s. At 5 s gravity is switched on, and
    /// in the same step every start, base, baseHome and hex body becomes kinematic, so these pieces
    /// ignore gravity and stay where the slides left them. Taps open only after that.
    /// </summary>
    IEnumerator TurnOnGravity()
    {
        // At 4 s every slide from Start has landed, and FadeInCanvas begins raising the UI at the
        // same moment.
        yield return new WaitForSeconds(4f);

        ball1.SetActive(true);
        ball2.SetActive(true);
        ball3.SetActive(true);
        whiteBall1.SetActive(true);
        whiteBall2.SetActive(true);
        whiteBall3.SetActive(true);

        yield return new WaitForSeconds(1f);
        // Global and persistent: gravity stays −9.8 for the rest of the run until something sets
        // it again, as Start does with 0.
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
        bodyHex16.bodyType = RigidbodyType2D.Kinematic;
        bodyHex17.bodyType = RigidbodyType2D.Kinematic;
        bodyHex18.bodyType = RigidbodyType2D.Kinematic;
        bodyHex19.bodyType = RigidbodyType2D.Kinematic;
        bodyHex20.bodyType = RigidbodyType2D.Kinematic;
        bodyHex21.bodyType = RigidbodyType2D.Kinematic;
        // The first tap is accepted from the next frame; RotateCircle and Update switch the gate
        // off again as needed.
        canTap = true;
    }

    /// <summary>
    /// Runs every frame in this order: tap handling, loss and win checks, the zero-moves stillness
    /// check, starting the loss or win sequence, and finally the shake. Everything but the shake is
    /// skipped while paused.
    /// </summary>
    void Update ()
    {
        if (pauseButtonTapped == false)
        {
            // GetMouseButtonDown is true only on the press frame, so a held press counts as one
            // tap.
            if (Input.GetMouseButtonDown(0) && canTap == true)//Left Mouse Clicked
            {
                // Cast from Camera.main, not from mainCamera. GetRayIntersection tests 2D
                // colliders along the ray and returns the first hit, with a null transform on a
                // miss.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);//Get mouse position as a Ray
                RaycastHit2D hitInfo = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
                // The null check comes first because on a miss hitInfo.collider is null and
                // reading its name would throw. A hit has one name, so at most one of the 21
                // branches runs per tap. A hit on anything not named RotateCircleN does nothing
                // and costs no move.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle1")
                {
                    // The move is spent when the tap lands, before the turn animates.
                    // RotateCircle, started at the end of this branch, sets canTap to false before
                    // this frame ends, so no second tap can start a turn.
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    // Color for this circle per level; RotateCircle1 gets 209, 255, 0 on every
                    // listed level. On an unlisted level no recolor starts, but the move is still
                    // spent and the circle still turns.
                    if (DataScript.data.levelSelected == 53)
                    {
                        // ChangeHexColor takes components from 0 to 255 and divides each by 255,
                        // so 209 becomes about 0.82. It shows white for 0.25 s before applying the
                        // color.
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0f));
                    }
                    // Ripple and fade run together on overlay 1 and are owned by this component,
                    // so hiding the overlay doesn't stop them. FadeHexOut hides it at about 0.5 s,
                    // before ScaleHexUp's hold and size reset at 0.75 s, so the reset happens
                    // while it is hidden.
                    StartCoroutine(ScaleHexUp(transparentHex1));
                    StartCoroutine(FadeHexOut(transparentHex1));
                    // In Unity a positive z rotation turns counterclockwise, so −60 turns the
                    // circle clockwise, matching clockwiseImage while rotateRight is true. The
                    // last argument makes each turn take 1 s.
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Same steps as RotateCircle1, with overlay 2; this circle gets 19, 255, 0 on
                // every listed level.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle2")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex2));
                    StartCoroutine(FadeHexOut(transparentHex2));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Same steps with overlay 3; this circle gets 255, 206, 0 on every listed level.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle3")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex3));
                    StartCoroutine(FadeHexOut(transparentHex3));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 4 is the first whose color depends on the level, for example 236, 162,
                // 255 on 53, 19, 255, 0 on 54, 209, 255, 0 on 55 and 255, 102, 102 on 66.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle4")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex4));
                    StartCoroutine(FadeHexOut(transparentHex4));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 5 gets 236, 162, 255 on levels 53, 64, 65 and 75, 19, 255, 0 on 54 and
                // 67, 209, 255, 0 on 74 and 76, 255, 206, 0 on 55 and 77, and 255, 102, 102 on 66.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle5")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex5));
                    StartCoroutine(FadeHexOut(transparentHex5));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 6 gets 209, 255, 0 on levels 53, 64, 67, 74, 76 and 77, 19, 255, 0 on 55,
                // 65 and 75, and 255, 206, 0 on 66; level 54 alone uses 123, 255, 255.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle6")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex6));
                    StartCoroutine(FadeHexOut(transparentHex6));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 7 gets 255, 102, 102 on levels 53, 54, 55, 64 and 77 and 236, 162, 255 on
                // 65, 74, 75 and 76; level 66 uses 19, 255, 0 and level 67 uses 255, 206, 0.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle7")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex7));
                    StartCoroutine(FadeHexOut(transparentHex7));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 8 gets 255, 206, 0 on levels 53, 64, 67, 74, 76 and 77 and 19, 255, 0 on
                // 55 and 75, with single values for 54 (123, 255, 255), 65 (255, 102, 102) and 66
                // (209, 255, 0).
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle8")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255f, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex8));
                    StartCoroutine(FadeHexOut(transparentHex8));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 9 gets 209, 255, 0 on most listed levels and 255, 206, 0 on 54 and 64.
                // Level 55 uses 255, 102, 102, 65 uses 19, 255, 0, and level 67 alone uses 84, 45,
                // 45.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle9")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 84, 45, 45));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex9));
                    StartCoroutine(FadeHexOut(transparentHex9));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 10 gets 255, 206, 0 on levels 66, 74, 75, 76 and 77, 209, 255, 0 on 54
                // and 64, and 255, 102, 102 on 55 and 65. Level 53 uses 123, 255, 255 and level 67
                // uses 84, 45, 45.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle10")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 84, 45, 45));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex10));
                    StartCoroutine(FadeHexOut(transparentHex10));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 11 gets 19, 255, 0 on levels 54, 74, 76 and 77, 255, 102, 102 on 53, 64
                // and 75, 255, 206, 0 on 55 and 65, and 236, 162, 255 on 66 and 67.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle11")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex11));
                    StartCoroutine(FadeHexOut(transparentHex11));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 12 gets 19, 255, 0 on levels 53, 54, 65, 67 and 74, 84, 45, 45 on 66 and
                // 75, and 236, 162, 255 on 55 and 77. Level 64 uses 255, 102, 102 and level 76
                // uses 123, 255, 255.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle12")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 84, 45, 45));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 84, 45, 45));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex12));
                    StartCoroutine(FadeHexOut(transparentHex12));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 13 gets 19, 255, 0 on levels 53, 54, 67, 74, 76 and 77, 209, 255, 0 on 55
                // and 65, and 255, 102, 102 on 64 and 75; level 66 uses 236, 162, 255.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle13")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex13));
                    StartCoroutine(FadeHexOut(transparentHex13));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 14 gets 255, 102, 102 on levels 55, 65, 74 and 77, 255, 206, 0 on 64, 67
                // and 76, 123, 255, 255 on 53 and 66, and 209, 255, 0 on 54 and 75.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle14")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex14));
                    StartCoroutine(FadeHexOut(transparentHex14));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 15 gets 255, 206, 0 on levels 53, 54 and 75, 209, 255, 0 on 64, 67 and
                // 76, and 255, 102, 102 on 55, 74 and 77. Level 65 uses 19, 255, 0 and level 66
                // uses 123, 255, 255.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle15")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex15));
                    StartCoroutine(FadeHexOut(transparentHex15));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 16 gets 19, 255, 0 on every listed level but 54 and 65, which use 255,
                // 102, 102, and 74, which uses 255, 206, 0.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle16")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex16));
                    StartCoroutine(FadeHexOut(transparentHex16));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }

                // Circle 17 gets 19, 255, 0 on levels 64, 66, 74 and 77, 255, 102, 102 on 55, 75
                // and 76, and 123, 255, 255 on 54 and 65. Level 53 uses 236, 162, 255 and level 67
                // uses 209, 255, 0.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle17")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex17));
                    StartCoroutine(FadeHexOut(transparentHex17));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 18 gets 19, 255, 0 on every listed level but 53 and 54, which use 255,
                // 102, 102, and 74, which uses 209, 255, 0.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle18")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 102, 102));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex18));
                    StartCoroutine(FadeHexOut(transparentHex18));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 19 gets 209, 255, 0 on every listed level except 64, which uses 236, 162,
                // 255.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle19")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 209f, 255f, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex19));
                    StartCoroutine(FadeHexOut(transparentHex19));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 20 gets 255, 206, 0 on every listed level except 64, which uses 236, 162,
                // 255.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle20")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 255, 206f, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex20));
                    StartCoroutine(FadeHexOut(transparentHex20));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                // Circle 21, the single bottom circle, gets 19, 255, 0 on every listed level.
                if (hitInfo.transform != null && hitInfo.collider.name == "RotateCircle21")
                {
                    currentMoves --;
                    currentMovesText.text = currentMoves.ToString();
                    if (DataScript.data.levelSelected == 53)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 54)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 55)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 64)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 65)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 66)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 67)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 74)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 75)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 76)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 77)
                    {
                        StartCoroutine(ChangeHexColor(hitInfo.transform.gameObject, 19, 255, 0));
                    }
                    StartCoroutine(ScaleHexUp(transparentHex21));
                    StartCoroutine(FadeHexOut(transparentHex21));
                    if (rotateRight == true)
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hitInfo.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
            }
            // Any one of the six gameLose flags loses the level, but only if no outcome has
            // latched yet. Because the lose checks run before the win check, a frame where a lose
            // flag and all three win flags are set together counts as a loss.
            if (tm.gameLose == true || tm2.gameLose == true || tm3.gameLose == true || tmWhite1.gameLose == true || tmWhite2.gameLose == true || tmWhite3.gameLose == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }
            }
            // A ballNLose flag on the matching hm field also loses the level, under the same
            // latch.
            if (hm.ball1Lose == true || hm2.ball2Lose == true || hm3.ball3Lose == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }
            }
            // A win needs all three win flags in the same frame and no earlier outcome.
            if (hm.ball1Win == true && hm2.ball2Win == true && hm3.ball3Win == true && gameOver == false)
            {
                gameOver = true;
                gameWon = true;
            }

            // With every move spent, taps stay off and the level waits for the balls to settle
            // before judging the board.
            if (currentMoves == 0)
            {
                canTap = false;
                // Mathf.Approximately against 0 accepts only a speed within a tiny epsilon of
                // zero, so a ball that is still drifting counts as moving. The !rotating term
                // holds the countdown until the last turn has ended.
                if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0) == true &&
                    Mathf.Approximately(bodyBall2.velocity.magnitude, 0) == true &&
                    Mathf.Approximately(bodyBall3.velocity.magnitude, 0) == true && !rotating)
                {
                    // Counts the 1 s down by frame time; at 60 frames per second that takes about
                    // 60 unbroken still frames.
                    targetTime -= Time.deltaTime;
                    // The board is judged only once the countdown reaches 0 and no outcome has
                    // latched, so a ball that scored its win flag while settling ends the level as
                    // a win instead.
                    if (targetTime <= 0.0f && gameOver == false)
                    {
                        if(hm.ball1Win == false  || hm2.ball2Win == false  || hm3.ball3Win == false)
                        {
                            gameOver = true;
                            gameLost = true;
                        }
                    }
                }
                else
                {
                    targetTime = 1.0f;
                }
            }

            // Consumed in the frame it was set, so the collapse and the fade start once. gameOver
            // stays true and blocks any later outcome.
            if (gameLost == true)
            {
                gameLost = false;
                // A loss can come mid-game with moves left and no turn running, so canTap has to
                // be cleared here as well.
                canTap = false;
                // EnableGravity drops the board while FadeLose shows the message, and FadeLose
                // reloads the same level about 5 s later.
                StartCoroutine(EnableGravity());
                StartCoroutine(FadeLose());
            }

            // Win: the next level's unlock flag is set and saved in this same frame, before the 3
            // s shake and the fades run.
            if (gameWon == true)
            {
                gameWon = false;
                canTap = false;
                gameWinSound.Play();
                // Each unlock is the level number plus one: winning 67 unlocks 68 and winning 55
                // unlocks 56, levels this class doesn't set up itself. An unlisted level unlocks
                // nothing but is still saved.
                if (DataScript.data.levelSelected == 53)
                {
                    DataScript.data.level54Unlocked = true;
                }
                if (DataScript.data.levelSelected == 54)
                {
                    DataScript.data.level55Unlocked = true;
                }
                if (DataScript.data.levelSelected == 55)
                {
                    DataScript.data.level56Unlocked = true;
                }
                if (DataScript.data.levelSelected == 64)
                {
                    DataScript.data.level65Unlocked = true;
                }
                if (DataScript.data.levelSelected == 65)
                {
                    DataScript.data.level66Unlocked = true;
                }
                if (DataScript.data.levelSelected == 66)
                {
                    DataScript.data.level67Unlocked = true;
                }
                if (DataScript.data.levelSelected == 67)
                {
                    DataScript.data.level68Unlocked = true;
                }
                if (DataScript.data.levelSelected == 74)
                {
                    DataScript.data.level75Unlocked = true;
                }
                if (DataScript.data.levelSelected == 75)
                {
                    DataScript.data.level76Unlocked = true;
                }
                if (DataScript.data.levelSelected == 76)
                {
                    DataScript.data.level77Unlocked = true;
                }
                if (DataScript.data.levelSelected == 77)
                {
                    DataScript.data.level78Unlocked = true;
                }
                // Runs after the unlock above, so the stored data already includes the new flag.
                saveLoad.Save();
                // The shake, the win fades and the rotate button fade all start in this frame and
                // run in parallel.
                StartCoroutine(TurnShakeOn());
                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
            }
        }

        // Sits outside the pause check, so the win shake keeps going even while paused.
        if (shakeOn == true)
        {
            // Every hex first goes back to its saved origin, so each frame's offset replaces the
            // last one instead of adding to it; without this the board would wander further each
            // frame.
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
            // One random offset per frame is shared by all 21 hexes, so the board shifts as one
            // piece. insideUnitCircle gives a point within radius 1, which shakePower scales to at
            // most 0.1 here.
            Vector2 ShakePos = Random.insideUnitCircle * shakePower;
            // Only x and y change; z is kept, so each hex stays at its own depth.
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
            hex16.transform.position = new Vector3(hex16.transform.position.x + ShakePos.x, hex16.transform.position.y + ShakePos.y, hex16.transform.position.z);
            hex17.transform.position = new Vector3(hex17.transform.position.x + ShakePos.x, hex17.transform.position.y + ShakePos.y, hex17.transform.position.z);
            hex18.transform.position = new Vector3(hex18.transform.position.x + ShakePos.x, hex18.transform.position.y + ShakePos.y, hex18.transform.position.z);
            hex19.transform.position = new Vector3(hex19.transform.position.x + ShakePos.x, hex19.transform.position.y + ShakePos.y, hex19.transform.position.z);
            hex20.transform.position = new Vector3(hex20.transform.position.x + ShakePos.x, hex20.transform.position.y + ShakePos.y, hex20.transform.position.z);
            hex21.transform.position = new Vector3(hex21.transform.position.x + ShakePos.x, hex21.transform.position.y + ShakePos.y, hex21.transform.position.z);
        }
    }

    /// <summary>
    /// Records every hex position first and only then enables the shake, because each shake frame
    /// restores to these records. Calling it while a shake already runs would record shaken
    /// positions as the new origins.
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
        // Set after the snapshot, so the first shake frame in Update already finds origins to
        // restore.
        shakeOn = true;
        shakePower = sPower;
    }

    /// <summary>
    /// Stops the shake before restoring, so no later frame offsets the hexes again, and each hex
    /// ends exactly on its recorded origin.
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
    /// Shakes the hexes with radius 0.1 for 3 s and then puts them back. Update starts it once per
    /// win.
    /// </summary>
    IEnumerator TurnShakeOn()
    {
        ShakeCameraOn(0.1f);
        yield return new WaitForSeconds(3f);
        ShakeCameraOff();
    }

    /// <summary>
    /// Turns rotateHex by byAngles over inTime seconds. Started from Update, it runs up to its
    /// first yield in that same frame, so canTap and rotating are already set before the next input
    /// check and turns can't overlap. Example: a circle at z 300° turned by −60 ends at 240°.
    /// </summary>
    IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
        softSlide.Play();
        canTap = false;
        rotating = true;
        var fromAngle = rotateHex.transform.rotation;
        // The target comes from Euler angles plus the step and is then interpolated as a
        // quaternion. Quaternion.Lerp takes the shortest path, which for a 60° step is the
        // intended direction.
        var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
        // t grows by deltaTime divided by inTime, so with inTime 1 the loop lasts about one
        // second. It leaves before t reaches 1, so the next line places the circle exactly on
        // toAngle.
        for(var t = 0f; t < 1; t += Time.deltaTime/inTime) 
        {
            rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
            yield return null;
        }
        rotateHex.transform.rotation = toAngle;
        // Re-enables tapping on finish, unless the game has ended or the moves ran out mid-turn.
        canTap = !gameOver && currentMoves > 0;
        rotating = false;
    }

    /// <summary>
    /// Recolors the tapped circle's first child sprite, white at once and the given color after
    /// 0.25 s. The three components are on a 0–255 scale.
    /// </summary>
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        // GetChild(0) throws when the circle has no children, so each RotateCircleN object needs a
        // child at index 0 that carries a SpriteRenderer.
        GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
        sprite = playPieceChild.GetComponent<SpriteRenderer>();
        sprite.color = new Color(1f, 1f, 1f);
        yield return new WaitForSeconds(0.25f);
        // Example: 255, 206, 0 becomes (1, about 0.81, 0).
        sprite.color = new Color(r / 255f, g / 255f, b / 255f);
    }

    /// <summary>
    /// Flips the turn direction for later taps only; a turn already running keeps its angle. The
    /// button's Image is looked up again on each call.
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
    /// Toggles pause, showing quit and replay on the first tap and hiding them on the next. While
    /// paused, Update ignores taps and skips the win, loss and move checks, but turns and fades
    /// already started keep running.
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
    /// Drops the board and loads MainMenu through LoadNextSceneCoroutine. The UI fades in about 0.2
    /// s and the collapse plays during the following 4 s wait.
    /// </summary>
    public void TapQuitButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the scene named GameScene plus the level number, for example GameScene64 for level
    /// 64, with the same collapse and fade as quitting. For an unlisted level the previous
    /// loadSceneString is kept, which is MainMenu unless something set it first.
    /// </summary>
    public void TapReplayButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());
        if (DataScript.data.levelSelected == 53)
        {
            loadSceneString = "GameScene53";
        }
        if (DataScript.data.levelSelected == 54)
        {
            loadSceneString = "GameScene54";
        }
        if (DataScript.data.levelSelected == 55)
        {
            loadSceneString = "GameScene55";
        }
        if (DataScript.data.levelSelected == 64)
        {
            loadSceneString = "GameScene64";
        }
        if (DataScript.data.levelSelected == 65)
        {
            loadSceneString = "GameScene65";
        }
        if (DataScript.data.levelSelected == 66)
        {
            loadSceneString = "GameScene66";
        }
        if (DataScript.data.levelSelected == 67)
        {
            loadSceneString = "GameScene67";
        }
        if (DataScript.data.levelSelected == 74)
        {
            loadSceneString = "GameScene74";
        }
        if (DataScript.data.levelSelected == 75)
        {
            loadSceneString = "GameScene75";
        }
        if (DataScript.data.levelSelected == 76)
        {
            loadSceneString = "GameScene76";
        }
        if (DataScript.data.levelSelected == 77)
        {
            loadSceneString = "GameScene77";
        }
        StartCoroutine(LoadNextSceneCoroutine());
    }
    /// <summary>
    /// Advances levelSelected by one step, saves it and loads that level's scene after the collapse
    /// and fade.
    /// </summary>
    public void TapForwardButton()
    {
        // Repeated taps return here, so the level can't advance twice and the load starts only
        // once.
        if (forwardTapped)
        {
            return;
        }
        forwardTapped = true;
        click.Play();
        StartCoroutine(EnableGravity());
        // The checks run from 77 down to 53, because each branch raises levelSelected and a later,
        // higher check could then match again. From 53, checks 77 to 54 fail, 53 sets 54 and
        // nothing after it matches, so exactly one step is taken. In ascending order 53 would go
        // on to 54, 55 and then 56.
        if (DataScript.data.levelSelected == 77)
        {
            loadSceneString = "GameScene78";
            DataScript.data.levelSelected = 78;
        }
        if (DataScript.data.levelSelected == 76)
        {
            loadSceneString = "GameScene77";
            DataScript.data.levelSelected = 77;
        }
        if (DataScript.data.levelSelected == 75)
        {
            loadSceneString = "GameScene76";
            DataScript.data.levelSelected = 76;
        }
        if (DataScript.data.levelSelected == 74)
        {
            loadSceneString = "GameScene75";
            DataScript.data.levelSelected = 75;
        }
        if (DataScript.data.levelSelected == 67)
        {
            loadSceneString = "GameScene68";
            DataScript.data.levelSelected = 68;
        }
        if (DataScript.data.levelSelected == 66)
        {
            loadSceneString = "GameScene67";
            DataScript.data.levelSelected = 67;
        }
        if (DataScript.data.levelSelected == 65)
        {
            loadSceneString = "GameScene66";
            DataScript.data.levelSelected = 66;
        }
        if (DataScript.data.levelSelected == 64)
        {
            loadSceneString = "GameScene65";
            DataScript.data.levelSelected = 65;
        }
        if (DataScript.data.levelSelected == 55)
        {
            loadSceneString = "GameScene56";
            DataScript.data.levelSelected = 56;
        }
        if (DataScript.data.levelSelected == 54)
        {
            loadSceneString = "GameScene55";
            DataScript.data.levelSelected = 55;
        }
        if (DataScript.data.levelSelected == 53)
        {
            loadSceneString = "GameScene54";
            DataScript.data.levelSelected = 54;
        }
        // Saved after the change, so the stored levelSelected is already the next level.
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Grows the overlay from its current scale to (5, 5, 1) in 0.5 s, since currentTime runs at
    /// four times real time up to 2. It then holds 0.25 s and shrinks the overlay to (0.25, 0.25,
    /// 1).
    /// </summary>
    IEnumerator ScaleHexUp(GameObject transparentHex)
    {
        // The start scale is read when the ripple starts; once an earlier ripple has finished, it
        // is the 0.25 reset size.
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5f, 5f, 1f);

        float currentTime = 0.0f;

        // The do-while runs at least once, so the first frame sets the start scale before any
        // growth.
        do
        {
            // At currentTime 1, about 0.25 s in, the overlay is halfway: 2.625 when starting from
            // 0.25.
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2f);
            currentTime += Time.deltaTime * 4f;
            yield return null;
        } while (currentTime <= 2f);
        transparentHex.transform.localScale = destinationScale;
        yield return new WaitForSeconds(0.25f);
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
    }

    /// <summary>
    /// Shows the overlay at full alpha and lowers alpha by 2 per second, about 0.5 s from 1 to 0.
    /// It then restores alpha 1 and hides the overlay, so the next tap finds it in the same state.
    /// </summary>
    IEnumerator FadeHexOut(GameObject transparentHex)
    {
        transparentHex.SetActive(true);
        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
        // Color is a struct, so this local copy affects the material only when it is assigned
        // back, as each step does.
        Color color = transparentSprite.material.color;
        color.a = 1f;
        transparentSprite.material.color = color;
        // The last step can leave alpha slightly below 0; the reset after the loop covers that.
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
    /// Win UI timeline from the win frame: the message fades in from 2 s over 2 s. At 4 s the pause
    /// button fades out while forward fades in over 1 s, and at 6 s the pause button is
    /// deactivated.
    /// </summary>
    IEnumerator FadeWin()
    {
        yield return new WaitForSeconds(2f);
        greatJobObject.SetActive(true);
        // CrossFadeAlpha animates from the renderer's current alpha, so the alpha is set near 0
        // first to make the fade start from almost invisible.
        greatJobText.canvasRenderer.SetAlpha(0.01f);
        greatJobText.CrossFadeAlpha(1f, 2f, false);
        yield return new WaitForSeconds(2f);
        pauseButtonImage.CrossFadeAlpha(0f, 1f, false);
        forwardButton.SetActive(true);
        forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
        forwardButtonImage.CrossFadeAlpha(1f, 1f, false);
        yield return new WaitForSeconds(2f);
        pauseButton.SetActive(false);
    }

    /// <summary>
    /// Loss timeline: the rotate button fades at once and the message appears at 3 s. At 5 s the UI
    /// fades out in about 0.2 s at 5 alpha per second, and the current level is then reloaded
    /// directly.
    /// </summary>
    IEnumerator FadeLose()
    {
        rotateDirectionButtonImage.CrossFadeAlpha(0f, 1f, false);
        yield return new WaitForSeconds(3f);
        tryAgainObject.SetActive(true);
        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1f, 2f, false);
        yield return new WaitForSeconds(2f);
        // Loops until alpha is no longer above 0, one step per frame.
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5f;
            yield return null;
        }
        // Picks the current level's own scene; the order doesn't matter here because nothing in
        // these branches changes levelSelected. An unlisted level keeps the current
        // loadSceneString.
        if (DataScript.data.levelSelected == 77)
        {
            loadSceneString = "GameScene77";
        }
        if (DataScript.data.levelSelected == 76)
        {
            loadSceneString = "GameScene76";
        }
        if (DataScript.data.levelSelected == 75)
        {
            loadSceneString = "GameScene75";
        }
        if (DataScript.data.levelSelected == 74)
        {
            loadSceneString = "GameScene74";
        }
        if (DataScript.data.levelSelected == 67)
        {
            loadSceneString = "GameScene67";
        }
        if (DataScript.data.levelSelected == 66)
        {
            loadSceneString = "GameScene66";
        }
        if (DataScript.data.levelSelected == 65)
        {
            loadSceneString = "GameScene65";
        }
        if (DataScript.data.levelSelected == 64)
        {
            loadSceneString = "GameScene64";
        }
        if (DataScript.data.levelSelected == 55)
        {
            loadSceneString = "GameScene55";
        }
        if (DataScript.data.levelSelected == 54)
        {
            loadSceneString = "GameScene54";
        }
        if (DataScript.data.levelSelected == 53)
        {
            loadSceneString = "GameScene53";
        }
        // There is no extra 4 s wait as in LoadNextSceneCoroutine, because the board has been
        // collapsing since the loss about 5 s earlier.
        SceneManager.LoadScene(loadSceneString);
    }
    /// <summary>
    /// Hides the rotate direction button after a win: it waits 0.5 s, then fades the button over 2
    /// s.
    /// </summary>
    IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(0.5f);
        rotateDirectionButtonImage.CrossFadeAlpha(0f, 2f, false);
    }

    /// <summary>
    /// Quit fades in first and replay 0.25 s later, each from near-zero alpha over 0.5 s.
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
    /// Runs in reverse order: replay fades first and quit 0.25 s later. Both are deactivated at
    /// 0.75 s, once quit's 0.5 s fade has finished.
    /// </summary>
    IEnumerator FadeQuitReplayButtonOut()
    {
        replayButtonImage.CrossFadeAlpha(0f, 0.5f, false);
        yield return new WaitForSeconds(0.25f);
        quitButtonImage.CrossFadeAlpha(0f, 0.5f, false);
        yield return new WaitForSeconds(0.5f);
        replayButton.SetActive(false);
        quitButton.SetActive(false);
    }

    /// <summary>
    /// Releases the board in stages under the −9.8 gravity set by TurnOnGravity. Bases, baseHomes
    /// and hexes 2 and 4 go at once, the other hexes except 1 and 3 after 0.2 s, hex 3 at 0.4 s,
    /// hex 1 at 0.6 s and the start pieces at 0.8 s. It runs on a loss and before quit, replay and
    /// forward loads.
    /// </summary>
    IEnumerator EnableGravity()
    {
        loseSlide.Play();
        // Switching a body to Dynamic puts it back under gravity and collisions, so from here
        // these pieces fall.
        bodyBase1.bodyType = RigidbodyType2D.Dynamic;
        bodyBase2.bodyType = RigidbodyType2D.Dynamic;
        bodyBase3.bodyType = RigidbodyType2D.Dynamic;
        bodyBase1Home.bodyType = RigidbodyType2D.Dynamic;
        bodyBase2Home.bodyType = RigidbodyType2D.Dynamic;
        bodyBase3Home.bodyType = RigidbodyType2D.Dynamic;
        bodyHex2.bodyType = RigidbodyType2D.Dynamic;
        bodyHex4.bodyType = RigidbodyType2D.Dynamic;
        // Each 0.2 s wait staggers the groups, so pieces start falling at different moments.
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
        bodyHex16.bodyType = RigidbodyType2D.Dynamic;
        bodyHex17.bodyType = RigidbodyType2D.Dynamic;
        bodyHex18.bodyType = RigidbodyType2D.Dynamic;
        bodyHex19.bodyType = RigidbodyType2D.Dynamic;
        bodyHex20.bodyType = RigidbodyType2D.Dynamic;
        bodyHex21.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyHex3.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyHex1.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyStart1.bodyType = RigidbodyType2D.Dynamic;
        bodyStart2.bodyType = RigidbodyType2D.Dynamic;
        bodyStart3.bodyType = RigidbodyType2D.Dynamic;
    }

    /// <summary>
    /// The UI starts invisible and waits 4 s, the moment the balls appear, then rises by 0.5 per
    /// second and needs about 2 s to reach full.
    /// </summary>
    IEnumerator FadeInCanvas()
    {
        canvasGroup.alpha = 0f;
        yield return new WaitForSeconds(4f);
        while (canvasGroup.alpha < 1)
        {
            canvasGroup.alpha += Time.deltaTime * 0.5f;
            yield return null;
        }
    }

    /// <summary>
    /// Fades the whole UI out at 5 alpha per second, about 0.2 s from full, then waits 4 s and
    /// loads loadSceneString. Callers set that field before starting this, and the collapse started
    /// by EnableGravity plays during the wait.
    /// </summary>
    IEnumerator LoadNextSceneCoroutine()
    {
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5f;
            yield return null;
        }
        yield return new WaitForSeconds(4f);
        // loadSceneString is read only here, at load time, so whatever the caller set before
        // starting this coroutine is what loads.
        SceneManager.LoadScene(loadSceneString);
    }
}
