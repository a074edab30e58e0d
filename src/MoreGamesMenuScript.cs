/*
 * Sets up a menu that links to other games and navigates to other menus. Start loads saved data,
 * then fades every listed image and label in. The home, level-menu and back handlers each store a
 * target scene name in loadSceneString, play the attached sound and start a coroutine. That
 * coroutine fades the whole canvas group out and then loads the stored scene. The store handlers
 * play the same sound and open an external page, without fading or leaving the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MoreGamesMenuScript : MonoBehaviour
{
	public Camera mainCamera;

	/// <summary>
	/// Found on mainCamera in Start rather than assigned in the Inspector.
	/// </summary>
	private SaveLoad saveLoad;

	public CanvasGroup canvasGroup;

	public Text titeleImage;
	public Image levelImage;
	public Image backImage;
	public Image homeImage;
	public Image anamorphImage;
	public Image meldinImage;
	public Image bTBImage;
	public Image philoStoneImage;
	public Image acceleroxImage;
	public Image froggyLogImage;
	public Image echoGlassImage;
	public Image bBMImage;
	public Text anamorphText;
	public Text meldinText;
	public Text bTBText;
	public Text philoStoneText;
	public Text acceleroxText;
	public Text froggyLogText;
	public Text echoGlassText;
	public Text bBMText;

	/// <summary>
	/// Each navigation handler overwrites this before starting the coroutine, so the initial value
	/// only matters if the coroutine were started some other way.
	/// </summary>
	private string loadSceneString = "MainMenu";
	
	// Use this for initialization
	void Start ()
	{
		// mainCamera must carry a SaveLoad component; otherwise GetComponent returns null and the
		// Load call throws a NullReferenceException.
		saveLoad = mainCamera.GetComponent<SaveLoad>();
		saveLoad.Load();

		// Each element drops to nearly transparent, then CrossFadeAlpha raises the renderer alpha
		// to 1 over 2 seconds; the false argument means scaled time is used, so the fade follows
		// Time.timeScale.
		homeImage.canvasRenderer.SetAlpha(0.01f);
		homeImage.CrossFadeAlpha (1.0f, 2.0f, false);
		levelImage.canvasRenderer.SetAlpha(0.01f);
		levelImage.CrossFadeAlpha (1.0f, 2.0f, false);
		backImage.canvasRenderer.SetAlpha(0.01f);
		backImage.CrossFadeAlpha (1.0f, 2.0f, false);

		anamorphImage.canvasRenderer.SetAlpha(0.01f);
		anamorphImage.CrossFadeAlpha (1.0f, 2.0f, false);
		meldinImage.canvasRenderer.SetAlpha(0.01f);
		meldinImage.CrossFadeAlpha (1.0f, 2.0f, false);
		bTBImage.canvasRenderer.SetAlpha(0.01f);
		bTBImage.CrossFadeAlpha (1.0f, 2.0f, false);
		philoStoneImage.canvasRenderer.SetAlpha(0.01f);
		philoStoneImage.CrossFadeAlpha (1.0f, 2.0f, false);
		acceleroxImage.canvasRenderer.SetAlpha(0.01f);
		acceleroxImage.CrossFadeAlpha (1.0f, 2.0f, false);
		froggyLogImage.canvasRenderer.SetAlpha(0.01f);
		froggyLogImage.CrossFadeAlpha (1.0f, 2.0f, false);
		echoGlassImage.canvasRenderer.SetAlpha(0.01f);
		echoGlassImage.CrossFadeAlpha (1.0f, 2.0f, false);
		bBMImage.canvasRenderer.SetAlpha(0.01f);
		bBMImage.CrossFadeAlpha (1.0f, 2.0f, false);

		anamorphText.canvasRenderer.SetAlpha(0.01f);
		anamorphText.CrossFadeAlpha (1.0f, 2.0f, false);
		meldinText.canvasRenderer.SetAlpha(0.01f);
		meldinText.CrossFadeAlpha (1.0f, 2.0f, false);
		bTBText.canvasRenderer.SetAlpha(0.01f);
		bTBText.CrossFadeAlpha (1.0f, 2.0f, false);
		philoStoneText.canvasRenderer.SetAlpha(0.01f);
		philoStoneText.CrossFadeAlpha (1.0f, 2.0f, false);
		acceleroxText.canvasRenderer.SetAlpha(0.01f);
		acceleroxText.CrossFadeAlpha (1.0f, 2.0f, false);
		froggyLogText.canvasRenderer.SetAlpha(0.01f);
		froggyLogText.CrossFadeAlpha (1.0f, 2.0f, false);
		echoGlassText.canvasRenderer.SetAlpha(0.01f);
		echoGlassText.CrossFadeAlpha (1.0f, 2.0f, false);
		bBMText.canvasRenderer.SetAlpha(0.01f);
		bBMText.CrossFadeAlpha (1.0f, 2.0f, false);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Each button handler needs an AudioSource on this same GameObject, because GetComponent looks
	/// only here.
	/// </summary>
	public void TapHomeButton()
	{
		loadSceneString = "MainMenu";
		GetComponent<AudioSource>().Play ();
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	public void TapLevelMenuButton()
	{
		loadSceneString = "LevelMenu";
		GetComponent<AudioSource>().Play ();
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	public void TapBackButton()
	{
		loadSceneString = "ExtrasMenu";
		GetComponent<AudioSource>().Play ();
		StartCoroutine (LoadNextSceneCoroutine ());
	}

	/// <summary>
	/// Store handlers leave the canvas and scene untouched; the page opens while the menu stays
	/// visible.
	/// </summary>
	public void SelectAnamorphiOS()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("http://itunes.apple.com/app/id1315469453");
	}

	public void SelectAnamorphAndroid()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.alvafen.Anamorph");
	}

	public void SelectPhiloStoneiOS()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("http://itunes.apple.com/app/id1259320600");
	}

	public void SelectPhiloStoneAndroid()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.alvafen.PhilosophersStone");
	}

	public void SelectMeldingiOS()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("http://itunes.apple.com/app/id1194660517");
	}

	public void SelectMeldingAndroid()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.alvafen.TheMelding");
	}

	public void SelectBtBiOS()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("http://itunes.apple.com/app/id1099480355");
	}

	public void SelectBtBAndroid()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.alvafen.BalanceTheBeam");
	}

	public void SelectFLiOS()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("http://itunes.apple.com/app/id985007786");
	}

	public void SelectBBiOS()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("http://itunes.apple.com/app/id986938085");
	}

	public void SelectEGiOS()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("http://itunes.apple.com/app/id806855401");
	}

	public void SelectAXiOS()
	{
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("http://itunes.apple.com/app/id880826263");
	}

	/// <summary>
	/// Navigation waits for this fade-out to finish before switching scenes, and reads
	/// loadSceneString only at the end.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		while (canvasGroup.alpha > 0.0f)
		{
			// The group fades at 5 alpha per second, so from 1 it takes about 0.2 s; at 60 fps
			// each frame removes about 0.083, about 12 frames.
			canvasGroup.alpha -= Time.deltaTime*5.0f;

			// Yielding null resumes on the next frame, so the fade advances once per rendered
			// frame.
			yield return null;
		}
		// LoadScene by name needs the scene to be listed in the build settings.
		SceneManager.LoadScene (loadSceneString);
	}
}
