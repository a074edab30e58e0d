/*
 * Runs one rotate-the-hex puzzle level: it slides the level's pieces into place, drops a ball onto
 * them, and lets the player rotate two hex circles a limited number of times to guide the ball.
 * Start lays out the level from DataScript.data.levelSelected and starts timed coroutines that
 * fade in the UI and, about five seconds in, switch gravity on and allow taps. Update turns taps
 * into rotation, color and ripple coroutines, and decides win or loss from the trigger and hit
 * managers or from the ball coming to rest with no moves left. A win unlocks the next level and
 * saves; a loss reloads the level. Quit, replay and forward all drop the pieces and fade the
 * canvas before loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class RotateHex2Tiles : MonoBehaviour {

    public CanvasGroup canvasGroup;
    public Camera mainCamera;
    private SaveLoad saveLoad;
    public TriggerManager tm;
    public HitManager hm;
    /// <summary>
    /// Moves allowed for the level, set in Start from levelSelected: 1 for level 1, 2 for level 2.
    /// </summary>
    private int totalMoves;
    /// <summary>
    /// Moves left; each rotate-circle tap lowers it by one, and at 0 tapping stops and the rest
    /// check in Update begins.
    /// </summary>
    private int currentMoves;
    public Text totalMovesText;
    public Text currentMovesText;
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
    public GameObject tutorialObject;
    public Text tutorialText;
    public GameObject pauseButton;
    public Image pauseButtonImage;
    public GameObject replayButton;
    public Image replayButtonImage;
    public GameObject quitButton;
    public Image quitButtonImage;
    public GameObject transparentHex1;
    public GameObject transparentHex2;
    /// <summary>
    /// Shared by every ChangeHexColor call, so each call overwrites the previous one's renderer.
    /// </summary>
    private SpriteRenderer sprite;
    private SpriteRenderer transparentSprite;
    private bool rotateRight = true;
    private bool canTap;
    /// <summary>
    /// True while RotateCircle is turning a hex, so the ball-at-rest loss check in Update waits for
    /// the turn to finish.
    /// </summary>
    private bool rotating;
    /// <summary>
    /// Latches the first outcome, so a loss and a win can never both be acted on in one game.
    /// </summary>
    private bool gameOver;
    private bool gameLost;
    private bool gameWon;
    /// <summary>
    /// Seconds the ball must stay still after the last move before a loss is called.
    /// </summary>
    private float targetTime = 1.0f;
    public GameObject rotateCircle1;
    public GameObject rotateCircle2;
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
    private bool shakeOn;
    private float shakePower;
    private Vector3 originPositionHex1;
    private Vector3 originPositionHex2;
    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
    public AudioSource hexSet;
    public AudioSource loseSlide;
    private bool pauseButtonTapped;
    private bool forwardTapped;
    /// <summary>
    /// Scene that LoadNextSceneCoroutine and FadeLose will load; the tap handlers overwrite it
    /// before each load.
    /// </summary>
    private string loadSceneString = "MainMenu";

    // Use this for initialization
    void Start () {

        // Set camera stuff
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        // Loads saved progress before the level is built, so the unlock flags written on a win
        // start from the stored state.
        saveLoad.Load();
        StartCoroutine(FadeInCanvas());
        // Gravity stays off while the pieces slide into place, so nothing falls during the layout
        // animation; TurnOnGravity sets it later.
        Physics2D.gravity = new Vector2(0.0f, 0.0f);
        StartCoroutine(TurnOnGravity());
        canTap = false;

        // Set game stuff
        ball1.SetActive(false);
        forwardButton.SetActive(false);
        greatJobObject.SetActive(false);
        tryAgainObject.SetActive(false);
        replayButton.SetActive(false);
        quitButton.SetActive(false);
        transparentHex1.SetActive(false);
        transparentHex2.SetActive(false);
        bodyBall1 = ball1.GetComponent<Rigidbody2D>();
        bodyStart1 = start1.GetComponent<Rigidbody2D>();
        bodyBase1 = base1.GetComponent<Rigidbody2D>();
        bodyHex1 = hex1.GetComponent<Rigidbody2D>();
        bodyHex2 = hex2.GetComponent<Rigidbody2D>();
        // Create level from data
        if (DataScript.data.levelSelected == 1)
        {
            totalMoves = 1;
            // Durations are staggered (3.0, 2.85, 2.7, 2.5 s), so the pieces land one after
            // another from the bottom up, each playing hexSet as it arrives.
            StartCoroutine(MoveOverSeconds(start1, new Vector3(0.0f, 5.47f, 0.0f), 3.0f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0.0f, 2.3f, -1.0f), 2.85f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(0.0f, -2.21f, -1.0f), 2.7f));
            StartCoroutine(MoveOverSeconds(base1, new Vector3(0.0f, -5.31f, 0.0f), 2.5f));
        }
        if (DataScript.data.levelSelected == 2)
        {
            totalMoves = 2;
            StartCoroutine(MoveOverSeconds(start1, new Vector3(-1.71f, 5.47f, 0.0f), 3.0f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(-1.71f, 2.3f, -1.0f), 2.85f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(2.19f, 0.0f, -1.0f), 2.7f));
            StartCoroutine(MoveOverSeconds(base1, new Vector3(2.19f, -3.26f, 0.0f), 2.5f));
        }

        // If levelSelected is neither 1 nor 2, totalMoves keeps its default 0 and the move
        // counters show 0.
        currentMoves = totalMoves;
        totalMovesText.text = totalMoves.ToString();
        currentMovesText.text = currentMoves.ToString();
    }

    /// <summary>
    /// Moves an object in a straight line from where it is now to end over the given seconds, then
    /// snaps it exactly to end, because the last lerp step is below 1. For 3 s at 60 fps, the
    /// fraction rises by about 0.0167 each frame.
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
    /// Times the level start. After 4 s the ball appears, and after 1 more second gravity turns on.
    /// The pieces then become kinematic, so gravity moves only the ball and the pieces stay where
    /// MoveOverSeconds left them. Tapping is allowed only after that.
    /// </summary>
    IEnumerator TurnOnGravity()
    {
        yield return new WaitForSeconds(4.0f);
        ball1.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Physics2D.gravity = new Vector2(0.0f, -9.80f);
        bodyBase1.bodyType = RigidbodyType2D.Kinematic;
        bodyHex2.bodyType = RigidbodyType2D.Kinematic;
        bodyHex1.bodyType = RigidbodyType2D.Kinematic;
        bodyStart1.bodyType = RigidbodyType2D.Kinematic;
        canTap = true;
    }

    // Update is called once per frame
    void Update() {

        // While paused, taps and all win or loss checks are skipped. Coroutines already running,
        // and the shake below, keep going.
        if (!pauseButtonTapped)
        {
            if (canTap && Input.GetMouseButtonDown(0))
            {
                // Casts a ray from the tap point through the scene and takes the first 2D collider
                // it crosses. The collider's name decides which circle was tapped, so the circle
                // objects must keep these exact names.
                var mouseRay = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
                var hit = Physics2D.GetRayIntersection(mouseRay, Mathf.Infinity);
                //determine if the first rotate circle was hit by the raycast
                if (hit.collider != null && hit.collider.name == "RotateCircle1")
                {
                    tutorialText.CrossFadeAlpha(0, 1, false);
                    //subtract by 1 the current moves
                    currentMoves = currentMoves - 1;
                    currentMovesText.text = currentMoves.ToString();
                    //changes color of the rotated hex
                    if (DataScript.data.levelSelected == 1)
                    {
                        // Level 1 passes (123, 255, 255), which becomes about (0.48, 1, 1) after
                        // division by 255 in ChangeHexColor.
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 2)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }
                    //animate circles behind hexes when hit
                    StartCoroutine(ScaleHexUp(transparentHex1));
                    StartCoroutine(FadeHexOut(transparentHex1));
                    //rotate the hex when touched
                    if (rotateRight)
                    {
                        // A negative z angle turns the hex clockwise as seen by the camera. With
                        // rotateRight, a hex at z = 0 goes to -60, and Euler stores that as 300.
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1.0f));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1.0f));
                    }
                }
                //determine if the second rotate circle was hit by the raycast
                if (hit.collider != null && hit.collider.name == "RotateCircle2")
                {
                    tutorialText.CrossFadeAlpha(0, 1, false);
                    //subtract by 1 the current moves
                    currentMoves = currentMoves - 1;
                    currentMovesText.text = currentMoves.ToString();
                    //changes color of the rotated hex
                    if (DataScript.data.levelSelected == 1)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 123, 255, 255));
                    }
                    if (DataScript.data.levelSelected == 2)
                    {
                        StartCoroutine(ChangeHexColor(hit.transform.gameObject, 19, 255, 0));
                    }
                    //animate circles behind hexes when hit
                    StartCoroutine(ScaleHexUp(transparentHex2));
                    StartCoroutine(FadeHexOut(transparentHex2));
                    //rotate the hex when touched
                    if (rotateRight)
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0f, 0f, 1) * -60, 1.0f));
                    }
                    else
                    {
                        StartCoroutine(RotateCircle(hit.transform.gameObject, new Vector3(0f, 0f, 1) * 60, 1.0f));
                    }
                }
            }
            // Both outcome checks read flags owned by the trigger and hit managers. Whichever is
            // seen first sets gameOver, and the other is then ignored.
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
            // After the last move, a loss is declared only once the ball's speed has stayed
            // near zero for targetTime seconds (1 s at start). targetTime only counts down during
            // frames where the ball is still, and starts again whenever it moves.
            if (currentMoves == 0)
            {
                // Stops further taps as soon as the counter hits zero, even while the last
                // rotation is still running.
                canTap = false;
                if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0.0f) && !rotating)
                {
                    targetTime -= Time.deltaTime;
                    if (targetTime <= 0.0f && gameOver == false && hm.ball1Win == false)
                    {
                        gameOver = true;
                        gameLost = true;
                    }
                }
                else
                {
                    targetTime = 1.0f;
                }
            }
            // gameLost and gameWon are one-frame signals. They are cleared at once, so their
            // coroutines start only once, while gameOver stays set.
            if (gameLost == true)
            {
                gameLost = false;
                canTap = false;
                StartCoroutine(EnableGravity());
                StartCoroutine(FadeLose());
            }
            if (gameWon == true)
            {
                gameWon = false;
                canTap = false;
                gameWinSound.Play();
                if (DataScript.data.levelSelected == 1)
                {
                    // Beating level 1 unlocks level 2 and beating level 2 unlocks level 3, and the
                    // result is saved right away.
                    DataScript.data.level2Unlocked = true;
                }
                if (DataScript.data.levelSelected == 2)
                {
                    DataScript.data.level3Unlocked = true;
                }
                saveLoad.Save();
                StartCoroutine(TurnShakeOn());
                StartCoroutine(FadeWin());
                StartCoroutine(FadeButtonOut());
            }
        }   
        // Each frame the hexes go back to their recorded origins before a new random offset is
        // added, so offsets never build up. With power 0.1 each hex moves at most 0.1 units, and
        // both get the same offset.
        if (shakeOn)
        {
            hex1.transform.position = originPositionHex1;
            hex2.transform.position = originPositionHex2;
            Vector2 shakeVector = Random.insideUnitCircle * shakePower;
            hex1.transform.position = new Vector3(hex1.transform.position.x + shakeVector.x, hex1.transform.position.y + shakeVector.y,
                hex1.transform.position.z);
            hex2.transform.position = new Vector3(hex2.transform.position.x + shakeVector.x, hex2.transform.position.y + shakeVector.y,
                hex2.transform.position.z);
        }
    }

    /// <summary>
    /// Records the hexes' current positions as the rest points the shake returns to. It must run
    /// before shakeOn is read in Update.
    /// </summary>
    public void ShakeCameraOn(float sPower)
    {
        originPositionHex1 = hex1.transform.position;
        originPositionHex2 = hex2.transform.position;
        shakeOn = true;
        shakePower = sPower;
    }

    /// <summary>
    /// Puts the hexes back exactly at the recorded rest points, so the last random offset does not
    /// stay.
    /// </summary>
    public void ShakeCameraOff()
    {
        shakeOn = false;
        hex1.transform.position = originPositionHex1;
        hex2.transform.position = originPositionHex2;
    }

    /// <summary>
    /// Shakes both hexes with 0.1 power for 3 s after a win.
    /// </summary>
    IEnumerator TurnShakeOn()
    {
        ShakeCameraOn(0.1f);
        yield return new WaitForSeconds(3.0f);
        ShakeCameraOff();
    }

    /// <summary>
    /// Turns a hex by byAngles over inTime seconds. It blends between the start and end rotations
    /// with t rising by deltaTime / inTime each frame, then sets the exact end rotation. Taps stay
    /// blocked for the whole turn, so a second tap cannot start an overlapping rotation.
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
        // Taps come back only if the game is still running and moves remain; after the last move
        // the player cannot tap again.
        canTap = !gameOver && currentMoves > 0;
        rotating = false;
    }

    /// <summary>
    /// Flashes the hex's first child sprite white for 0.25 s, then sets the level color. The 0–255
    /// channels are divided as floats to fit Color's 0–1 range.
    /// </summary>
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        var playPieceChild = colorHex.transform.GetChild(0).gameObject; 
        sprite = playPieceChild.GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1);
        yield return new WaitForSeconds(0.25f);
        sprite.color = new Color(r / 255, g / 255, b / 255);
    }

    /// <summary>
    /// Swaps the direction flag read by Update, and the button sprite that shows which way the next
    /// rotation will go.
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
    /// Toggles pause. Showing the quit and replay buttons is the only visible change, because
    /// pausing only stops Update from reading taps and outcomes.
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
    /// Makes the pieces fall, then fades the canvas and returns to the main menu after
    /// LoadNextSceneCoroutine's delay.
    /// </summary>
    public void TapQuitButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Reloads the current level's scene. The scene name comes from levelSelected, just as in
    /// FadeLose.
    /// </summary>
    public void TapReplayButton()
    {
        click.Play();
        StartCoroutine(EnableGravity());
        if (DataScript.data.levelSelected == 1)
        {
            loadSceneString = "GameScene1";
        }
        if (DataScript.data.levelSelected == 2)
        {
            loadSceneString = "GameScene2";
        }
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Ignores repeat taps, so only one scene load and save can start. Level 2 is checked before
    /// level 1 on purpose. If the order were swapped, level 1 would be raised to 2 and then right
    /// away to 3, skipping a level.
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
        if (DataScript.data.levelSelected == 2)
        {
            loadSceneString = "GameScene3";
            DataScript.data.levelSelected = 3;
        }
        if (DataScript.data.levelSelected == 1)
        {
            loadSceneString = "GameScene2";
            DataScript.data.levelSelected = 2;
        }
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Grows the ripple to scale 5. currentTime goes up four times faster than real time and the
    /// lerp uses currentTime / 2, so it takes about 0.5 s. It holds for 0.25 s, then drops to 0.25
    /// scale, ready for the next tap.
    /// </summary>
    IEnumerator ScaleHexUp(GameObject transparentHex)
    {
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(5.0f, 5.0f, 1.0f);
        float currentTime = 0.0f;
        do
        {
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
            currentTime += Time.deltaTime * 4;
            yield return null;
        } while (currentTime <= 2);
        transparentHex.transform.localScale = destinationScale;
        yield return new WaitForSeconds(0.25f);
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1);
    }

    /// <summary>
    /// Shows the ripple at full alpha, then lowers alpha by 2 per second, so it fades in about 0.5
    /// s. Alpha is then reset to 1 and the object hidden, so the next tap starts from opaque.
    /// </summary>
    IEnumerator FadeHexOut(GameObject transparentHex)
    {
        transparentHex.SetActive(true);
        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
        Color color = transparentSprite.material.color;
        color.a = 1;
        transparentSprite.material.color = color;
        while (color.a > 0.0f)
        {
            color.a -= 2 * Time.deltaTime;
            transparentSprite.material.color = color;
            yield return null;
        }
        color.a = 1;
        transparentSprite.material.color = color;
        transparentHex.SetActive(false);
    }

    /// <summary>
    /// Win timeline: after 2 s the message fades in over 2 s. Then the pause button fades as the
    /// forward button appears, and after 2 more seconds the pause button is removed.
    /// </summary>
    IEnumerator FadeWin()
    {
        yield return new WaitForSeconds(2.0f);
        greatJobObject.SetActive(true);
        greatJobText.canvasRenderer.SetAlpha(0.01f);
        greatJobText.CrossFadeAlpha(1, 2, false);
        yield return new WaitForSeconds(2.0f);
        pauseButtonImage.CrossFadeAlpha(0.0f, 1.0f, false);
        forwardButton.SetActive(true);
        forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
        forwardButtonImage.CrossFadeAlpha(1, 1, false);
        yield return new WaitForSeconds(2.0f);
        pauseButton.SetActive(false);
    }

    /// <summary>
    /// Loss timeline: the direction button fades, and 3 s later the try-again text fades in. After
    /// 2 more seconds the canvas fades at 5 per second, in about 0.2 s, and the same level reloads
    /// straight away without the extra wait used in LoadNextSceneCoroutine.
    /// </summary>
    IEnumerator FadeLose()
    {
        rotateDirectionButtonImage.CrossFadeAlpha(0.0f, 1.0f, false);
        yield return new WaitForSeconds(3.0f);
        tryAgainObject.SetActive(true);
        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1, 2, false);
        yield return new WaitForSeconds(2.0f);
        // Runs alongside EnableGravity, started in the same frame, so the pieces are falling while
        // this text and fade play.
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5.0f;
            yield return null;
        }
        if (DataScript.data.levelSelected == 2)
        {
            loadSceneString = "GameScene2";
        }
        if (DataScript.data.levelSelected == 1)
        {
            loadSceneString = "GameScene1";
        }
        SceneManager.LoadScene(loadSceneString);
    }

    IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(0.5f);
        rotateDirectionButtonImage.CrossFadeAlpha(0.0f, 2.0f, false);
    }

    /// <summary>
    /// Fades in quit, then replay 0.25 s later, starting each at a small alpha so CrossFadeAlpha
    /// has something to fade up from.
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
    /// Fades the buttons out in reverse order and turns them off only after both fades end, about
    /// 0.75 s after the start.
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
    /// Makes the level pieces dynamic so gravity pulls them down. The base and second hex fall
    /// first, the first hex after 0.2 s, and the start piece after another 0.2 s.
    /// </summary>
    IEnumerator EnableGravity()
    {
        loseSlide.Play();
        bodyBase1.bodyType = RigidbodyType2D.Dynamic;
        bodyHex2.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyHex1.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSeconds(0.2f);
        bodyStart1.bodyType = RigidbodyType2D.Dynamic;
    }

    /// <summary>
    /// Hides the whole UI during the 4 s layout, then raises alpha by 0.5 per second, so it is
    /// fully shown after about 2 more seconds.
    /// </summary>
    IEnumerator FadeInCanvas()
    {
        canvasGroup.alpha = 0;
        yield return new WaitForSeconds(4.0f);
        
        while (canvasGroup.alpha < 1)
        {
            canvasGroup.alpha += Time.deltaTime * 0.5f;
            yield return null;
        }
    }

    /// <summary>
    /// Fades the canvas out in about 0.2 s, then waits 4 s so the falling pieces are seen before
    /// the scene in loadSceneString loads.
    /// </summary>
    IEnumerator LoadNextSceneCoroutine()
    {
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5.0f;
            yield return null;
        }
        yield return new WaitForSeconds(4.0f);
        SceneManager.LoadScene(loadSceneString);
    }
}
