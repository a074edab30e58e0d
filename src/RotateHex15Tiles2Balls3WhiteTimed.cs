/*
 * Runs one timed hex-rotation puzzle scene that serves levels 41 and 42, chosen by
 * DataScript.data.levelSelected. Start slides the board pieces into place with gravity off, and
 * TurnOnGravity later shows the balls, turns gravity on, locks the board in place and opens input
 * and the countdown. Update turns each tap on a named rotate circle into a 60 degree turn with a
 * color flash and a ripple, counts the timer down, and reads the win and lose flags of the trigger
 * and hit managers into gameOver, which lets only the first outcome through. A win unlocks and
 * saves the next level and shakes the board, while a loss or a menu button drops the pieces with
 * EnableGravity before a scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RotateHex15Tiles2Balls3WhiteTimed : MonoBehaviour
{
    /// <summary>
    /// Faded from 0 up to 1 by FadeInCanvas, and back down to 0 by FadeLose and
    /// LoadNextSceneCoroutine before each scene change.
    /// </summary>
    public CanvasGroup canvasGroup;
    /// <summary>
    /// Used only in Start to find the SaveLoad component; the tap raycast in Update uses
    /// Camera.main instead.
    /// </summary>
    public Camera mainCamera;
    /// <summary>
    /// Taken from mainCamera and loaded in Start; Save is called after a win sets an unlock flag
    /// and when the forward button changes levelSelected.
    /// </summary>
    private SaveLoad saveLoad;
    /// <summary>
    /// Only public flags are read from these seven objects, once per unpaused frame in Update:
    /// gameLose on the five trigger managers, and ball1Lose, ball1Win, ball2Lose and ball2Win on hm
    /// and hm2.
    /// </summary>
    public TriggerManager tm;
    public TriggerManager2 tm2;
    public TriggerManagerWhite1 tmWhite1;
    public TriggerManagerWhite2 tmWhite2;
    public TriggerManagerWhite3 tmWhite3;
    public HitManager hm;
    public HitManager2 hm2;
    /// <summary>
    /// ChangeRotateDirection swaps these into the direction button's Image; clockwiseImage goes
    /// with rotateRight true.
    /// </summary>
    public Sprite clockwiseImage;
    public Sprite counterClockwiseImage;
    public Image rotateDirectionButtonImage;
    public Button rotateDirectionButton;
    /// <summary>
    /// Hidden in Start and shown by FadeWin about four seconds after a win, fading in from nearly
    /// invisible.
    /// </summary>
    public GameObject forwardButton;
    public Image forwardButtonImage;
    /// <summary>
    /// Win and loss messages; both start hidden and are faded in from an alpha of 0.01 by FadeWin
    /// or FadeLose.
    /// </summary>
    public GameObject greatJobObject;
    public Text greatJobText;
    public GameObject tryAgainObject;
    public Text tryAgainText;
    /// <summary>
    /// Replay and quit start hidden and are shown and hidden together by the fade coroutines that
    /// TapPauseButton starts; the pause button itself is removed six seconds after a win.
    /// </summary>
    public GameObject pauseButton;
    public Image pauseButtonImage;
    public GameObject replayButton;
    public Image replayButtonImage;
    public GameObject quitButton;
    public Image quitButtonImage;
    /// <summary>
    /// Ripple sprites, one per rotate circle by number; each stays inactive except for the half
    /// second in which FadeHexOut shows it after a tap on the circle with the same number.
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
    /// Shared by every ChangeHexColor run, which points it at the tapped piece's child sprite and
    /// writes the final color through it 0.25 s later; the one-second rotation lock means a new tap
    /// cannot start another run inside that window.
    /// </summary>
    private SpriteRenderer sprite;
    /// <summary>
    /// Shared the same way by FadeHexOut runs; each fade lasts about 0.5 s, which ends before the
    /// rotation lock lets the next tap through.
    /// </summary>
    private SpriteRenderer transparentSprite;
    /// <summary>
    /// Gate for tap handling in Update: false until TurnOnGravity finishes, during every rotation,
    /// after the timer reaches zero and once either outcome is reached.
    /// </summary>
    private bool canTap = false;
    /// <summary>
    /// True while a RotateCircle coroutine runs, so the settle check after time out cannot end the
    /// game while a circle is still turning.
    /// </summary>
    private bool rotating;
    /// <summary>
    /// Set by whichever win or lose condition Update sees first and never cleared in this scene, so
    /// every later condition is ignored.
    /// </summary>
    private bool gameOver = false;
    /// <summary>
    /// One-frame signals: set together with gameOver and cleared later in the same Update, so the
    /// lose or win sequence starts only once.
    /// </summary>
    private bool gameLost = false;
    private bool gameWon = false;
    /// <summary>
    /// True gives a -60 degree z turn per tap and false gives +60; only ChangeRotateDirection
    /// toggles it.
    /// </summary>
    private bool rotateRight = true;
    /// <summary>
    /// Slid into place by Start; taps are matched by the hit collider's object name,
    /// "RotateCircle1" to "RotateCircle15", not by these fields, so the scene names must match for
    /// a circle to turn.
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
    /// All five balls stay inactive until TurnOnGravity activates them four seconds in; only ball1
    /// and ball2 velocities take part in the time-out settle check.
    /// </summary>
    public GameObject whiteBall1;
    private Rigidbody2D bodyWhiteBall1;
    public GameObject whiteBall2;
    private Rigidbody2D bodyWhiteBall2;
    public GameObject whiteBall3;
    private Rigidbody2D bodyWhiteBall3;
    public GameObject ball1;
    private Rigidbody2D bodyBall1;
    public GameObject ball2;
    private Rigidbody2D bodyBall2;
    /// <summary>
    /// Moved in by Start, made Kinematic once gravity comes on so they hold still, and made Dynamic
    /// again by EnableGravity so they fall; each Rigidbody2D field beside its object is cached in
    /// Start.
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
    /// Board hexes, made Kinematic and Dynamic with the start and base pieces, and jittered by
    /// Update while a win shake runs.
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
    /// While shakeOn is true, Update moves hex1 to hex15 each frame by a random offset of at most
    /// shakePower units around the positions saved in originPositionHex1 to originPositionHex15.
    /// </summary>
    private bool shakeOn = false;
    private float shakePower;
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
    /// Seconds of stillness still needed after time runs out; reset to 1 whenever a ball moves or a
    /// circle turns.
    /// </summary>
    private float targetTime = 1.0f;
    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
    public AudioSource hexSet;
    public AudioSource loseSlide;
    /// <summary>
    /// While true, Update skips input, the countdown and every win or lose check, but the shake
    /// block and any running coroutines go on.
    /// </summary>
    private bool pauseButtonTapped = false;
    /// <summary>
    /// Set on the first forward tap so that a second tap cannot start another save and scene load.
    /// </summary>
    private bool forwardTapped = false;
    /// <summary>
    /// Scene name loaded by LoadNextSceneCoroutine and FadeLose; the tap handlers and FadeLose set
    /// it just before the load, and replay on a level other than 41 or 42 keeps the last value.
    /// </summary>
    private string loadSceneString = "MainMenu";
    /// <summary>
    /// Countdown length in seconds; Start lowers it to 35 for level 41 and 40 for level 42, and any
    /// other level keeps 60.
    /// </summary>
    private float startingTime = 60f;
    /// <summary>
    /// Remaining seconds; reduced only while startTimer is true and the game is not paused, and
    /// held at 0 once it runs out.
    /// </summary>
    private float currentTime;
    public Text countdownText;
    /// <summary>
    /// Set together with canTap by TurnOnGravity and cleared when either outcome is reached, which
    /// freezes the displayed time.
    /// </summary>
    private bool startTimer = false;
    // Start is called before the first frame update
    void Start()
    {
        // The main camera must carry a SaveLoad component; Load runs first, ahead of every read of
        // DataScript.data below.
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();

        // The canvas stays hidden for the 4 s intro and then fades in.
        StartCoroutine(FadeInCanvas());
        // Gravity is zero while the pieces slide in, so no Dynamic body falls during the intro;
        // TurnOnGravity sets it back five seconds later.
        Physics2D.gravity = Vector2.zero;
        StartCoroutine(TurnOnGravity());
        
        // Already false from its initialiser; input stays closed until TurnOnGravity opens it.
        canTap = false;

        // Inactive objects are left out of the physics simulation, so the balls cannot roll until
        // TurnOnGravity activates them.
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
        
        // Each ripple sprite is switched on only by FadeHexOut and switched off again when its
        // fade ends.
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

        // Every one of these objects needs a Rigidbody2D, because TurnOnGravity and EnableGravity
        // set bodyType on each cached body.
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

        // Level 41 layout: every piece glides from its scene position to a fixed slot. Circles sit
        // in rows about 2.3 units apart with x at -8, 0 and 8 or at -4 and 4, and durations fall
        // from 3 s at the top to 2 s at the bottom, so every move ends before the 4 s wait in
        // TurnOnGravity.
        if (DataScript.data.levelSelected == 41)
        {
            startingTime = 35f;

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

            // base1 and base1Home go to the same point, and so do base2 and base2Home.
            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -10.21f, 0f), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -10.21f, 0f), 2f));
        }

        // Level 42 matches level 41 except for a 40 s timer and the swapped x targets of start1
        // and start2, which put start1 on the right.
        if (DataScript.data.levelSelected == 42)
        {
            startingTime = 40f;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(4f, 10.11f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-4f, 10.11f, 0f), 3f));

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

            StartCoroutine(MoveOverSeconds(base1, new Vector3(-4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4f, -10.21f, 0f), 2f));

            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(-4f, -10.21f, 0f), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4f, -10.21f, 0f), 2f));
        }

        // Fills the display before the timer starts; Update repeats the same minute and second
        // split every timed frame.
        currentTime = startingTime;
        
        // Example: 35 s gives minutes 0 and seconds 35, shown as "35"; the default 60 s gives
        // minutes 1 and seconds 0, shown as "1 : 00".
        int minutes = Mathf.FloorToInt(currentTime / 60);
        int seconds = Mathf.FloorToInt(currentTime - minutes * 60);

        // Under a minute only two-digit seconds are shown, one to nine minutes get a one-digit
        // minute, and ten or more get two digits.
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
    /// Glides objectToMove in a straight line from where it is when the coroutine starts to end
    /// over the given seconds, then snaps it to end and plays hexSet; Start runs 21 of these at
    /// once, so the sound plays as each piece lands.
    /// </summary>
    IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
    {
        float elapsedTime = 0;
        Vector3 startingPos = objectToMove.transform.position;
        while (elapsedTime < seconds)
        {
            // elapsedTime / seconds climbs from 0 toward 1; for example, 1.5 s into a 3 s move the
            // piece is halfway along.
            objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
            elapsedTime += Time.deltaTime;
            // Steps once per rendered frame, so the glide follows frame timing rather than physics
            // steps.
            yield return new WaitForEndOfFrame();
        }
        // The loop stops on the last frame before elapsedTime reaches seconds, so this closes the
        // small gap left to the target.
        objectToMove.transform.position = end;
        hexSet.Play();
    }


    /// <summary>
    /// Intro sequence timed against Start: the balls appear at 4 s, after every slide-in has
    /// finished, and play opens at 5 s.
    /// </summary>
    IEnumerator TurnOnGravity()
    {
        yield return new WaitForSeconds(4.0f);

        ball1.SetActive(true);
        ball2.SetActive(true);

        whiteBall1.SetActive(true);
        whiteBall2.SetActive(true);
        whiteBall3.SetActive(true);

        yield return new WaitForSeconds(1.0f);

        // Sets gravity for the whole 2D physics world; from here the balls fall.
        Physics2D.gravity = new Vector2(0f, -9.8f);

        // Kinematic bodies ignore gravity, so the board holds its place while the balls move
        // through it; these switches run in the same frame as the gravity change, before the next
        // physics step.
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

        // Input and the countdown open only after the board is fixed in place.
        canTap = true;
        startTimer = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Pause gates everything below except the shake block at the end of Update.
        if (pauseButtonTapped == false)
        {
            if (canTap == true)
            {
                // Only the frame in which the primary button goes down counts, so holding it does
                // not repeat a turn.
                if (Input.GetMouseButtonDown(0))
                {
                    // Casts along the camera ray under the pointer; the first collider hit is the
                    // one tested below, so a collider in front of a rotate circle takes the tap.
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit2D rayIntersection = Physics2D.GetRayIntersection(ray, Mathf.Infinity);

                    // One block per circle name follows; a collider has one name, so at most one
                    // block runs per tap. Each flashes the circle's child sprite, plays the ripple
                    // with the same number and turns the circle 60 degrees over 1 s.
                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle1")
                    {
                        // The per-level values are 0 to 255 color components, which ChangeHexColor
                        // divides by 255.
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex1));
                        StartCoroutine(FadeHexOut(transparentHex1));

                        if (rotateRight == true)
                        {
                            // Seen by a camera looking along +z, a positive z angle turns
                            // counterclockwise, so -60 turns clockwise; six taps make a full turn.
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle2")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex2));
                        StartCoroutine(FadeHexOut(transparentHex2));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle3")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex3));
                        StartCoroutine(FadeHexOut(transparentHex3));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle4")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 236, 162, 255));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 236, 162, 255));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex4));
                        StartCoroutine(FadeHexOut(transparentHex4));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle5")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex5));
                        StartCoroutine(FadeHexOut(transparentHex5));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle6")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex6));
                        StartCoroutine(FadeHexOut(transparentHex6));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle7")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 123, 255, 255));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex7));
                        StartCoroutine(FadeHexOut(transparentHex7));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle8")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex8));
                        StartCoroutine(FadeHexOut(transparentHex8));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle9")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 102, 102));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex9));
                        StartCoroutine(FadeHexOut(transparentHex9));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle10")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 19, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 19, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex10));
                        StartCoroutine(FadeHexOut(transparentHex10));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle11")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 123, 255, 255));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex11));
                        StartCoroutine(FadeHexOut(transparentHex11));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle12")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex12));
                        StartCoroutine(FadeHexOut(transparentHex12));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle13")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 102, 102));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 123, 255, 255));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex13));
                        StartCoroutine(FadeHexOut(transparentHex13));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle14")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 209, 255, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 209, 255, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex14));
                        StartCoroutine(FadeHexOut(transparentHex14));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }

                    // Last circle block; another circle would need its own fields, a block here
                    // with a matching name, and a ripple sprite.
                    if (rayIntersection.collider != null && rayIntersection.collider.name == "RotateCircle15")
                    {
                        if (DataScript.data.levelSelected == 41)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 206, 0));
                        }
                        if (DataScript.data.levelSelected == 42)
                        {
                            StartCoroutine(ChangeHexColor(rayIntersection.transform.gameObject, 255, 206, 0));
                        }

                        StartCoroutine(ScaleHexUp(transparentHex15));
                        StartCoroutine(FadeHexOut(transparentHex15));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(rayIntersection.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1f));
                        }
                    }
                }
            }

            // Runs only while startTimer is true and the game is not paused, so pausing stops the
            // clock.
            if (startTimer == true)
            {
                // Scaling by Time.deltaTime makes the count follow real seconds at any frame rate.
                currentTime -= 1 * Time.deltaTime;
                // Time out closes input but does not end the game on its own; it waits for both
                // balls to settle first.
                if (currentTime <= 0)
                {
                    // Held at zero so the display never shows a negative value.
                    currentTime = 0;
                    canTap = false;
                    // Settled time in targetTime counts down only on frames where both balls'
                    // speed is about zero, and starts again when one moves, so 1 s of unbroken
                    // stillness is needed.
                    if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0.0f) && Mathf.Approximately(bodyBall2.velocity.magnitude, 0.0f) && !rotating)
                    {
                        targetTime -= Time.deltaTime;
                        // The gameOver test keeps this from firing after a lose or win has already
                        // been recorded.
                        if (targetTime <= 0.0f && gameOver == false)
                        {
                            // If both balls have already won, no loss is set and the win check
                            // below ends the game. For example, time hits 0 with ball1 home and
                            // ball2 still rolling; if ball2Win turns true before a full still
                            // second passes, the game is won.
                            if (hm.ball1Win == false || hm2.ball2Win == false)
                            {
                                gameOver = true;
                                gameLost = true;
                            }
                        }
                    }
                    else
                    {
                        // Any ball motion or turning circle restarts the full one-second wait.
                        targetTime = 1.0f;
                    }
                }
                // Example: 34.7 s left gives minutes 0 and seconds 34, shown as "34".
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

            // Any of the five gameLose flags ends the game as a loss unless an outcome is already
            // recorded.
            if (tm.gameLose == true || tm2.gameLose == true || tmWhite1.gameLose == true || tmWhite2.gameLose == true || tmWhite3.gameLose == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }
            }

            // The two ball lose flags end the game the same way.
            if (hm.ball1Lose == true || hm2.ball2Lose == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }
            }

            // Both win flags must be true; since the lose checks run first, a frame with a lose
            // flag and both wins ends as a loss.
            if (hm.ball1Win == true && hm2.ball2Win == true)
            {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameWon = true;
                }
            }

            // Cleared at once so the loss sequence starts a single time; EnableGravity drops the
            // board while FadeLose shows the message and then reloads the level.
            if (gameLost == true)
            {
                gameLost = false;
                canTap = false;
                startTimer = false;
                StartCoroutine(EnableGravity());
                StartCoroutine(FadeLose());
            }

            // Win path: unlock the next level, save, shake the board for 3 s, show the message and
            // forward button, and fade out the direction button.
            if (gameWon == true)
            {
                gameWon = false;
                canTap = false;
                startTimer = false;
                gameWinSound.Play();
                // Level 41 unlocks 42 and level 42 unlocks 43; both flags live in DataScript.data,
                // and saveLoad.Save is called after the flag is set.
                if (DataScript.data.levelSelected == 41)
                {
                    DataScript.data.level42Unlocked = true;
                }
                if (DataScript.data.levelSelected == 42)
                {
                    DataScript.data.level43Unlocked = true;
                }
                saveLoad.Save();
                StartCoroutine(TurnShakeOn());
                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
            }
        }



        // Runs even while paused. Each frame the hexes return to their saved spots before one
        // shared random offset is added, so the offset never builds up across frames.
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

            // insideUnitCircle gives a point at most 1 unit from the origin; with shakePower 0.1
            // each hex moves by up to 0.1 units.
            Vector2 shakePos = UnityEngine.Random.insideUnitCircle * shakePower;

            // All fifteen hexes get the same offset, so they move as one and keep their spacing; z
            // is left unchanged.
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
        }
    }

    /// <summary>
    /// Saves the current position of hex1 to hex15 as the rest point before setting shakeOn, so
    /// Update's first shaken frame already has origins to return to.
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
    /// Stops the shake and puts each hex back at its saved rest point, which is where it stood when
    /// the shake began.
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
    /// Win-only shake of 0.1 units that lasts 3 s.
    /// </summary>
    IEnumerator TurnShakeOn()
    {
        ShakeCameraOn(0.1f);

        yield return new WaitForSeconds(3f);

        ShakeCameraOff();
    }

    /// <summary>
    /// Turns rotateHex by byAngles over inTime seconds while input is locked; Update calls it with
    /// plus or minus 60 on z and 1 s.
    /// </summary>
    IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
        softSlide.Play();

        // Locks taps so a second turn cannot start while this one runs, and sets rotating to hold
        // off the time-out settle check.
        canTap = false;
        rotating = true;

        var fromAngle = rotateHex.transform.rotation;
        // The target is the current Euler angles plus the offset; for example, from 0 a -60 step
        // gives 300 degrees on z, the same orientation as -60.
        var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
        // t grows by deltaTime / inTime; with inTime 1 at 60 frames per second it rises by about
        // 0.0167 a frame and ends after about 60 frames.
        for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
        {
            rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
            yield return null;
        }
        // The loop ends on the last t below 1, so this sets the exact target angle.
        rotateHex.transform.rotation = toAngle;

        // Taps return only if the game is still running and time remains, so a turn that ends
        // after time out or after an outcome leaves input closed.
        canTap = !gameOver && currentTime > 0;
        rotating = false;
    }

    /// <summary>
    /// Flashes the tapped circle's first child sprite white for 0.25 s and then sets it to the
    /// given color.
    /// </summary>
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        // The tapped object must have a child at index 0 that carries a SpriteRenderer.
        var playPieceChild = colorHex.transform.GetChild(0).gameObject;
        sprite = playPieceChild.GetComponent<SpriteRenderer>();

        sprite.color = new Color(1.0f, 1.0f, 1.0f);

        yield return new WaitForSeconds(0.25f);

        // r, g and b are floats, so the division keeps fractions: 255 becomes 1.0 and 102 about
        // 0.4.
        sprite.color = new Color(r / 255, g / 255, b / 255);
    }

    /// <summary>
    /// Toggles rotateRight and swaps the button sprite to match; it works at any time, paused or
    /// not, and changes only turns started afterwards.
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
    /// Toggles pause. While paused, Update ignores taps and stops the countdown, but Time.timeScale
    /// is untouched, so coroutines such as a turn in progress carry on.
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
    /// Drops the board, fades the canvas out and loads the main menu a little over 4 s later.
    /// </summary>
    public void TapQuitButton()
    {
        click.Play();

        StartCoroutine(EnableGravity());
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the current level's scene after the same collapse; levels other than 41 and 42 leave
    /// loadSceneString as it was.
    /// </summary>
    public void TapReplayButton()
    {
        click.Play();

        StartCoroutine(EnableGravity());
        if (DataScript.data.levelSelected == 41)
        {
            loadSceneString = "GameScene41";
        }
        if (DataScript.data.levelSelected == 42)
        {
            loadSceneString = "GameScene42";
        }
        
        
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Moves on to the next level once the forward button appears after a win.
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
        // The 42 branch comes first because the 41 branch sets levelSelected to 42; in the other
        // order a level 41 tap would also enter the 42 branch and load GameScene43.
        if (DataScript.data.levelSelected == 42)
        {
            loadSceneString = "GameScene43";
            DataScript.data.levelSelected = 43;
        }
        if (DataScript.data.levelSelected == 41)
        {
            loadSceneString = "GameScene42";
            DataScript.data.levelSelected = 42;
        }
        // Saves the new levelSelected before the scene load begins.
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Grows the ripple from its current scale to 5 by 5 in about half a second, holds it for 0.25
    /// s, then sets it to 0.25 by 0.25, the size the next ripple on this hex starts from.
    /// </summary>
    IEnumerator ScaleHexUp(GameObject transparentHex)
    {
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1.0f);

        // Local timer, separate from the countdown field of the same name.
        float currentTime = 0.0f;

        do
        {
            // currentTime / 2 reaches 1 when currentTime is 2, and stepping 4 per second gets
            // there in 0.5 s; for example, 0.25 s in gives t 0.5 and a halfway size.
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
            currentTime += Time.deltaTime * 4;
            yield return null;
        }
        while (currentTime <= 2);

        transparentHex.transform.localScale = destinationScale;

        yield return new WaitForSeconds(0.25f);

        // This reset scale is where the next ScaleHexUp on the same ripple begins.
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
    }

    /// <summary>
    /// Shows the ripple and drops its alpha from 1 at 2 per second, about 0.5 s, then restores full
    /// alpha and hides it.
    /// </summary>
    IEnumerator FadeHexOut(GameObject transparentHex)
    {
        transparentHex.SetActive(true);

        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
        // Reading .material gives this renderer its own material instance, so the alpha change
        // stays on this ripple.
        Color colorTransparentHex = transparentSprite.material.color;
        colorTransparentHex.a = 1f;
        transparentSprite.material.color = colorTransparentHex;

        while (colorTransparentHex.a > 0f)
        {
            colorTransparentHex.a -= 2f * Time.deltaTime;
            transparentSprite.material.color = colorTransparentHex;
            yield return null;
        }

        // Alpha goes back to 1 before the ripple is hidden, so it is fully opaque whenever it is
        // next shown.
        colorTransparentHex.a = 1f;
        transparentSprite.material.color = colorTransparentHex;
        transparentHex.SetActive(false);
    }

    /// <summary>
    /// Win presentation: after 2 s the message fades in over 2 s, then the pause button fades out
    /// while the forward button fades in over 1 s, and at 6 s the pause button is deactivated.
    /// </summary>
    IEnumerator FadeWin()
    {
        yield return new WaitForSeconds(2f);

        greatJobObject.SetActive(true);

        // Starting from 0.01 makes CrossFadeAlpha fade up from nearly invisible rather than from
        // the text's current alpha.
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
    /// Loss sequence: the direction button fades at once, the message appears at 3 s, and at 5 s
    /// the canvas fades out over about 0.2 s before the level reloads.
    /// </summary>
    IEnumerator FadeLose()
    {
        rotateDirectionButtonImage.CrossFadeAlpha(0f, 1f, false);

        yield return new WaitForSeconds(3f);

        tryAgainObject.SetActive(true);

        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1f, 2f, false);

        yield return new WaitForSeconds(2f);

        while (canvasGroup.alpha > 0f)
        {
            // Dropping 5 per second takes a fully visible canvas to 0 in about 0.2 s.
            canvasGroup.alpha -= Time.deltaTime * 5f;
            yield return null;
        }

        // Both branches reload the level just played, so a loss always restarts it.
        if (DataScript.data.levelSelected == 42)
        {
            loadSceneString = "GameScene42";
        }
        if (DataScript.data.levelSelected == 41)
        {
            loadSceneString = "GameScene41";
        }
        
        // Loads directly, without the 4 s wait in LoadNextSceneCoroutine; EnableGravity, started
        // in the same frame as FadeLose, has had more than 5 s to drop the board.
        SceneManager.LoadScene(loadSceneString);
    }

    /// <summary>
    /// Fades the direction button out over 2 s, starting 0.5 s after a win.
    /// </summary>
    IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(0.5f);

        rotateDirectionButtonImage.CrossFadeAlpha(0f, 2f, false);
    }

    /// <summary>
    /// Activates quit and, 0.25 s later, replay, each fading in over 0.5 s from nearly invisible.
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
    /// Fades replay and then quit, and deactivates both 0.75 s in, when the quit fade has just
    /// ended.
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
    /// Collapses the board by making locked pieces Dynamic again in waves 0.2 s apart: the bases
    /// with hex2 and hex4 first, then hex5 to hex15, then hex3, then hex1, and the two start pieces
    /// last at 0.8 s, each falling under gravity once released.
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
    /// Hides the canvas for the 4 s intro, then raises its alpha by 0.5 per second, reaching full
    /// in about 2 s.
    /// </summary>
    IEnumerator FadeInCanvas()
    {
        canvasGroup.alpha = 0f;

        yield return new WaitForSeconds(4f);

        while (canvasGroup.alpha < 1f)
        {
            canvasGroup.alpha += Time.deltaTime * 0.5f;
            yield return null;
        }
    }

    /// <summary>
    /// Fades the canvas out in about 0.2 s, waits 4 s while EnableGravity's collapse plays out,
    /// then loads loadSceneString.
    /// </summary>
    IEnumerator LoadNextSceneCoroutine()
    {
        while (canvasGroup.alpha > 0f)
        {
            canvasGroup.alpha -= Time.deltaTime * 5f;
            yield return null;
        }

        yield return new WaitForSeconds(4f);

        SceneManager.LoadScene(loadSceneString);
    }
}
