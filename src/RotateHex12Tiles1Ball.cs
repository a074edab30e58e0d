using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Runs one rotating-hexagon puzzle screen for levelSelected 8, 9 or 10. Start slides the pieces
/// into place, TurnOnGravity later drops the ball and locks the pieces, and Update turns taps into
/// 60-degree rotations and watches for a win or a loss. The coroutines below handle the timed
/// visual and scene-change work.
/// </summary>
public class RotateHex12Tiles1Ball : MonoBehaviour
{
	/// <summary>
	/// Set to 0 by FadeInCanvas and raised to 1 after four seconds. It is faded back to 0 by
	/// LoadNextSceneCoroutine and FadeLose before any scene loads.
	/// </summary>
	public CanvasGroup canvasGroup;
    /// <summary>
    /// Only used in Start, to find the SaveLoad component on the same object.
    /// </summary>
    public Camera mainCamera;
	private SaveLoad saveLoad;

    /// <summary>
    /// Update reads its gameLose flag every unpaused frame; true ends the level as a loss unless
    /// the outcome is already decided.
    /// </summary>
    public TriggerManager tm;
    /// <summary>
    /// Its ball1Win flag ends the level as a win. It also blocks the out-of-moves loss, so a win
    /// reported while the rest timer runs is not overridden.
    /// </summary>
    public HitManager hm;
    /// <summary>
    /// Set per level in Start and never changed afterwards; it stays 0 if levelSelected is not 8, 9
    /// or 10.
    /// </summary>
    private int totalMoves;
    /// <summary>
    /// Counts down by one for each accepted tap. Reaching 0 shuts off tapping and starts the
    /// rest-timer loss check in Update.
    /// </summary>
    private int currentMoves;
    public Text totalMovesText;
    public Text currentMovesText;
   	/// <summary>
   	/// Shown on the direction button while rotateRight is true; ChangeRotateDirection swaps between
   	/// these two sprites.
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
   	/// The overlay with index N belongs to the circle named RotateCircleN. All twelve are hidden in
   	/// Start and shown only while FadeHexOut runs on them.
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

   	/// <summary>
   	/// Holds the renderer that ChangeHexColor fetched most recently.
   	/// </summary>
   	private SpriteRenderer sprite;
   	/// <summary>
   	/// Holds the renderer that FadeHexOut fetched most recently.
   	/// </summary>
   	private SpriteRenderer transparentSprite;

    /// <summary>
    /// Input gate. It is false until TurnOnGravity finishes, false while a rotation runs, and false
    /// once moves run out or the outcome is decided.
    /// </summary>
    private bool canTap;
    /// <summary>
    /// True only while a RotateCircle coroutine is turning a circle. The out-of-moves loss timer
    /// does not count down during that time.
    /// </summary>
    private bool rotating;
    /// <summary>
    /// Latches on the first outcome found, so later win or loss signals in the same level are
    /// ignored.
    /// </summary>
    private bool gameOver;
    /// <summary>
    /// One-frame trigger. Update sets it and then clears it when it starts the loss sequence, so
    /// that sequence starts only once.
    /// </summary>
    private bool gameLost;
    private bool gameWon;

   	/// <summary>
   	/// Tappable circles. Update matches a tap by the collider's object name, so each one needs the
   	/// exact name RotateCircle1 to RotateCircle12.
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

   	/// <summary>
   	/// Inactive until TurnOnGravity switches it on four seconds in. Its velocity decides when the
   	/// out-of-moves loss timer may count down.
   	/// </summary>
   	public GameObject ball1;
    private Rigidbody2D bodyBall1;

    /// <summary>
    /// Slides in over three seconds in Start, turns Kinematic once gravity comes on, and turns
    /// Dynamic again last in EnableGravity.
    /// </summary>
    public GameObject start1;
    private Rigidbody2D bodyStart1;

    /// <summary>
    /// Becomes Kinematic when gravity starts and is the first body EnableGravity makes Dynamic
    /// again.
    /// </summary>
    public GameObject base1;
    private Rigidbody2D bodyBase1;

    /// <summary>
    /// The hex bodies stay Kinematic during play, so gravity and the ball do not move them.
    /// EnableGravity makes them Dynamic in timed groups so they fall.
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

  	/// <summary>
  	/// While true, Update jitters all twelve hex objects around the positions saved in
  	/// ShakeCameraOn, even while the game is paused.
  	/// </summary>
  	private bool shakeOn;

  	/// <summary>
  	/// Radius of the random jitter offset, in world units.
  	/// </summary>
  	private float shakePower;
  	/// <summary>
  	/// Saved by ShakeCameraOn. Each shaking frame restores these first and then adds the offset, so
  	/// offsets do not pile up from frame to frame.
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

  	public AudioSource click;
  	public AudioSource gameWinSound;
  	public AudioSource softSlide;
  	public AudioSource hexSet;
  	public AudioSource loseSlide;

	/// <summary>
	/// True rotates a tapped circle by -60 degrees about z, false by +60. The value is read at the
	/// moment of each tap.
	/// </summary>
	private bool rotateRight = true;
   	/// <summary>
   	/// Seconds the ball must sit still, after the last move is spent, before the level counts as
   	/// lost. It starts again whenever the ball moves, so the still time is unbroken.
   	/// </summary>
   	private float targetTime = 1f;

   	/// <summary>
   	/// Read by LoadNextSceneCoroutine only after its fade and four-second wait. The value written
   	/// last before that moment is the scene that loads.
   	/// </summary>
   	private string loadSceneString = "MainMenu";
   	/// <summary>
   	/// While true, Update skips tap handling and all win and loss checks. Rotations that are
   	/// already running still finish.
   	/// </summary>
   	private bool pauseButtonTapped;
   	/// <summary>
   	/// Makes TapForwardButton run once. Without it, a second tap would move levelSelected on by
   	/// another level and save that.
   	/// </summary>
   	private bool forwardTapped;

    /// <summary>
    /// Sets up the level. It loads saved data, starts the canvas fade-in, and turns gravity off so
    /// the pieces can slide in without falling. It starts the five-second TurnOnGravity timer,
    /// hides the overlays and caches the bodies. Then it picks the move count for the selected
    /// level and starts the slide-in of every piece. Levels 8, 9 and 10 use the same layout and
    /// timings and differ only in totalMoves. For any other level nothing slides and the move count
    /// is 0.
    /// </summary>
    private void Start ()
    {
    	// Needs a SaveLoad component on mainCamera; Load runs before anything reads
    	// DataScript.data.
    	saveLoad = mainCamera.GetComponent<SaveLoad>();
   		saveLoad.Load();
        StartCoroutine(FadeInCanvas());
        // Physics2D.gravity applies to the whole scene, so every dynamic 2D body stays put until
        // TurnOnGravity sets it again.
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
        transparentHex8.SetActive(false);
        transparentHex9.SetActive(false);
        transparentHex10.SetActive(false);
        transparentHex11.SetActive(false);
        transparentHex12.SetActive(false);			  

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
   		bodyHex8 = hex8.GetComponent<Rigidbody2D>();
   		bodyHex9 = hex9.GetComponent<Rigidbody2D>();
   		bodyHex10 = hex10.GetComponent<Rigidbody2D>();
   		bodyHex11 = hex11.GetComponent<Rigidbody2D>();
   		bodyHex12 = hex12.GetComponent<Rigidbody2D>();

   		// Pieces lower down get shorter durations, from 3 seconds for start1 down to 2 seconds for
   		// base1. They land from the bottom up, and each landing plays hexSet, so the sounds are
   		// spread out.
   		if (DataScript.data.levelSelected == 8)
   		{
   			// With 5 moves the player gets five taps; the fifth tap brings currentMoves to 0 and
   			// ends tapping.
   			totalMoves = 5;
	   		StartCoroutine( MoveOverSeconds(start1, new Vector3 (0, 12.35f, 0), 3) );

	   		StartCoroutine( MoveOverSeconds(rotateCircle1, new Vector3 (0, 9.16f, -1), 2.8f) );

	   		StartCoroutine( MoveOverSeconds(rotateCircle2, new Vector3 (-4, 6.89f, -1), 2.7f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle3, new Vector3 (4, 6.89f, -1), 2.7f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle4, new Vector3 (-8, 4.63f, -1), 2.6f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle5, new Vector3 (0, 4.63f, -1), 2.5f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle6, new Vector3 (8, 4.63f, -1), 2.6f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle7, new Vector3 (-4, 2.27f, -1), 2.4f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle8, new Vector3 (4, 2.27f, -1), 2.4f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle9, new Vector3 (0, -0.04f, -1), 2.3f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle10, new Vector3 (-4, -2.34f, -1), 2.2f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle11, new Vector3 (4, -2.34f, -1), 2.15f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle12, new Vector3 (0, -4.69f, -1), 2.1f) );
	   		
	   		StartCoroutine( MoveOverSeconds(base1, new Vector3 (0, -8.02f, 0), 2) );
   		}

   		if (DataScript.data.levelSelected == 9)
   		{
   			// Same layout as level 8, but only 4 moves.
   			totalMoves = 4;
	   		StartCoroutine( MoveOverSeconds(start1, new Vector3 (0, 12.35f, 0), 3) );

	   		StartCoroutine( MoveOverSeconds(rotateCircle1, new Vector3 (0, 9.16f, -1), 2.8f) );

	   		StartCoroutine( MoveOverSeconds(rotateCircle2, new Vector3 (-4, 6.89f, -1), 2.7f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle3, new Vector3 (4, 6.89f, -1), 2.7f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle4, new Vector3 (-8, 4.63f, -1), 2.6f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle5, new Vector3 (0, 4.63f, -1), 2.5f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle6, new Vector3 (8, 4.63f, -1), 2.6f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle7, new Vector3 (-4, 2.27f, -1), 2.4f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle8, new Vector3 (4, 2.27f, -1), 2.4f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle9, new Vector3 (0, -0.04f, -1), 2.3f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle10, new Vector3 (-4, -2.34f, -1), 2.2f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle11, new Vector3 (4, -2.34f, -1), 2.15f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle12, new Vector3 (0, -4.69f, -1), 2.1f) );
	   		
	   		StartCoroutine( MoveOverSeconds(base1, new Vector3 (0, -8.02f, 0), 2) );
   		}

   		if (DataScript.data.levelSelected == 10)
   		{
   			// Same layout as level 8, with 6 moves.
   			totalMoves = 6;
	   		StartCoroutine( MoveOverSeconds(start1, new Vector3 (0, 12.35f, 0), 3) );

	   		StartCoroutine( MoveOverSeconds(rotateCircle1, new Vector3 (0, 9.16f, -1), 2.8f) );

	   		StartCoroutine( MoveOverSeconds(rotateCircle2, new Vector3 (-4, 6.89f, -1), 2.7f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle3, new Vector3 (4, 6.89f, -1), 2.7f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle4, new Vector3 (-8, 4.63f, -1), 2.6f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle5, new Vector3 (0, 4.63f, -1), 2.5f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle6, new Vector3 (8, 4.63f, -1), 2.6f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle7, new Vector3 (-4, 2.27f, -1), 2.4f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle8, new Vector3 (4, 2.27f, -1), 2.4f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle9, new Vector3 (0, -0.04f, -1), 2.3f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle10, new Vector3 (-4, -2.34f, -1), 2.2f) );
	   		StartCoroutine( MoveOverSeconds(rotateCircle11, new Vector3 (4, -2.34f, -1), 2.15f) );
	   		
	   		StartCoroutine( MoveOverSeconds(rotateCircle12, new Vector3 (0, -4.69f, -1), 2.1f) );
	   		
	   		StartCoroutine( MoveOverSeconds(base1, new Vector3 (0, -8.02f, 0), 2) );
   		}											  

   		// Runs after the level branches so the counter copies the chosen total; both labels match
   		// until the first tap.
   		currentMoves = totalMoves;
   		totalMovesText.text = totalMoves.ToString();
   		currentMovesText.text = currentMoves.ToString();
    }

    /// <summary>
    /// Moves an object in a straight line from where it is now to end over the given seconds, then
    /// plays hexSet. Example: with seconds 2 and 1 second elapsed, the fraction is 0.5, so the
    /// object sits halfway. Each step waits for the end of the frame.
    /// </summary>
    IEnumerator MoveOverSeconds (GameObject objectToMove, Vector3 end, float seconds)
    {
     	float elapsedTime = 0f;
	 	Vector3 startingPos = objectToMove.transform.position;
	 	while (elapsedTime < seconds)
	 	{
	        	objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
	        	elapsedTime += Time.deltaTime;
	        	yield return new WaitForEndOfFrame();
	  	}
	  	// The loop stops with a fraction just under 1, so this places the object exactly on its
	  	// target.
	  	objectToMove.transform.position = end;
	  	hexSet.Play();
	}

	/// <summary>
	/// Four seconds in, the ball appears, at the same moment the canvas starts to fade in. One
	/// second later downward gravity starts and every piece turns Kinematic, so only the ball falls
	/// while the pieces hold still and can still be turned by their transforms. Taps are accepted
	/// only after this runs.
	/// </summary>
	IEnumerator TurnOnGravity ()
	{

		yield return new WaitForSeconds(4);
		ball1.SetActive(true);
		yield return new WaitForSeconds(1);
		Physics2D.gravity = new Vector2( 0, -9.8f );
		bodyStart1.bodyType = RigidbodyType2D.Kinematic;
		bodyBase1.bodyType = RigidbodyType2D.Kinematic;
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
		// The first point at which taps can register, five seconds after Start.
		canTap = true;
	}

    /// <summary>
    /// Each frame, unless paused, it first handles a tap, then checks for a loss or win signal,
    /// then runs the out-of-moves rest timer and starts any end sequence. The hex shake runs last,
    /// paused or not.
    /// </summary>
    private void Update()
    {
    	if(!pauseButtonTapped)
    	{
			if(canTap == true)
	        {
				// Reacts only in the frame the press begins, so a held press counts as one tap.
				if (Input.GetMouseButtonDown (0)) 
				{
					// Casts through the tapped screen point with the MainCamera-tagged camera and
					// takes the first 2D collider along the ray. A miss leaves collider null,
					// which every name check below tests for.
					Ray tapRay = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit2D tapHit = Physics2D.GetRayIntersection (tapRay, Mathf.Infinity); 
					// Each RotateCircleN branch does the same four steps: spend a move, recolor
					// the circle's child for the current level, pulse overlay N, and turn the
					// circle 60 degrees. A tap hits only one collider, so at most one branch runs.
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle1") 
					{
						// The move is spent before the rotation starts. RotateCircle then closes
						// tapping until it finishes, so one rotation never overlaps another.
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							// Color channels are given as 0 to 255 and converted inside
							// ChangeHexColor. Each circle has its own color for each level, and
							// here all three levels use the same one.
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 19f, 255f, 0f));
						}													
						// Both coroutines run on the same overlay at the same time: one grows it,
						// the other fades it and hides it after about half a second.
						StartCoroutine( ScaleHexUp(transparentHex1) );
						StartCoroutine( FadeHexOut(transparentHex1) );
						if(rotateRight == true)
						{
							// A negative angle about z turns the circle clockwise in the default
							// 2D view.
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					// Same steps as RotateCircle1; only the overlay index and the per-level colors
					// differ, as in each branch that follows.
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle2") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 209f, 255f, 0f));
						}												
						StartCoroutine( ScaleHexUp(transparentHex2) );
						StartCoroutine( FadeHexOut(transparentHex2) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle3") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 123f, 255f, 255f));
						}												
						StartCoroutine( ScaleHexUp(transparentHex3) );
						StartCoroutine( FadeHexOut(transparentHex3) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle4") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 255f, 206f, 00f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 209f, 255f, 0f));
						}													
						StartCoroutine( ScaleHexUp(transparentHex4) );
						StartCoroutine( FadeHexOut(transparentHex4) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle5") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 236f, 162f, 255f));
						}	
						StartCoroutine( ScaleHexUp(transparentHex5) );
						StartCoroutine( FadeHexOut(transparentHex5) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 		
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle6") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 255f, 206f, 00f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 255f, 206f, 00f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 19f, 255f, 0f));
						}	
						StartCoroutine( ScaleHexUp(transparentHex6) );
						StartCoroutine( FadeHexOut(transparentHex6) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle7") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 255f, 206f, 00f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 209f, 255f, 0f));
						}															
						StartCoroutine( ScaleHexUp(transparentHex7) );
						StartCoroutine( FadeHexOut(transparentHex7) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle8") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 123f, 255f, 255f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 255f, 206f, 00f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 255f, 206f, 00f));
						}													
						StartCoroutine( ScaleHexUp(transparentHex8) );
						StartCoroutine( FadeHexOut(transparentHex8) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle9") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 84f, 45f, 45f));
						}													
						StartCoroutine( ScaleHexUp(transparentHex9) );
						StartCoroutine( FadeHexOut(transparentHex9) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle10") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 209f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 19f, 255f, 0f));
						}											
						StartCoroutine( ScaleHexUp(transparentHex10) );
						StartCoroutine( FadeHexOut(transparentHex10) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle11") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 236f, 162f, 255f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 255f, 206f, 00f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 19f, 255f, 0f));
						}									
						StartCoroutine( ScaleHexUp(transparentHex11) );
						StartCoroutine( FadeHexOut(transparentHex11) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 
					if (tapHit.collider != null && tapHit.collider.name == "RotateCircle12") 
					{
						currentMoves--;
						currentMovesText.text = currentMoves.ToString();
						if (DataScript.data.levelSelected == 8)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 255f, 206f, 00f));
						}
						if (DataScript.data.levelSelected == 9)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 19f, 255f, 0f));
						}
						if (DataScript.data.levelSelected == 10)
						{
							StartCoroutine(ChangeHexColor(tapHit.transform.gameObject, 255f, 206f, 00f));
						}													
						StartCoroutine( ScaleHexUp(transparentHex12) );
						StartCoroutine( FadeHexOut(transparentHex12) );
						if(rotateRight == true)
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * -60.0f, 1) );
						}
						else
						{
							StartCoroutine( RotateCircle(tapHit.transform.gameObject, new Vector3(0f,0f,1f) * 60.0f, 1) );
						}
					} 									
				}
			}
	         	// Checked every unpaused frame, even while taps are closed. Loss is checked before
	         	// win, so if both flags turn true in the same frame, the level ends as a loss.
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
		        // With no moves left, tapping stops. The loss waits for the ball to come to rest,
		        // so a ball still rolling toward the goal can still win.
		        if(currentMoves == 0)
		        {
		        	canTap = false;
		        	// The timer counts down only while the ball is at rest and no rotation is
		        	// running. Example at 60 frames per second: about 60 frames in a row at rest
		        	// use up the one second.
		        	if (Mathf.Approximately(bodyBall1.velocity.magnitude, 0) && !rotating) 
		        	{
		        		targetTime -= Time.deltaTime;
					   	// A win the hit manager has already reported stops the timer from turning
					   	// into a loss.
					   	if(targetTime <= 0f && gameOver == false && hm.ball1Win == false)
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
	 			// Clearing the trigger in the same frame makes the pieces collapse and the reload
	 			// start only once.
	 			if(gameLost == true)
	         	{
			  		gameLost = false;
			  		canTap = false;
					StartCoroutine( EnableGravity() );
					StartCoroutine( FadeLose() );
		        }
		        // The win sequence starts once: the win sound, unlocking and saving, then the
		        // shake, the message and the button fades.
		        if(gameWon == true)
		        {
			  		gameWon = false;
			  		canTap = false;
			  		gameWinSound.Play();
			  		//Unlock Next Levels
						if(DataScript.data.levelSelected == 8)
						{
							DataScript.data.level9Unlocked = true;
						}
						if(DataScript.data.levelSelected == 9)
						{
							DataScript.data.level10Unlocked = true;
						}
						if(DataScript.data.levelSelected == 10)
						{
							DataScript.data.level11Unlocked = true;
						}
						// Saves right after the unlock flag is set, so the next level stays
						// unlocked even if the player quits now.
						saveLoad.Save();
					// The shake lasts three seconds, FadeWin brings in the message and then the
					// forward button, and FadeButtonOut hides the direction button.
					StartCoroutine( TurnShakeOn() );
					StartCoroutine( FadeWin() );
					StartCoroutine( FadeButtonOut() );
		        }
        }
        // Runs outside the pause check, so shaking continues while paused.
        if(shakeOn == true)
        {
        	// Puts each hex back at its saved position before adding the new offset, so each
        	// frame's position is saved position plus one offset.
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
        	// A random point within a circle of radius shakePower, shared by all twelve hexes so
        	// they move as one. With power 0.1, each hex moves at most 0.1 units from its saved
        	// spot.
        	Vector2 pos = Random.insideUnitCircle * shakePower;
        	hex1.transform.position = new Vector3(hex1.transform.position.x + pos.x, hex1.transform.position.y + pos.y, hex1.transform.position.z);
        	hex2.transform.position = new Vector3(hex2.transform.position.x + pos.x, hex2.transform.position.y + pos.y, hex2.transform.position.z);
        	hex3.transform.position = new Vector3(hex3.transform.position.x + pos.x, hex3.transform.position.y + pos.y, hex3.transform.position.z);
        	hex4.transform.position = new Vector3(hex4.transform.position.x + pos.x, hex4.transform.position.y + pos.y, hex4.transform.position.z);
        	hex5.transform.position = new Vector3(hex5.transform.position.x + pos.x, hex5.transform.position.y + pos.y, hex5.transform.position.z);
        	hex6.transform.position = new Vector3(hex6.transform.position.x + pos.x, hex6.transform.position.y + pos.y, hex6.transform.position.z);
        	hex7.transform.position = new Vector3(hex7.transform.position.x + pos.x, hex7.transform.position.y + pos.y, hex7.transform.position.z);
        	hex8.transform.position = new Vector3(hex8.transform.position.x + pos.x, hex8.transform.position.y + pos.y, hex8.transform.position.z);
        	hex9.transform.position = new Vector3(hex9.transform.position.x + pos.x, hex9.transform.position.y + pos.y, hex9.transform.position.z);
        	hex10.transform.position = new Vector3(hex10.transform.position.x + pos.x, hex10.transform.position.y + pos.y, hex10.transform.position.z);
        	hex11.transform.position = new Vector3(hex11.transform.position.x + pos.x, hex11.transform.position.y + pos.y, hex11.transform.position.z);
        	hex12.transform.position = new Vector3(hex12.transform.position.x + pos.x, hex12.transform.position.y + pos.y, hex12.transform.position.z);
        }
	}
	/// <summary>
	/// Saves the current position of every hex and then turns shaking on at the given strength; the
	/// camera is not moved. The positions are saved before the flag is set, so the first shaking
	/// frame already has them.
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
	/// Clears the flag first so Update stops adding offsets, then puts every hex back at its saved
	/// position.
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
	/// Shakes the hexes at strength 0.1 for three seconds, then puts them back.
	/// </summary>
	IEnumerator TurnShakeOn()
	{
		ShakeCameraOn(.1f);
		yield return new WaitForSeconds(3);
		ShakeCameraOff();
	}



	 /// <summary>
	 /// Turns one circle by byAngles over inTime seconds, with tapping closed and rotating set for
	 /// the whole turn. t goes up by deltaTime divided by inTime each frame. Example: inTime 1 at
	 /// 60 frames per second gives about 60 steps. Quaternion.Lerp takes the shortest way, and 60
	 /// degrees is under 180, so the turn follows the sign of the angle.
	 /// </summary>
	 IEnumerator RotateCircle(GameObject rotateHex, Vector3 byAngles, float inTime)
	{
		softSlide.Play();
	  	canTap = false;
	  	rotating = true;
	  	var fromAngle = rotateHex.transform.rotation;
	  	// Example: a circle at z 300 turned by -60 gets a target of z 240.
	  	var toAngle = Quaternion.Euler(rotateHex.transform.eulerAngles + byAngles);
	  	for(var t = 0f; t < 1; t += Time.deltaTime/inTime) 
	  	{
	   		rotateHex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
	   		yield return null;
	  	}
	  	rotateHex.transform.rotation = toAngle;
		// Tapping comes back only while the game runs and moves remain.
		canTap = !gameOver && currentMoves > 0;
		// Cleared only after the final rotation is set, so the rest timer in Update cannot count
		// down during any part of the turn.
		rotating = false;
	}

	/// <summary>
	/// Recolors the first child of the tapped object, which must have a SpriteRenderer. It flashes
	/// the child white for 0.25 seconds, then sets the given color with each 0 to 255 channel
	/// divided by 255. Example: 255 becomes 1 and 0 stays 0.
	/// </summary>
	IEnumerator ChangeHexColor(GameObject colorHex, float r, float g, float b)
	{
	  	GameObject playPieceChild = colorHex.transform.GetChild(0).gameObject;
	  	sprite = playPieceChild.GetComponent<SpriteRenderer>();
	  	sprite.color = new Color(1f, 1f, 1f);
	  	yield return new WaitForSeconds(0.25f);
	  	sprite.color = new Color(r / 255, g / 255, b / 255);	  
	}

	/// <summary>
	/// Flips the rotation direction used by later taps and shows the matching sprite on the button.
	/// A rotation already running keeps its direction.
	/// </summary>
	public void ChangeRotateDirection()
	{
		click.Play();
		if(rotateRight == true)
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
	/// Each call switches pause on or off and fades the quit and replay buttons in or out to match.
	/// While paused, Update ignores taps and outcome flags.
	/// </summary>
	public void TapPauseButton()
	{
		click.Play();
		if(pauseButtonTapped == false)
		{
			pauseButtonTapped = true;
			StartCoroutine( FadeQuitReplayButtonIn() );
		}
		else
		{
			pauseButtonTapped = false;
			StartCoroutine( FadeQuitReplayButtonOut() );
		}
	}

	/// <summary>
	/// Drops the pieces, sets the main menu as the target, and loads it after the canvas fades and
	/// four more seconds pass.
	/// </summary>
	public void TapQuitButton()
	{
		click.Play();
		StartCoroutine( EnableGravity() );
   		loadSceneString = "MainMenu";
		StartCoroutine( LoadNextSceneCoroutine() );
	}

	/// <summary>
	/// Reloads the current level's scene after the same collapse and fade. For a level other than
	/// 8, 9 or 10, the scene stored earlier in loadSceneString loads instead.
	/// </summary>
	public void TapReplayButton()
	{
		click.Play();
		StartCoroutine( EnableGravity() );
   		if (DataScript.data.levelSelected == 8)
   		{
   			loadSceneString = "GameScene8";
   		}
   		if (DataScript.data.levelSelected == 9)
   		{
   			loadSceneString = "GameScene9";
   		}
   		if (DataScript.data.levelSelected == 10)
   		{
   			loadSceneString = "GameScene10";
   		}
		StartCoroutine( LoadNextSceneCoroutine() );
	}

	/// <summary>
	/// Moves on to the next level once. The checks run from 10 down to 8, so a level changed by one
	/// branch is not matched again by a later one. Example: from 8, the checks for 10 and 9 fail
	/// and the one for 8 sets 9. In the opposite order, 8 would go to 9, then 10, then 11.
	/// </summary>
	public void TapForwardButton()
	{
		if (forwardTapped)
		{
			return;
		}
		forwardTapped = true;
		click.Play();
		StartCoroutine( EnableGravity() );
   		if (DataScript.data.levelSelected == 10)
   		{
   			loadSceneString = "GameScene11";
   			DataScript.data.levelSelected = 11;
   		}
 		if (DataScript.data.levelSelected == 9)
   		{
   			loadSceneString = "GameScene10";
   			DataScript.data.levelSelected = 10;
   		}
   		if (DataScript.data.levelSelected == 8)
   		{
   			loadSceneString = "GameScene9";
   			DataScript.data.levelSelected = 9;
   		}
		// Saves the new levelSelected so the next scene and later sessions read it.
		saveLoad.Save();
	   	StartCoroutine( LoadNextSceneCoroutine() );
	}

	/// <summary>
	/// Grows an overlay from its current scale to 5 by 5. Time runs at four times real speed
	/// against a limit of 2, so the growth takes about 0.5 seconds. It holds 0.25 seconds, then
	/// shrinks back to 0.25 ready for the next pulse. The do-while always takes at least one step.
	/// </summary>
	IEnumerator ScaleHexUp(GameObject transparentHex)
	{
		Vector3 originalScale = transparentHex.transform.localScale;
		Vector3 destinationScale = new Vector3(5, 5, 1);

		float currentTime = 0.0f;

		do
		{
			transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
			currentTime += Time.deltaTime * 4;
			yield return null;
		}while(currentTime <= 2);
		transparentHex.transform.localScale = destinationScale;
		yield return new WaitForSeconds(0.25f);
		transparentHex.transform.localScale = new Vector3(0.25f, 0.25f, 1);
	}

	/// <summary>
	/// Shows the overlay at full alpha and lowers alpha by 2 per second, so it fades out in about
	/// 0.5 seconds. It then sets alpha back to 1 before hiding the overlay, so the next pulse
	/// starts fully visible.
	/// </summary>
	IEnumerator FadeHexOut(GameObject transparentHex)
	{
		transparentHex.SetActive(true);
		transparentSprite = transparentHex.GetComponent<SpriteRenderer>();
		Color color = transparentSprite.material.color;
		color.a = 1;
		transparentSprite.material.color = color;
		// The last step can push alpha below zero, which ends the loop; alpha is set back to 1
		// right after.
		while (color.a > 0.0f)
		{
			color.a -= 2.0f * Time.deltaTime;
			transparentSprite.material.color = color;
			yield return null;
		}
		color.a = 1;
		transparentSprite.material.color = color;
		transparentHex.SetActive(false);
	}

	/// <summary>
	/// Timeline from the win: at 2 seconds the message fades in over 2 seconds; at 4 seconds the
	/// pause button fades out and the forward button fades in; at 6 seconds the pause button is
	/// switched off. Alpha starts at 0.01 so each fade-in begins almost invisible.
	/// </summary>
	IEnumerator FadeWin()
	{

		yield return new WaitForSeconds(2);
		greatJobObject.SetActive(true);
		greatJobText.canvasRenderer.SetAlpha(0.01f);
		greatJobText.CrossFadeAlpha(1, 2, false);
		yield return new WaitForSeconds(2);
		pauseButtonImage.CrossFadeAlpha(0, 1, false);
		forwardButton.SetActive(true);
		forwardButtonImage.canvasRenderer.SetAlpha(0.01f);
		forwardButtonImage.CrossFadeAlpha(1, 1, false);
		yield return new WaitForSeconds(2);
		pauseButton.SetActive(false);
	}
	/// <summary>
	/// The direction button fades at once. The retry message appears after 3 seconds, and after 2
	/// more the canvas fades at 5 per second, about 0.2 seconds. Then the same level's scene
	/// reloads. For other levels the previous loadSceneString is used.
	/// </summary>
	IEnumerator FadeLose()
	{
		rotateDirectionButtonImage.CrossFadeAlpha(0, 1, false);
		yield return new WaitForSeconds(3);
		tryAgainObject.SetActive(true);
		tryAgainText.canvasRenderer.SetAlpha(0.01f);
		tryAgainText.CrossFadeAlpha(1, 2, false);
		yield return new WaitForSeconds(2);
		while (canvasGroup.alpha > 0f)
		{
			canvasGroup.alpha -= (Time.deltaTime * 5);
			yield return null;
		}
	   	if (DataScript.data.levelSelected == 10)
   		{
   			loadSceneString = "GameScene10";
   		}
   		if (DataScript.data.levelSelected == 9)
   		{
   			loadSceneString = "GameScene9";
   		}
   		if (DataScript.data.levelSelected == 8)
   		{
   			loadSceneString = "GameScene8";
   		}
			   	SceneManager.LoadScene(loadSceneString);
	}

	/// <summary>
	/// Fades the direction button out over two seconds, starting half a second after the win.
	/// </summary>
	IEnumerator FadeButtonOut()
	{
		yield return new WaitForSeconds(0.5f);
		rotateDirectionButtonImage.CrossFadeAlpha(0, 2, false);
	}

	/// <summary>
	/// Each button is switched on before its fade starts, or the fade would not show. Replay
	/// follows quit by 0.25 seconds.
	/// </summary>
	IEnumerator FadeQuitReplayButtonIn ()
	{
		quitButton.SetActive(true);
		quitButtonImage.canvasRenderer.SetAlpha(0.01f);
		quitButtonImage.CrossFadeAlpha(1, .5f, false);
		yield return new WaitForSeconds(0.25f);
		replayButton.SetActive(true);
		replayButtonImage.canvasRenderer.SetAlpha(0.01f);
		replayButtonImage.CrossFadeAlpha(1, .5f, false);
	}

	/// <summary>
	/// Fades out in the reverse order of the fade-in. Both buttons are switched off 0.75 seconds
	/// after the call, once both fades are done.
	/// </summary>
	IEnumerator FadeQuitReplayButtonOut()
	{
		replayButtonImage.CrossFadeAlpha(0, .5f, false);
		yield return new WaitForSeconds(0.25f);
		quitButtonImage.CrossFadeAlpha(0, .5f, false);
		yield return new WaitForSeconds(0.5f);
		replayButton.SetActive(false);
		quitButton.SetActive(false);	
	}

	/// <summary>
	/// Makes the pieces Dynamic in timed groups so gravity pulls them down one after another. First
	/// come the base and hexes 2 and 4, then hexes 5 to 12, then hex 3, then hex 1, and start1
	/// last, with 0.2 seconds between groups and 0.8 seconds in all.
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
	}

	/// <summary>
	/// Keeps the canvas hidden for four seconds, then raises alpha by 0.5 per second, so it is
	/// fully shown about six seconds after Start.
	/// </summary>
	IEnumerator FadeInCanvas()
	{
		canvasGroup.alpha = 0f;
		yield return new WaitForSeconds(4);
		while (canvasGroup.alpha < 1f)
        {
            canvasGroup.alpha += Time.deltaTime * .5f;
            yield return null;
        }
	}

	/// <summary>
	/// Fades the canvas out at 5 per second, about 0.2 seconds, then waits four seconds so the
	/// falling pieces can be seen before the scene in loadSceneString loads.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while (canvasGroup.alpha > 0f)
		{
			canvasGroup.alpha -= (Time.deltaTime * 5);
			yield return null;
		}
		yield return new WaitForSeconds(4);
		SceneManager.LoadScene(loadSceneString);
	}	
}
