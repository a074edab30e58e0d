/*
 * Drives the main menu: it loads saved progress, labels the play button with the highest unlocked
 * level and fades the menu graphics in from almost transparent. The tap handlers are meant to be
 * wired to UI buttons. Each one plays the click sound, records a scene name in loadSceneString and
 * starts LoadNextSceneCoroutine, which fades the canvas group out and then loads that scene. The
 * play handler also writes the chosen level into DataScript.data.levelSelected and saves before
 * leaving. Start calls Load before reading any unlock flag, so both the label and the play button
 * work from the loaded progress.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Must sit on a GameObject that also has an AudioSource, because every working tap handler fetches
/// one with GetComponent and calls Play on it.
/// </summary>
public class MainMenuManagerScript : MonoBehaviour
{
    /// <summary>
    /// Read only in Start to find the SaveLoad component, so the camera object must carry one.
    /// Without it saveLoad stays null and the Load call in Start fails.
    /// </summary>
    public Camera mainCamera; 
	/// <summary>
	/// LoadNextSceneCoroutine lowers this group's alpha to fade the whole menu out. If the alpha is
	/// already zero when a button is tapped, the scene loads with no visible fade.
	/// </summary>
	public CanvasGroup canvasGroup;
	/// <summary>
	/// Not set in the inspector. Start fills it in and TapPlayButton reuses it for Save, so
	/// TapPlayButton relies on Start having run first.
	/// </summary>
	SaveLoad saveLoad;
    public GameObject playButton;
    public GameObject extrasButton;
    public GameObject levelButton;
    /// <summary>
    /// Shows the highest unlocked level wrapped in dashes, for example -07- or -100-. It fades in
    /// along with the other menu graphics.
    /// </summary>
    public Text playLevelText;
	/// <summary>
	/// The hex image and the two texts below fade in only on menu visits after the first in a run;
	/// the introPlayed check in Start decides this.
	/// </summary>
	public Image hexImage;
	/// <summary>
	/// Text component that follows the same fade rule as hexImage.
	/// </summary>
	public Text text1Image;
	public Text text2Image;
    public Image playImage;
    public Image levelImage;
    public Image extrasImage;

    /// <summary>
    /// Scene name passed to SceneManager.LoadScene when the fade ends. Each working tap handler
    /// overwrites it before starting the coroutine. It is read only when the fade finishes, so the
    /// scene loaded is the one set by the latest tap.
    /// </summary>
    string loadSceneString = "MainMenu";

    // Use this for initialization
    void Start()
    {
		// SaveLoad is taken from the camera's object rather than this one, so mainCamera has to be
		// assigned before Start runs.
		saveLoad = mainCamera.GetComponent<SaveLoad> ();
		// Load runs before the chain below, so the unlock flags show the saved progress rather
		// than whatever DataScript.data held before.
		saveLoad.Load();

		// Flags are checked from level 100 downward and the first true one wins. The label
		// therefore shows the highest unlocked level even when lower flags are false: with levels
		// 2 to 12 and 50 unlocked it shows -50-. A new top level needs a branch above this one,
		// and a matching branch in TapPlayButton.
		if (DataScript.data.level100Unlocked == true) {
			playLevelText.text = "-100-";
		}
		else if (DataScript.data.level99Unlocked == true) {
			playLevelText.text = "-99-";
		}
		else if (DataScript.data.level98Unlocked == true) {
			playLevelText.text = "-98-";
		}
		else if (DataScript.data.level97Unlocked == true) {
			playLevelText.text = "-97-";
		}
		else if (DataScript.data.level96Unlocked == true) {
			playLevelText.text = "-96-";
		}
		else if (DataScript.data.level95Unlocked == true) {
			playLevelText.text = "-95-";
		}
		else if (DataScript.data.level94Unlocked == true) {
			playLevelText.text = "-94-";
		}
		else if (DataScript.data.level93Unlocked == true) {
			playLevelText.text = "-93-";
		}
		else if (DataScript.data.level92Unlocked == true) {
			playLevelText.text = "-92-";
		}
		else if (DataScript.data.level91Unlocked == true) {
			playLevelText.text = "-91-";
		}
		else if (DataScript.data.level90Unlocked == true) {
			playLevelText.text = "-90-";
		}
		else if (DataScript.data.level89Unlocked == true) {
			playLevelText.text = "-89-";
		}
		else if (DataScript.data.level88Unlocked == true) {
			playLevelText.text = "-88-";
		}
		else if (DataScript.data.level87Unlocked == true) {
			playLevelText.text = "-87-";
		}
		else if (DataScript.data.level86Unlocked == true) {
			playLevelText.text = "-86-";
		}
		else if (DataScript.data.level85Unlocked == true) {
			playLevelText.text = "-85-";
		}
		else if (DataScript.data.level84Unlocked == true) {
			playLevelText.text = "-84-";
		}
		else if (DataScript.data.level83Unlocked == true) {
			playLevelText.text = "-83-";
		}
		else if (DataScript.data.level82Unlocked == true) {
			playLevelText.text = "-82-";
		}
		else if (DataScript.data.level81Unlocked == true) {
			playLevelText.text = "-81-";
		}
		else if (DataScript.data.level80Unlocked == true) {
			playLevelText.text = "-80-";
		} 
		else if (DataScript.data.level79Unlocked == true) {
			playLevelText.text = "-79-";
		}
		else if (DataScript.data.level78Unlocked == true) {
			playLevelText.text = "-78-";
		}
		else if (DataScript.data.level77Unlocked == true) {
			playLevelText.text = "-77-";
		}
		else if (DataScript.data.level76Unlocked == true) {
			playLevelText.text = "-76-";
		}
		else if (DataScript.data.level75Unlocked == true) {
			playLevelText.text = "-75-";
		}
		else if (DataScript.data.level74Unlocked == true) {
			playLevelText.text = "-74-";
		}
		else if (DataScript.data.level73Unlocked == true) {
			playLevelText.text = "-73-";
		}
		else if (DataScript.data.level72Unlocked == true) {
			playLevelText.text = "-72-";
		}
		else if (DataScript.data.level71Unlocked == true) {
			playLevelText.text = "-71-";
		}
		else if (DataScript.data.level70Unlocked == true) {
			playLevelText.text = "-70-";
		}
		else if (DataScript.data.level69Unlocked == true) {
			playLevelText.text = "-69-";
		}
		else if (DataScript.data.level68Unlocked == true) {
			playLevelText.text = "-68-";
		}
		else if (DataScript.data.level67Unlocked == true) {
			playLevelText.text = "-67-";
		}
		else if (DataScript.data.level66Unlocked == true) {
			playLevelText.text = "-66-";
		}
		else if (DataScript.data.level65Unlocked == true) {
			playLevelText.text = "-65-";
		}
		else if (DataScript.data.level64Unlocked == true) {
			playLevelText.text = "-64-";
		}
		else if (DataScript.data.level63Unlocked == true) {
			playLevelText.text = "-63-";
		}
		else if (DataScript.data.level62Unlocked == true) {
			playLevelText.text = "-62-";
		}
		else if (DataScript.data.level61Unlocked == true) {
			playLevelText.text = "-61-";
		}
		else if (DataScript.data.level60Unlocked == true) {
			playLevelText.text = "-60-";
		}
		else if (DataScript.data.level59Unlocked == true) {
			playLevelText.text = "-59-";
		}
		else if (DataScript.data.level58Unlocked == true) {
			playLevelText.text = "-58-";
		}
		else if (DataScript.data.level57Unlocked == true) {
			playLevelText.text = "-57-";
		}
		else if (DataScript.data.level56Unlocked == true) {
			playLevelText.text = "-56-";
		}
		else if (DataScript.data.level55Unlocked == true) {
			playLevelText.text = "-55-";
		}
		else if (DataScript.data.level54Unlocked == true) {
			playLevelText.text = "-54-";
		}
		else if (DataScript.data.level53Unlocked == true) {
			playLevelText.text = "-53-";
		}
		else if (DataScript.data.level52Unlocked == true) {
			playLevelText.text = "-52-";
		}
		else if (DataScript.data.level51Unlocked == true) {
			playLevelText.text = "-51-";
		}
		else if (DataScript.data.level50Unlocked == true) {
			playLevelText.text = "-50-";
		}
		else if (DataScript.data.level49Unlocked == true) {
			playLevelText.text = "-49-";
		}
		else if (DataScript.data.level48Unlocked == true) {
			playLevelText.text = "-48-";
		}
		else if (DataScript.data.level47Unlocked == true) {
			playLevelText.text = "-47-";
		}
		else if (DataScript.data.level46Unlocked == true) {
			playLevelText.text = "-46-";
		}
		else if (DataScript.data.level45Unlocked == true) {
			playLevelText.text = "-45-";
		}
		else if (DataScript.data.level44Unlocked == true) {
			playLevelText.text = "-44-";
		}
		else if (DataScript.data.level43Unlocked == true) {
			playLevelText.text = "-43-";
		}
		else if (DataScript.data.level42Unlocked == true) {
			playLevelText.text = "-42-";
		}
		else if (DataScript.data.level41Unlocked == true) {
			playLevelText.text = "-41-";
		}
		else if (DataScript.data.level40Unlocked == true) {
			playLevelText.text = "-40-";
		}
		else if (DataScript.data.level39Unlocked == true) {
			playLevelText.text = "-39-";
		}
		else if (DataScript.data.level38Unlocked == true) {
			playLevelText.text = "-38-";
		}
		else if (DataScript.data.level37Unlocked == true) {
			playLevelText.text = "-37-";
		}
		else if (DataScript.data.level36Unlocked == true) {
			playLevelText.text = "-36-";
		}
		else if (DataScript.data.level35Unlocked == true) {
			playLevelText.text = "-35-";
		}
		else if (DataScript.data.level34Unlocked == true) {
			playLevelText.text = "-34-";
		}
		else if (DataScript.data.level33Unlocked == true) {
			playLevelText.text = "-33-";
		}
		else if (DataScript.data.level32Unlocked == true) {
			playLevelText.text = "-32-";
		}
		else if (DataScript.data.level31Unlocked == true) {
			playLevelText.text = "-31-";
		}
		else if (DataScript.data.level30Unlocked == true) {
			playLevelText.text = "-30-";
		}
		else if (DataScript.data.level29Unlocked == true) {
			playLevelText.text = "-29-";
		}
		else if (DataScript.data.level28Unlocked == true) {
			playLevelText.text = "-28-";
		}
		else if (DataScript.data.level27Unlocked == true) {
			playLevelText.text = "-27-";
		}
		else if (DataScript.data.level26Unlocked == true) {
			playLevelText.text = "-26-";
		}
		else if (DataScript.data.level25Unlocked == true) {
			playLevelText.text = "-25-";
		}
		else if (DataScript.data.level24Unlocked == true) {
			playLevelText.text = "-24-";
		}
		else if (DataScript.data.level23Unlocked == true) {
			playLevelText.text = "-23-";
		}
		else if (DataScript.data.level22Unlocked == true) {
			playLevelText.text = "-22-";
		}
		else if (DataScript.data.level21Unlocked == true) {
			playLevelText.text = "-21-";
		}
		else if (DataScript.data.level20Unlocked == true) {
			playLevelText.text = "-20-";
		}
		else if (DataScript.data.level19Unlocked == true) {
			playLevelText.text = "-19-";
		}
		else if (DataScript.data.level18Unlocked == true) {
			playLevelText.text = "-18-";
		}
		else if (DataScript.data.level17Unlocked == true) {
			playLevelText.text = "-17-";
		}
		else if (DataScript.data.level16Unlocked == true) {
			playLevelText.text = "-16-";
		}
		else if (DataScript.data.level15Unlocked == true) {
			playLevelText.text = "-15-";
		}
		else if (DataScript.data.level14Unlocked == true) {
			playLevelText.text = "-14-";
		}
		else if (DataScript.data.level13Unlocked == true) {
			playLevelText.text = "-13-";
		}
		else if (DataScript.data.level12Unlocked == true) {
			playLevelText.text = "-12-";
		}
		else if (DataScript.data.level11Unlocked == true) {
			playLevelText.text = "-11-";
		}
		else if (DataScript.data.level10Unlocked == true) {
			playLevelText.text = "-10-";
		}
		else if (DataScript.data.level9Unlocked == true) {
			// Levels below ten are padded to two digits, so level 9 reads -09-. The scene names in
			// TapPlayButton have no such padding.
			playLevelText.text = "-09-";
		}
		else if (DataScript.data.level8Unlocked == true) {
			playLevelText.text = "-08-";
		}
		else if (DataScript.data.level7Unlocked == true) {
			playLevelText.text = "-07-";
		}
		else if (DataScript.data.level6Unlocked == true) {
			playLevelText.text = "-06-";
		}
		else if (DataScript.data.level5Unlocked == true) {
			playLevelText.text = "-05-";
		}
		else if (DataScript.data.level4Unlocked == true) {
			playLevelText.text = "-04-";
		}
		else if (DataScript.data.level3Unlocked == true) {
			playLevelText.text = "-03-";
		}
		else if (DataScript.data.level2Unlocked == true) {
			playLevelText.text = "-02-";
		}
		else {
			// Reached when no flag from 2 to 100 is set, for example on a fresh save, so level 1
			// needs no flag of its own.
			playLevelText.text = "-01-";
		}

		// introPlayed is read from DataScript itself, not from the saved data object, and this
		// method only ever sets it to true. The first Start that finds it false leaves the hex
		// image and the two texts as they are. Every later Start fades them in.
		if(DataScript.introPlayed == false){
			DataScript.introPlayed = true;
		}
		else{
			// Each graphic is set almost transparent first, then CrossFadeAlpha tweens its
			// renderer alpha to 1 over 2 seconds. The false argument makes the tween use scaled
			// time, so it stalls while Time.timeScale is zero.
			hexImage.canvasRenderer.SetAlpha(0.01f);
			hexImage.CrossFadeAlpha(1, 2, false);
			text1Image.canvasRenderer.SetAlpha(0.01f);
			text1Image.CrossFadeAlpha(1, 2, false);
			text2Image.canvasRenderer.SetAlpha(0.01f);
			text2Image.CrossFadeAlpha(1, 2, false);
		}


        // The play, level and extras images and the level label fade in on every visit, the first
        // included. This fade acts on each CanvasRenderer, separately from canvasGroup.alpha,
        // which the exit fade lowers.
        playImage.canvasRenderer.SetAlpha(0.01f);
        playImage.CrossFadeAlpha(1, 2, false);
		// The label text was already chosen above, so it fades in already showing the level
		// number.
		playLevelText.canvasRenderer.SetAlpha(0.01f);
		playLevelText.CrossFadeAlpha(1, 2, false);
        levelImage.canvasRenderer.SetAlpha(0.01f);
        levelImage.CrossFadeAlpha(1, 2, false);
        extrasImage.canvasRenderer.SetAlpha(0.01f);
        extrasImage.CrossFadeAlpha(1, 2, false);
    }

    // Update is called once per frame
    void Update()
    {

      

    }

    /// <summary>
    /// Opens the highest unlocked level directly. It reads the flags again at tap time instead of
    /// reusing the label, so the two agree only while the flags are unchanged since Start.
    /// </summary>
    public void TapPlayButton()
	{
        // Plays the click on this object's AudioSource. With the canvas alpha at 1, the scene
        // change follows about a fifth of a second later.
        GetComponent<AudioSource>().Play();


		// Same highest-first order as the label, starting at level 100. Each branch has to
		// keep its scene name and its levelSelected number matched. For example, level 9 loads
		// "GameScene9" with levelSelected 9.
		if(DataScript.data.level100Unlocked == true)
		{
			loadSceneString = "GameScene100";
			DataScript.data.levelSelected = 100;
		}
		else if (DataScript.data.level99Unlocked == true)
		{
			loadSceneString = "GameScene99";
			DataScript.data.levelSelected = 99;
		}
		else if(DataScript.data.level98Unlocked == true)
		{
			loadSceneString = "GameScene98";
			DataScript.data.levelSelected = 98;
		}
		else if (DataScript.data.level97Unlocked == true)
		{
			loadSceneString = "GameScene97";
			DataScript.data.levelSelected = 97;
		}
		else if(DataScript.data.level96Unlocked == true)
		{
			loadSceneString = "GameScene96";
			DataScript.data.levelSelected = 96;
		}
		else if (DataScript.data.level95Unlocked == true)
		{
			loadSceneString = "GameScene95";
			DataScript.data.levelSelected = 95;
		}
		else if(DataScript.data.level94Unlocked == true)
		{
			loadSceneString = "GameScene94";
			DataScript.data.levelSelected = 94;
		}
		else if (DataScript.data.level93Unlocked == true)
		{
			loadSceneString = "GameScene93";
			DataScript.data.levelSelected = 93;
		}
		else if(DataScript.data.level92Unlocked == true)
		{
			loadSceneString = "GameScene92";
			DataScript.data.levelSelected = 92;
		}
		else if (DataScript.data.level91Unlocked == true)
		{
			loadSceneString = "GameScene91";
			DataScript.data.levelSelected = 91;
		}
		else if(DataScript.data.level90Unlocked == true)
		{
			loadSceneString = "GameScene90";
			DataScript.data.levelSelected = 90;
		}
		else if (DataScript.data.level89Unlocked == true)
		{
			loadSceneString = "GameScene89";
			DataScript.data.levelSelected = 89;
		}
		else if(DataScript.data.level88Unlocked == true)
		{
			loadSceneString = "GameScene88";
			DataScript.data.levelSelected = 88;
		}
		else if (DataScript.data.level87Unlocked == true)
		{
			loadSceneString = "GameScene87";
			DataScript.data.levelSelected = 87;
		}
		else if(DataScript.data.level86Unlocked == true)
		{
			loadSceneString = "GameScene86";
			DataScript.data.levelSelected = 86;
		}
		else if (DataScript.data.level85Unlocked == true)
		{
			loadSceneString = "GameScene85";
			DataScript.data.levelSelected = 85;
		}
		else if(DataScript.data.level84Unlocked == true)
		{
			loadSceneString = "GameScene84";
			DataScript.data.levelSelected = 84;
		}
		else if (DataScript.data.level83Unlocked == true)
		{
			loadSceneString = "GameScene83";
			DataScript.data.levelSelected = 83;
		}
		else if(DataScript.data.level82Unlocked == true)
		{
			loadSceneString = "GameScene82";
			DataScript.data.levelSelected = 82;
		}
		else if (DataScript.data.level81Unlocked == true)
		{
			loadSceneString = "GameScene81";
			DataScript.data.levelSelected = 81;
		}
		else if(DataScript.data.level80Unlocked == true)
		{
			loadSceneString = "GameScene80";
			DataScript.data.levelSelected = 80;
		}
		else if (DataScript.data.level79Unlocked == true)
		{
			loadSceneString = "GameScene79";
			DataScript.data.levelSelected = 79;
		}
		else if(DataScript.data.level78Unlocked == true)
		{
			loadSceneString = "GameScene78";
			DataScript.data.levelSelected = 78;
		}
		else if (DataScript.data.level77Unlocked == true)
		{
			loadSceneString = "GameScene77";
			DataScript.data.levelSelected = 77;
		}
		else if(DataScript.data.level76Unlocked == true)
		{
			loadSceneString = "GameScene76";
			DataScript.data.levelSelected = 76;
		}
		else if (DataScript.data.level75Unlocked == true)
		{
			loadSceneString = "GameScene75";
			DataScript.data.levelSelected = 75;
		}
		else if(DataScript.data.level74Unlocked == true)
		{
			loadSceneString = "GameScene74";
			DataScript.data.levelSelected = 74;
		}
		else if (DataScript.data.level73Unlocked == true)
		{
			loadSceneString = "GameScene73";
			DataScript.data.levelSelected = 73;
		}
		else if(DataScript.data.level72Unlocked == true)
		{
			loadSceneString = "GameScene72";
			DataScript.data.levelSelected = 72;
		}
		else if (DataScript.data.level71Unlocked == true)
		{
			loadSceneString = "GameScene71";
			DataScript.data.levelSelected = 71;
		}
		else if(DataScript.data.level70Unlocked == true)
		{
			loadSceneString = "GameScene70";
			DataScript.data.levelSelected = 70;
		}
		else if (DataScript.data.level69Unlocked == true)
		{
			loadSceneString = "GameScene69";
			DataScript.data.levelSelected = 69;
		}
		else if(DataScript.data.level68Unlocked == true)
		{
			loadSceneString = "GameScene68";
			DataScript.data.levelSelected = 68;
		}
		else if (DataScript.data.level67Unlocked == true)
		{
			loadSceneString = "GameScene67";
			DataScript.data.levelSelected = 67;
		}
		else if(DataScript.data.level66Unlocked == true)
		{
			loadSceneString = "GameScene66";
			DataScript.data.levelSelected = 66;
		}
		else if (DataScript.data.level65Unlocked == true)
		{
			loadSceneString = "GameScene65";
			DataScript.data.levelSelected = 65;
		}
		else if(DataScript.data.level64Unlocked == true)
		{
			loadSceneString = "GameScene64";
			DataScript.data.levelSelected = 64;
		}
		else if (DataScript.data.level63Unlocked == true)
		{
			loadSceneString = "GameScene63";
			DataScript.data.levelSelected = 63;
		}
		else if(DataScript.data.level62Unlocked == true)
		{
			loadSceneString = "GameScene62";
			DataScript.data.levelSelected = 62;
		}
		else if (DataScript.data.level61Unlocked == true)
		{
			loadSceneString = "GameScene61";
			DataScript.data.levelSelected = 61;
		}
		else if(DataScript.data.level60Unlocked == true)
		{
			loadSceneString = "GameScene60";
			DataScript.data.levelSelected = 60;
		}
		else if (DataScript.data.level59Unlocked == true)
		{
			loadSceneString = "GameScene59";
			DataScript.data.levelSelected = 59;
		}
		else if(DataScript.data.level58Unlocked == true)
		{
			loadSceneString = "GameScene58";
			DataScript.data.levelSelected = 58;
		}
		else if (DataScript.data.level57Unlocked == true)
		{
			loadSceneString = "GameScene57";
			DataScript.data.levelSelected = 57;
		}
		else if(DataScript.data.level56Unlocked == true)
		{
			loadSceneString = "GameScene56";
			DataScript.data.levelSelected = 56;
		}
		else if (DataScript.data.level55Unlocked == true)
		{
			loadSceneString = "GameScene55";
			DataScript.data.levelSelected = 55;
		}
		else if(DataScript.data.level54Unlocked == true)
		{
			loadSceneString = "GameScene54";
			DataScript.data.levelSelected = 54;
		}
		else if (DataScript.data.level53Unlocked == true)
		{
			loadSceneString = "GameScene53";
			DataScript.data.levelSelected = 53;
		}
		else if(DataScript.data.level52Unlocked == true)
		{
			loadSceneString = "GameScene52";
			DataScript.data.levelSelected = 52;
		}
		else if (DataScript.data.level51Unlocked == true)
		{
			loadSceneString = "GameScene51";
			DataScript.data.levelSelected = 51;
		}
		else if(DataScript.data.level50Unlocked == true)
		{
			loadSceneString = "GameScene50";
			DataScript.data.levelSelected = 50;
		}
		else if (DataScript.data.level49Unlocked == true)
		{
			loadSceneString = "GameScene49";
			DataScript.data.levelSelected = 49;
		}
		else if(DataScript.data.level48Unlocked == true)
		{
			loadSceneString = "GameScene48";
			DataScript.data.levelSelected = 48;
		}
		else if (DataScript.data.level47Unlocked == true)
		{
			loadSceneString = "GameScene47";
			DataScript.data.levelSelected = 47;
		}
		else if(DataScript.data.level46Unlocked == true)
		{
			loadSceneString = "GameScene46";
			DataScript.data.levelSelected = 46;
		}
		else if (DataScript.data.level45Unlocked == true)
		{
			loadSceneString = "GameScene45";
			DataScript.data.levelSelected = 45;
		}
		else if(DataScript.data.level44Unlocked == true)
		{
			loadSceneString = "GameScene44";
			DataScript.data.levelSelected = 44;
		}
		else if (DataScript.data.level43Unlocked == true)
		{
			loadSceneString = "GameScene43";
			DataScript.data.levelSelected = 43;
		}
		else if(DataScript.data.level42Unlocked == true)
		{
			loadSceneString = "GameScene42";
			DataScript.data.levelSelected = 42;
		}
		else if (DataScript.data.level41Unlocked == true)
		{
			loadSceneString = "GameScene41";
			DataScript.data.levelSelected = 41;
		}
		else if(DataScript.data.level40Unlocked == true)
		{
			loadSceneString = "GameScene40";
			DataScript.data.levelSelected = 40;
		}
		else if (DataScript.data.level39Unlocked == true)
		{
			loadSceneString = "GameScene39";
			DataScript.data.levelSelected = 39;
		}
		else if(DataScript.data.level38Unlocked == true)
		{
			loadSceneString = "GameScene38";
			DataScript.data.levelSelected = 38;
		}
		else if (DataScript.data.level37Unlocked == true)
		{
			loadSceneString = "GameScene37";
			DataScript.data.levelSelected = 37;
		}
		else if(DataScript.data.level36Unlocked == true)
		{
			loadSceneString = "GameScene36";
			DataScript.data.levelSelected = 36;
		}
		else if (DataScript.data.level35Unlocked == true)
		{
			loadSceneString = "GameScene35";
			DataScript.data.levelSelected = 35;
		}
		else if(DataScript.data.level34Unlocked == true)
		{
			loadSceneString = "GameScene34";
			DataScript.data.levelSelected = 34;
		}
		else if (DataScript.data.level33Unlocked == true)
		{
			loadSceneString = "GameScene33";
			DataScript.data.levelSelected = 33;
		}
		else if(DataScript.data.level32Unlocked == true)
		{
			loadSceneString = "GameScene32";
			DataScript.data.levelSelected = 32;
		}
		else if (DataScript.data.level31Unlocked == true)
		{
			loadSceneString = "GameScene31";
			DataScript.data.levelSelected = 31;
		}
		else if(DataScript.data.level30Unlocked == true)
		{
			loadSceneString = "GameScene30";
			DataScript.data.levelSelected = 30;
		}
		else if (DataScript.data.level29Unlocked == true)
		{
			loadSceneString = "GameScene29";
			DataScript.data.levelSelected = 29;
		}
		else if(DataScript.data.level28Unlocked == true)
		{
			loadSceneString = "GameScene28";
			DataScript.data.levelSelected = 28;
		}
		else if (DataScript.data.level27Unlocked == true)
		{
			loadSceneString = "GameScene27";
			DataScript.data.levelSelected = 27;
		}
		else if(DataScript.data.level26Unlocked == true)
		{
			loadSceneString = "GameScene26";
			DataScript.data.levelSelected = 26;
		}
		else if (DataScript.data.level25Unlocked == true)
		{
			loadSceneString = "GameScene25";
			DataScript.data.levelSelected = 25;
		}
		else if(DataScript.data.level24Unlocked == true)
		{
			loadSceneString = "GameScene24";
			DataScript.data.levelSelected = 24;
		}
		else if (DataScript.data.level23Unlocked == true)
		{
			loadSceneString = "GameScene23";
			DataScript.data.levelSelected = 23;
		}
		else if(DataScript.data.level22Unlocked == true)
		{
			loadSceneString = "GameScene22";
			DataScript.data.levelSelected = 22;
		}
		else if (DataScript.data.level21Unlocked == true)
		{
			loadSceneString = "GameScene21";
			DataScript.data.levelSelected = 21;
		}
		else if(DataScript.data.level20Unlocked == true)
		{
			loadSceneString = "GameScene20";
			DataScript.data.levelSelected = 20;
		}
		else if (DataScript.data.level19Unlocked == true)
		{
			loadSceneString = "GameScene19";
			DataScript.data.levelSelected = 19;
		}
		else if(DataScript.data.level18Unlocked == true)
		{
			loadSceneString = "GameScene18";
			DataScript.data.levelSelected = 18;
		}
		else if (DataScript.data.level17Unlocked == true)
		{
			loadSceneString = "GameScene17";
			DataScript.data.levelSelected = 17;
		}
		else if(DataScript.data.level16Unlocked == true)
		{
			loadSceneString = "GameScene16";
			DataScript.data.levelSelected = 16;
		}
		else if (DataScript.data.level15Unlocked == true)
		{
			loadSceneString = "GameScene15";
			DataScript.data.levelSelected = 15;
		}
		else if(DataScript.data.level14Unlocked == true)
		{
			loadSceneString = "GameScene14";
			DataScript.data.levelSelected = 14;
		}
		else if (DataScript.data.level13Unlocked == true)
		{
			loadSceneString = "GameScene13";
			DataScript.data.levelSelected = 13;
		}
		else if(DataScript.data.level12Unlocked == true)
		{
			loadSceneString = "GameScene12";
			DataScript.data.levelSelected = 12;
		}
		else if (DataScript.data.level11Unlocked == true)
		{
			loadSceneString = "GameScene11";
			DataScript.data.levelSelected = 11;
		}
		else if(DataScript.data.level10Unlocked == true)
		{
			loadSceneString = "GameScene10";
			DataScript.data.levelSelected = 10;
		}
		else if (DataScript.data.level9Unlocked == true)
		{
			// The label for this level reads -09-, but the scene name has no padding. Every name
			// in this chain must match a scene in the build settings, or LoadScene fails when the
			// fade ends.
			loadSceneString = "GameScene9";
			DataScript.data.levelSelected = 9;
		}
		else if(DataScript.data.level8Unlocked == true)
		{
			loadSceneString = "GameScene8";
			DataScript.data.levelSelected = 8;
		}
		else if (DataScript.data.level7Unlocked == true)
		{
			loadSceneString = "GameScene7";
			DataScript.data.levelSelected = 7;
		}
		else if(DataScript.data.level6Unlocked == true)
		{
			loadSceneString = "GameScene6";
			DataScript.data.levelSelected = 6;
		}
		else if (DataScript.data.level5Unlocked == true)
		{
			loadSceneString = "GameScene5";
			DataScript.data.levelSelected = 5;
		}
		else if(DataScript.data.level4Unlocked == true)
		{
			loadSceneString = "GameScene4";
			DataScript.data.levelSelected = 4;
		}
		else if (DataScript.data.level3Unlocked == true)
		{
			loadSceneString = "GameScene3";
			DataScript.data.levelSelected = 3;
		}	
		else if (DataScript.data.level2Unlocked == true)
		{
			loadSceneString = "GameScene2";
			DataScript.data.levelSelected = 2;
		}	
		else 
		{
			// Fallback when no higher flag is set. It matches the -01- label, so a fresh save
			// starts at GameScene1.
			loadSceneString = "GameScene1";
			DataScript.data.levelSelected = 1;
		}	


		// Saving here writes the new levelSelected before the scene changes. Save runs once per
		// tap, before the fade starts.
		saveLoad.Save ();
        // The coroutine runs on this component and ends with LoadScene, which replaces this scene
        // and this object with it.
        StartCoroutine(LoadNextSceneCoroutine());
	}

    /// <summary>
    /// Unlike TapPlayButton, this neither changes levelSelected nor saves. It only plays the click
    /// and fades to the level menu.
    /// </summary>
    public void TapLevelButton()
    {
        GetComponent<AudioSource>().Play();


		// LevelMenu is a scene name and has to be in the build settings for the load to succeed.
		loadSceneString = "LevelMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

    /// <summary>
    /// Works the same way as TapLevelButton but targets ExtrasMenu, again without saving.
    /// </summary>
    public void TapExtrasButton()
    {
        GetComponent<AudioSource>().Play();


        loadSceneString = "ExtrasMenu";
        StartCoroutine(LoadNextSceneCoroutine());
    }

	/// <summary>
	/// Empty body, so a button wired here plays no sound and changes no scene.
	/// </summary>
	public void TapModeButton()
	{
	
	}

    /// <summary>
    /// Fades the menu out, then loads loadSceneString. Each frame it lowers canvasGroup.alpha by
    /// five times the frame time, so a full fade from 1 takes about 0.2 seconds. At 60 frames per
    /// second each step is about 0.083, so roughly 12 frames pass. If the alpha starts at zero, the
    /// loop is skipped and the scene loads on the first call without yielding.
    /// </summary>
    IEnumerator LoadNextSceneCoroutine()
    {
		// The loop ends once alpha reaches zero or below. Several quick taps start several
		// coroutines that all lower the same alpha, so the fade then ends sooner.
		while (canvasGroup.alpha > 0)
		{
			// Time.deltaTime is scaled by Time.timeScale. With a time scale of zero the alpha
			// never drops and the scene never loads.
			canvasGroup.alpha -= Time.deltaTime * 5;
			// Yielding null resumes the loop on the next frame, which spreads the fade across
			// frames instead of finishing it in one.
			yield return null;
		}
		// Loads by name in single mode, so this menu scene and this component are unloaded once
		// the new scene replaces them.
		SceneManager.LoadScene(loadSceneString);
    }
}
