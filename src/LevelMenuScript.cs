/*
 * Runs an 80-level selection screen. Start reads saved state, scrolls the button column to a band
 * around the last selected level and fades the buttons, labels and padlocks in over two seconds.
 * It also keeps the white hex overlays almost transparent and hides the padlock of each unlocked
 * level. Every frame, Update finds the 80 hex buttons by path and scales and rotates each one by
 * its height on screen. Tap handlers store the target scene in loadSceneString, play a sound and
 * start a coroutine that fades canvasGroup out before loading that scene. Level taps first check
 * the unlock flag, then set levelSelected and call Save.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every tap handler calls GetComponent&lt;AudioSource&gt;() on this object. The component must sit
/// next to an AudioSource, or the Play call in a handler throws before its coroutine starts and the
/// scene never changes.
/// </summary>
public class LevelMenuScript : MonoBehaviour 
{
	/// <summary>
	/// This camera is used once, in Start, to reach its SaveLoad component. Assigning a camera
	/// without SaveLoad leaves saveLoad null, and Start then fails at its first Load call.
	/// </summary>
	public Camera mainCamera;
	/// <summary>
	/// Cached in Start and reused by every level tap handler to call Save after levelSelected
	/// changes. The home and extras handlers never touch it.
	/// </summary>
	private SaveLoad saveLoad;
	/// <summary>
	/// Both coroutines lower this group's alpha each frame and load the next scene only once it
	/// reaches zero or less. Its starting alpha sets how long the fade-out lasts.
	/// </summary>
	public CanvasGroup canvasGroup;
	public GameObject homeButton, extrasButton;
	/// <summary>
	/// These two images and the per-level button images, labels and lock images all share the same
	/// fade-in in Start: from 0.01 alpha to 1 over two seconds.
	/// </summary>
	public Image homeImage, extrasImage;
	/// <summary>
	/// Update does not read these fields. It finds the hex buttons with GameObject.Find by the path
	/// ScrollView/LevelButtons/HexButtonN, so scene object names must follow that pattern whatever
	/// is assigned here.
	/// </summary>
	public GameObject level1Button, level2Button, level3Button, level4Button, level5Button, level6Button, level7Button, level8Button, level9Button, level10Button, level11Button, level12Button, level13Button, level14Button, level15Button, level16Button, level17Button, level18Button, level19Button, level20Button, level21Button, level22Button, level23Button, level24Button, level25Button, level26Button, level27Button, level28Button, level29Button, level30Button, level31Button, level32Button, level33Button, level34Button, level35Button, level36Button, level37Button, level38Button, level39Button, level40Button, level41Button, level42Button, level43Button, level44Button, level45Button, level46Button, level47Button, level48Button, level49Button, level50Button, level51Button, level52Button, level53Button, level54Button, level55Button, level56Button, level57Button, level58Button, level59Button, level60Button, level61Button, level62Button, level63Button, level64Button, level65Button, level66Button, level67Button, level68Button, level69Button, level70Button, level71Button, level72Button, level73Button, level74Button, level75Button, level76Button, level77Button, level78Button, level79Button, level80Button;
	/// <summary>
	/// Start fades each of these in. They are separate from whiteHexImageN, which is the overlay a
	/// level tap flashes.
	/// </summary>
	public Image level1ButtonImage, level2ButtonImage, level3ButtonImage, level4ButtonImage, level5ButtonImage, level6ButtonImage, level7ButtonImage, level8ButtonImage, level9ButtonImage, level10ButtonImage, level11ButtonImage, level12ButtonImage, level13ButtonImage, level14ButtonImage, level15ButtonImage, level16ButtonImage, level17ButtonImage, level18ButtonImage, level19ButtonImage, level20ButtonImage, level21ButtonImage, level22ButtonImage, level23ButtonImage, level24ButtonImage, level25ButtonImage, level26ButtonImage, level27ButtonImage, level28ButtonImage, level29ButtonImage, level30ButtonImage, level31ButtonImage, level32ButtonImage, level33ButtonImage, level34ButtonImage, level35ButtonImage, level36ButtonImage, level37ButtonImage, level38ButtonImage, level39ButtonImage, level40ButtonImage, level41ButtonImage, level42ButtonImage, level43ButtonImage, level44ButtonImage, level45ButtonImage, level46ButtonImage, level47ButtonImage, level48ButtonImage, level49ButtonImage, level50ButtonImage, level51ButtonImage, level52ButtonImage, level53ButtonImage, level54ButtonImage, level55ButtonImage, level56ButtonImage, level57ButtonImage, level58ButtonImage, level59ButtonImage, level60ButtonImage, level61ButtonImage, level62ButtonImage, level63ButtonImage, level64ButtonImage, level65ButtonImage, level66ButtonImage, level67ButtonImage, level68ButtonImage, level69ButtonImage, level70ButtonImage, level71ButtonImage, level72ButtonImage, level73ButtonImage, level74ButtonImage, level75ButtonImage, level76ButtonImage, level77ButtonImage, level78ButtonImage, level79ButtonImage, level80ButtonImage;
	/// <summary>
	/// Each label gets the same SetAlpha and CrossFadeAlpha pair as its button image, so a label
	/// appears in step with its hex.
	/// </summary>
	public Text level1ButtonText, level2ButtonText, level3ButtonText, level4ButtonText, level5ButtonText, level6ButtonText, level7ButtonText, level8ButtonText, level9ButtonText, level10ButtonText, level11ButtonText, level12ButtonText, level13ButtonText, level14ButtonText, level15ButtonText, level16ButtonText, level17ButtonText, level18ButtonText, level19ButtonText, level20ButtonText, level21ButtonText, level22ButtonText, level23ButtonText, level24ButtonText, level25ButtonText, level26ButtonText, level27ButtonText, level28ButtonText, level29ButtonText, level30ButtonText, level31ButtonText, level32ButtonText, level33ButtonText, level34ButtonText, level35ButtonText, level36ButtonText, level37ButtonText, level38ButtonText, level39ButtonText, level40ButtonText, level41ButtonText, level42ButtonText, level43ButtonText, level44ButtonText, level45ButtonText, level46ButtonText, level47ButtonText, level48ButtonText, level49ButtonText, level50ButtonText, level51ButtonText, level52ButtonText, level53ButtonText, level54ButtonText, level55ButtonText, level56ButtonText, level57ButtonText, level58ButtonText, level59ButtonText, level60ButtonText, level61ButtonText, level62ButtonText, level63ButtonText, level64ButtonText, level65ButtonText, level66ButtonText, level67ButtonText, level68ButtonText, level69ButtonText, level70ButtonText, level71ButtonText, level72ButtonText, level73ButtonText, level74ButtonText, level75ButtonText, level76ButtonText, level77ButtonText, level78ButtonText, level79ButtonText, level80ButtonText;
	/// <summary>
	/// Scratch reference that Update overwrites on each of its 80 loop passes. Between frames it
	/// holds the object found for i = 80.
	/// </summary>
	private GameObject levelButton;
	/// <summary>
	/// Start sets these to 0.01 alpha and never fades them in. Each stays nearly invisible until
	/// TapLevelNButton passes whiteHexImageN to LoadLevelSceneCoroutine, which flashes it to full
	/// alpha and back.
	/// </summary>
	public Image whiteHexImage1, whiteHexImage2, whiteHexImage3, whiteHexImage4, whiteHexImage5, whiteHexImage6, whiteHexImage7, whiteHexImage8, whiteHexImage9, whiteHexImage10, whiteHexImage11, whiteHexImage12, whiteHexImage13, whiteHexImage14, whiteHexImage15, whiteHexImage16, whiteHexImage17, whiteHexImage18, whiteHexImage19, whiteHexImage20, whiteHexImage21, whiteHexImage22, whiteHexImage23, whiteHexImage24, whiteHexImage25, whiteHexImage26, whiteHexImage27, whiteHexImage28, whiteHexImage29, whiteHexImage30, whiteHexImage31, whiteHexImage32, whiteHexImage33, whiteHexImage34, whiteHexImage35, whiteHexImage36, whiteHexImage37, whiteHexImage38, whiteHexImage39, whiteHexImage40, whiteHexImage41, whiteHexImage42, whiteHexImage43, whiteHexImage44, whiteHexImage45, whiteHexImage46, whiteHexImage47, whiteHexImage48, whiteHexImage49, whiteHexImage50, whiteHexImage51, whiteHexImage52, whiteHexImage53, whiteHexImage54, whiteHexImage55, whiteHexImage56, whiteHexImage57, whiteHexImage58, whiteHexImage59, whiteHexImage60, whiteHexImage61, whiteHexImage62, whiteHexImage63, whiteHexImage64, whiteHexImage65, whiteHexImage66, whiteHexImage67, whiteHexImage68, whiteHexImage69, whiteHexImage70, whiteHexImage71, whiteHexImage72, whiteHexImage73, whiteHexImage74, whiteHexImage75, whiteHexImage76, whiteHexImage77, whiteHexImage78, whiteHexImage79, whiteHexImage80;
	/// <summary>
	/// Numbering starts at 2 because level 1 has no lock object. This matches TapLevel1Button, the
	/// only level handler without an unlock check. Start deactivates lockN when
	/// DataScript.data.levelNUnlocked is true.
	/// </summary>
	public GameObject lock2, lock3, lock4, lock5, lock6, lock7, lock8, lock9, lock10, lock11, lock12, lock13, lock14, lock15, lock16, lock17, lock18, lock19, lock20, lock21, lock22, lock23, lock24, lock25, lock26, lock27, lock28, lock29, lock30, lock31, lock32, lock33, lock34, lock35, lock36, lock37, lock38, lock39, lock40, lock41, lock42, lock43, lock44, lock45, lock46, lock47, lock48, lock49, lock50, lock51, lock52, lock53, lock54, lock55, lock56, lock57, lock58, lock59, lock60, lock61, lock62, lock63, lock64, lock65, lock66, lock67, lock68, lock69, lock70, lock71, lock72, lock73, lock74, lock75, lock76, lock77, lock78, lock79, lock80;
	/// <summary>
	/// Start fades these in whether or not their lock objects are then deactivated. A deactivated
	/// lock does not render, so for unlocked levels the fade has no visible effect.
	/// </summary>
	public Image lock2Image, lock3Image, lock4Image, lock5Image, lock6Image, lock7Image, lock8Image, lock9Image, lock10Image, lock11Image, lock12Image, lock13Image, lock14Image, lock15Image, lock16Image, lock17Image, lock18Image, lock19Image, lock20Image, lock21Image, lock22Image, lock23Image, lock24Image, lock25Image, lock26Image, lock27Image, lock28Image, lock29Image, lock30Image, lock31Image, lock32Image, lock33Image, lock34Image, lock35Image, lock36Image, lock37Image, lock38Image, lock39Image, lock40Image, lock41Image, lock42Image, lock43Image, lock44Image, lock45Image, lock46Image, lock47Image, lock48Image, lock49Image, lock50Image, lock51Image, lock52Image, lock53Image, lock54Image, lock55Image, lock56Image, lock57Image, lock58Image, lock59Image, lock60Image, lock61Image, lock62Image, lock63Image, lock64Image, lock65Image, lock66Image, lock67Image, lock68Image, lock69Image, lock70Image, lock71Image, lock72Image, lock73Image, lock74Image, lock75Image, lock76Image, lock77Image, lock78Image, lock79Image, lock80Image;
	/// <summary>
	/// Parent of the hex buttons. Start moves it vertically to one of ten fixed y positions chosen
	/// from DataScript.data.levelSelected.
	/// </summary>
	public GameObject levelButtons;
	/// <summary>
	/// Holds the scene to load. Each tap handler writes it before starting a coroutine, and the
	/// coroutine reads it only on its last line. If several taps land during one fade, the last
	/// assignment decides the scene.
	/// </summary>
	private string loadSceneString = "MainMenu";

	// Use this for initialization
	void Start () 
	{
		// GetComponent returns null when the camera has no SaveLoad. The Load call on the next
		// line would then throw and the rest of Start, including all fades and lock hiding, would
		// not run.
		saveLoad = mainCamera.GetComponent<SaveLoad> ();
		// Load is called before any read of DataScript.data, so the band checks and unlock flags
		// below see the state as it stands after loading.
		saveLoad.Load();

		// The ten ifs are independent, but their half-open ranges do not overlap, so at most one
		// sets the position. For example, levelSelected 12 fails this test, passes 5 to 15, and
		// puts levelButtons at y = -4225.
		if((DataScript.data.levelSelected >= 0) && (DataScript.data.levelSelected < 5))
		{
			// This band also covers 0. A levelSelected of 0 therefore puts the column at the same
			// y as levels 1 to 4.
			levelButtons.transform.localPosition = new Vector3(0,-5343,0);
		}
		// Bands from here on are ten levels wide: 5 to 14, 15 to 24, and so on, each tested as
		// greater than or equal to the lower bound and below the upper.
		if((DataScript.data.levelSelected >= 5) && (DataScript.data.levelSelected < 15))
		{
			levelButtons.transform.localPosition = new Vector3(0,-4225,0);
		}
		// Example: levelSelected 20 lands here, since 20 >= 15 and 20 < 25, giving y = -3065.
		if((DataScript.data.levelSelected >= 15) && (DataScript.data.levelSelected < 25))
		{
			levelButtons.transform.localPosition = new Vector3(0,-3065,0);
		}
		if((DataScript.data.levelSelected >= 25) && (DataScript.data.levelSelected < 35))
		{
			// The y values rise from band to band. A higher levelSelected moves the column up by a
			// larger amount.
			levelButtons.transform.localPosition = new Vector3(0,-1820,0);
		}
		if((DataScript.data.levelSelected >= 35) && (DataScript.data.levelSelected < 45))
		{
			levelButtons.transform.localPosition = new Vector3(0,-665,0);
		}
		if((DataScript.data.levelSelected >= 45) && (DataScript.data.levelSelected < 55))
		{
			// The first band with a positive y. Levels 45 to 54 set y = 500.
			levelButtons.transform.localPosition = new Vector3(0,500,0);
		}
		if((DataScript.data.levelSelected >= 55) && (DataScript.data.levelSelected < 65))
		{
			levelButtons.transform.localPosition = new Vector3(0,1580,0);
		}
		if((DataScript.data.levelSelected >= 65) && (DataScript.data.levelSelected < 75))
		{
			levelButtons.transform.localPosition = new Vector3(0,2913,0);
		}
		// Levels 75 to 84 share y = 4085.
		if((DataScript.data.levelSelected >= 75) && (DataScript.data.levelSelected < 85))
		{
			levelButtons.transform.localPosition = new Vector3(0,4085,0);
		}
		// The last band spans 85 to 104. A levelSelected below 0 or at 105 and above matches no
		// branch, and levelButtons keeps the localPosition it had in the scene.
		if((DataScript.data.levelSelected >=85) && (DataScript.data.levelSelected < 105))
		{
			levelButtons.transform.localPosition = new Vector3(0,5338,0);
		}

		// Only SetAlpha is called, with no CrossFadeAlpha, so every white hex overlay stays at
		// 0.01 alpha while the menu is shown. SetAlpha changes the CanvasRenderer alpha, which
		// multiplies with the Image color's own alpha.
		whiteHexImage1.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage2.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage3.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage4.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage5.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage6.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage7.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage8.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage9.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage10.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage11.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage12.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage13.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage14.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage15.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage16.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage17.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage18.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage19.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage20.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage21.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage22.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage23.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage24.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage25.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage26.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage27.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage28.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage29.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage30.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage31.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage32.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage33.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage34.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage35.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage36.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage37.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage38.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage39.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage40.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage41.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage42.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage43.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage44.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage45.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage46.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage47.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage48.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage49.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage50.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage51.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage52.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage53.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage54.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage55.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage56.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage57.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage58.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage59.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage60.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage61.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage62.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage63.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage64.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage65.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage66.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage67.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage68.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage69.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage70.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage71.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage72.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage73.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage74.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage75.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage76.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage77.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage78.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage79.canvasRenderer.SetAlpha(0.01f);
		whiteHexImage80.canvasRenderer.SetAlpha(0.01f);

		// CrossFadeAlpha tweens from the renderer's current alpha. SetAlpha must therefore come
		// first to give the fade its low start. Without it the image would start at its existing
		// alpha, normally 1, and no fade would be seen.
		homeImage.canvasRenderer.SetAlpha(0.01f);
		// Arguments are target alpha 1, duration 2 seconds and ignoreTimeScale false. The fade
		// runs on scaled time, so it would stall while Time.timeScale is 0.
		homeImage.CrossFadeAlpha(1, 2, false);
		extrasImage.canvasRenderer.SetAlpha(0.01f);
		extrasImage.CrossFadeAlpha(1, 2, false);

		// Level button images fade with the same pair of calls as the home and extras images. All
		// of them reach full alpha together about two seconds after Start.
		level1ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level1ButtonImage.CrossFadeAlpha(1, 2, false);

		level2ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level2ButtonImage.CrossFadeAlpha(1, 2, false);

		level3ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level3ButtonImage.CrossFadeAlpha(1, 2, false);

		level4ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level4ButtonImage.CrossFadeAlpha(1, 2, false);

		level5ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level5ButtonImage.CrossFadeAlpha(1, 2, false);

		level6ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level6ButtonImage.CrossFadeAlpha(1, 2, false);

		level7ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level7ButtonImage.CrossFadeAlpha(1, 2, false);

		level8ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level8ButtonImage.CrossFadeAlpha(1, 2, false);

		level9ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level9ButtonImage.CrossFadeAlpha(1, 2, false);

		// Every level button gets the identical 0.01 to 1 fade over 2 seconds. Changing the
		// duration for one entry would make that hex appear out of step with the rest.
		level10ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level10ButtonImage.CrossFadeAlpha(1, 2, false);

		level11ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level11ButtonImage.CrossFadeAlpha(1, 2, false);

		level12ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level12ButtonImage.CrossFadeAlpha(1, 2, false);

		level13ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level13ButtonImage.CrossFadeAlpha(1, 2, false);

		level14ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level14ButtonImage.CrossFadeAlpha(1, 2, false);

		level15ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level15ButtonImage.CrossFadeAlpha(1, 2, false);

		level16ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level16ButtonImage.CrossFadeAlpha(1, 2, false);

		level17ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level17ButtonImage.CrossFadeAlpha(1, 2, false);

		level18ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level18ButtonImage.CrossFadeAlpha(1, 2, false);

		level19ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level19ButtonImage.CrossFadeAlpha(1, 2, false);

		level20ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level20ButtonImage.CrossFadeAlpha(1, 2, false);

		level21ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level21ButtonImage.CrossFadeAlpha(1, 2, false);

		level22ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level22ButtonImage.CrossFadeAlpha(1, 2, false);

		level23ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level23ButtonImage.CrossFadeAlpha(1, 2, false);

		level24ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level24ButtonImage.CrossFadeAlpha(1, 2, false);

		level25ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level25ButtonImage.CrossFadeAlpha(1, 2, false);

		level26ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level26ButtonImage.CrossFadeAlpha(1, 2, false);

		level27ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level27ButtonImage.CrossFadeAlpha(1, 2, false);

		level28ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level28ButtonImage.CrossFadeAlpha(1, 2, false);

		level29ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level29ButtonImage.CrossFadeAlpha(1, 2, false);

		level30ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level30ButtonImage.CrossFadeAlpha(1, 2, false);

		level31ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level31ButtonImage.CrossFadeAlpha(1, 2, false);

		level32ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level32ButtonImage.CrossFadeAlpha(1, 2, false);

		level33ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level33ButtonImage.CrossFadeAlpha(1, 2, false);

		level34ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level34ButtonImage.CrossFadeAlpha(1, 2, false);

		level35ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level35ButtonImage.CrossFadeAlpha(1, 2, false);

		level36ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level36ButtonImage.CrossFadeAlpha(1, 2, false);

		level37ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level37ButtonImage.CrossFadeAlpha(1, 2, false);

		level38ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level38ButtonImage.CrossFadeAlpha(1, 2, false);

		level39ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level39ButtonImage.CrossFadeAlpha(1, 2, false);

		level40ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level40ButtonImage.CrossFadeAlpha(1, 2, false);

		level41ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level41ButtonImage.CrossFadeAlpha(1, 2, false);

		level42ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level42ButtonImage.CrossFadeAlpha(1, 2, false);

		level43ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level43ButtonImage.CrossFadeAlpha(1, 2, false);

		level44ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level44ButtonImage.CrossFadeAlpha(1, 2, false);

		level45ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level45ButtonImage.CrossFadeAlpha(1, 2, false);

		level46ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level46ButtonImage.CrossFadeAlpha(1, 2, false);

		level47ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level47ButtonImage.CrossFadeAlpha(1, 2, false);

		level48ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level48ButtonImage.CrossFadeAlpha(1, 2, false);

		level49ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level49ButtonImage.CrossFadeAlpha(1, 2, false);

		level50ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level50ButtonImage.CrossFadeAlpha(1, 2, false);

		level51ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level51ButtonImage.CrossFadeAlpha(1, 2, false);

		level52ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level52ButtonImage.CrossFadeAlpha(1, 2, false);

		level53ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level53ButtonImage.CrossFadeAlpha(1, 2, false);

		level54ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level54ButtonImage.CrossFadeAlpha(1, 2, false);

		level55ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level55ButtonImage.CrossFadeAlpha(1, 2, false);

		level56ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level56ButtonImage.CrossFadeAlpha(1, 2, false);

		level57ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level57ButtonImage.CrossFadeAlpha(1, 2, false);

		level58ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level58ButtonImage.CrossFadeAlpha(1, 2, false);

		level59ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level59ButtonImage.CrossFadeAlpha(1, 2, false);

		level60ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level60ButtonImage.CrossFadeAlpha(1, 2, false);

		level61ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level61ButtonImage.CrossFadeAlpha(1, 2, false);

		level62ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level62ButtonImage.CrossFadeAlpha(1, 2, false);

		level63ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level63ButtonImage.CrossFadeAlpha(1, 2, false);

		level64ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level64ButtonImage.CrossFadeAlpha(1, 2, false);

		level65ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level65ButtonImage.CrossFadeAlpha(1, 2, false);

		level66ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level66ButtonImage.CrossFadeAlpha(1, 2, false);

		level67ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level67ButtonImage.CrossFadeAlpha(1, 2, false);

		level68ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level68ButtonImage.CrossFadeAlpha(1, 2, false);

		level69ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level69ButtonImage.CrossFadeAlpha(1, 2, false);

		level70ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level70ButtonImage.CrossFadeAlpha(1, 2, false);

		level71ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level71ButtonImage.CrossFadeAlpha(1, 2, false);

		level72ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level72ButtonImage.CrossFadeAlpha(1, 2, false);

		level73ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level73ButtonImage.CrossFadeAlpha(1, 2, false);

		level74ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level74ButtonImage.CrossFadeAlpha(1, 2, false);

		level75ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level75ButtonImage.CrossFadeAlpha(1, 2, false);

		level76ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level76ButtonImage.CrossFadeAlpha(1, 2, false);

		level77ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level77ButtonImage.CrossFadeAlpha(1, 2, false);

		level78ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level78ButtonImage.CrossFadeAlpha(1, 2, false);

		level79ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level79ButtonImage.CrossFadeAlpha(1, 2, false);

		level80ButtonImage.canvasRenderer.SetAlpha(0.01f);
		level80ButtonImage.CrossFadeAlpha(1, 2, false);

		// Labels use the same start value and duration as the button images, so text and hex
		// become visible at the same rate.
		level1ButtonText.canvasRenderer.SetAlpha(0.01f);
		level1ButtonText.CrossFadeAlpha(1, 2, false);

		level2ButtonText.canvasRenderer.SetAlpha(0.01f);
		level2ButtonText.CrossFadeAlpha(1, 2, false);

		level3ButtonText.canvasRenderer.SetAlpha(0.01f);
		level3ButtonText.CrossFadeAlpha(1, 2, false);

		level4ButtonText.canvasRenderer.SetAlpha(0.01f);
		level4ButtonText.CrossFadeAlpha(1, 2, false);

		level5ButtonText.canvasRenderer.SetAlpha(0.01f);
		level5ButtonText.CrossFadeAlpha(1, 2, false);

		level6ButtonText.canvasRenderer.SetAlpha(0.01f);
		level6ButtonText.CrossFadeAlpha(1, 2, false);

		level7ButtonText.canvasRenderer.SetAlpha(0.01f);
		level7ButtonText.CrossFadeAlpha(1, 2, false);

		level8ButtonText.canvasRenderer.SetAlpha(0.01f);
		level8ButtonText.CrossFadeAlpha(1, 2, false);

		level9ButtonText.canvasRenderer.SetAlpha(0.01f);
		level9ButtonText.CrossFadeAlpha(1, 2, false);

		level10ButtonText.canvasRenderer.SetAlpha(0.01f);
		level10ButtonText.CrossFadeAlpha(1, 2, false);

		level11ButtonText.canvasRenderer.SetAlpha(0.01f);
		level11ButtonText.CrossFadeAlpha(1, 2, false);

		level12ButtonText.canvasRenderer.SetAlpha(0.01f);
		level12ButtonText.CrossFadeAlpha(1, 2, false);

		level13ButtonText.canvasRenderer.SetAlpha(0.01f);
		level13ButtonText.CrossFadeAlpha(1, 2, false);

		level14ButtonText.canvasRenderer.SetAlpha(0.01f);
		level14ButtonText.CrossFadeAlpha(1, 2, false);

		level15ButtonText.canvasRenderer.SetAlpha(0.01f);
		level15ButtonText.CrossFadeAlpha(1, 2, false);

		level16ButtonText.canvasRenderer.SetAlpha(0.01f);
		level16ButtonText.CrossFadeAlpha(1, 2, false);

		level17ButtonText.canvasRenderer.SetAlpha(0.01f);
		level17ButtonText.CrossFadeAlpha(1, 2, false);

		level18ButtonText.canvasRenderer.SetAlpha(0.01f);
		level18ButtonText.CrossFadeAlpha(1, 2, false);

		level19ButtonText.canvasRenderer.SetAlpha(0.01f);
		level19ButtonText.CrossFadeAlpha(1, 2, false);

		level20ButtonText.canvasRenderer.SetAlpha(0.01f);
		level20ButtonText.CrossFadeAlpha(1, 2, false);

		level21ButtonText.canvasRenderer.SetAlpha(0.01f);
		level21ButtonText.CrossFadeAlpha(1, 2, false);

		level22ButtonText.canvasRenderer.SetAlpha(0.01f);
		level22ButtonText.CrossFadeAlpha(1, 2, false);

		level23ButtonText.canvasRenderer.SetAlpha(0.01f);
		level23ButtonText.CrossFadeAlpha(1, 2, false);

		level24ButtonText.canvasRenderer.SetAlpha(0.01f);
		level24ButtonText.CrossFadeAlpha(1, 2, false);

		level25ButtonText.canvasRenderer.SetAlpha(0.01f);
		level25ButtonText.CrossFadeAlpha(1, 2, false);

		level26ButtonText.canvasRenderer.SetAlpha(0.01f);
		level26ButtonText.CrossFadeAlpha(1, 2, false);

		level27ButtonText.canvasRenderer.SetAlpha(0.01f);
		level27ButtonText.CrossFadeAlpha(1, 2, false);

		level28ButtonText.canvasRenderer.SetAlpha(0.01f);
		level28ButtonText.CrossFadeAlpha(1, 2, false);

		level29ButtonText.canvasRenderer.SetAlpha(0.01f);
		level29ButtonText.CrossFadeAlpha(1, 2, false);

		level30ButtonText.canvasRenderer.SetAlpha(0.01f);
		level30ButtonText.CrossFadeAlpha(1, 2, false);

		level31ButtonText.canvasRenderer.SetAlpha(0.01f);
		level31ButtonText.CrossFadeAlpha(1, 2, false);

		level32ButtonText.canvasRenderer.SetAlpha(0.01f);
		level32ButtonText.CrossFadeAlpha(1, 2, false);

		level33ButtonText.canvasRenderer.SetAlpha(0.01f);
		level33ButtonText.CrossFadeAlpha(1, 2, false);

		level34ButtonText.canvasRenderer.SetAlpha(0.01f);
		level34ButtonText.CrossFadeAlpha(1, 2, false);

		level35ButtonText.canvasRenderer.SetAlpha(0.01f);
		level35ButtonText.CrossFadeAlpha(1, 2, false);

		level36ButtonText.canvasRenderer.SetAlpha(0.01f);
		level36ButtonText.CrossFadeAlpha(1, 2, false);

		level37ButtonText.canvasRenderer.SetAlpha(0.01f);
		level37ButtonText.CrossFadeAlpha(1, 2, false);

		level38ButtonText.canvasRenderer.SetAlpha(0.01f);
		level38ButtonText.CrossFadeAlpha(1, 2, false);

		level39ButtonText.canvasRenderer.SetAlpha(0.01f);
		level39ButtonText.CrossFadeAlpha(1, 2, false);

		// Text components also inherit CrossFadeAlpha from Graphic, so the call shape matches the
		// images exactly.
		level40ButtonText.canvasRenderer.SetAlpha(0.01f);
		level40ButtonText.CrossFadeAlpha(1, 2, false);

		level41ButtonText.canvasRenderer.SetAlpha(0.01f);
		level41ButtonText.CrossFadeAlpha(1, 2, false);

		level42ButtonText.canvasRenderer.SetAlpha(0.01f);
		level42ButtonText.CrossFadeAlpha(1, 2, false);

		level43ButtonText.canvasRenderer.SetAlpha(0.01f);
		level43ButtonText.CrossFadeAlpha(1, 2, false);

		level44ButtonText.canvasRenderer.SetAlpha(0.01f);
		level44ButtonText.CrossFadeAlpha(1, 2, false);

		level45ButtonText.canvasRenderer.SetAlpha(0.01f);
		level45ButtonText.CrossFadeAlpha(1, 2, false);

		level46ButtonText.canvasRenderer.SetAlpha(0.01f);
		level46ButtonText.CrossFadeAlpha(1, 2, false);

		level47ButtonText.canvasRenderer.SetAlpha(0.01f);
		level47ButtonText.CrossFadeAlpha(1, 2, false);

		level48ButtonText.canvasRenderer.SetAlpha(0.01f);
		level48ButtonText.CrossFadeAlpha(1, 2, false);

		level49ButtonText.canvasRenderer.SetAlpha(0.01f);
		level49ButtonText.CrossFadeAlpha(1, 2, false);

		level50ButtonText.canvasRenderer.SetAlpha(0.01f);
		level50ButtonText.CrossFadeAlpha(1, 2, false);

		level51ButtonText.canvasRenderer.SetAlpha(0.01f);
		level51ButtonText.CrossFadeAlpha(1, 2, false);

		level52ButtonText.canvasRenderer.SetAlpha(0.01f);
		level52ButtonText.CrossFadeAlpha(1, 2, false);

		level53ButtonText.canvasRenderer.SetAlpha(0.01f);
		level53ButtonText.CrossFadeAlpha(1, 2, false);

		level54ButtonText.canvasRenderer.SetAlpha(0.01f);
		level54ButtonText.CrossFadeAlpha(1, 2, false);

		level55ButtonText.canvasRenderer.SetAlpha(0.01f);
		level55ButtonText.CrossFadeAlpha(1, 2, false);

		level56ButtonText.canvasRenderer.SetAlpha(0.01f);
		level56ButtonText.CrossFadeAlpha(1, 2, false);

		level57ButtonText.canvasRenderer.SetAlpha(0.01f);
		level57ButtonText.CrossFadeAlpha(1, 2, false);

		level58ButtonText.canvasRenderer.SetAlpha(0.01f);
		level58ButtonText.CrossFadeAlpha(1, 2, false);

		level59ButtonText.canvasRenderer.SetAlpha(0.01f);
		level59ButtonText.CrossFadeAlpha(1, 2, false);

		level60ButtonText.canvasRenderer.SetAlpha(0.01f);
		level60ButtonText.CrossFadeAlpha(1, 2, false);

		level61ButtonText.canvasRenderer.SetAlpha(0.01f);
		level61ButtonText.CrossFadeAlpha(1, 2, false);

		level62ButtonText.canvasRenderer.SetAlpha(0.01f);
		level62ButtonText.CrossFadeAlpha(1, 2, false);

		level63ButtonText.canvasRenderer.SetAlpha(0.01f);
		level63ButtonText.CrossFadeAlpha(1, 2, false);

		level64ButtonText.canvasRenderer.SetAlpha(0.01f);
		level64ButtonText.CrossFadeAlpha(1, 2, false);

		level65ButtonText.canvasRenderer.SetAlpha(0.01f);
		level65ButtonText.CrossFadeAlpha(1, 2, false);

		level66ButtonText.canvasRenderer.SetAlpha(0.01f);
		level66ButtonText.CrossFadeAlpha(1, 2, false);

		level67ButtonText.canvasRenderer.SetAlpha(0.01f);
		level67ButtonText.CrossFadeAlpha(1, 2, false);

		level68ButtonText.canvasRenderer.SetAlpha(0.01f);
		level68ButtonText.CrossFadeAlpha(1, 2, false);

		level69ButtonText.canvasRenderer.SetAlpha(0.01f);
		level69ButtonText.CrossFadeAlpha(1, 2, false);

		level70ButtonText.canvasRenderer.SetAlpha(0.01f);
		level70ButtonText.CrossFadeAlpha(1, 2, false);

		level71ButtonText.canvasRenderer.SetAlpha(0.01f);
		level71ButtonText.CrossFadeAlpha(1, 2, false);

		level72ButtonText.canvasRenderer.SetAlpha(0.01f);
		level72ButtonText.CrossFadeAlpha(1, 2, false);

		level73ButtonText.canvasRenderer.SetAlpha(0.01f);
		level73ButtonText.CrossFadeAlpha(1, 2, false);

		level74ButtonText.canvasRenderer.SetAlpha(0.01f);
		level74ButtonText.CrossFadeAlpha(1, 2, false);

		level75ButtonText.canvasRenderer.SetAlpha(0.01f);
		level75ButtonText.CrossFadeAlpha(1, 2, false);

		level76ButtonText.canvasRenderer.SetAlpha(0.01f);
		level76ButtonText.CrossFadeAlpha(1, 2, false);

		level77ButtonText.canvasRenderer.SetAlpha(0.01f);
		level77ButtonText.CrossFadeAlpha(1, 2, false);

		level78ButtonText.canvasRenderer.SetAlpha(0.01f);
		level78ButtonText.CrossFadeAlpha(1, 2, false);

		level79ButtonText.canvasRenderer.SetAlpha(0.01f);
		level79ButtonText.CrossFadeAlpha(1, 2, false);

		level80ButtonText.canvasRenderer.SetAlpha(0.01f);
		level80ButtonText.CrossFadeAlpha(1, 2, false);

		// Lock images fade the same way, starting at lock 2 because no level 1 lock exists.
		lock2Image.canvasRenderer.SetAlpha(0.01f);
		lock2Image.CrossFadeAlpha(1, 2, false);
		lock3Image.canvasRenderer.SetAlpha(0.01f);
		lock3Image.CrossFadeAlpha(1, 2, false);
		lock4Image.canvasRenderer.SetAlpha(0.01f);
		lock4Image.CrossFadeAlpha(1, 2, false);
		lock5Image.canvasRenderer.SetAlpha(0.01f);
		lock5Image.CrossFadeAlpha(1, 2, false);
		lock6Image.canvasRenderer.SetAlpha(0.01f);
		lock6Image.CrossFadeAlpha(1, 2, false);
		lock7Image.canvasRenderer.SetAlpha(0.01f);
		lock7Image.CrossFadeAlpha(1, 2, false);
		lock8Image.canvasRenderer.SetAlpha(0.01f);
		lock8Image.CrossFadeAlpha(1, 2, false);
		lock9Image.canvasRenderer.SetAlpha(0.01f);
		lock9Image.CrossFadeAlpha(1, 2, false);
		lock10Image.canvasRenderer.SetAlpha(0.01f);
		lock10Image.CrossFadeAlpha(1, 2, false);
		lock11Image.canvasRenderer.SetAlpha(0.01f);
		lock11Image.CrossFadeAlpha(1, 2, false);
		lock12Image.canvasRenderer.SetAlpha(0.01f);
		lock12Image.CrossFadeAlpha(1, 2, false);
		lock13Image.canvasRenderer.SetAlpha(0.01f);
		lock13Image.CrossFadeAlpha(1, 2, false);
		lock14Image.canvasRenderer.SetAlpha(0.01f);
		lock14Image.CrossFadeAlpha(1, 2, false);
		lock15Image.canvasRenderer.SetAlpha(0.01f);
		lock15Image.CrossFadeAlpha(1, 2, false);
		lock16Image.canvasRenderer.SetAlpha(0.01f);
		lock16Image.CrossFadeAlpha(1, 2, false);
		lock17Image.canvasRenderer.SetAlpha(0.01f);
		lock17Image.CrossFadeAlpha(1, 2, false);
		lock18Image.canvasRenderer.SetAlpha(0.01f);
		lock18Image.CrossFadeAlpha(1, 2, false);
		lock19Image.canvasRenderer.SetAlpha(0.01f);
		lock19Image.CrossFadeAlpha(1, 2, false);
		lock20Image.canvasRenderer.SetAlpha(0.01f);
		lock20Image.CrossFadeAlpha(1, 2, false);
		lock21Image.canvasRenderer.SetAlpha(0.01f);
		lock21Image.CrossFadeAlpha(1, 2, false);
		lock22Image.canvasRenderer.SetAlpha(0.01f);
		lock22Image.CrossFadeAlpha(1, 2, false);
		lock23Image.canvasRenderer.SetAlpha(0.01f);
		lock23Image.CrossFadeAlpha(1, 2, false);
		lock24Image.canvasRenderer.SetAlpha(0.01f);
		lock24Image.CrossFadeAlpha(1, 2, false);
		lock25Image.canvasRenderer.SetAlpha(0.01f);
		lock25Image.CrossFadeAlpha(1, 2, false);
		lock26Image.canvasRenderer.SetAlpha(0.01f);
		lock26Image.CrossFadeAlpha(1, 2, false);
		lock27Image.canvasRenderer.SetAlpha(0.01f);
		lock27Image.CrossFadeAlpha(1, 2, false);
		lock28Image.canvasRenderer.SetAlpha(0.01f);
		lock28Image.CrossFadeAlpha(1, 2, false);
		lock29Image.canvasRenderer.SetAlpha(0.01f);
		lock29Image.CrossFadeAlpha(1, 2, false);
		lock30Image.canvasRenderer.SetAlpha(0.01f);
		lock30Image.CrossFadeAlpha(1, 2, false);
		lock31Image.canvasRenderer.SetAlpha(0.01f);
		lock31Image.CrossFadeAlpha(1, 2, false);
		lock32Image.canvasRenderer.SetAlpha(0.01f);
		lock32Image.CrossFadeAlpha(1, 2, false);
		lock33Image.canvasRenderer.SetAlpha(0.01f);
		lock33Image.CrossFadeAlpha(1, 2, false);
		lock34Image.canvasRenderer.SetAlpha(0.01f);
		lock34Image.CrossFadeAlpha(1, 2, false);
		lock35Image.canvasRenderer.SetAlpha(0.01f);
		lock35Image.CrossFadeAlpha(1, 2, false);
		lock36Image.canvasRenderer.SetAlpha(0.01f);
		lock36Image.CrossFadeAlpha(1, 2, false);
		lock37Image.canvasRenderer.SetAlpha(0.01f);
		lock37Image.CrossFadeAlpha(1, 2, false);
		lock38Image.canvasRenderer.SetAlpha(0.01f);
		lock38Image.CrossFadeAlpha(1, 2, false);
		lock39Image.canvasRenderer.SetAlpha(0.01f);
		lock39Image.CrossFadeAlpha(1, 2, false);
		lock40Image.canvasRenderer.SetAlpha(0.01f);
		lock40Image.CrossFadeAlpha(1, 2, false);
		lock41Image.canvasRenderer.SetAlpha(0.01f);
		// The lock fades are written as adjacent pairs with no blank line between them, but each
		// pair behaves the same as the button pairs above.
		lock41Image.CrossFadeAlpha(1, 2, false);
		lock42Image.canvasRenderer.SetAlpha(0.01f);
		lock42Image.CrossFadeAlpha(1, 2, false);
		lock43Image.canvasRenderer.SetAlpha(0.01f);
		lock43Image.CrossFadeAlpha(1, 2, false);
		lock44Image.canvasRenderer.SetAlpha(0.01f);
		lock44Image.CrossFadeAlpha(1, 2, false);
		lock45Image.canvasRenderer.SetAlpha(0.01f);
		lock45Image.CrossFadeAlpha(1, 2, false);
		lock46Image.canvasRenderer.SetAlpha(0.01f);
		lock46Image.CrossFadeAlpha(1, 2, false);
		lock47Image.canvasRenderer.SetAlpha(0.01f);
		lock47Image.CrossFadeAlpha(1, 2, false);
		lock48Image.canvasRenderer.SetAlpha(0.01f);
		lock48Image.CrossFadeAlpha(1, 2, false);
		lock49Image.canvasRenderer.SetAlpha(0.01f);
		lock49Image.CrossFadeAlpha(1, 2, false);
		lock50Image.canvasRenderer.SetAlpha(0.01f);
		lock50Image.CrossFadeAlpha(1, 2, false);
		lock51Image.canvasRenderer.SetAlpha(0.01f);
		lock51Image.CrossFadeAlpha(1, 2, false);
		lock52Image.canvasRenderer.SetAlpha(0.01f);
		lock52Image.CrossFadeAlpha(1, 2, false);
		lock53Image.canvasRenderer.SetAlpha(0.01f);
		lock53Image.CrossFadeAlpha(1, 2, false);
		lock54Image.canvasRenderer.SetAlpha(0.01f);
		lock54Image.CrossFadeAlpha(1, 2, false);
		lock55Image.canvasRenderer.SetAlpha(0.01f);
		lock55Image.CrossFadeAlpha(1, 2, false);
		lock56Image.canvasRenderer.SetAlpha(0.01f);
		lock56Image.CrossFadeAlpha(1, 2, false);
		lock57Image.canvasRenderer.SetAlpha(0.01f);
		lock57Image.CrossFadeAlpha(1, 2, false);
		lock58Image.canvasRenderer.SetAlpha(0.01f);
		lock58Image.CrossFadeAlpha(1, 2, false);
		lock59Image.canvasRenderer.SetAlpha(0.01f);
		lock59Image.CrossFadeAlpha(1, 2, false);
		lock60Image.canvasRenderer.SetAlpha(0.01f);
		lock60Image.CrossFadeAlpha(1, 2, false);
		lock61Image.canvasRenderer.SetAlpha(0.01f);
		lock61Image.CrossFadeAlpha(1, 2, false);
		lock62Image.canvasRenderer.SetAlpha(0.01f);
		lock62Image.CrossFadeAlpha(1, 2, false);
		lock63Image.canvasRenderer.SetAlpha(0.01f);
		lock63Image.CrossFadeAlpha(1, 2, false);
		lock64Image.canvasRenderer.SetAlpha(0.01f);
		lock64Image.CrossFadeAlpha(1, 2, false);
		lock65Image.canvasRenderer.SetAlpha(0.01f);
		lock65Image.CrossFadeAlpha(1, 2, false);
		lock66Image.canvasRenderer.SetAlpha(0.01f);
		lock66Image.CrossFadeAlpha(1, 2, false);
		lock67Image.canvasRenderer.SetAlpha(0.01f);
		lock67Image.CrossFadeAlpha(1, 2, false);
		lock68Image.canvasRenderer.SetAlpha(0.01f);
		lock68Image.CrossFadeAlpha(1, 2, false);
		lock69Image.canvasRenderer.SetAlpha(0.01f);
		lock69Image.CrossFadeAlpha(1, 2, false);
		lock70Image.canvasRenderer.SetAlpha(0.01f);
		lock70Image.CrossFadeAlpha(1, 2, false);
		lock71Image.canvasRenderer.SetAlpha(0.01f);
		lock71Image.CrossFadeAlpha(1, 2, false);
		lock72Image.canvasRenderer.SetAlpha(0.01f);
		lock72Image.CrossFadeAlpha(1, 2, false);
		lock73Image.canvasRenderer.SetAlpha(0.01f);
		lock73Image.CrossFadeAlpha(1, 2, false);
		lock74Image.canvasRenderer.SetAlpha(0.01f);
		lock74Image.CrossFadeAlpha(1, 2, false);
		lock75Image.canvasRenderer.SetAlpha(0.01f);
		lock75Image.CrossFadeAlpha(1, 2, false);
		lock76Image.canvasRenderer.SetAlpha(0.01f);
		lock76Image.CrossFadeAlpha(1, 2, false);
		lock77Image.canvasRenderer.SetAlpha(0.01f);
		lock77Image.CrossFadeAlpha(1, 2, false);
		lock78Image.canvasRenderer.SetAlpha(0.01f);
		lock78Image.CrossFadeAlpha(1, 2, false);
		lock79Image.canvasRenderer.SetAlpha(0.01f);
		lock79Image.CrossFadeAlpha(1, 2, false);
		lock80Image.canvasRenderer.SetAlpha(0.01f);
		lock80Image.CrossFadeAlpha(1, 2, false);

		// A padlock is hidden only when its flag is true. A false flag leaves the lock object in
		// whatever active state the scene gave it, so locks must be active in the scene to show
		// for locked levels.
		if(DataScript.data.level2Unlocked)
			lock2.SetActive(false);
		
		// Each unlock flag is checked separately. Level 3 can be unlocked and show no padlock even
		// while level 2 still shows one, if the flags say so.
		if(DataScript.data.level3Unlocked)
			lock3.SetActive(false);
		
		if(DataScript.data.level4Unlocked)
			lock4.SetActive(false);
		
		if(DataScript.data.level5Unlocked)
			lock5.SetActive(false);
		
		if(DataScript.data.level6Unlocked)
			lock6.SetActive(false);
		
		if(DataScript.data.level7Unlocked)
			lock7.SetActive(false);
		
		if(DataScript.data.level8Unlocked)
			lock8.SetActive(false);
		
		if(DataScript.data.level9Unlocked)
			lock9.SetActive(false);
		
		if(DataScript.data.level10Unlocked)
			lock10.SetActive(false);
		
		if(DataScript.data.level11Unlocked)
			lock11.SetActive(false);
		
		if(DataScript.data.level12Unlocked)
			lock12.SetActive(false);
		
		if(DataScript.data.level13Unlocked)
			lock13.SetActive(false);
		
		if(DataScript.data.level14Unlocked)
			lock14.SetActive(false);
		
		if(DataScript.data.level15Unlocked)
			lock15.SetActive(false);
		
		if(DataScript.data.level16Unlocked)
			lock16.SetActive(false);
		
		if(DataScript.data.level17Unlocked)
			lock17.SetActive(false);
		
		if(DataScript.data.level18Unlocked)
			lock18.SetActive(false);
		
		if(DataScript.data.level19Unlocked)
			lock19.SetActive(false);
		
		if(DataScript.data.level20Unlocked)
			lock20.SetActive(false);
		
		if(DataScript.data.level21Unlocked)
			lock21.SetActive(false);
		
		if(DataScript.data.level22Unlocked)
			lock22.SetActive(false);
		
		if(DataScript.data.level23Unlocked)
			lock23.SetActive(false);
		
		if(DataScript.data.level24Unlocked)
			lock24.SetActive(false);
		
		if(DataScript.data.level25Unlocked)
			lock25.SetActive(false);
		
		if(DataScript.data.level26Unlocked)
			lock26.SetActive(false);
		
		if(DataScript.data.level27Unlocked)
			lock27.SetActive(false);
		
		if(DataScript.data.level28Unlocked)
			lock28.SetActive(false);
		
		if(DataScript.data.level29Unlocked)
			lock29.SetActive(false);
		
		if(DataScript.data.level30Unlocked)
			lock30.SetActive(false);
		
		if(DataScript.data.level31Unlocked)
			lock31.SetActive(false);
		
		if(DataScript.data.level32Unlocked)
			lock32.SetActive(false);
		
		if(DataScript.data.level33Unlocked)
			lock33.SetActive(false);
		
		if(DataScript.data.level34Unlocked)
			lock34.SetActive(false);
		
		if(DataScript.data.level35Unlocked)
			lock35.SetActive(false);
		
		if(DataScript.data.level36Unlocked)
			lock36.SetActive(false);
		
		if(DataScript.data.level37Unlocked)
			lock37.SetActive(false);
		
		if(DataScript.data.level38Unlocked)
			lock38.SetActive(false);
		
		if(DataScript.data.level39Unlocked)
			lock39.SetActive(false);
		
		// Same pattern for level 40: lock40 is deactivated only when level40Unlocked is true.
		if(DataScript.data.level40Unlocked)
			lock40.SetActive(false);
		
		if(DataScript.data.level41Unlocked)
			lock41.SetActive(false);
		
		if(DataScript.data.level42Unlocked)
			lock42.SetActive(false);
		
		if(DataScript.data.level43Unlocked)
			lock43.SetActive(false);
		
		if(DataScript.data.level44Unlocked)
			lock44.SetActive(false);
		
		if(DataScript.data.level45Unlocked)
			lock45.SetActive(false);
		
		if(DataScript.data.level46Unlocked)
			lock46.SetActive(false);
		
		if(DataScript.data.level47Unlocked)
			lock47.SetActive(false);
		
		if(DataScript.data.level48Unlocked)
			lock48.SetActive(false);
		
		if(DataScript.data.level49Unlocked)
			lock49.SetActive(false);
		
		if(DataScript.data.level50Unlocked)
			lock50.SetActive(false);
		
		if(DataScript.data.level51Unlocked)
			lock51.SetActive(false);
		
		if(DataScript.data.level52Unlocked)
			lock52.SetActive(false);
		
		if(DataScript.data.level53Unlocked)
			lock53.SetActive(false);
		
		if(DataScript.data.level54Unlocked)
			lock54.SetActive(false);
		
		if(DataScript.data.level55Unlocked)
			lock55.SetActive(false);
		
		if(DataScript.data.level56Unlocked)
			lock56.SetActive(false);
		
		if(DataScript.data.level57Unlocked)
			lock57.SetActive(false);
		
		if(DataScript.data.level58Unlocked)
			lock58.SetActive(false);
		
		if(DataScript.data.level59Unlocked)
			lock59.SetActive(false);
		
		if(DataScript.data.level60Unlocked)
			lock60.SetActive(false);
		
		if(DataScript.data.level61Unlocked)
			lock61.SetActive(false);
		
		if(DataScript.data.level62Unlocked)
			lock62.SetActive(false);
		
		if(DataScript.data.level63Unlocked)
			lock63.SetActive(false);
		
		if(DataScript.data.level64Unlocked)
			lock64.SetActive(false);
		
		if(DataScript.data.level65Unlocked)
			lock65.SetActive(false);
		
		if(DataScript.data.level66Unlocked)
			lock66.SetActive(false);
		
		if(DataScript.data.level67Unlocked)
			lock67.SetActive(false);
		
		if(DataScript.data.level68Unlocked)
			lock68.SetActive(false);
		
		if(DataScript.data.level69Unlocked)
			lock69.SetActive(false);
		
		if(DataScript.data.level70Unlocked)
			lock70.SetActive(false);
		
		if(DataScript.data.level71Unlocked)
			lock71.SetActive(false);
		
		if(DataScript.data.level72Unlocked)
			lock72.SetActive(false);
		
		if(DataScript.data.level73Unlocked)
			lock73.SetActive(false);
		
		if(DataScript.data.level74Unlocked)
			lock74.SetActive(false);
		
		if(DataScript.data.level75Unlocked)
			lock75.SetActive(false);
		
		if(DataScript.data.level76Unlocked)
			lock76.SetActive(false);
		
		if(DataScript.data.level77Unlocked)
			lock77.SetActive(false);
		
		if(DataScript.data.level78Unlocked)
			lock78.SetActive(false);
		
		if(DataScript.data.level79Unlocked)
			lock79.SetActive(false);
		
		// Level 80's lock is the last one handled. No check for level 1 exists because it has no
		// lock field.
		if(DataScript.data.level80Unlocked)
			lock80.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// i runs from 1 through 80 inclusive, matching the suffixes HexButton1 to HexButton80.
		// This loop runs every frame, so every button is reshaped on each frame while the column
		// scrolls.
		for(int i = 1; i <= 80; i++)
		{
			// GameObject.Find searches by path and finds only active objects. A missing or
			// inactive HexButtonN returns null, and the next line then throws, which stops the
			// rest of this frame's loop. For i = 7 the path is ScrollView/LevelButtons/HexButton7.
			levelButton = GameObject.Find ("ScrollView/LevelButtons/HexButton" + i);

			// The button's world y is compared with half of Screen.height, treating the world
			// position as a pixel height. This branch covers the upper half of the screen,
			// including the exact midpoint.
			if (levelButton.transform.position.y >= Screen.height * 0.5f)
			{
				// Scale falls from 1 at mid-screen to 0 at the top edge. With Screen.height 1000
				// and y 750: 2 * (1 - 0.75) = 0.5. Above the screen top the value turns negative
				// and flips the button.
				float scale = 2f * (1 - levelButton.transform.position.y/Screen.height);
				// Only x and y are scaled; z stays 1. Scale does not move the button's pivot, so
				// the second test below sees the same y.
				levelButton.transform.localScale = new Vector3(scale, scale, 1f);

				// The angle depends linearly on height, -60 minus (percent of height minus 50).
				// With y 750 of 1000: -60 - (75 - 50) = -85 degrees. At mid-screen it is -60, at
				// the top -110 and at the bottom -10.
				float hexAngle = -60f - (levelButton.transform.position.y/Screen.height * 100f - 50);
				// eulerAngles sets world rotation, so any rotation on the parent is overridden for
				// the button itself.
				levelButton.transform.eulerAngles = new Vector3(0f, 0f,  hexAngle);
			}


			// The complement of the first test. Since neither branch changes the pivot position,
			// exactly one of the two blocks runs for each button.
			if (levelButton.transform.position.y < Screen.height * 0.5f)
			{
				// Scale grows from 0 at the bottom edge to 1 at mid-screen. With y 250 of 1000: 2
				// * 0.25 = 0.5. Both formulas give 1 at half height, so size changes without a
				// jump across the midpoint.
				float scale = 2f * (levelButton.transform.position.y/Screen.height);
				levelButton.transform.localScale = new Vector3(scale, scale, 1f);

				// Same angle formula as the upper branch. Rotation therefore varies continuously
				// across the midpoint: y 250 of 1000 gives -60 - (25 - 50) = -35 degrees.
				float hexAngle = -60f - (levelButton.transform.position.y/Screen.height * 100f - 50);
				levelButton.transform.eulerAngles = new Vector3(0f, 0f,  hexAngle);
			}
		}
	}

	/// <summary>
	/// Returns to MainMenu without calling Save or changing levelSelected. Whatever was stored last
	/// still decides the band on the next visit to this menu.
	/// </summary>
	public void TapHomeButton()
	{
		// Written even though MainMenu is the field's default, because an earlier tap in this
		// scene may have changed it.
		loadSceneString = "MainMenu";
		// The click sound starts immediately and plays while the fade runs. The scene change
		// happens only after the canvas alpha reaches zero.
		GetComponent<AudioSource>().Play();
		// A second tap before the fade ends starts another coroutine. Both lower the same alpha,
		// and each loads whatever loadSceneString holds when it finishes.
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Same flow as the home button but targets ExtrasMenu. Scene names passed to
	/// SceneManager.LoadScene must match scenes included in the build.
	/// </summary>
	public void TapExtrasButton()
	{
		loadSceneString = "ExtrasMenu";
		GetComponent<AudioSource>().Play();
		StartCoroutine(LoadNextSceneCoroutine());
	}

	/// <summary>
	/// Level 1 has no unlock check, so this handler goes ahead on every tap.
	/// </summary>
	public void TapLevel1Button()
	{
		// levelSelected is set before Save is called. Start later uses this value to pick the
		// scroll band, so level 1 reopens the menu in the 0 to 4 band.
		DataScript.data.levelSelected = 1;
		saveLoad.Save();
		// Scene names follow GameScene plus the level number. Each handler hard-codes its own
		// string.
		loadSceneString = "GameScene1";
		GetComponent<AudioSource>().Play();
		// The matching white hex is passed in so the flash appears over the tapped button rather
		// than over a fixed image.
		StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage1));
	}

	/// <summary>
	/// Unlike level 1, every handler from level 2 on does nothing, not even the sound, when the
	/// unlock flag is false.
	/// </summary>
	public void TapLevel2Button()
	{
		if(DataScript.data.level2Unlocked)
		{
			DataScript.data.levelSelected = 2;
			saveLoad.Save();
			loadSceneString = "GameScene2";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage2));
		}
	}

	/// <summary>
	/// In each handler the level number appears in four places: the unlock flag, levelSelected, the
	/// scene name and the white hex image. All four must agree when a handler is copied for a new
	/// level.
	/// </summary>
	public void TapLevel3Button()
	{
		if(DataScript.data.level3Unlocked)
		{
			DataScript.data.levelSelected = 3;
			saveLoad.Save();
			loadSceneString = "GameScene3";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage3));
		}
	}

	public void TapLevel4Button()
	{
		if(DataScript.data.level4Unlocked)
		{
			DataScript.data.levelSelected = 4;
			saveLoad.Save();
			loadSceneString = "GameScene4";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage4));
		}
	}

	public void TapLevel5Button()
	{
		if(DataScript.data.level5Unlocked)
		{
			DataScript.data.levelSelected = 5;
			saveLoad.Save();
			loadSceneString = "GameScene5";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage5));
		}
	}

	public void TapLevel6Button()
	{
		if(DataScript.data.level6Unlocked)
		{
			DataScript.data.levelSelected = 6;
			saveLoad.Save();
			loadSceneString = "GameScene6";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage6));
		}
	}

	public void TapLevel7Button()
	{
		if(DataScript.data.level7Unlocked)
		{
			DataScript.data.levelSelected = 7;
			saveLoad.Save();
			loadSceneString = "GameScene7";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage7));
		}
	}

	public void TapLevel8Button()
	{
		if(DataScript.data.level8Unlocked)
		{
			DataScript.data.levelSelected = 8;
			saveLoad.Save();
			loadSceneString = "GameScene8";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage8));
		}
	}

	public void TapLevel9Button()
	{
		if(DataScript.data.level9Unlocked)
		{
			DataScript.data.levelSelected = 9;
			saveLoad.Save();
			loadSceneString = "GameScene9";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage9));
		}
	}

	public void TapLevel10Button()
	{
		if(DataScript.data.level10Unlocked)
		{
			// Level 10 puts the column in the 5 to 14 band, y = -4225, the next time Start runs
			// with this levelSelected.
			DataScript.data.levelSelected = 10;
			saveLoad.Save();
			loadSceneString = "GameScene10";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage10));
		}
	}

	public void TapLevel11Button()
	{
		if(DataScript.data.level11Unlocked)
		{
			DataScript.data.levelSelected = 11;
			saveLoad.Save();
			loadSceneString = "GameScene11";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage11));
		}
	}

	public void TapLevel12Button()
	{
		if(DataScript.data.level12Unlocked)
		{
			DataScript.data.levelSelected = 12;
			saveLoad.Save();
			loadSceneString = "GameScene12";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage12));
		}
	}

	public void TapLevel13Button()
	{
		if(DataScript.data.level13Unlocked)
		{
			DataScript.data.levelSelected = 13;
			saveLoad.Save();
			loadSceneString = "GameScene13";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage13));
		}
	}

	public void TapLevel14Button()
	{
		if(DataScript.data.level14Unlocked)
		{
			DataScript.data.levelSelected = 14;
			saveLoad.Save();
			loadSceneString = "GameScene14";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage14));
		}
	}

	public void TapLevel15Button()
	{
		if(DataScript.data.level15Unlocked)
		{
			// Selecting 15 moves the stored value into the 15 to 24 band. If it is kept, the menu
			// reopens at y = -3065.
			DataScript.data.levelSelected = 15;
			saveLoad.Save();
			loadSceneString = "GameScene15";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage15));
		}
	}

	public void TapLevel16Button()
	{
		if(DataScript.data.level16Unlocked)
		{
			DataScript.data.levelSelected = 16;
			saveLoad.Save();
			loadSceneString = "GameScene16";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage16));
		}
	}
	
	public void TapLevel17Button()
	{
		if(DataScript.data.level17Unlocked)
		{
			DataScript.data.levelSelected = 17;
			saveLoad.Save();
			loadSceneString = "GameScene17";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage17));
		}
	}
	
	public void TapLevel18Button()
	{
		if(DataScript.data.level18Unlocked)
		{
			DataScript.data.levelSelected = 18;
			saveLoad.Save();
			loadSceneString = "GameScene18";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage18));
		}
	}
	
	public void TapLevel19Button()
	{
		if(DataScript.data.level19Unlocked)
		{
			DataScript.data.levelSelected = 19;
			saveLoad.Save();
			loadSceneString = "GameScene19";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage19));
		}
	}
	
	public void TapLevel20Button()
	{
		if(DataScript.data.level20Unlocked)
		{
			DataScript.data.levelSelected = 20;
			saveLoad.Save();
			loadSceneString = "GameScene20";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage20));
		}
	}
	
	public void TapLevel21Button()
	{
		if(DataScript.data.level21Unlocked)
		{
			DataScript.data.levelSelected = 21;
			saveLoad.Save();
			loadSceneString = "GameScene21";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage21));
		}
	}
	
	public void TapLevel22Button()
	{
		if(DataScript.data.level22Unlocked)
		{
			DataScript.data.levelSelected = 22;
			saveLoad.Save();
			loadSceneString = "GameScene22";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage22));
		}
	}
	
	public void TapLevel23Button()
	{
		if(DataScript.data.level23Unlocked)
		{
			DataScript.data.levelSelected = 23;
			saveLoad.Save();
			loadSceneString = "GameScene23";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage23));
		}
	}
	
	public void TapLevel24Button()
	{
		if(DataScript.data.level24Unlocked)
		{
			DataScript.data.levelSelected = 24;
			saveLoad.Save();
			loadSceneString = "GameScene24";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage24));
		}
	}

	public void TapLevel25Button()
	{
		// Level 25 is the lower bound of the 25 to 34 band, so the menu would reopen at y = -1820
		// rather than the lower band used for 24.
		if(DataScript.data.level25Unlocked)
		{
			DataScript.data.levelSelected = 25;
			saveLoad.Save();
			loadSceneString = "GameScene25";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage25));
		}
	}

	public void TapLevel26Button()
	{
		if(DataScript.data.level26Unlocked)
		{
			DataScript.data.levelSelected = 26;
			saveLoad.Save();
			loadSceneString = "GameScene26";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage26));
		}
	}

	public void TapLevel27Button()
	{
		if(DataScript.data.level27Unlocked)
		{
			DataScript.data.levelSelected = 27;
			saveLoad.Save();
			loadSceneString = "GameScene27";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage27));
		}
	}

	public void TapLevel28Button()
	{
		if(DataScript.data.level28Unlocked)
		{
			DataScript.data.levelSelected = 28;
			saveLoad.Save();
			loadSceneString = "GameScene28";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage28));
		}
	}

	public void TapLevel29Button()
	{
		if(DataScript.data.level29Unlocked)
		{
			DataScript.data.levelSelected = 29;
			saveLoad.Save();
			loadSceneString = "GameScene29";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage29));
		}
	}
	
	public void TapLevel30Button()
	{
		if(DataScript.data.level30Unlocked)
		{
			DataScript.data.levelSelected = 30;
			saveLoad.Save();
			loadSceneString = "GameScene30";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage30));
		}
	}

	public void TapLevel31Button()
	{
		if(DataScript.data.level31Unlocked)
		{
			DataScript.data.levelSelected = 31;
			saveLoad.Save();
			loadSceneString = "GameScene31";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage31));
		}
	}

	public void TapLevel32Button()
	{
		if(DataScript.data.level32Unlocked)
		{
			DataScript.data.levelSelected = 32;
			saveLoad.Save();
			loadSceneString = "GameScene32";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage32));
		}
	}

	public void TapLevel33Button()
	{
		if(DataScript.data.level33Unlocked)
		{
			DataScript.data.levelSelected = 33;
			saveLoad.Save();
			loadSceneString = "GameScene33";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage33));
		}
	}

	public void TapLevel34Button()
	{
		if(DataScript.data.level34Unlocked)
		{
			DataScript.data.levelSelected = 34;
			saveLoad.Save();
			loadSceneString = "GameScene34";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage34));
		}
	}

	public void TapLevel35Button()
	{
		if(DataScript.data.level35Unlocked)
		{
			// Selecting 35 maps to the 35 to 44 band, y = -665.
			DataScript.data.levelSelected = 35;
			saveLoad.Save();
			loadSceneString = "GameScene35";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage35));
		}
	}
	
	public void TapLevel36Button()
	{
		if(DataScript.data.level36Unlocked)
		{
			DataScript.data.levelSelected = 36;
			saveLoad.Save();
			loadSceneString = "GameScene36";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage36));
		}
	}
	
	public void TapLevel37Button()
	{
		if(DataScript.data.level37Unlocked)
		{
			DataScript.data.levelSelected = 37;
			saveLoad.Save();
			loadSceneString = "GameScene37";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage37));
		}
	}
	
	public void TapLevel38Button()
	{
		if(DataScript.data.level38Unlocked)
		{
			DataScript.data.levelSelected = 38;
			saveLoad.Save();
			loadSceneString = "GameScene38";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage38));
		}
	}
	
	public void TapLevel39Button()
	{
		if(DataScript.data.level39Unlocked)
		{
			DataScript.data.levelSelected = 39;
			saveLoad.Save();
			loadSceneString = "GameScene39";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage39));
		}
	}
	
	public void TapLevel40Button()
	{
		if(DataScript.data.level40Unlocked)
		{
			DataScript.data.levelSelected = 40;
			saveLoad.Save();
			loadSceneString = "GameScene40";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage40));
		}
	}
	
	public void TapLevel41Button()
	{
		if(DataScript.data.level41Unlocked)
		{
			DataScript.data.levelSelected = 41;
			saveLoad.Save();
			loadSceneString = "GameScene41";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage41));
		}
	}
	
	public void TapLevel42Button()
	{
		if(DataScript.data.level42Unlocked)
		{
			DataScript.data.levelSelected = 42;
			saveLoad.Save();
			loadSceneString = "GameScene42";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage42));
		}
	}
	
	public void TapLevel43Button()
	{
		if(DataScript.data.level43Unlocked)
		{
			DataScript.data.levelSelected = 43;
			saveLoad.Save();
			loadSceneString = "GameScene43";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage43));
		}
	}
	
	public void TapLevel44Button()
	{
		if(DataScript.data.level44Unlocked)
		{
			DataScript.data.levelSelected = 44;
			saveLoad.Save();
			loadSceneString = "GameScene44";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage44));
		}
	}
	
	public void TapLevel45Button()
	{
		// Selecting 45 maps to the 45 to 54 band, y = 500.
		if(DataScript.data.level45Unlocked)
		{
			DataScript.data.levelSelected = 45;
			saveLoad.Save();
			loadSceneString = "GameScene45";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage45));
		}
	}
	
	public void TapLevel46Button()
	{
		if(DataScript.data.level46Unlocked)
		{
			DataScript.data.levelSelected = 46;
			saveLoad.Save();
			loadSceneString = "GameScene46";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage46));
		}
	}
	
	public void TapLevel47Button()
	{
		if(DataScript.data.level47Unlocked)
		{
			DataScript.data.levelSelected = 47;
			saveLoad.Save();
			loadSceneString = "GameScene47";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage47));
		}
	}
	
	public void TapLevel48Button()
	{
		if(DataScript.data.level48Unlocked)
		{
			DataScript.data.levelSelected = 48;
			saveLoad.Save();
			loadSceneString = "GameScene48";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage48));
		}
	}
	
	public void TapLevel49Button()
	{
		if(DataScript.data.level49Unlocked)
		{
			DataScript.data.levelSelected = 49;
			saveLoad.Save();
			loadSceneString = "GameScene49";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage49));
		}
	}
	
	public void TapLevel50Button()
	{
		if(DataScript.data.level50Unlocked)
		{
			DataScript.data.levelSelected = 50;
			saveLoad.Save();
			loadSceneString = "GameScene50";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage50));
		}
	}
	
	public void TapLevel51Button()
	{
		if(DataScript.data.level51Unlocked)
		{
			DataScript.data.levelSelected = 51;
			saveLoad.Save();
			loadSceneString = "GameScene51";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage51));
		}
	}
	
	public void TapLevel52Button()
	{
		if(DataScript.data.level52Unlocked)
		{
			DataScript.data.levelSelected = 52;
			saveLoad.Save();
			loadSceneString = "GameScene52";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage52));
		}
	}
	
	public void TapLevel53Button()
	{
		if(DataScript.data.level53Unlocked)
		{
			DataScript.data.levelSelected = 53;
			saveLoad.Save();
			loadSceneString = "GameScene53";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage53));
		}
	}
	
	public void TapLevel54Button()
	{
		if(DataScript.data.level54Unlocked)
		{
			DataScript.data.levelSelected = 54;
			saveLoad.Save();
			loadSceneString = "GameScene54";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage54));
		}
	}
	
	public void TapLevel55Button()
	{
		if(DataScript.data.level55Unlocked)
		{
			// Selecting 55 maps to the 55 to 64 band, y = 1580.
			DataScript.data.levelSelected = 55;
			saveLoad.Save();
			loadSceneString = "GameScene55";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage55));
		}
	}
	
	public void TapLevel56Button()
	{
		if(DataScript.data.level56Unlocked)
		{
			DataScript.data.levelSelected = 56;
			saveLoad.Save();
			loadSceneString = "GameScene56";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage56));
		}
	}
	
	public void TapLevel57Button()
	{
		if(DataScript.data.level57Unlocked)
		{
			DataScript.data.levelSelected = 57;
			saveLoad.Save();
			loadSceneString = "GameScene57";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage57));
		}
	}
	
	public void TapLevel58Button()
	{
		if(DataScript.data.level58Unlocked)
		{
			DataScript.data.levelSelected = 58;
			saveLoad.Save();
			loadSceneString = "GameScene58";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage58));
		}
	}
	
	public void TapLevel59Button()
	{
		if(DataScript.data.level59Unlocked)
		{
			DataScript.data.levelSelected = 59;
			saveLoad.Save();
			loadSceneString = "GameScene59";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage59));
		}
	}
	
	public void TapLevel60Button()
	{
		if(DataScript.data.level60Unlocked)
		{
			DataScript.data.levelSelected = 60;
			saveLoad.Save();
			loadSceneString = "GameScene60";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage60));
		}
	}
	
	public void TapLevel61Button()
	{
		if(DataScript.data.level61Unlocked)
		{
			DataScript.data.levelSelected = 61;
			saveLoad.Save();
			loadSceneString = "GameScene61";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage61));
		}
	}
	
	public void TapLevel62Button()
	{
		if(DataScript.data.level62Unlocked)
		{
			DataScript.data.levelSelected = 62;
			saveLoad.Save();
			loadSceneString = "GameScene62";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage62));
		}
	}
	
	public void TapLevel63Button()
	{
		if(DataScript.data.level63Unlocked)
		{
			DataScript.data.levelSelected = 63;
			saveLoad.Save();
			loadSceneString = "GameScene63";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage63));
		}
	}
	
	public void TapLevel64Button()
	{
		if(DataScript.data.level64Unlocked)
		{
			DataScript.data.levelSelected = 64;
			saveLoad.Save();
			loadSceneString = "GameScene64";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage64));
		}
	}
	
	public void TapLevel65Button()
	{
		if(DataScript.data.level65Unlocked)
		{
			// Selecting 65 maps to the 65 to 74 band, y = 2913.
			DataScript.data.levelSelected = 65;
			saveLoad.Save();
			loadSceneString = "GameScene65";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage65));
		}
	}
	
	public void TapLevel66Button()
	{
		if(DataScript.data.level66Unlocked)
		{
			DataScript.data.levelSelected = 66;
			saveLoad.Save();
			loadSceneString = "GameScene66";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage66));
		}
	}
	
	public void TapLevel67Button()
	{
		if(DataScript.data.level67Unlocked)
		{
			DataScript.data.levelSelected = 67;
			saveLoad.Save();
			loadSceneString = "GameScene67";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage67));
		}
	}
	
	public void TapLevel68Button()
	{
		if(DataScript.data.level68Unlocked)
		{
			DataScript.data.levelSelected = 68;
			saveLoad.Save();
			loadSceneString = "GameScene68";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage68));
		}
	}
	
	public void TapLevel69Button()
	{
		if(DataScript.data.level69Unlocked)
		{
			DataScript.data.levelSelected = 69;
			saveLoad.Save();
			loadSceneString = "GameScene69";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage69));
		}
	}
	
	public void TapLevel70Button()
	{
		if(DataScript.data.level70Unlocked)
		{
			DataScript.data.levelSelected = 70;
			saveLoad.Save();
			loadSceneString = "GameScene70";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage70));
		}
	}
	
	public void TapLevel71Button()
	{
		if(DataScript.data.level71Unlocked)
		{
			DataScript.data.levelSelected = 71;
			saveLoad.Save();
			loadSceneString = "GameScene71";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage71));
		}
	}
	
	public void TapLevel72Button()
	{
		if(DataScript.data.level72Unlocked)
		{
			DataScript.data.levelSelected = 72;
			saveLoad.Save();
			loadSceneString = "GameScene72";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage72));
		}
	}
	
	public void TapLevel73Button()
	{
		if(DataScript.data.level73Unlocked)
		{
			DataScript.data.levelSelected = 73;
			saveLoad.Save();
			loadSceneString = "GameScene73";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage73));
		}
	}
	
	public void TapLevel74Button()
	{
		if(DataScript.data.level74Unlocked)
		{
			DataScript.data.levelSelected = 74;
			saveLoad.Save();
			loadSceneString = "GameScene74";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage74));
		}
	}
	
	public void TapLevel75Button()
	{
		if(DataScript.data.level75Unlocked)
		{
			// Selecting 75 maps to the 75 to 84 band, y = 4085.
			DataScript.data.levelSelected = 75;
			saveLoad.Save();
			loadSceneString = "GameScene75";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage75));
		}
	}
	
	public void TapLevel76Button()
	{
		if(DataScript.data.level76Unlocked)
		{
			DataScript.data.levelSelected = 76;
			saveLoad.Save();
			loadSceneString = "GameScene76";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage76));
		}
	}
	
	public void TapLevel77Button()
	{
		if(DataScript.data.level77Unlocked)
		{
			DataScript.data.levelSelected = 77;
			saveLoad.Save();
			loadSceneString = "GameScene77";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage77));
		}
	}
	
	public void TapLevel78Button()
	{
		if(DataScript.data.level78Unlocked)
		{
			DataScript.data.levelSelected = 78;
			saveLoad.Save();
			loadSceneString = "GameScene78";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage78));
		}
	}
	
	public void TapLevel79Button()
	{
		if(DataScript.data.level79Unlocked)
		{
			DataScript.data.levelSelected = 79;
			saveLoad.Save();
			loadSceneString = "GameScene79";
			GetComponent<AudioSource>().Play();
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage79));
		}
	}
	
	/// <summary>
	/// The last handler. Levels 75 to 80 all reopen the menu at y = 4085, since they share one
	/// band.
	/// </summary>
	public void TapLevel80Button()
	{
		if(DataScript.data.level80Unlocked)
		{
			DataScript.data.levelSelected = 80;
			saveLoad.Save();
			loadSceneString = "GameScene80";
			GetComponent<AudioSource>().Play();
			// As in every level handler, the coroutine receives this level's white hex. A mismatch
			// would flash a different button than the one tapped.
			StartCoroutine(LoadLevelSceneCoroutine(whiteHexImage80));
		}
	}
	
	/// <summary>
	/// Used by the home and extras buttons. It only fades the whole canvas group and then loads the
	/// scene, with no hex flash.
	/// </summary>
	IEnumerator LoadNextSceneCoroutine()
	{
		// The test runs before each step, so an alpha already at zero or below loads the scene in
		// the same frame the coroutine starts.
		while(canvasGroup.alpha > 0)
		{
			// The step is scaled by frame time, so the fade takes about 0.2 seconds from alpha 1
			// at any frame rate. At 60 frames per second each step is about 0.083, reaching zero
			// after roughly 12 frames.
			canvasGroup.alpha -= Time.deltaTime * 5;
			// Yielding null resumes the loop on the next frame, after Update has run again.
			yield return null;
		}
		
		// loadSceneString is read here, at the end, not when the coroutine started. A handler that
		// runs during the fade changes which scene loads.
		SceneManager.LoadScene(loadSceneString);
	}

	/// <summary>
	/// Flashes the tapped level's white hex, waits, fades it back out, and then runs the same
	/// canvas fade and scene load as LoadNextSceneCoroutine.
	/// </summary>
	IEnumerator LoadLevelSceneCoroutine(Image whiteHex)
	{
		// The hex starts at 0.01 alpha from Start and rises to full over 0.1 seconds.
		whiteHex.CrossFadeAlpha(1, .1f, false);
		
		// WaitForSeconds uses scaled time. The flash holds for half a second, minus the 0.1 second
		// rise, before it starts to fade.
		yield return new WaitForSeconds(.5f);
		
		// This fade is started, not awaited. It overlaps the canvas fade below, and both take
		// about 0.1 to 0.2 seconds.
		whiteHex.CrossFadeAlpha(0, .1f, false);
		
		// Same loop and rate as LoadNextSceneCoroutine. A level tap takes about 0.5 seconds longer
		// than a home or extras tap before the load.
		while(canvasGroup.alpha > 0)
		{
			canvasGroup.alpha -= Time.deltaTime * 5;
			yield return null;
		}
		
		// Loads the GameSceneN name that the level handler stored, or a later value if another
		// handler wrote the field during the wait.
		SceneManager.LoadScene(loadSceneString);
	}
}
