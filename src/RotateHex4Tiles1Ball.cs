/*
 * Runs one puzzle level, used when the selected level is 3 or 4: four hex pieces turn on tap to
 * steer a ball, within a fixed number of moves. Start slides the pieces into place under zero
 * gravity. TurnOnGravity then shows the ball, restores gravity, locks the pieces kinematic and
 * allows taps. Update turns each tap into a spent move, a rotation and effects, and polls
 * TriggerManager and HitManager flags for a loss or a win. Running out of moves with the ball at
 * rest also loses. A win unlocks the next level and saves, while a loss drops the pieces and
 * reloads the level. The flags canTap, rotating, gameOver and pauseButtonTapped are shared by
 * Update and the coroutines and gate input between them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RotateHex4Tiles1Ball : MonoBehaviour {

    public CanvasGroup canvasGroup;
    public Camera mainCamera;

    /// <summary>
    /// Taken from mainCamera in Start. Load runs before the level is set up, and Save runs on a win
    /// and on the forward tap.
    /// </summary>
    SaveLoad saveLoad;

    /// <summary>
    /// tm.gameLose is read each unpaused frame as a loss signal.
    /// </summary>
    public TriggerManager tm;
    /// <summary>
    /// hm.ball1Win is read each unpaused frame as the win signal, and it also blocks the stillness
    /// loss.
    /// </summary>
    public HitManager hm;
    /// <summary>
    /// Both levels set 3. For any other level value it stays 0, so the level starts with no moves.
    /// </summary>
    private int totalMoves;
    /// <summary>
    /// Drops by one per accepted tap. At zero, taps stop and the stillness countdown begins.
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
    /// <summary>
    /// Reassigned on each ChangeHexColor call. A rotation blocks taps for 1 second, longer than
    /// that coroutine's 0.25 second wait, so only one call uses this field at a time.
    /// </summary>
    SpriteRenderer sprite;
    /// <summary>
    /// Reassigned on each FadeHexOut call. The fade lasts about 0.5 seconds, within the 1 second
    /// rotation that blocks further taps.
    /// </summary>
    SpriteRenderer transparentSprite;
    /// <summary>
    /// Set by TurnOnGravity, cleared during rotations, at zero moves and at the end of a game.
    /// </summary>
    private bool canTap;
    /// <summary>
    /// While true, the stillness countdown cannot run, so a ball at rest during a turn does not
    /// count as stopped.
    /// </summary>
    private bool rotating;

    /// <summary>
    /// True gives a -60 degree turn about z, shown with the clockwise sprite. False gives +60.
    /// </summary>
    private bool rotateRight = true;
    /// <summary>
    /// Latches the first outcome, so a later win or loss signal is ignored.
    /// </summary>
    private bool gameOver;
    /// <summary>
    /// gameLost and gameWon act as one-frame triggers: Update clears each one in the same frame it
    /// acts on it.
    /// </summary>
    private bool gameLost;
    private bool gameWon;

    public GameObject rotateCircle1;
    public GameObject rotateCircle2;
    public GameObject rotateCircle3;
    public GameObject rotateCircle4;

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

    /// <summary>
    /// Update reads the shake fields outside the pause check, so the shake runs even while paused.
    /// </summary>
    bool shakeOn = false;
    float shakePower = 0f;
    Vector3 originPositionHex1;
    Vector3 originPositionHex2;
    Vector3 originPositionHex3;
    Vector3 originPositionHex4;

    /// <summary>
    /// Seconds the ball must stay at rest after the last move before a loss. It resets to 1
    /// whenever the ball moves.
    /// </summary>
    private float targetTime = 1.0f;


    public AudioSource click;
    public AudioSource gameWinSound;
    public AudioSource softSlide;
    public AudioSource hexSet;
    public AudioSource loseSlide;

    /// <summary>
    /// While true, Update skips taps and outcome handling.
    /// </summary>
    private bool pauseButtonTapped = false;
    /// <summary>
    /// Stops a second forward tap from saving and loading a scene again.
    /// </summary>
    private bool forwardTapped = false;

    /// <summary>
    /// LoadNextSceneCoroutine and FadeLose read this only after their fades, so it must be set
    /// before either starts.
    /// </summary>
    private string loadSceneString = "MainMenu";

    // Use this for initialization
    void Start ()
    {
        // SaveLoad must be a component on mainCamera, or Load throws here.
        saveLoad = mainCamera.GetComponent<SaveLoad>();
        saveLoad.Load();

        StartCoroutine(FadeInCanvas());

        // This gravity setting is global, so pieces moving into place during the intro do not
        // fall. TurnOnGravity restores it after 5 seconds.
        Physics2D.gravity = Vector2.zero;
        StartCoroutine(TurnOnGravity());
        canTap = false;

        // The ball stays inactive until 4 seconds in, so it cannot roll before the pieces arrive.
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

        // EnableGravity and TurnOnGravity switch these bodies between kinematic and dynamic.
        bodyBall1 = ball1.GetComponent<Rigidbody2D>();

        bodyStart1 = start1.GetComponent<Rigidbody2D>();

        bodyBase1 = base1.GetComponent<Rigidbody2D>();

        bodyHex1 = hex1.GetComponent<Rigidbody2D>();
        bodyHex2 = hex2.GetComponent<Rigidbody2D>();
        bodyHex3 = hex3.GetComponent<Rigidbody2D>();
        bodyHex4 = hex4.GetComponent<Rigidbody2D>();

        // Levels 3 and 4 share this layout. The staggered durations bring the pieces in from the
        // bottom up: base at 2 seconds, circle 3 at 2.4, circles 2 and 4 at 2.6, circle 1 at 2.8
        // and start at 3. Each arrival plays hexSet.
        if(DataScript.data.levelSelected == 3)
        {
            totalMoves = 3;

            StartCoroutine(MoveOverSeconds(start1,new Vector3(0f,7.51f, 0f),3f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0f, 4.34f, -1f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4f, 2.07f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle3,new Vector3(0f,-0.19f,-1f),2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-4f, 2.07f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(base1, new Vector3(0f, -3.47f, 0f), 2f));
        }

        if(DataScript.data.levelSelected == 4)
        {
            totalMoves = 3;

            StartCoroutine(MoveOverSeconds(start1, new Vector3(0f, 7.51f, 0f), 3f));
            StartCoroutine(MoveOverSeconds(rotateCircle1, new Vector3(0f, 4.34f, -1f), 2.8f));
            StartCoroutine(MoveOverSeconds(rotateCircle2, new Vector3(4f, 2.07f, -1f), 2.6f));
            StartCoroutine(MoveOverSeconds(rotateCircle3,new Vector3(0f,-0.19f,-1f),2.4f));
            StartCoroutine(MoveOverSeconds(rotateCircle4, new Vector3(-4f,2.07f,-1f),2.6f));
            StartCoroutine(MoveOverSeconds(base1,new Vector3(0f,-3.47f,0f),2f));

        }

        // The counter and both labels start at the same value.
        currentMoves = totalMoves;
        totalMovesText.text = totalMoves.ToString();
        currentMovesText.text = currentMoves.ToString();
    }

    /// <summary>
    /// Moves the object along a straight line by the fraction of time elapsed. For example, with
    /// seconds 2, a frame at 1.5 seconds places it 0.75 of the way. The last loop frame stays short
    /// of 1, so the end position is set exactly after the loop, then hexSet plays.
    /// </summary>
    IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
    {
        float elapsedTime = 0;
        Vector3 startingPos = objectToMove.transform.position;

        while(elapsedTime < seconds)
        {
            objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        objectToMove.transform.position = end;

        hexSet.Play();
    }

    /// <summary>
    /// The ball appears at 4 seconds and gravity returns at 5. By then the longest slide, 3
    /// seconds, has finished. The pieces turn kinematic so gravity moves only the ball, and taps
    /// open last.
    /// </summary>
    IEnumerator TurnOnGravity()
    {
        yield return new WaitForSeconds(4f);

        ball1.SetActive(true);

        yield return new WaitForSeconds(1f);
        

        Physics2D.gravity = new Vector2(0, -9.8f);

        bodyStart1.bodyType = RigidbodyType2D.Kinematic;
        bodyBase1.bodyType = RigidbodyType2D.Kinematic;
        bodyHex1.bodyType = RigidbodyType2D.Kinematic;
        bodyHex2.bodyType = RigidbodyType2D.Kinematic;
        bodyHex3.bodyType = RigidbodyType2D.Kinematic;
        bodyHex4.bodyType = RigidbodyType2D.Kinematic;
        canTap = true;



    }

    // Update is called once per frame
    void Update () {

        if (pauseButtonTapped == false)
        {

        // Ignores taps before TurnOnGravity, during rotations, at zero moves and after a game
        // ends.
        if (canTap && Input.GetMouseButtonDown(0))
            {
                // Uses the camera tagged main, not the mainCamera field. GetRayIntersection
                // returns the first 2D collider along the ray.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit2D target = Physics2D.GetRayIntersection(ray, Mathf.Infinity);

                if (target.collider != null)
                {
                    // The piece is found by its collider's object name. The four branches differ
                    // only in their pulse hex and colours.
                    if (target.collider.name == "RotateCircle1")
                    {

                        // canTap is already false at zero moves, so the count cannot fall below
                        // zero.
                        currentMoves -= 1;
                        currentMovesText.text = currentMoves.ToString();

                        // Both levels use the same colour for circle 1. The other circles swap or
                        // change colours per level.
                        if (DataScript.data.levelSelected == 3)
                        {
                            StartCoroutine(ChangeHexColor(target.transform.gameObject, 19f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 4)
                        {
                            StartCoroutine(ChangeHexColor(target.transform.gameObject, 19f, 255f, 0f));
                        }


                        // Scale and fade run together on the matching transparent hex as a tap
                        // pulse.
                        StartCoroutine(ScaleHexUp(transparentHex1));
                        StartCoroutine(FadeHexOut(transparentHex1));

                        if (rotateRight == true)
                        {
                            // Sixty degrees is one sixth of a turn, so the hexagon lands on a
                            // matching orientation.
                            StartCoroutine(RotateCircle(target.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(target.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }

                    }

                    if (target.collider.name == "RotateCircle2")
                    {
                        currentMoves -= 1;
                        currentMovesText.text = currentMoves.ToString();

                        if (DataScript.data.levelSelected == 3)
                        {
                            StartCoroutine(ChangeHexColor(target.transform.gameObject, 255f, 206f, 0f));
                        }

                        if (DataScript.data.levelSelected == 4)
                        {
                            StartCoroutine(ChangeHexColor(target.transform.gameObject, 209f, 255f, 0f));
                        }


                        StartCoroutine(ScaleHexUp(transparentHex2));
                        StartCoroutine(FadeHexOut(transparentHex2));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(target.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }

                        else
                        {
                            StartCoroutine(RotateCircle(target.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }

                    }

                    if (target.collider.name == "RotateCircle3")
                    {
                        currentMoves -= 1;
                        currentMovesText.text = currentMoves.ToString();

                        if (DataScript.data.levelSelected == 3)
                        {
                            StartCoroutine(ChangeHexColor(target.transform.gameObject, 209f, 255f, 0f));
                        }

                        if (DataScript.data.levelSelected == 4)
                        {
                            StartCoroutine(ChangeHexColor(target.transform.gameObject, 255f, 206f, 0f));
                        }


                        StartCoroutine(ScaleHexUp(transparentHex3));
                        StartCoroutine(FadeHexOut(transparentHex3));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(target.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(target.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }

                    }

                    if (target.collider.name == "RotateCircle4")
                    {
                        currentMoves -= 1;
                        currentMovesText.text = currentMoves.ToString();

                        if (DataScript.data.levelSelected == 3)
                        {
                            StartCoroutine(ChangeHexColor(target.transform.gameObject, 255f, 206f, 0f));
                        }

                        if (DataScript.data.levelSelected == 4)
                        {
                            StartCoroutine(ChangeHexColor(target.transform.gameObject, 123f, 255f, 255f));
                        }


                        StartCoroutine(ScaleHexUp(transparentHex4));
                        StartCoroutine(FadeHexOut(transparentHex4));

                        if (rotateRight == true)
                        {
                            StartCoroutine(RotateCircle(target.transform.gameObject, new Vector3(0, 0, 1) * -60, 1.0f));
                        }
                        else
                        {
                            StartCoroutine(RotateCircle(target.transform.gameObject, new Vector3(0, 0, 1) * 60, 1.0f));
                        }

                    }
                }

            }

            // Checked before the win, so if both signals arrive in the same frame, the loss is
            // kept.
            if(tm.gameLose == true && gameOver == false)
            {
                gameOver = true;
                gameLost = true;
            }

            if(hm.ball1Win == true && gameOver == false)
            {
                gameOver = true;
                gameWon = true;
            }

            // Once moves run out, the level is lost only after the ball's speed has
            // stayed near zero for targetTime, 1 second, and the ball has not won.
            if (currentMoves == 0)
            {
                // Cleared every frame at zero moves, and also when a rotation finishes with no
                // moves left.
                canTap = false;
                // Approximately against zero needs the ball almost fully at rest. At 60 frames per
                // second, about 60 still frames in a row are needed.
                if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0) == true && !rotating)
                {
                    // targetTime is reset whenever the ball moves, so the 1 second must be one
                    // unbroken pause.
                    targetTime -= Time.deltaTime;

                    // A win reported during the countdown stops the loss here. Without this check,
                    // the loss would win only if it were latched first.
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

            // EnableGravity drops the pieces, and FadeLose later reloads the same level.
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

                // Only the level after the current one is unlocked. Saving at once keeps the
                // unlock even if the player then quits.
                if (DataScript.data.levelSelected == 3)
                {
                    DataScript.data.level4Unlocked = true;
                }

                if (DataScript.data.levelSelected == 4)
                {
                    DataScript.data.level5Unlocked = true;
                }

                saveLoad.Save();

                // These run in parallel: the shake lasts 3 seconds, the rotate button fades after
                // 0.5 seconds, and FadeWin shows the text at 2 seconds and the forward button at
                // 4.
                StartCoroutine(TurnShakeOn());

                StartCoroutine(FadeWin());

                StartCoroutine(FadeButtonOut());
            }
        }
        

    

        // Each frame the hexes are reset to their stored origins, then all four move by one shared
        // random offset within a radius of shakePower. They jitter together and never drift.
        if (shakeOn)
		{
			hex1.transform.position = originPositionHex1;
            hex2.transform.position = originPositionHex2;
            hex3.transform.position = originPositionHex3;
            hex4.transform.position = originPositionHex4;
 
             Vector2 ShakePos = Random.insideUnitCircle * shakePower;       
            hex1.transform.position = new Vector3(hex1.transform.position.x + ShakePos.x, hex1.transform.position.y + ShakePos.y, hex1.transform.position.z);
            hex2.transform.position = new Vector3(hex2.transform.position.x + ShakePos.x, hex2.transform.position.y + ShakePos.y, hex2.transform.position.z);
            hex3.transform.position = new Vector3(hex3.transform.position.x + ShakePos.x, hex3.transform.position.y + ShakePos.y, hex3.transform.position.z);
            hex4.transform.position = new Vector3(hex4.transform.position.x + ShakePos.x, hex4.transform.position.y + ShakePos.y, hex4.transform.position.z);
            
            
            
		}
        
    }

    /// <summary>
    /// Stores the current hex positions as the rest positions that Update and ShakeCameraOff return
    /// the hexes to.
    /// </summary>
    public void ShakeCameraOn(float sPower)
	{
        originPositionHex1 = hex1.transform.position;
        originPositionHex2 = hex2.transform.position;
        originPositionHex3 = hex3.transform.position;
        originPositionHex4 = hex4.transform.position;
        shakeOn = true;
		shakePower = sPower;
	}

	/// <summary>
	/// Puts each hex back where it was when ShakeCameraOn ran.
	/// </summary>
	public void ShakeCameraOff()
	{
		shakeOn = false;
        hex1.transform.position = originPositionHex1;
        hex2.transform.position = originPositionHex2;
        hex3.transform.position = originPositionHex3;
        hex4.transform.position = originPositionHex4;
    }

    /// <summary>
    /// Shakes by up to 0.1 units for 3 seconds after a win.
    /// </summary>
    IEnumerator TurnShakeOn()
    {
        ShakeCameraOn(0.1f);

        yield return new WaitForSeconds(3f);

        ShakeCameraOff();
    }

    /// <summary>
    /// canTap is cleared for the whole turn and set again at the end, unless a win or loss
    /// came during the turn or no moves remain.
    /// </summary>
    IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
    {
        softSlide.Play();
        canTap = false;
        rotating = true;

        // The target adds the turn to the current Euler angles. For example, z at 0 plus -60 gives
        // a target of 300 degrees.
        var fromAngle = rotateHex.transform.rotation;
        var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
        // t advances by deltaTime divided by inTime, so 1.0 gives a one-second turn. The final
        // assignment after the loop snaps to the exact angle.
        for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
        {
            rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
            yield return null;
        }
        rotateHex.transform.rotation = toAngle;

        canTap = !gameOver && currentMoves > 0;
        rotating = false;
    }

    /// <summary>
    /// The arguments are passed in Color's red, green, blue order.
    /// </summary>
    IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
    {
        // The colour is applied to the first child's SpriteRenderer, not to the tapped object.
        GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
        sprite = playPieceChild.GetComponent<SpriteRenderer>();

        // Flashes white for 0.25 seconds. Each channel is then divided by 255, so 255 becomes 1.0
        // and 19 becomes about 0.075.
        sprite.color = new Color(1f, 1f, 1f);
        yield return new WaitForSeconds(0.25f);
        sprite.color = new Color(r / 255f, g / 255f, b / 255f);

    }

    /// <summary>
    /// Only later rotations are affected. A turn in progress keeps its angle.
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
    /// Each tap toggles pause and fades the quit and replay buttons in or out.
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

    public void TapQuitButton()
    {
        click.Play();

        // The pieces fall while the canvas fades, and the main menu loads 4 seconds after the fade
        // ends.
        StartCoroutine(EnableGravity());
        loadSceneString = "MainMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    public void TapReplayButton()
    {
        click.Play();

        StartCoroutine(EnableGravity());

        // For any other level value, loadSceneString keeps its last value.
        if (DataScript.data.levelSelected == 3)
        {

            loadSceneString = "GameScene3";
        }
        if (DataScript.data.levelSelected == 4)
        {
            loadSceneString = "GameScene4";
        }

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

        // Level 4 is checked before level 3, because 3 is changed to 4. In the reverse order, one
        // tap on level 3 would jump to 5.
        if (DataScript.data.levelSelected == 4)
        {
            loadSceneString = "GameScene5";
            DataScript.data.levelSelected = 5;
        }
        if (DataScript.data.levelSelected == 3)
        {
            loadSceneString = "GameScene4";
            DataScript.data.levelSelected = 4;
        }

        // Saving stores the new levelSelected along with the earlier unlock.
        saveLoad.Save();
        StartCoroutine(LoadNextSceneCoroutine());
    }

    IEnumerator ScaleHexUp(GameObject transparentHex)
    {
        Vector3 originalScale = transparentHex.transform.localScale;
        // The destination is fixed at 5, whatever the starting scale.
        Vector3 destinationScale = new Vector3(5f, 5f, 1f);

        float currentTime = 0.0f;

        // currentTime grows by four times deltaTime and the lerp uses currentTime / 2, so full
        // size is reached in 0.5 seconds.
        do
        {
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2f);
            currentTime += Time.deltaTime * 4;
            yield return null;
        } while (currentTime <= 2);

        transparentHex.transform.localScale = destinationScale;

        yield return new WaitForSeconds(0.25f);

        // The scale resets to a fixed 0.25, not the starting scale, so every pulse starts from the
        // same size. The fade has already hidden the object by then.
        transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
    }

    IEnumerator FadeHexOut(GameObject transparentHex)
    {
        transparentHex.SetActive(true);

        transparentSprite = transparentHex.GetComponent<SpriteRenderer>();

        Color color = transparentSprite.material.color;
        color.a = 1;
        transparentSprite.material.color = color;

        // Alpha drops by 2 per second, so the fade lasts about 0.5 seconds. Alpha is then restored
        // to 1 while the object is deactivated, ready for the next pulse.
        while (color.a > 0.0f)
        {
            color.a -= 2 * Time.deltaTime;
            transparentSprite.material.color = color;
            yield return null;
        }

        color.a = 1f;
        transparentSprite.material.color = color;

        transparentHex.SetActive(false);
    }

    /// <summary>
    /// Timeline after a win: text fades in from 2 to 4 seconds, the pause image fades and the
    /// forward button appears at 4, and the pause button is removed at 6.
    /// </summary>
    IEnumerator FadeWin()
    {
        yield return new WaitForSeconds(2f);
        greatJobObject.SetActive(true);

        // Alpha starts at 0.01 rather than 0, so CrossFadeAlpha has a visible value to fade up
        // from.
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
    /// Timeline after a loss: the rotate button fades at once, the retry text appears at 3 seconds,
    /// and the canvas fades out at 5 seconds before the same level reloads.
    /// </summary>
    IEnumerator FadeLose()
    {
        rotateDirectionButtonImage.CrossFadeAlpha(0f, 1f, false);

        yield return new WaitForSeconds(3f);

        tryAgainObject.SetActive(true);

        tryAgainText.canvasRenderer.SetAlpha(0.01f);
        tryAgainText.CrossFadeAlpha(1f, 2f, false);

        yield return new WaitForSeconds(2f);

        // Alpha falls by 5 per second, so the canvas fades from full in about 0.2 seconds.
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5f;
            yield return null;
        }

        // For any other level value, loadSceneString keeps its previous value, MainMenu by
        // default.
        if (DataScript.data.levelSelected == 4)
        {
            loadSceneString = "GameScene4";
        }
        if (DataScript.data.levelSelected == 3)
        {
            loadSceneString = "GameScene3";
        }

        SceneManager.LoadScene(loadSceneString);
    }

    IEnumerator FadeButtonOut()
    {
        yield return new WaitForSeconds(0.5f);

        rotateDirectionButtonImage.CrossFadeAlpha(0f, 2f, false);
    }

    /// <summary>
    /// Quit appears first and replay 0.25 seconds later, each fading in over 0.5 seconds.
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
    /// The buttons fade in reverse order and are deactivated only after both fades end, 0.75
    /// seconds in.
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
    /// Makes the pieces dynamic so gravity drops them in stages 0.2 seconds apart: base and hexes 2
    /// and 4 first, then hex 3, hex 1 and the start piece. The ball's body is not changed here.
    /// </summary>
    IEnumerator EnableGravity()
    {
        loseSlide.Play();

        bodyBase1.bodyType = RigidbodyType2D.Dynamic;
        bodyHex2.bodyType = RigidbodyType2D.Dynamic;
        bodyHex4.bodyType = RigidbodyType2D.Dynamic;

        yield return new WaitForSeconds(0.2f);
        bodyHex3.bodyType = RigidbodyType2D.Dynamic;

        yield return new WaitForSeconds(0.2f);
        bodyHex1.bodyType = RigidbodyType2D.Dynamic;

        yield return new WaitForSeconds(0.2f);
        bodyStart1.bodyType = RigidbodyType2D.Dynamic;
        

    }

    /// <summary>
    /// Holds the UI hidden through the 4-second intro, then fades it in at 0.5 per second, taking 2
    /// seconds.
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
    /// Fades the UI out in about 0.2 seconds, then waits 4 seconds so falling pieces can be seen
    /// before the scene in loadSceneString loads.
    /// </summary>
    IEnumerator LoadNextSceneCoroutine()
    {
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * 5f;
            yield return null;
        }

        yield return new WaitForSeconds(4f);

        SceneManager.LoadScene(loadSceneString);
    }

}
