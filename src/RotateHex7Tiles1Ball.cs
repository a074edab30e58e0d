/*
 * Runs one hex-rotation puzzle level (levels 5, 6 and 7 share this script): it slides the pieces
 * into place, lets the ball drop, turns tapped rotate circles by 60 degrees while counting down
 * moves, and then plays a win or loss sequence. Start sets the move budget and launches the intro
 * coroutines, and TurnOnGravity switches gravity on and enables tapping. Update handles taps and
 * reads the outcome flags from the TriggerManager and HitManager. The outcome is recorded in
 * gameOver so it is handled once, and the later coroutines fade the UI, make the pieces fall and
 * load the next scene. The pause, quit, replay, forward and direction buttons call the public Tap
 * and Change methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RotateHex7Tiles1Ball : MonoBehaviour
{
    /// <summary>
    /// Faded from 0 to 1 on entry, and back to 0 before any scene load.
    /// </summary>
    public CanvasGroup canvasGroup;
    public Camera mainCamera;
    /// <summary>
    /// Taken from the main camera in Start. It is loaded there and saved after a win or a forward
    /// tap.
    /// </summary>
    SaveLoad saveLoad;
 
    /// <summary>
    /// Its gameLose flag is read each unpaused frame as one of the two ways a loss is declared.
    /// </summary>
    public TriggerManager tm;
    /// <summary>
    /// Its ball1Win flag is read each unpaused frame to declare a win, and it also keeps the
    /// out-of-moves timer from declaring a loss.
    /// </summary>
    public HitManager hm;
   
    /// <summary>
    /// totalMoves is set per level in Start (6, 4 or 5). currentMoves counts down by one per
    /// accepted tap, and reaching 0 ends tapping.
    /// </summary>
    private int totalMoves;
    private int currentMoves;

    public Text totalMovesText;
    public Text currentMovesText;
  
    /// <summary>
    /// Swapped onto the direction button by ChangeRotateDirection so the icon matches rotateRight.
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
    /// Effect sprites, one per rotate circle. Each is shown, scaled up and faded out when its
    /// circle is tapped, and it starts hidden.
    /// </summary>
    public GameObject transparentHex1;
    public GameObject transparentHex2;
    public GameObject transparentHex3;
    public GameObject transparentHex4;
    public GameObject transparentHex5;
    public GameObject transparentHex6;
    public GameObject transparentHex7;

    /// <summary>
    /// sprite is reused by ChangeHexColor and transparentSprite by FadeHexOut. Each coroutine
    /// overwrites the field when it starts.
    /// </summary>
    SpriteRenderer sprite;
    SpriteRenderer transparentSprite;

    /// <summary>
    /// canTap gates tap input. It is false until TurnOnGravity finishes, while a rotation runs, and
    /// once moves run out or the game ends. rotating is true during a rotation and holds the loss
    /// timer.
    /// </summary>
    bool canTap;
    bool rotating;
    /// <summary>
    /// gameOver latches the first outcome. gameLost and gameWon are one-shot flags that Update
    /// consumes in the same frame to start the end sequences.
    /// </summary>
    bool gameOver;
    bool gameLost;
    bool gameWon;

    /// <summary>
    /// Tap targets. Update matches the raycast collider's name against "RotateCircle1" to
    /// "RotateCircle7", so the scene object names must stay exactly these.
    /// </summary>
    public GameObject rotateCircle1;
    public GameObject rotateCircle2;
    public GameObject rotateCircle3;
    public GameObject rotateCircle4;
    public GameObject rotateCircle5;
    public GameObject rotateCircle6;
    public GameObject rotateCircle7;

    /// <summary>
    /// Hidden until four seconds into the level, then activated by TurnOnGravity. Its velocity
    /// decides when the out-of-moves loss timer may run.
    /// </summary>
    public GameObject ball1;
    Rigidbody2D bodyBall1;

    public GameObject start1;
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

    /// <summary>
    /// True turns tapped circles clockwise (a -60 degree z step), false turns them counterclockwise
    /// (+60).
    /// </summary>
    bool rotateRight = true;

    /// <summary>
    /// Hex shake state. ShakeCameraOn stores each hex's resting position, and Update jitters around
    /// those positions while shakeOn is true.
    /// </summary>
    private bool shakeOn;
    private float shakePower;
    private Vector3 originPositionHex1;
    private Vector3 originPositionHex2;
    private Vector3 originPositionHex3;
    private Vector3 originPositionHex4;
    private Vector3 originPositionHex5;
    private Vector3 originPositionHex6;
    private Vector3 originPositionHex7;

    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
    public AudioSource hexSet;
    public AudioSource loseSlide;

    /// <summary>
    /// While pauseButtonTapped is true, Update skips tap input and outcome checks. forwardTapped
    /// makes TapForwardButton act once.
    /// </summary>
    bool pauseButtonTapped;
    bool forwardTapped;
    /// <summary>
    /// Seconds the ball must stay still after the last move before a loss is declared. Update
    /// resets it to 1 whenever the ball moves or a rotation runs.
    /// </summary>
    float targetTime = 1.0f;
    /// <summary>
    /// Scene loaded by LoadNextSceneCoroutine and FadeLose. It is overwritten before each load.
    /// </summary>
    string loadSceneString = "MainMenu";

    /// <summary>
    /// Sets up the level: loads saved data, hides the end-of-level UI and effect sprites, caches
    /// the rigidbodies and picks the move budget and intro movement for the selected level. If
    /// levelSelected is not 5, 6 or 7, totalMoves stays 0, so Update's out-of-moves branch applies
    /// from the first frame.
    /// </summary>
    void Start()
    {
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();

        StartCoroutine(FadeInCanvas());

        // Gravity is zeroed during the intro so nothing falls while the pieces slide in.
        // TurnOnGravity restores it after five seconds.
        Physics2D.gravity = Vector2.zero;
        StartCoroutine(TurnOnGravity());

        canTap = false;
        ball1.SetActive(false);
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

        bodyBall1 = ball1.GetComponent<Rigidbody2D>();

        bodyStart1 = start1.GetComponent<Rigidbody2D>();
        bodyBase1 = base1.GetComponent<Rigidbody2D>();

        bodyHex1 = hex1.GetComponent<Rigidbody2D>();
        bodyHex2 = hex2.GetComponent<Rigidbody2D>();
        bodyHex3 = hex3.GetComponent<Rigidbody2D>();
        bodyHex4 = hex4.GetComponent<Rigidbody2D>();
        bodyHex5 = hex5.GetComponent<Rigidbody2D>();
        bodyHex6 = hex6.GetComponent<Rigidbody2D>();
        bodyHex7 = hex7.GetComponent<Rigidbody2D>();

        if (DataScript.data.levelSelected == 5)
        {
            totalMoves = 6;

            // The pieces slide to fixed positions with durations from 3.0 s down to 2.0 s, so they
            // arrive one after another, each with its own hexSet sound. Levels 5, 6 and 7 use the
            // same layout and differ only in move count and colours.
            StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 10.09f, 0), 3.0f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0, 6.9f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(-4, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(4, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 2.37f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(-4, 0.01f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(4, 0.01f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0, -2.3f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(base1, new Vector3(0, -5.63f, 0), 2.0f));
        }

        if (DataScript.data.levelSelected == 6)
        {
            totalMoves = 4;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 10.09f, 0), 3.0f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0, 6.9f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(-4, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(4, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 2.37f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(-4, 0.01f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(4, 0.01f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0, -2.3f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(base1, new Vector3(0, -5.63f, 0), 2.0f));
        }

        if (DataScript.data.levelSelected == 7)
        {
            totalMoves = 5;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 10.09f, 0), 3.0f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0, 6.9f, -1), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(-4, 4.63f, -1), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(4, 4.63f, -1), 2.5f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0, 2.37f, -1), 2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(-4, 0.01f, -1), 2.3f));
            StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(4, 0.01f, -1), 2.2f));
            StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0, -2.3f, -1), 2.1f));
            StartCoroutine(MoveOverSeconds(base1, new Vector3(0, -5.63f, 0), 2.0f));
        }

        // The budget is copied to currentMoves before the texts are filled, so both labels start
        // at the same number.
        currentMoves = totalMoves;
        totalMovesText.text = totalMoves.ToString();
        currentMovesText.text = currentMoves.ToString();
    }

    /// <summary>
    /// Moves an object in a straight line from wherever it is when the coroutine starts to end,
    /// over about the given seconds. The fraction is elapsed/seconds, so with seconds = 2.0, one
    /// second in the object is halfway. The last step snaps exactly to end, since the loop exits
    /// with the fraction still below 1, and then plays hexSet.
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
    /// Waits 4 s (the intro slides take up to 3 s), shows the ball, and a second later turns on
    /// downward gravity. The pieces are switched to Kinematic so gravity moves only the ball while
    /// the pieces stay where the intro put them. Tapping is enabled only after this.
    /// </summary>
    IEnumerator TurnOnGravity()
    {
        yield return new WaitForSeconds(4.0f);
        ball1.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Physics2D.gravity = new Vector2(0, -9.8f);
        bodyStart1.bodyType = RigidbodyType2D.Kinematic;
        bodyBase1.bodyType = RigidbodyType2D.Kinematic;
        bodyHex1.bodyType = RigidbodyType2D.Kinematic;
        bodyHex2.bodyType = RigidbodyType2D.Kinematic;
        bodyHex3.bodyType = RigidbodyType2D.Kinematic;
        bodyHex4.bodyType = RigidbodyType2D.Kinematic;
        bodyHex5.bodyType = RigidbodyType2D.Kinematic;
        bodyHex6.bodyType = RigidbodyType2D.Kinematic;
        bodyHex7.bodyType = RigidbodyType2D.Kinematic;
        canTap = true;
    }

    /// <summary>
    /// Each frame, while not paused, this turns a tap on a rotate circle into a move, detects a win
    /// or loss, and starts the matching end sequence. The shake jitter at the end runs even while
    /// paused.
    /// </summary>
    void Update()
    {
        if (!pauseButtonTapped)
        {
            if (canTap && Input.GetMouseButtonDown(0))
            {
                // GetRayIntersection returns the first 2D collider along the ray from the camera
                // through the tap point. hit.collider is null when nothing is hit, which every
                // branch below checks before reading the name.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);

                if (hit.collider != null && hit.collider.name == "RotateCircle1")
                {
                    // Every accepted tap costs one move. RotateCircle immediately clears canTap,
                    // so no second tap is accepted until the 1 s turn finishes.
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();

                    if (DataScript.data.levelSelected == 5)
                    {
                        // The tapped circle flashes white and then takes an RGB colour (0 to 255
                        // per channel) chosen per circle and per level.
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 6)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 7)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }

                    // ScaleHexUp and FadeHexOut run together on this circle's effect sprite, so it
                    // grows while fading.
                    StartCoroutine(ScaleHexUp(transparentHex1));
                    StartCoroutine(FadeHexOut(transparentHex1));

                    if (rotateRight)
                    {
                        // The sign of the 60 degree z step sets the direction: -60 turns clockwise
                        // when rotateRight is true, +60 turns counterclockwise otherwise.
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                    }

                }

                if (hit.collider != null && hit.collider.name == "RotateCircle2")
                {
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();

                    if (DataScript.data.levelSelected == 5)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 6)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                    }

                    if (DataScript.data.levelSelected == 7)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                    }

                    StartCoroutine(ScaleHexUp(transparentHex2));
                    StartCoroutine(FadeHexOut(transparentHex2));

                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                    }
                }

                if (hit.collider != null && hit.collider.name == "RotateCircle3")
                {
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();

                    if (DataScript.data.levelSelected == 5)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 6)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 7)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }

                    StartCoroutine(ScaleHexUp(transparentHex3));
                    StartCoroutine(FadeHexOut(transparentHex3));

                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                    }
                }

                if (hit.collider != null && hit.collider.name == "RotateCircle4")
                {
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();

                    if (DataScript.data.levelSelected == 5)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                    }
                    if (DataScript.data.levelSelected == 6)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 7)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                    }

                    StartCoroutine(ScaleHexUp(transparentHex4));
                    StartCoroutine(FadeHexOut(transparentHex4));

                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                    }

                }

                if (hit.collider != null && hit.collider.name == "RotateCircle5")
                {
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();

                    if (DataScript.data.levelSelected == 5)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                    }

                    if (DataScript.data.levelSelected == 6)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                    }

                    if (DataScript.data.levelSelected == 7)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                    }

                    StartCoroutine(ScaleHexUp(transparentHex5));
                    StartCoroutine(FadeHexOut(transparentHex5));

                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                    }
                }

                if (hit.collider != null && hit.collider.name == "RotateCircle6")
                {
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();

                    if (DataScript.data.levelSelected == 5)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                    }

                    if (DataScript.data.levelSelected == 6)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 7)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                    }

                    StartCoroutine(ScaleHexUp(transparentHex6));
                    StartCoroutine(FadeHexOut(transparentHex6));

                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                    }
                }

                if (hit.collider != null && hit.collider.name == "RotateCircle7")
                {
                    currentMoves--;
                    currentMovesText.text = currentMoves.ToString();

                    if (DataScript.data.levelSelected == 5)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 6)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }
                    if (DataScript.data.levelSelected == 7)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }

                    StartCoroutine(ScaleHexUp(transparentHex7));
                    StartCoroutine(FadeHexOut(transparentHex7));

                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60f, 1f));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60f, 1f));
                    }
                }
            }

            // The !gameOver guard lets only the first outcome count. Once a loss has latched, a
            // later ball1Win is ignored, and the reverse also holds.
            if (tm.gameLose && !gameOver)
            {
                gameOver = true;
                gameLost = true;
            }

            if (hm.ball1Win && !gameOver)
            {
                gameOver = true;
                gameWon = true;
            }

            // Once the last move is used, tapping stops. The loss timer only runs on frames where
            // the ball has no vertical or horizontal speed, so a ball still falling or rolling
            // toward the goal gets its chance first.
            if (currentMoves == 0)
            {
                canTap = false;
                // Mathf.Approximately treats tiny leftover physics velocities as zero, and the
                // rotating check holds the timer while the last turn is still moving the ball.
                if (Mathf.Approximately(bodyBall1.velocity.y, 0) && Mathf.Approximately(bodyBall1.velocity.x, 0) && !rotating)
                {
                    // targetTime is reset whenever the ball moves, so the ball must be still for
                    // about one second in a row before the loss is declared.
                    targetTime -= Time.deltaTime;
                    if (targetTime <= 0.0f)
                    {
                        // hm.ball1Win is checked again so a ball that reached the goal on this
                        // frame is not counted as a loss.
                        if (!gameOver && !hm.ball1Win)
                        {
                            gameOver = true;
                            gameLost = true;
                        }
                    }
                }
                else
                {
                    // With targetTime = 1.0, a ball that stops for 0.6 s and then moves again
                    // starts the countdown over from 1.0.
                    targetTime = 1.0f;
                }
            }

            // gameLost is cleared right away so the pieces drop and FadeLose starts only once,
            // even though gameOver keeps later frames out.
            if (gameLost)
            {
                gameLost = false;
                canTap = false;
                StartCoroutine(EnableGravity());
                StartCoroutine(FadeLose());
            }

            if (gameWon)
            {
                gameWon = false;
                canTap = false;
                gameWinSound.Play();

                // Unlocks the level after the one just won (5 unlocks 6, and so on). saveLoad.Save
                // follows so the unlock is kept across sessions.
                if (DataScript.data.levelSelected == 5)
                {
                    DataScript.data.level6Unlocked = true;
                }

                if (DataScript.data.levelSelected == 6)
                {
                    DataScript.data.level7Unlocked = true;
                }

                if (DataScript.data.levelSelected == 7)
                {
                    DataScript.data.level8Unlocked = true;
                }

                saveLoad.Save();
                // The shake lasts 3 s. FadeWin and FadeButtonOut handle the UI on their own
                // timers.
                StartCoroutine(TurnShakeOn());
                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
            }
        }

        // Each frame the hexes are first put back at their stored positions, then all seven are
        // offset by the same random vector inside a circle of radius shakePower. This way the
        // jitter never drifts and the pieces move together.
        if (shakeOn)
        {
            hex1.transform.position = originPositionHex1;
            hex2.transform.position = originPositionHex2;
            hex3.transform.position = originPositionHex3;
            hex4.transform.position = originPositionHex4;
            hex5.transform.position = originPositionHex5;
            hex6.transform.position = originPositionHex6;
            hex7.transform.position = originPositionHex7;

            Vector2 randomDir = Random.insideUnitCircle * shakePower;

            hex1.transform.position = new Vector3(hex1.transform.position.x + randomDir.x, hex1.transform.position.y + randomDir.y, hex1.transform.position.z);
            hex2.transform.position = new Vector3(hex2.transform.position.x + randomDir.x, hex2.transform.position.y + randomDir.y, hex2.transform.position.z);
            hex3.transform.position = new Vector3(hex3.transform.position.x + randomDir.x, hex3.transform.position.y + randomDir.y, hex3.transform.position.z);
            hex4.transform.position = new Vector3(hex4.transform.position.x + randomDir.x, hex4.transform.position.y + randomDir.y, hex4.transform.position.z);
            hex5.transform.position = new Vector3(hex5.transform.position.x + randomDir.x, hex5.transform.position.y + randomDir.y, hex5.transform.position.z);
            hex6.transform.position = new Vector3(hex6.transform.position.x + randomDir.x, hex6.transform.position.y + randomDir.y, hex6.transform.position.z);
            hex7.transform.position = new Vector3(hex7.transform.position.x + randomDir.x, hex7.transform.position.y + randomDir.y, hex7.transform.position.z);
        }
    }

    /// <summary>
    /// Stores the current hex positions as the rest points and starts the jitter with the given
    /// radius. It must run before shakeOn is read so the stored positions are real ones.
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

        shakeOn = true;
        shakePower = sPower;
    }

    /// <summary>
    /// Stops the jitter and returns every hex to the position stored by ShakeCameraOn.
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

    }

    /// <summary>
    /// Shakes with radius 0.1 for three seconds, then restores the hexes.
    /// </summary>
    IEnumerator TurnShakeOn()
    {
        ShakeCameraOn(.1f);
        yield return new WaitForSeconds(3.0f);
        ShakeCameraOff();
    }

    /// <summary>
    /// Turns rotateHex by byAngles over about inTime seconds. t rises by deltaTime/inTime per
    /// frame, so with inTime = 1 at 60 fps it takes about 60 frames. The target is built from the
    /// current Euler angles plus the step, and the last line snaps to it because the loop stops
    /// with t just below 1. The sound plays and tapping is blocked for the whole turn.
    /// </summary>
    IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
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
        // Tapping comes back only if the game has not ended and moves remain. After the last move
        // it stays off.
        canTap = !gameOver && currentMoves > 0;
        rotating = false;
    }

    /// <summary>
    /// Sets the first child's SpriteRenderer to white, then after 0.25 s to the given colour. r, g
    /// and b are 0 to 255 floats, so r / 255 is float division. The circle must have a child with a
    /// SpriteRenderer at index 0.
    /// </summary>
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        var playPieceChild = colorHex.transform.GetChild(0).gameObject;
        sprite = playPieceChild.GetComponent<SpriteRenderer>();
        sprite.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);

        yield return new WaitForSeconds(.25f);

        sprite.color = new Color(r / 255, g / 255, b / 255);
    }

    /// <summary>
    /// Direction button handler. It flips rotateRight and shows the matching clockwise or
    /// counterclockwise sprite, and it affects only taps made after the change.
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
    /// Pause toggle. The first tap freezes input and outcome checks in Update and fades the quit
    /// and replay buttons in, and the next tap resumes and fades them out.
    /// </summary>
    public void TapPauseButton()
    {
        click.Play();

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
    /// Drops the pieces, then fades the canvas and loads the main menu after the delay in
    /// LoadNextSceneCoroutine.
    /// </summary>
    public void TapQuitButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the current level's scene after the same drop-and-fade sequence. For a level other
    /// than 5, 6 or 7, loadSceneString keeps its previous value.
    /// </summary>
    public void TapReplayButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());

        if (DataScript.data.levelSelected == 5)
        {
            loadSceneString = "GameScene5";
        }
        if (DataScript.data.levelSelected == 6)
        {
            loadSceneString = "GameScene6";
        }
        if (DataScript.data.levelSelected == 7)
        {
            loadSceneString = "GameScene7";
        }

        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Advances to the next level scene after a win, and forwardTapped turns repeat taps into
    /// no-ops.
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

        // The checks run from 7 down to 5 because each one changes levelSelected. Going upward,
        // level 5 would become 6, then match the 6 check and become 7, and so on. Going downward,
        // level 5 passes the 7 and 6 checks unchanged and becomes 6 once.
        if (DataScript.data.levelSelected == 7)
        {
            loadSceneString = "GameScene8";
            DataScript.data.levelSelected = 8;
        }

        if (DataScript.data.levelSelected == 6)
        {
            loadSceneString = "GameScene7";
            DataScript.data.levelSelected = 7;
        }
        if (DataScript.data.levelSelected == 5)
        {
            loadSceneString = "GameScene6";
            DataScript.data.levelSelected = 6;
        }

        // Saving here stores the new levelSelected before the scene changes.
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Grows the effect sprite to scale 5. currentTime rises by 4 × deltaTime while the lerp
    /// fraction is currentTime / 2, so the growth takes about 0.5 s. The scale is held for 0.25 s
    /// and then set to 0.25 for the next use.
    /// </summary>
    IEnumerator ScaleHexUp(GameObject transparentHex)
    {
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1);

        float currentTime = 0.0f;

        do
        {
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
            currentTime += Time.deltaTime * 4.0f;
            yield return null;
        }
        while (currentTime <= 2);

        transparentHex.transform.localScale = destinationScale;

        yield return new WaitForSeconds(.25f);

        transparentHex.transform.localScale = new Vector3(.25f, .25f, 1);
    }

    /// <summary>
    /// Shows the effect sprite and lowers its material alpha from 1 at 2 per second, so it is
    /// invisible after about 0.5 s, a little before ScaleHexUp ends. Alpha is then set back to 1
    /// and the object hidden so the next tap starts from full opacity.
    /// </summary>
    IEnumerator FadeHexOut(GameObject transparentHex)
    {
        transparentHex.SetActive(true);

        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
        Color color = transparentSprite.material.color;
        color.a = 1.0f;

        transparentSprite.material.color = color;

        while (color.a > 0.0f)
        {
            color.a -= 2.0f * Time.deltaTime;
            transparentSprite.material.color = color;
            yield return null;
        }

        color.a = 1.0f;
        transparentSprite.material.color = color;
        transparentHex.SetActive(false);
    }

    /// <summary>
    /// Win timeline: at 2 s the "great job" text fades in over 2 s. At 4 s the pause icon fades out
    /// while the forward button fades in over 1 s. At 6 s the pause button is deactivated so it can
    /// no longer be tapped.
    /// </summary>
    IEnumerator FadeWin()
    {
        yield return new WaitForSeconds(2.0f);

        greatJobObject.SetActive(true);
        // The alpha is set to 0.01 first so CrossFadeAlpha fades up from almost invisible rather
        // than from the current alpha.
        greatJobText.canvasRenderer.SetAlpha(.01f);
        greatJobText.CrossFadeAlpha(1, 2.0f, false);

        yield return new WaitForSeconds(2.0f);

        pauseButtonImage.CrossFadeAlpha(0, 1.0f, false);

        forwardButton.SetActive(true);
        forwardButtonImage.canvasRenderer.SetAlpha(.01f);
        forwardButtonImage.CrossFadeAlpha(1, 1.0f, false);

        yield return new WaitForSeconds(2.0f);

        pauseButton.SetActive(false);
    }

    /// <summary>
    /// Loss timeline: the direction button fades out at once, and the "try again" text appears
    /// after 3 s. Two seconds later the canvas fades at 5 per second (about 0.2 s) and the current
    /// level's scene is reloaded.
    /// </summary>
    IEnumerator FadeLose()
    {
        rotateDirectionButtonImage.CrossFadeAlpha(0, 1.0f, false);

        yield return new WaitForSeconds(3.0f);

        tryAgainObject.SetActive(true);
        tryAgainText.canvasRenderer.SetAlpha(.01f);
        tryAgainText.CrossFadeAlpha(1, 2.0f, false);

        yield return new WaitForSeconds(2.0f);

        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5;
            yield return null;
        }

        // levelSelected is not changed on the loss path, so this check order picks the same scene
        // as any other order would.
        if (DataScript.data.levelSelected == 7)
        {
            loadSceneString = "GameScene7";
        }
        if (DataScript.data.levelSelected == 6)
        {
            loadSceneString = "GameScene6";
        }
        if (DataScript.data.levelSelected == 5)
        {
            loadSceneString = "GameScene5";
        }

        SceneManager.LoadScene(loadSceneString);
    }

    /// <summary>
    /// Fades the direction button out over 2 s, starting half a second after a win.
    /// </summary>
    IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(.5f);

        rotateDirectionButtonImage.CrossFadeAlpha(0, 2.0f, false);
    }

    /// <summary>
    /// Quit appears first, and replay 0.25 s later. Each is activated at alpha 0.01 and then
    /// cross-faded to full over 0.5 s.
    /// </summary>
    IEnumerator FadeQuitReplayButtonIn()
    {
        quitButton.SetActive(true);
        quitButtonImage.canvasRenderer.SetAlpha(.01f);
        quitButtonImage.CrossFadeAlpha(1, 0.5f, false);

        yield return new WaitForSeconds(.25f);

        replayButton.SetActive(true);
        replayButtonImage.canvasRenderer.SetAlpha(.01f);
        replayButtonImage.CrossFadeAlpha(1, 0.5f, false);
    }

    /// <summary>
    /// Fades replay out, then quit 0.25 s later, and deactivates both only after quit's 0.5 s fade
    /// has finished so they can no longer be tapped.
    /// </summary>
    IEnumerator FadeQuitReplayButtonOut()
    {
        replayButtonImage.CrossFadeAlpha(0, 0.5f, false);

        yield return new WaitForSeconds(.25f);

        quitButtonImage.CrossFadeAlpha(0, 0.5f, false);

        yield return new WaitForSeconds(.5f);

        replayButton.SetActive(false);
        quitButton.SetActive(false);
    }

    /// <summary>
    /// Turns the pieces from Kinematic back to Dynamic in four waves 0.2 s apart, so with gravity
    /// on they fall in sequence. Base and hexes 2 and 4 go first and the start piece last, about
    /// 0.8 s in.
    /// </summary>
    IEnumerator EnableGravity()
    {
        loseSlide.Play();
        bodyBase1.bodyType = RigidbodyType2D.Dynamic;
        bodyHex2.bodyType = RigidbodyType2D.Dynamic;
        bodyHex4.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(.2f);
        bodyHex5.bodyType = RigidbodyType2D.Dynamic;
        bodyHex6.bodyType = RigidbodyType2D.Dynamic;
        bodyHex7.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(.2f);
        bodyHex3.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(.2f);
        bodyHex1.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(.2f);
        bodyStart1.bodyType = RigidbodyType2D.Dynamic;
    }

    /// <summary>
    /// Holds the canvas invisible for 4 s, then raises its alpha at 0.5 per second, so it reaches
    /// full after about 2 more seconds.
    /// </summary>
    IEnumerator FadeInCanvas()
    {
        canvasGroup.alpha = 0;
        yield return new WaitForSeconds(4.0f);

        while (canvasGroup.alpha < 1)
        {
            canvasGroup.alpha += Time.deltaTime * .5f;
            yield return null;
        }
    }

    /// <summary>
    /// Fades the canvas out at 5 per second (about 0.2 s), then waits 4 s so the falling pieces
    /// started by EnableGravity can play out before loadSceneString is loaded.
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
