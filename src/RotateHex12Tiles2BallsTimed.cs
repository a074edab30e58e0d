/*
 * Runs a timed two-ball puzzle level with twelve hexagons that turn when tapped, with settings for
 * level selections 26 and 27. Start loads saved data, sets gravity to zero and slides the board
 * pieces into place. TurnOnGravity then starts play five seconds in: it shows the balls, restores
 * gravity, makes the board bodies kinematic and enables taps and the countdown. Each frame, Update
 * turns a tapped circle by 60 degrees, runs the timer and reads win and lose flags from tm, tm2,
 * hm and hm2, and the gameOver latch lets only the first outcome through. A loss collapses the
 * board and reloads the level, while a win unlocks the next level, saves, shakes the hexes and
 * reveals the forward button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Public fields are assigned in the Unity Inspector; Start fetches the Rigidbody2D of each physics
/// piece once and keeps it in the matching body field.
/// </summary>
public class RotateHex12Tiles2BallsTimed: MonoBehaviour
{
    //all fade in
    public CanvasGroup canvasGroup;

    /// <summary>
    /// Fetched from mainCamera in Start. Load is called there before DataScript.data.levelSelected
    /// is read, and Save is called after a win and before moving to the next level.
    /// </summary>
    private SaveLoad saveLoad;

    public Camera mainCamera;

    public TriggerManager tm;
    public TriggerManager2 tm2;
	public HitManager hm;
    public HitManager2 hm2;

    public Sprite clockwiseImage;
    public Sprite counterClockwiseImage;
    /// <summary>
    /// rotateDirectionButtonImage is only faded at the end of a game. The sprite swap in
    /// ChangeRotateDirection goes through the Image on rotateDirectionButton instead.
    /// </summary>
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

	//Hexes within game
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
    /// Scratch references that ChangeHexColor and FadeHexOut reassign on every call; neither keeps
    /// a value between taps.
    /// </summary>
    private SpriteRenderer sprite;
    private SpriteRenderer transparentSprite;

    /// <summary>
    /// Gates tap handling. It is false during the intro, while any rotation runs and after the game
    /// ends, so only one circle can turn at a time.
    /// </summary>
    private bool canTap = false;
    /// <summary>
    /// True while RotateCircle runs; the timeout loss check waits until it clears.
    /// </summary>
    private bool rotating;
    /// <summary>
    /// Latch set by the first win or loss. It stops later flags from starting a second outcome, and
    /// RotateCircle reads it before turning taps back on.
    /// </summary>
    private bool gameOver = false;
    /// <summary>
    /// gameLost and gameWon are one-frame triggers: Update sets them together with gameOver and
    /// clears them in the same pass after starting the end sequence.
    /// </summary>
    private bool gameLost = false;
    private bool gameWon = false;
    /// <summary>
    /// True turns a tapped circle by -60 degrees on z, which is clockwise on screen for the default
    /// camera view; ChangeRotateDirection toggles it.
    /// </summary>
    private bool rotateRight = true;

    /// <summary>
    /// rotateCircleN pairs with transparentHexN. Taps are matched by the collider names
    /// RotateCircle1 to RotateCircle12, and a tap pulses the overlay with the same number.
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

    public GameObject ball1;
    /// <summary>
    /// bodyBall1 and bodyBall2 are only read, for the velocity test that comes before a timeout
    /// loss.
    /// </summary>
    private Rigidbody2D bodyBall1;
    public GameObject ball2;
    private Rigidbody2D bodyBall2;
    public GameObject start1;
    /// <summary>
    /// The start, base and hex bodies become kinematic in TurnOnGravity and dynamic again in
    /// EnableGravity.
    /// </summary>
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

    /// <summary>
    /// While shakeOn is true, Update puts each hex back on its originPositionHexN and adds a random
    /// offset of radius up to shakePower. ShakeCameraOn records those origins before it sets
    /// shakeOn.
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

    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
	/// <summary>
	/// Played at the end of every MoveOverSeconds call, so once for each piece that slides in
	/// during Start.
	/// </summary>
	public AudioSource hexSet;
    /// <summary>
    /// Played on every EnableGravity call, so it sounds on a loss and also on quit, replay and
    /// forward.
    /// </summary>
    public AudioSource loseSlide;

    /// <summary>
    /// While true, Update skips input, the countdown and the outcome checks, so the clock freezes.
    /// The shake block below them still runs.
    /// </summary>
    private bool pauseButtonTapped = false;
    /// <summary>
    /// Set by the first forward tap so that later taps return before a second scene load can start.
    /// </summary>
    private bool forwardTapped = false;

    float targetTime = 1;

    /// <summary>
    /// Scene name used by LoadNextSceneCoroutine and FadeLose. It starts as MainMenu and keeps its
    /// last value whenever no level branch assigns it.
    /// </summary>
    private string loadSceneString = "MainMenu";

    /// <summary>
    /// The 60 second default applies to levels other than 26 and 27. Start lowers it to 20 or 30
    /// before copying it into currentTime, which the countdown then decreases.
    /// </summary>
    float startingTime = 60;
    float currentTime;
    public Text countdownText;
    /// <summary>
    /// Set by TurnOnGravity when play begins and cleared on either outcome, which stops the
    /// countdown.
    /// </summary>
    private bool startTimer = false;

    /// <summary>
    /// Runs once when the scene loads. The coroutines it starts run side by side: pieces slide in
    /// within 3 s, the canvas stays transparent for 4 s, and TurnOnGravity begins play at 5 s.
    /// </summary>
    void Start()
    {
        // SaveLoad is taken from mainCamera, and Load is called before any DataScript.data field
        // is read below.
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();
        
        //all fade in
        StartCoroutine(FadeInCanvas());

        // Gravity is zero while pieces slide into place, so nothing is pulled down during the
        // intro. TurnOnGravity later sets it to -9.8 on y.
        Physics2D.gravity = Vector2.zero;
        StartCoroutine(TurnOnGravity());

        canTap = false;

        // The balls stay inactive until TurnOnGravity shows them 4 s in.
        ball1.SetActive(false);
        ball2.SetActive(false);
        forwardButton.SetActive(false);
		greatJobObject.SetActive(false);

        tryAgainObject.SetActive(false);
		replayButton.SetActive(false);
        quitButton.SetActive(false);

        // Overlays stay hidden until FadeHexOut shows the one that matches a tapped circle.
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

		// These references must be set before TurnOnGravity and EnableGravity change their
		// bodyType.
		bodyBall1 = ball1.GetComponent<Rigidbody2D> ();
		bodyStart1 = start1.GetComponent<Rigidbody2D> ();
		bodyBase1 = base1.GetComponent<Rigidbody2D> ();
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
        
        // Level 26 gets 20 s on the clock. Each piece slides from where it sits in the scene to
        // its target, and the longest move takes 3 s, so all pieces are in place before the balls
        // appear at 4 s. In any other level nothing moves here.
        if (DataScript.data.levelSelected == 26)
        {
            startingTime = 20;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 12.35f, 0), 3));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(4, 10.13f, 0), 3));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0, 9.16f, -1), 2.8f));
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
            StartCoroutine(MoveOverSeconds(base1, new Vector3(0, -8, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -5.6f, 0), 2));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(0, -8, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -5.6f, 0), 2));
        }


        // Level 27 gets 30 s and the same layout, except that start2 goes to x -4 instead of 4,
        // and base2 and base2Home end at y -5.62 instead of -5.6.
        if (DataScript.data.levelSelected == 27)
        {
            startingTime = 30;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(0, 12.35f, 0), 3));
            StartCoroutine(MoveOverSeconds(start2, new Vector3(-4, 10.13f, 0), 3));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0, 9.16f, -1), 2.8f));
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
            StartCoroutine(MoveOverSeconds(base1, new Vector3(0, -8, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2, new Vector3(4, -5.62f, 0), 2));
            StartCoroutine(MoveOverSeconds(base1Home, new Vector3(0, -8, 0), 2f));
            StartCoroutine(MoveOverSeconds(base2Home, new Vector3(4, -5.62f, 0), 2));
        }

        // Shows the clock before the countdown starts. A value of 20 gives minutes 0 and seconds
        // 20, shown as "20", and the default 60 gives minutes 1 and seconds 0, shown as "1 : 00".
        currentTime = startingTime;
        int minutes = Mathf.FloorToInt(currentTime / 60F);
        int seconds = Mathf.FloorToInt(currentTime - minutes * 60);

        // Under one minute only the seconds are shown; from 1 to 9 minutes the minute has one
        // digit, and from 10 minutes it has two.
        if (minutes < 1)
        {
            countdownText.text = string.Format("{0:00}", seconds);
        }

        else if (minutes >= 1 && minutes < 10)
        {
            countdownText.text = string.Format("{0:0} : {1:00}", minutes, seconds);
        }

        else if (minutes >= 10)
        {
            countdownText.text = string.Format("{0:00} : {1:00}", minutes, seconds);
        }
    }

	/// <summary>
	/// Moves objectToMove in a straight line from its position at the call to end over the given
	/// seconds, one step per frame. It then snaps to end, so the last position is exact even if the
	/// final frame overshoots, and plays hexSet. With 2 s, the piece is a quarter of the way after
	/// 0.5 s. A value of 0 for seconds skips the loop and snaps at once.
	/// </summary>
	private IEnumerator MoveOverSeconds (GameObject objectToMove, Vector3 end, float seconds)
	{
		float elapsedTime = 0;
		Vector3 startingPos = objectToMove.transform.position;
		while (elapsedTime < seconds) {
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		objectToMove.transform.position = end;
		hexSet.Play();
	}

    /// <summary>
    /// Starts play 5 s after Start. The balls appear at 4 s. One second later gravity returns and
    /// the board bodies become kinematic, so gravity no longer moves them but they still collide.
    /// Then taps and the countdown are enabled.
    /// </summary>
    private IEnumerator TurnOnGravity ()
	{
		yield return new WaitForSeconds (4f);
        ball1.SetActive(true);
        ball2.SetActive(true);
        yield return new WaitForSeconds(1f);
        Physics2D.gravity = new Vector2(0, -9.8f);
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
        // Play begins only here; until now Update has ignored taps and the timer.
        canTap = true;
        startTimer = true;
    }

    /// <summary>
    /// Each frame, while not paused, handles a tap, advances the timer, reads the outcome flags and
    /// starts the end sequence once. Then, paused or not, it applies the win shake.
    /// </summary>
    void Update()
    {
        if (!pauseButtonTapped)
        {
            // RotateCircle clears canTap until its turn ends, so a tap during a rotation is
            // ignored rather than queued.
            if (canTap && Input.GetMouseButtonDown(0))
            {
                var mousePos = Input.mousePosition;
                // The ray comes from Camera.main, not the mainCamera field. GetRayIntersection
                // returns the first 2D collider along the ray, and the name checks below pick out
                // which circle it is.
                var mainRay = Camera.main.ScreenPointToRay(mousePos);
                RaycastHit2D hit = Physics2D.GetRayIntersection(mainRay, Mathf.Infinity);
                // Each RotateCircleN branch does three things. It flashes the circle's first child
                // white and then tints it, it pulses transparentHexN, and it turns the circle 60
                // degrees over 1 s: -60 on z when rotateRight is set, +60 otherwise. The 0 to 255
                // colour values are divided by 255 in ChangeHexColor, so 19, 255, 0 becomes about
                // 0.075, 1, 0.
                if (hit.collider != null && hit.collider.name == "RotateCircle1")
                {
                    // In levels other than 26 and 27 no ChangeHexColor runs, so the circle turns
                    // without changing colour.
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex1));
                    StartCoroutine(FadeHexOut(transparentHex1));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle2")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex2));
                    StartCoroutine(FadeHexOut(transparentHex2));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle3")
                {
                    // For circle 3 the tint depends on the level: 255, 206, 0 in level 26 and 236,
                    // 162, 255 in level 27. Circles 5 to 8 also use different tints in the two
                    // levels.
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex3));
                    StartCoroutine(FadeHexOut(transparentHex3));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle4")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex4));
                    StartCoroutine(FadeHexOut(transparentHex4));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle5")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 236, 162, 255));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex5));
                    StartCoroutine(FadeHexOut(transparentHex5));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle6")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex6));
                    StartCoroutine(FadeHexOut(transparentHex6));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle7")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex7));
                    StartCoroutine(FadeHexOut(transparentHex7));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle8")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 102, 102));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex8));
                    StartCoroutine(FadeHexOut(transparentHex8));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle9")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex9));
                    StartCoroutine(FadeHexOut(transparentHex9));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle10")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 209, 255, 0));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex10));
                    StartCoroutine(FadeHexOut(transparentHex10));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle11")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 255, 206, 0));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex11));
                    StartCoroutine(FadeHexOut(transparentHex11));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
                if (hit.collider != null && hit.collider.name == "RotateCircle12")
                {
                    if (DataScript.data.levelSelected == 26)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }

                    if (DataScript.data.levelSelected == 27)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }
                    
                    StartCoroutine(ScaleHexUp(transparentHex12));
                    StartCoroutine(FadeHexOut(transparentHex12));
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * -60, 1));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0, 0, 1) * 60, 1));
                    }
                }
            }
            
            // The countdown runs in real seconds. Time.deltaTime is the frame duration, so 60
            // frames of about 0.0167 s remove one second.
            if (startTimer)
            {
                currentTime -= 1 * Time.deltaTime;

                // Once time runs out, taps stop. A rotation already in progress still finishes,
                // and the currentTime check at its end keeps taps off.
                if (currentTime <= 0)
                {
                    currentTime = 0;
                    canTap = false;
                    // The loss is declared only when both balls have no speed, so a ball still
                    // falling at zero can still land home and win.
                    if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0.0f) &&
                        Mathf.Approximately(bodyBall2.velocity.magnitude, 0.0f) && !rotating)
                    {
                        // targetTime starts at 1 and is reset whenever a ball moves. The balls
                        // must be still for about one second in a row before a timeout loss is
                        // declared.
                        targetTime -= Time.deltaTime;

                        if (targetTime <= 0 && gameOver == false)
                        {
                            // The loss is declared only if at least one ball's win flag is unset.
                            // If both are set, this branch does nothing and the win check further
                            // down handles it in the same frame.
                            if (!hm.ball1Win || !hm2.ball2Win)
                            {
                                gameOver = true;
                                gameLost = true;
                            }
                        }
                    }
                    else
                    {
                        targetTime = 1;
                    }
                }

                // Redraws the clock every frame using the same format as Start; at zero it shows
                // "00".
                int minutes = Mathf.FloorToInt(currentTime / 60F);
                int seconds = Mathf.FloorToInt(currentTime - minutes * 60);

                if (minutes < 1)
                {
                    countdownText.text = string.Format("{0:00}", seconds);
                }

                else if (minutes >= 1 && minutes < 10)
                {
                    countdownText.text = string.Format("{0:0} : {1:00}", minutes, seconds);
                }

                else if (minutes >= 10)
                {
                    countdownText.text = string.Format("{0:00} : {1:00}", minutes, seconds);
                }
            }
            
			// Loss flags are polled on every frame that is not paused. Because these checks run
			// before the win check, a loss flag and a win raised in the same frame end as a loss.
			if (tm.gameLose || tm2.gameLose)
			{
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }
            }

			if (hm.ball1Lose || hm2.ball2Lose) {
                if (gameOver == false)
                {
                    gameOver = true;
                    gameLost = true;
                }
			}

			// A win needs both ball flags set at the same time and no outcome reached earlier.
			if (hm.ball1Win && hm2.ball2Win && gameOver == false) {
				gameOver = true;
				gameWon = true;
			}

            // The end sequence starts only once, because the trigger is cleared here, and taps and
            // the timer stop. EnableGravity collapses the board while FadeLose shows the retry
            // message and reloads the level.
            if (gameLost)
            {
                gameLost = false;
                canTap = false;
                startTimer = false;
                StartCoroutine(EnableGravity());
                StartCoroutine(FadeLose());
			}

            if (gameWon)
            {
                gameWon = false;
                canTap = false;
                startTimer = false;
                gameWinSound.Play();

                // The next level is unlocked in DataScript before Save is called.
                if (DataScript.data.levelSelected == 26)
                {
                    DataScript.data.level27Unlocked = true;
                }

                if (DataScript.data.levelSelected == 27)
                {
                    DataScript.data.level28Unlocked = true;
                }

                saveLoad.Save();
                
                // These three run in parallel. The shake lasts 3 s, the direction button starts
                // fading at 0.5 s, and the message and forward button follow from 2 s.
                StartCoroutine(TurnShakeOn());
                
                StartCoroutine(FadeWin());
                
                StartCoroutine(FadeButtonOut());
            }
        }

        // Putting each hex back on its origin first stops offsets from adding up. Each frame the
        // hexes sit at their origin plus one fresh random offset, the same for all twelve, so the
        // board jitters as one piece. With shakePower 0.1, each offset is at most 0.1 units.
        if (shakeOn)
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

            Vector2 randomPoint = UnityEngine.Random.insideUnitCircle * shakePower;

            hex1.transform.position = new Vector3(hex1.transform.position.x + randomPoint.x, hex1.transform.position.y + randomPoint.y, hex1.transform.position.z);
            hex2.transform.position = new Vector3(hex2.transform.position.x + randomPoint.x, hex2.transform.position.y + randomPoint.y, hex2.transform.position.z);
            hex3.transform.position = new Vector3(hex3.transform.position.x + randomPoint.x, hex3.transform.position.y + randomPoint.y, hex3.transform.position.z);
            hex4.transform.position = new Vector3(hex4.transform.position.x + randomPoint.x, hex4.transform.position.y + randomPoint.y, hex4.transform.position.z);
            hex5.transform.position = new Vector3(hex5.transform.position.x + randomPoint.x, hex5.transform.position.y + randomPoint.y, hex5.transform.position.z);
            hex6.transform.position = new Vector3(hex6.transform.position.x + randomPoint.x, hex6.transform.position.y + randomPoint.y, hex6.transform.position.z);
            hex7.transform.position = new Vector3(hex7.transform.position.x + randomPoint.x, hex7.transform.position.y + randomPoint.y, hex7.transform.position.z);
            hex8.transform.position = new Vector3(hex8.transform.position.x + randomPoint.x, hex8.transform.position.y + randomPoint.y, hex8.transform.position.z);
            hex9.transform.position = new Vector3(hex9.transform.position.x + randomPoint.x, hex9.transform.position.y + randomPoint.y, hex9.transform.position.z);
            hex10.transform.position = new Vector3(hex10.transform.position.x + randomPoint.x, hex10.transform.position.y + randomPoint.y, hex10.transform.position.z);
            hex11.transform.position = new Vector3(hex11.transform.position.x + randomPoint.x, hex11.transform.position.y + randomPoint.y, hex11.transform.position.z);
            hex12.transform.position = new Vector3(hex12.transform.position.x + randomPoint.x, hex12.transform.position.y + randomPoint.y, hex12.transform.position.z);
        }
    }

    /// <summary>
    /// Acts on the twelve hexes, not the camera. It records each hex's current position as its rest
    /// point and turns on the shake with radius sPower. Call it only while the hexes are at rest,
    /// because ShakeCameraOff returns them to the positions recorded here.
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

        shakeOn = true;
        shakePower = sPower;
    }

    /// <summary>
    /// Stops the shake and puts every hex back on the positions ShakeCameraOn recorded. Update
    /// stops offsetting them once shakeOn is false.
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
    }

    /// <summary>
    /// Shakes the hexes with radius 0.1 for 3 s after a win.
    /// </summary>
    private IEnumerator TurnShakeOn()
    {
        ShakeCameraOn(0.1f);

        yield return new WaitForSeconds(3);

        ShakeCameraOff();
    }
    
    /// <summary>
    /// Turns rotateHex by byAngles over inTime seconds. The target is the current Euler angles plus
    /// the offset, and each frame Quaternion.Lerp blends from the starting rotation toward it. t
    /// grows by deltaTime / inTime, so with inTime 1 at 60 fps the turn takes about 60 frames. The
    /// final assignment snaps to the exact target, so repeated 60 degree turns do not drift.
    /// </summary>
    private IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
        softSlide.Play();
        // Blocks further taps and sets rotating, so the timeout check waits for the turn to end.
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
        // Taps return only if no outcome has been reached and time remains.
        canTap = !gameOver && currentTime > 0;
        rotating = false;
    }

    /// <summary>
    /// Tints the first child of colorHex, which must carry a SpriteRenderer. The child turns white
    /// at once and, after 0.25 s, takes the given colour, with each 0 to 255 component scaled to
    /// the 0 to 1 range.
    /// </summary>
    private IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
        sprite = playPieceChild.GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1);
        yield return new WaitForSeconds(0.25f);
        sprite.color = new Color(r / 255, g / 255, b / 255);
    }

    /// <summary>
    /// Called from the direction button. It flips rotateRight, which affects only taps made
    /// afterwards, and swaps the button sprite to match.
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
    /// Toggles pause. Pausing shows quit and then replay 0.25 s apart; unpausing fades them out and
    /// deactivates both after 0.75 s. Time.timeScale is not changed, so coroutines already running,
    /// such as a rotation or the intro, keep going.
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
    /// Collapses the board. LoadNextSceneCoroutine then fades the canvas and loads MainMenu after
    /// its 4 s wait.
    /// </summary>
    public void TapQuitButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the scene for level 26 or 27 after the same collapse and fade. For any other level,
    /// loadSceneString keeps its current value.
    /// </summary>
    public void TapReplayButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());
        if (DataScript.data.levelSelected == 26)
        {
            loadSceneString = "GameScene26";
        }

        if (DataScript.data.levelSelected == 27)
        {
            loadSceneString = "GameScene27";
        }
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Moves on to the next level; the guard stops a double tap from running this twice.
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

        // Level 27 is checked before 26. Otherwise the 26 branch, which sets levelSelected to 27,
        // would be followed by the 27 branch in the same call and jump straight to 28.
        if (DataScript.data.levelSelected == 27)
        {
            loadSceneString = "GameScene28";
            DataScript.data.levelSelected = 28;
        }

        if (DataScript.data.levelSelected == 26)
        {
            loadSceneString = "GameScene27";
            DataScript.data.levelSelected = 27;
        }
        
        // Save is called after levelSelected has been updated.
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Grows transparentHex from its current scale to 5, 5, 1. The currentTime here is a local that
    /// hides the timer field. It advances four times faster than real time and the Lerp uses
    /// currentTime / 2, so the growth takes about 0.5 s. After a 0.25 s hold the scale drops to
    /// 0.25, 0.25, 1, which is where the next pulse starts.
    /// </summary>
    private IEnumerator ScaleHexUp(GameObject transparentHex)
    {
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5, 5, 1);
        float currentTime = 0.0f;

        do
        {
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
            currentTime += Time.deltaTime * 4f;
            yield return null;
        }
        while (currentTime <= 2);
        transparentHex.transform.localScale = destinationScale;

        yield return new WaitForSeconds(0.25f);
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1);
    }

    /// <summary>
    /// Shows transparentHex and lowers its material alpha from 1 by 2 per second, so it fades out
    /// in about 0.5 s. It then sets alpha back to 1 and hides the overlay, ready for the next tap.
    /// </summary>
    private IEnumerator FadeHexOut(GameObject transparentHex)
    {
        transparentHex.SetActive(true);
        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
        Color color = transparentSprite.material.color;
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
    /// Win reveal. At 2 s the message fades in over 2 s; at 4 s the pause button fades and the
    /// forward button fades in; at 6 s the pause button is deactivated. Setting SetAlpha(0.01f)
    /// before CrossFadeAlpha makes each fade-in start almost invisible.
    /// </summary>
    private IEnumerator FadeWin()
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
    /// Loss reveal and restart. The direction button fades at once and the retry message appears at
    /// 3 s. From 5 s the canvas fades at 5 alpha per second, about 0.2 s. The level scene then
    /// loads directly, without the 4 s wait in LoadNextSceneCoroutine.
    /// </summary>
    private IEnumerator FadeLose()
    {
        rotateDirectionButtonImage.CrossFadeAlpha(0, 1, false);
		
        yield return new WaitForSeconds(3f);
        tryAgainObject.SetActive(true);
        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1, 2, false);

        yield return new WaitForSeconds(2f);

        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5;
            yield return null;
        }
        
        // Both checks reload the same level; for other levels loadSceneString keeps its current
        // value.
        if (DataScript.data.levelSelected == 27)
        {
            loadSceneString = "GameScene27";
        }

        if (DataScript.data.levelSelected == 26)
        {
            loadSceneString = "GameScene26";
        }
        SceneManager.LoadScene(loadSceneString);
    }

    /// <summary>
    /// Hides the direction button over 2 s, starting 0.5 s after a win.
    /// </summary>
    private IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(0.5f);
        rotateDirectionButtonImage.CrossFadeAlpha(0, 2, false);
    }

    /// <summary>
    /// Shows quit and then replay 0.25 s apart, each fading in from almost invisible over 0.5 s.
    /// </summary>
    private IEnumerator FadeQuitReplayButtonIn()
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
    /// Fades replay and then quit, then deactivates both once the fades have had time to finish.
    /// </summary>
    private IEnumerator FadeQuitReplayButtonOut()
    {
		replayButtonImage.CrossFadeAlpha(0, 0.5f, false);
		yield return new WaitForSeconds(0.25f);
		quitButtonImage.CrossFadeAlpha(0, 0.5f, false);

		yield return new WaitForSeconds(0.5f);
		replayButton.SetActive(false);
		quitButton.SetActive(false);
    }

    /// <summary>
    /// Drops the board in stages by making bodies dynamic. The bases and hexes 2 and 4 go first,
    /// hexes 5 to 12 after 0.2 s, then hex 3, hex 1 and finally both start pieces, each 0.2 s
    /// apart, 0.8 s in all. If this runs before TurnOnGravity, gravity is still zero, so the bodies
    /// become dynamic without being pulled down.
    /// </summary>
    private IEnumerator EnableGravity()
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

        yield return new WaitForSeconds(0.2f);
        bodyHex3.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyHex1.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyStart1.bodyType = RigidbodyType2D.Dynamic;
        bodyStart2.bodyType = RigidbodyType2D.Dynamic;
    }

    //canvas shenanigans
    private IEnumerator FadeInCanvas()
    {
        // The canvas starts transparent, waits 4 s while the intro plays, then rises by 0.5 per
        // second and reaches 1 after about 2 s.
        canvasGroup.alpha = 0;
        yield return new WaitForSeconds(4f);
        while (canvasGroup.alpha < 1)
        {
            canvasGroup.alpha += Time.deltaTime * 0.5f;
            yield return null;
        }
    }

    /// <summary>
    /// Fades the canvas out at 5 per second, about 0.2 s, then waits 4 s so the collapse
    /// EnableGravity started plays out before the scene loads; its staged steps end after 0.8 s.
    /// Callers set loadSceneString before starting this coroutine.
    /// </summary>
    private IEnumerator LoadNextSceneCoroutine()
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
