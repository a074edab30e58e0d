/*
 * Runs a timed level, 11 or 12, where tapping one of seven circles turns it 60 degrees while a
 * physics ball falls through the pieces. Start slides the pieces into place, and TurnOnGravity
 * releases the ball five seconds later, which also turns on tapping and the countdown. Update
 * turns each tap into rotation, colour and burst coroutines and runs the timer. It also turns the
 * TriggerManager's gameLose flag, the HitManager's ball1Win flag, or a still ball after time runs
 * out into a single win or loss. Every way out (win, loss, quit, replay or forward) ends in a
 * scene load, and all but the win first drop the pieces through EnableGravity. The canTap,
 * rotating, gameOver and currentTime fields are shared between Update and the coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RotateHex7Tiles1BallTimed : MonoBehaviour
{

  // Variables
  public CanvasGroup canvasGroup;
  public Camera mainCamera;
  /// <summary>
  /// Taken from the main camera in Start and used to load progress there and to save it after a win
  /// or a forward tap.
  /// </summary>
  private SaveLoad saveLoad;
  public TriggerManager tm;
  public HitManager hm;
  /// <summary>
  /// True turns a tapped circle by -60 degrees about z and shows the clockwise sprite; false turns
  /// it by +60 and shows the counter-clockwise sprite.
  /// </summary>
  private bool rotateRight = true;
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
  public GameObject transparentHex1;
  public GameObject transparentHex2;
  public GameObject transparentHex3;
  public GameObject transparentHex4;
  public GameObject transparentHex5;
  public GameObject transparentHex6;
  public GameObject transparentHex7;
  /// <summary>
  /// Both renderer fields are overwritten by every ChangeHexColor or FadeHexOut call, so each one
  /// points at the piece touched most recently.
  /// </summary>
  private SpriteRenderer sprite;
  private SpriteRenderer transparentSprite;
  /// <summary>
  /// Taps are read only while this is true: it is set by TurnOnGravity, cleared for each rotation
  /// and at game end, and set again only while time remains.
  /// </summary>
  private bool canTap;
  /// <summary>
  /// True while a RotateCircle coroutine is turning a circle, so the out-of-time loss waits until
  /// the board has stopped moving.
  /// </summary>
  private bool rotating;
  /// <summary>
  /// Set once, by the first result; it stops a later win or loss from overwriting the outcome.
  /// </summary>
  private bool gameOver;
  /// <summary>
  /// gameLost and gameWon are one-shot triggers that Update clears on the frame it starts the end
  /// coroutines, so those coroutines start only once.
  /// </summary>
  private bool gameLost;
  private bool gameWon;

  public GameObject rotateCircle1;
  public GameObject rotateCircle2;
  public GameObject rotateCircle3;
  public GameObject rotateCircle4;
  public GameObject rotateCircle5;
  public GameObject rotateCircle6;
  public GameObject rotateCircle7;
  public GameObject ball1;
  private Rigidbody2D bodyBall1;
  public GameObject start1;
  private Rigidbody2D bodyStart1;
  public GameObject base1;
  private Rigidbody2D bodyBase1;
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
  /// <summary>
  /// While shakeOn is true, Update moves every hex to its saved origin plus one shared random
  /// offset each frame.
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
  public AudioSource click;
  public AudioSource gameWinSound;
  public AudioSource softSlide;
  public AudioSource hexSet;
  public AudioSource loseSlide;
  /// <summary>
  /// Doubles as the pause flag: while true, Update skips taps, the timer and win or loss checks,
  /// but coroutines and the shake keep running.
  /// </summary>
  private bool pauseButtonTapped;
  /// <summary>
  /// Blocks repeated forward taps so the level number is advanced and saved only once.
  /// </summary>
  private bool forwardTapped;

  /// <summary>
  /// Seconds the ball must stay still after time runs out before the loss counts; reset to 1
  /// whenever the ball moves.
  /// </summary>
  private float targetTime = 1f;

  /// <summary>
  /// Scene that LoadNextSceneCoroutine and FadeLose load; each tap handler sets it before starting
  /// the load.
  /// </summary>
  private string loadSceneString = "MainMenu";

  /// <summary>
  /// Countdown length in seconds; Start replaces it with 20 for level 11 and 15 for level 12, so 60
  /// is kept only for any other level.
  /// </summary>
  private float startingTime = 60;
  private float currentTime;
  public Text countdownText;
  /// <summary>
  /// Turned on by TurnOnGravity and off at game end; the countdown only runs while this is true and
  /// the game is not paused.
  /// </summary>
  private bool startTimer;

  // Start is called before the first frame update
  void Start()
  {
    // The save data is loaded before anything else, so the level flags read below and written on a
    // win start from stored progress.
    saveLoad = mainCamera.GetComponent<SaveLoad>();
    saveLoad.Load();
    StartCoroutine(FadeInCanvas());
    // Gravity is set to zero while the pieces slide in; TurnOnGravity restores -9.8 after five
    // seconds.
    Physics2D.gravity = new Vector2(0f, 0f);
    StartCoroutine(TurnOnGravity());
    canTap = false;
    // The ball stays hidden until TurnOnGravity enables it at the four-second mark.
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

    // Both level branches slide the same pieces to the same targets. Durations run from 3 seconds
    // for the top piece down to 2 for the base, so the pieces land in a bottom-to-top cascade,
    // each with its own hexSet sound.
    if (DataScript.data.levelSelected == 11)
    {
      startingTime = 20f;
      StartCoroutine(MoveOverSeconds(start1, new Vector3(0f, 10.15f, 0f), 3f));
      StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0f, 6.9f, -1f), 2.8f));
      StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(-4f, 4.63f, -1f), 2.6f));
      StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(4f, 4.63f, -1f), 2.5f));
      StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0f, 2.3f, -1f), 2.4f));
      StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(-4f, 0f, -1f), 2.3f));
      StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(4f, 0f, -1f), 2.2f));
      StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0f, -2.3f, -1f), 2.1f));
      StartCoroutine(MoveOverSeconds(base1, new Vector3(0f, -5.63f, 0f), 2f));
    }

    if (DataScript.data.levelSelected == 12)
    {
      startingTime = 15f;
      StartCoroutine(MoveOverSeconds(start1, new Vector3(0f, 10.15f, 0f), 3f));
      StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0f, 6.9f, -1f), 2.8f));
      StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(-4f, 4.63f, -1f), 2.6f));
      StartCoroutine(MoveOverSeconds(rotateCircle3, new Vector3(4f, 4.63f, -1f), 2.5f));
      StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(0f, 2.3f, -1f), 2.4f));
      StartCoroutine(MoveOverSeconds(rotateCircle5, new Vector3(-4f, 0f, -1f), 2.3f));
      StartCoroutine(MoveOverSeconds(rotateCircle6, new Vector3(4f, 0f, -1f), 2.2f));
      StartCoroutine(MoveOverSeconds(rotateCircle7, new Vector3(0f, -2.3f, -1f), 2.1f));
      StartCoroutine(MoveOverSeconds(base1, new Vector3(0f, -5.63f, 0f), 2f));
    }

    // Shows the full time before the countdown starts. For example 20 gives minute 0 and second
    // 20, shown as "20"; 75 would give minute 1 and second 15, shown as "1 : 15".
    currentTime = startingTime;
    int minute = Mathf.FloorToInt(currentTime / 60);
    int second = Mathf.FloorToInt(currentTime - (minute * 60));
    if (minute < 1)
    {
      countdownText.text = string.Format("{0:00}", second);
    }
    else if (minute >= 1 && minute < 10)
    {
      countdownText.text = string.Format("{0:0} : {1:00}", minute, second);
    }
    else
    {
      countdownText.text = string.Format("{0:00} : {1:00}", minute, second);
    }
  }

  /// <summary>
  /// Moves an object in a straight line from where it is now to end, lerping by the fraction of
  /// time passed. It then snaps to end, because the last frame's fraction is under 1, and plays the
  /// landing sound.
  /// </summary>
  IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
  {
    float elapsedTime = 0;
    Vector3 startingPos = objectToMove.transform.position;
    while (elapsedTime < seconds)
    {
      objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
      elapsedTime += Time.deltaTime;
      // Waits one frame per step, so elapsedTime grows by one frame's deltaTime each pass.
      yield return new WaitForEndOfFrame();
    }
    objectToMove.transform.position = end;
    hexSet.Play();
  }

  /// <summary>
  /// Times the start of play. The ball appears at 4 seconds, and at 5 seconds gravity turns on, the
  /// board pieces are made kinematic so only the ball falls, and tapping and the countdown begin.
  /// </summary>
  IEnumerator TurnOnGravity()
  {
    yield return new WaitForSeconds(4f);
    ball1.SetActive(true);
    yield return new WaitForSeconds(1f);
    Physics2D.gravity = new Vector2(0f, -9.8f);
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
    startTimer = true;
  }

  // Update is called once per frame
  void Update()
  {

    // Tap handling, the countdown and the win and loss checks all sit behind the pause flag.
    if (pauseButtonTapped == false)
    {
      if (canTap == true)
      {
        if (Input.GetMouseButtonDown(0))
        {
          // The hit is found by casting the tap through the scene's 2D colliders, and the
          // collider's object name picks which circle and which burst hex are used.
          Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
          RaycastHit2D raycastHit2D = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
          if (raycastHit2D.collider != null)
          {
            if (raycastHit2D.collider.name == "RotateCircle1")
            {
              // The colour a circle turns after a tap depends on the circle and, for the fourth
              // circle, on the level; all other circles use the same colour in both levels.
              if (DataScript.data.levelSelected == 11)
              {
                // ChangeHexColor takes its channels as r, g, b, so the second number is green and
                // the third is blue.
                StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 19f, 255, 0f));
              }
              if (DataScript.data.levelSelected == 12)
              {
                StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 19f, 255, 0f));
              }
              StartCoroutine(ScaleHexUp(transparentHex1));
              StartCoroutine(FadeHexOut(transparentHex1));
              if (rotateRight == true)
              {
                // Only one circle name matches per tap, so one RotateCircle runs at a time, and it
                // clears canTap until the turn is done.
                StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * -60, 1f));
              }
              else
              {
                StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * 60, 1f));
              }
            }
            // Each following block repeats the same pattern for the next circle name, using the
            // matching transparent hex and colour.
            if (raycastHit2D.collider != null)
            {
              if (raycastHit2D.collider.name == "RotateCircle2")
              {
                if (DataScript.data.levelSelected == 11)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 209f, 255, 0f));
                }
                if (DataScript.data.levelSelected == 12)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 209f, 255, 0f));
                }
                StartCoroutine(ScaleHexUp(transparentHex2));
                StartCoroutine(FadeHexOut(transparentHex2));
                if (rotateRight == true)
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * -60, 1f));
                }
                else
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * 60, 1f));
                }
              }
            }
            if (raycastHit2D.collider != null)
            {
              if (raycastHit2D.collider.name == "RotateCircle3")
              {
                if (DataScript.data.levelSelected == 11)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 209f, 255, 0f));
                }
                if (DataScript.data.levelSelected == 12)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 209f, 255, 0f));
                }
                StartCoroutine(ScaleHexUp(transparentHex3));
                StartCoroutine(FadeHexOut(transparentHex3));
                if (rotateRight == true)
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * -60, 1f));
                }
                else
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * 60, 1f));
                }
              }
            }
            if (raycastHit2D.collider != null)
            {
              if (raycastHit2D.collider.name == "RotateCircle4")
              {
                if (DataScript.data.levelSelected == 11)
                {
                  // Circle 4 is the only circle whose colour differs between the levels.
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 236f, 162f, 255f));
                }
                if (DataScript.data.levelSelected == 12)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 19f, 255, 0f));
                }
                StartCoroutine(ScaleHexUp(transparentHex4));
                StartCoroutine(FadeHexOut(transparentHex4));
                if (rotateRight == true)
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * -60, 1f));
                }
                else
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * 60, 1f));
                }
              }
            }
            if (raycastHit2D.collider != null)
            {
              if (raycastHit2D.collider.name == "RotateCircle5")
              {
                if (DataScript.data.levelSelected == 11)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 255f, 206f, 0f));
                }
                if (DataScript.data.levelSelected == 12)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 255f, 206f, 0f));
                }
                StartCoroutine(ScaleHexUp(transparentHex5));
                StartCoroutine(FadeHexOut(transparentHex5));
                if (rotateRight == true)
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * -60, 1f));
                }
                else
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * 60, 1f));
                }
              }
            }
            if (raycastHit2D.collider != null)
            {
              if (raycastHit2D.collider.name == "RotateCircle6")
              {
                if (DataScript.data.levelSelected == 11)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 255f, 206f, 0f));
                }
                if (DataScript.data.levelSelected == 12)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 255f, 206f, 0f));
                }
                StartCoroutine(ScaleHexUp(transparentHex6));
                StartCoroutine(FadeHexOut(transparentHex6));
                if (rotateRight == true)
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * -60, 1f));
                }
                else
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * 60, 1f));
                }
              }
            }
            if (raycastHit2D.collider != null)
            {
              if (raycastHit2D.collider.name == "RotateCircle7")
              {
                if (DataScript.data.levelSelected == 11)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 19f, 255, 0f));
                }
                if (DataScript.data.levelSelected == 12)
                {
                  StartCoroutine(ChangeHexColor(raycastHit2D.transform.gameObject, 19f, 255, 0f));
                }
                StartCoroutine(ScaleHexUp(transparentHex7));
                StartCoroutine(FadeHexOut(transparentHex7));
                if (rotateRight == true)
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * -60, 1f));
                }
                else
                {
                  StartCoroutine(RotateCircle(raycastHit2D.transform.gameObject, new Vector3(0f, 0f, 1f) * 60, 1f));
                }
              }
            }
          }
        }
      }
      // The countdown drops by real seconds per frame and is held at zero once it reaches it.
      if (startTimer == true)
      {
        currentTime -= 1 * Time.deltaTime;
        if (currentTime <= 0f)
        {
          currentTime = 0f;
          // Once time is up no new turns can start, but a turn already running may finish.
          canTap = false;
          // When time is up the loss waits until the ball's speed is about zero for one second
          // in a row, so a ball still rolling into the goal can win. The target time only drains
          // on frames where the ball is still, and starts again whenever it moves.
          if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0) && !rotating)
          {
            targetTime -= Time.deltaTime;
            if (targetTime <= 0f && gameOver == false && hm.ball1Win == false)
            {
              gameOver = true;
              gameLost = true;
            }
          }
          else
          {
            targetTime = 1f;
          }
        }
        // Same minutes and seconds formatting as in Start, so the label updates every frame while
        // the timer runs.
        int minute = Mathf.FloorToInt(currentTime / 60);
        int second = Mathf.FloorToInt(currentTime - (minute * 60));
        if (minute < 1)
        {
          countdownText.text = string.Format("{0:00}", second);
        }
        else if (minute >= 1 && minute < 10)
        {
          countdownText.text = string.Format("{0:0} : {1:00}", minute, second);
        }
        else
        {
          countdownText.text = string.Format("{0:00} : {1:00}", minute, second);
        }
      }
      // The loss check runs before the win check, so if both flags turn true on the same frame the
      // loss is taken; gameOver then blocks the other.
      if (tm.gameLose == true && gameOver == false)
      {
        gameOver = true;
        gameLost = true;
      }
      if (hm.ball1Win == true && gameOver == false)
      {
        gameOver = true;
        gameWon = true;
      }
      if (gameLost == true)
      {
        gameLost = false;
        canTap = false;
        startTimer = false;
        // A loss drops the pieces and plays the lose sequence, which reloads the same level.
        StartCoroutine(EnableGravity());
        StartCoroutine(FadeLose());
      }
      if (gameWon == true)
      {
        gameWon = false;
        canTap = false;
        startTimer = false;
        gameWinSound.Play();
        // A win unlocks the next level before saving: level 11 unlocks 12 and level 12 unlocks 13.
        if (DataScript.data.levelSelected == 11)
        {
          DataScript.data.level12Unlocked = true;
        }
        if (DataScript.data.levelSelected == 12)
        {
          DataScript.data.level13Unlocked = true;
        }
        saveLoad.Save();
        // The win shakes the hexes for three seconds, fades in the success text and forward
        // button, and fades out the rotate-direction button.
        StartCoroutine(TurnShakeOn());
        StartCoroutine(FadeWin());
        StartCoroutine(FadeButtonOut());
      }
    }

    // Runs outside the pause check. Each frame the hexes are reset to their saved origins before
    // the new offset is added, so the shake does not drift; p lies inside a circle of radius
    // shakePower, for example 0.1.
    if (shakeOn == true)
    {
      hex1.transform.position = originPositionHex1;
      hex2.transform.position = originPositionHex2;
      hex3.transform.position = originPositionHex3;
      hex4.transform.position = originPositionHex4;
      hex5.transform.position = originPositionHex5;
      hex6.transform.position = originPositionHex6;
      hex7.transform.position = originPositionHex7;
      Vector2 p = Random.insideUnitCircle * shakePower;
      hex1.transform.position = new Vector3(hex1.transform.position.x + p.x, hex1.transform.position.y + p.y, hex1.transform.position.z);
      hex2.transform.position = new Vector3(hex2.transform.position.x + p.x, hex2.transform.position.y + p.y, hex2.transform.position.z);
      hex3.transform.position = new Vector3(hex3.transform.position.x + p.x, hex3.transform.position.y + p.y, hex3.transform.position.z);
      hex4.transform.position = new Vector3(hex4.transform.position.x + p.x, hex4.transform.position.y + p.y, hex4.transform.position.z);
      hex5.transform.position = new Vector3(hex5.transform.position.x + p.x, hex5.transform.position.y + p.y, hex5.transform.position.z);
      hex6.transform.position = new Vector3(hex6.transform.position.x + p.x, hex6.transform.position.y + p.y, hex6.transform.position.z);
      hex7.transform.position = new Vector3(hex7.transform.position.x + p.x, hex7.transform.position.y + p.y, hex7.transform.position.z);
    }
  }

  /// <summary>
  /// Despite its name this moves the seven hex objects, not the camera. It saves their positions as
  /// origins first so ShakeCameraOff can put them back.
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
  /// Clears the flag first so Update stops adding offsets, then restores each hex to its saved
  /// origin.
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

  IEnumerator TurnShakeOn()
  {
    ShakeCameraOn(0.1f);
    yield return new WaitForSeconds(3f);
    ShakeCameraOff();
  }

  /// <summary>
  /// Turns a circle by byAngles over inTime seconds. t goes from 0 to 1 in steps of deltaTime /
  /// inTime, then the rotation snaps to the exact target. Tapping comes back only if the game is
  /// not over and time remains, so a turn that ends after the timer runs out does not allow more
  /// taps.
  /// </summary>
  IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
  {
    softSlide.Play();
    canTap = false;
    rotating = true;
    var fromAngle = rotateHex.transform.rotation;
    // The target is built from the current Euler angles plus the offset, so repeated taps add up;
    // for example three clockwise taps from 0 land at -180 degrees.
    var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
    for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
    {
      rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
      yield return null;
    }
    rotateHex.transform.rotation = toAngle;
    canTap = !gameOver && currentTime > 0;
    rotating = false;
  }

  /// <summary>
  /// Flashes the circle's first child sprite white, then after 0.25 seconds sets the given 0-255
  /// channels. For example 19, 255, 0 becomes roughly 0.075, 1 and 0.
  /// </summary>
  IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
  {
    var playPieceChild = colorHex.transform.GetChild(0).gameObject;
    sprite = playPieceChild.GetComponent<SpriteRenderer>();
    sprite.color = new Color(1f, 1f, 1f);
    yield return new WaitForSeconds(0.25f);
    sprite.color = new Color(r / 255, g / 255, b / 255);
  }

  /// <summary>
  /// Called by the rotate-direction button; it flips the direction used by later taps and swaps the
  /// button sprite to match.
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
  /// Toggles pause and fades the quit and replay buttons in or out; the pause flag alone freezes
  /// play in Update.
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
  /// Drops the pieces and loads the main menu after LoadNextSceneCoroutine's fade and wait.
  /// </summary>
  public void TapQuitButton()
  {
    click.Play();
    StartCoroutine(EnableGravity());
    loadSceneString = "MainMenu";
    StartCoroutine(LoadNextSceneCoroutine());
  }

  /// <summary>
  /// Reloads the current level's scene. For any level other than 11 or 12, loadSceneString keeps
  /// its earlier value, which starts as the main menu.
  /// </summary>
  public void TapReplayButton()
  {
    click.Play();
    StartCoroutine(EnableGravity());
    if (DataScript.data.levelSelected == 11)
    {
      loadSceneString = "GameScene11";
    }
    if (DataScript.data.levelSelected == 12)
    {
      loadSceneString = "GameScene12";
    }
    StartCoroutine(LoadNextSceneCoroutine());
  }

  /// <summary>
  /// Advances to the next level, saves the new selection and loads its scene.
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
    // Level 12 is checked before level 11 on purpose: in the other order, level 11 would become 12
    // and then match the level 12 check, skipping to 13.
    if (DataScript.data.levelSelected == 12)
    {
      loadSceneString = "GameScene13";
      DataScript.data.levelSelected = 13;
    }
    if (DataScript.data.levelSelected == 11)
    {
      loadSceneString = "GameScene12";
      DataScript.data.levelSelected = 12;
    }
    saveLoad.Save();
    StartCoroutine(LoadNextSceneCoroutine());
  }

  /// <summary>
  /// Grows a burst hex to scale 5. The counter advances four times faster than real time and the
  /// lerp uses counter / 2, so the growth takes about 0.5 seconds. After a 0.25-second hold the
  /// scale is set to 0.25, which is where the next tap starts from.
  /// </summary>
  IEnumerator ScaleHexUp(GameObject transparentHex)
  {

    Vector3 originalScale = transparentHex.transform.localScale;
    Vector3 destinationScale = new Vector3(5f, 5f, 1f);
    // This local shadows the countdown field of the same name, so the burst animation does not
    // touch the game timer.
    float currentTime = 0.0f;

    do
    {
      transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
      currentTime += Time.deltaTime * 4f;
      yield return null;
    } while (currentTime <= 2);

    transparentHex.transform.localScale = destinationScale;
    yield return new WaitForSeconds(0.25f);
    transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1);

  }

  /// <summary>
  /// Shows the burst hex and lowers its alpha by 2 per second, about 0.5 seconds from 1 to 0. It
  /// then resets alpha to 1 and hides the hex, so the next tap starts it fully opaque.
  /// </summary>
  IEnumerator FadeHexOut(GameObject transparentHex)
  {
    transparentHex.SetActive(true);
    transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
    Color color;
    color = transparentSprite.material.color;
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
  /// Win sequence: after 2 seconds the success text fades in. At 4 seconds the pause button fades
  /// out and the forward button fades in from near zero alpha. At 6 seconds the pause button is
  /// disabled so it can no longer be tapped.
  /// </summary>
  IEnumerator FadeWin()
  {
    yield return new WaitForSeconds(2f);
    greatJobObject.SetActive(true);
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
  /// Loss sequence: the rotate-direction button fades at once and the try-again text appears after
  /// 3 seconds. Two seconds later the UI fades at 5 per second, about 0.2 seconds, and the current
  /// level's scene is reloaded.
  /// </summary>
  IEnumerator FadeLose()
  {
    rotateDirectionButtonImage.CrossFadeAlpha(0f, 1f, false);
    yield return new WaitForSeconds(3f);
    tryAgainObject.SetActive(true);
    tryAgainText.canvasRenderer.SetAlpha(0.01f);
    tryAgainText.CrossFadeAlpha(1f, 2f, false);
    yield return new WaitForSeconds(2f);
    while (canvasGroup.alpha > 0)
    {
      canvasGroup.alpha -= Time.deltaTime * 5;
      yield return null;
    }

    if (DataScript.data.levelSelected == 12)
    {
      loadSceneString = "GameScene12";
    }
    if (DataScript.data.levelSelected == 11)
    {
      loadSceneString = "GameScene11";
    }
    SceneManager.LoadScene(loadSceneString);
  }

  /// <summary>
  /// Called on a win; the half-second delay lets the win sound and shake start before the direction
  /// button fades over 2 seconds.
  /// </summary>
  IEnumerator FadeButtonOut()
  {
    yield return new WaitForSeconds(0.5f);
    rotateDirectionButtonImage.CrossFadeAlpha(0f, 2f, false);
  }

  /// <summary>
  /// The quit button fades in first and the replay button a quarter second later, each from near
  /// zero alpha to full over half a second.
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
  /// Fades in the reverse order and deactivates both buttons only after the fades finish, about
  /// 0.75 seconds in all.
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
  /// Makes the board pieces dynamic in four waves 0.2 seconds apart so they fall under the gravity
  /// TurnOnGravity set. The base and hexes 2 and 4 go first, then 5, 6 and 7, then 3, then 1, and
  /// the start piece last at 0.8 seconds.
  /// </summary>
  IEnumerator EnableGravity()
  {
    loseSlide.Play();
    bodyBase1.bodyType = RigidbodyType2D.Dynamic;
    bodyHex2.bodyType = RigidbodyType2D.Dynamic;
    bodyHex4.bodyType = RigidbodyType2D.Dynamic;
    yield return new WaitForSeconds(0.2f);
    bodyHex5.bodyType = RigidbodyType2D.Dynamic;
    bodyHex6.bodyType = RigidbodyType2D.Dynamic;
    bodyHex7.bodyType = RigidbodyType2D.Dynamic;
    yield return new WaitForSeconds(0.2f);
    bodyHex3.bodyType = RigidbodyType2D.Dynamic;
    yield return new WaitForSeconds(0.2f);
    bodyHex1.bodyType = RigidbodyType2D.Dynamic;
    yield return new WaitForSeconds(0.2f);
    bodyStart1.bodyType = RigidbodyType2D.Dynamic;
  }

  /// <summary>
  /// Keeps the UI hidden for the 3-second intro, then raises the canvas alpha by 0.5 per second, so
  /// it is fully shown about 2 seconds later.
  /// </summary>
  IEnumerator FadeInCanvas()
  {
    canvasGroup.alpha = 0;
    yield return new WaitForSeconds(3f);
    while (canvasGroup.alpha < 1)
    {
      canvasGroup.alpha += Time.deltaTime * 0.5f;
      yield return null;
    }
  }

  /// <summary>
  /// Fades the UI out in about 0.2 seconds, then waits 4 seconds, which leaves time for
  /// EnableGravity's collapse, before loading loadSceneString.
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
