/*
 * Exercises the intro, the menus, the music manager and the save file through the host, checking
 * timed fades and sounds, scene changes and what the save holds. Tests needing progress write it
 * with SaveProgress before the scene starts, so the scene's own loading picks it up; others read
 * or replace the save file in the fresh temporary folder directly.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void IntroFadesTitlesInPlaysClickAndHandsOverToMainMenu()
    {
        Start("Intro");
        Run("wait 1");
        // One second in, the hex is still growing: its scale is between 0.3 and 0.7.
        Assert.InRange(Find("TitleHex").transform.localScale.x, 0.3f, 0.7f);
        Assert.Null(Find("Title1"));
        // Title1 appears by 2.5 seconds, the click sound starts between 2.5 and 3.5, Title2 by
        // 4.5, and the main menu loads between 4.5 and 6.5.
        Run("wait 1.5");
        Assert.NotNull(Find("Title1"));
        Assert.Null(Find("Title2"));
        Assert.False(Find("IntroManagerScript").GetComponent<AudioSource>().isPlaying);
        Run("wait 1");
        Assert.True(Find("IntroManagerScript").GetComponent<AudioSource>().isPlaying);
        Run("wait 1");
        Assert.NotNull(Find("Title2"));
        Assert.Equal("Intro", Scene);
        Assert.Contains("scene MainMenu", Run("wait 2"));
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void OneMusicManagerLivesAcrossScenesAndFollowsTheSoundSetting()
    {
        Start("MainMenu");
        var manager = Object.FindObjectOfType<MusicManagerScript>();
        Run("wait 0.1", "press TapLevelButton", "wait 1");
        Assert.Equal("LevelMenu", Scene);
        // Moving to the level menu keeps the same manager, and no second one is made.
        Assert.Same(manager, Object.FindObjectsOfType<MusicManagerScript>().Single());
        Assert.Equal(0.25f, manager.musicAudio.volume);
        Assert.Equal(1f, AudioListener.volume);

        // A second start of the main menu, with sound switched off, mutes the listener within a
        // tenth of a second.
        Start("MainMenu");
        Data.soundOn = false;
        Run("wait 0.1");
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void SaveWritesProgressAndLoadReadsItBack()
    {
        // Level 12 selected with levels 2, 12 and 100 unlocked; soundOn is never set here, yet
        // reads true after loading, so true is what was saved.
        SaveProgress(12, 2, 12, 100);
        Assert.True(File.Exists(Path.Combine(saveFolder, "ifelseGameData.dat")));
        Data.levelSelected = 1;
        Data.level12Unlocked = false;
        Data.level100Unlocked = false;
        Data.soundOn = false;
        LoadSave();
        Assert.Equal(12, Data.levelSelected);
        Assert.True(Data.level2Unlocked && Data.level12Unlocked && Data.level100Unlocked && Data.soundOn);
        Assert.False(Data.level3Unlocked);
    }

    [Fact]
    public void LoadWithoutAFileLeavesTheDataAsItIs()
    {
        Start("MainMenu");
        Data.levelSelected = 9;
        Data.level5Unlocked = true;
        // The fresh save folder holds no file, so Load leaves the data as it was.
        LoadSave();
        Assert.Equal(9, Data.levelSelected);
        Assert.True(Data.level5Unlocked);
    }

    [Fact]
    public void LoadRefusesAFileThatHoldsAnotherType()
    {
        Start("MainMenu");
        // A serialized list of int takes the save file's place; Load throws and the selected level
        // stays 0.
        using (var file = File.Create(Path.Combine(saveFolder, "ifelseGameData.dat")))
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(file, new System.Collections.Generic.List<int> { 80 });
        Assert.Throws<SerializationException>(() => Object.FindObjectOfType<SaveLoad>().Load());
        Assert.Equal(0, Data.levelSelected);
    }

    [Fact]
    public void MainMenuPlaysTheFurthestUnlockedLevel()
    {
        // With levels 2, 3 and 7 unlocked and level 1 selected, the label shows the highest
        // unlocked level, padded to two digits as -07-, and pressing play saves that level as the
        // selection.
        SaveProgress(1, 2, 3, 7);
        Start("MainMenu");
        Run("wait 0.1");
        Assert.Equal("-07-", Script<MainMenuManagerScript>().playLevelText.text);
        var output = Run("press TapPlayButton", "wait 1");
        Assert.Contains("scene GameScene7", output);
        Assert.Equal(7, Data.levelSelected);
        Data.levelSelected = 0;
        LoadSave();
        Assert.Equal(7, Data.levelSelected);
    }

    [Fact]
    public void MainMenuOffersLevelOneToANewPlayer()
    {
        Start("MainMenu");
        Run("wait 0.1");
        Assert.Equal("-01-", Script<MainMenuManagerScript>().playLevelText.text);
        Assert.Contains("scene GameScene1", Run("press TapPlayButton", "wait 1"));
        Assert.Equal(1, Data.levelSelected);
    }

    [Theory]
    [InlineData("TapLevelButton", "LevelMenu")]
    [InlineData("TapExtrasButton", "ExtrasMenu")]
    public void MainMenuButtonsLoadTheirScenes(string button, string scene)
    {
        Start("MainMenu");
        // The scene changes between 0.1 and 0.3 seconds after the press.
        Run("wait 0.1", "press " + button, "wait 0.1");
        Assert.Equal("MainMenu", Scene);
        Run("wait 0.2");
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void MainMenuFadesTheHexInOnlyAfterTheFirstVisit()
    {
        Start("MainMenu");
        Run("wait 0.5");
        // On the first visit the hex is at full alpha at once while the play image is still fading
        // in; on a return the hex fades in too, reaching full alpha within 2.5 seconds.
        Assert.Equal(1f, Script<MainMenuManagerScript>().hexImage.canvasRenderer.GetAlpha());
        Assert.True(Script<MainMenuManagerScript>().playImage.canvasRenderer.GetAlpha() < 0.5f);
        Run("press TapLevelButton", "wait 1", "press TapHomeButton", "wait 1");
        Assert.Equal("MainMenu", Scene);
        Assert.True(Script<MainMenuManagerScript>().hexImage.canvasRenderer.GetAlpha() < 0.5f);
        Run("wait 2");
        Assert.Equal(1f, Script<MainMenuManagerScript>().hexImage.canvasRenderer.GetAlpha());
    }

    [Fact]
    public void LevelMenuScrollsToTheSelectedBandAndHidesUnlockedLocks()
    {
        SaveProgress(30, 2, 30);
        Start("LevelMenu");
        Run("wait 0.1");
        var menu = Script<LevelMenuScript>();
        // With level 30 selected the button column is scrolled to -1820, and locks hide for
        // unlocked levels 2 and 30 only.
        Assert.Equal(-1820f, menu.levelButtons.transform.localPosition.y);
        Assert.False(menu.lock2.activeSelf);
        Assert.False(menu.lock30.activeSelf);
        Assert.True(menu.lock3.activeSelf);
    }

    [Fact]
    public void LevelMenuScalesAndTurnsEachButtonByItsHeight()
    {
        Start("LevelMenu");
        Run("wait 0.1");
        var middle = Find("ScrollView/LevelButtons/HexButton1").transform;
        // HexButton1 starts at mid-screen, where scale is 1 and the angle 300.
        Assert.Equal(Screen.height / 2f, middle.position.y);
        Assert.Equal(1f, middle.localScale.x, 3);
        Assert.Equal(300f, middle.eulerAngles.z, 2);
        var lower = Find("ScrollView/LevelButtons/HexButton5").transform;
        float y = lower.position.y / Screen.height;
        // With y the button's height as a fraction of the screen, below the middle the scale is 2y
        // and the angle -60 - (100y - 50), kept in 0 to 360; at y = 0.25 that gives scale 0.5 and
        // angle 325.
        Assert.Equal(2 * y, lower.localScale.x, 3);
        Assert.Equal(-60f - (y * 100 - 50) + 360, lower.eulerAngles.z, 2);
        var upper = Find("ScrollView/LevelButtons/HexButton1").transform;
        // Moving the column up 200 puts HexButton1 above the middle, where scale is 2(1 - y), so
        // scale peaks at 1 at mid-screen.
        upper.parent.localPosition += new Vector3(0, 200, 0);
        Run("wait 0.1");
        y = upper.position.y / Screen.height;
        Assert.Equal(2 * (1 - y), upper.localScale.x, 3);
    }

    [Fact]
    public void LevelMenuOpensAnUnlockedLevel()
    {
        SaveProgress(1, 2);
        Start("LevelMenu");
        Run("wait 0.1", "press TapLevel2Button", "wait 0.3");
        // 0.3 seconds after the press the white hex is at full alpha; the level loads within a
        // second more and the selection is saved.
        Assert.Equal(1f, Script<LevelMenuScript>().whiteHexImage2.canvasRenderer.GetAlpha());
        Assert.Contains("scene GameScene2", Run("wait 1"));
        Assert.Equal(2, Data.levelSelected);
        Data.levelSelected = 0;
        LoadSave();
        Assert.Equal(2, Data.levelSelected);
    }

    [Fact]
    public void LevelMenuIgnoresALockedLevel()
    {
        Start("LevelMenu");
        Run("wait 0.1", "press TapLevel3Button", "wait 1");
        Assert.Equal("LevelMenu", Scene);
        // A locked level changes nothing: no scene change, no selection, no click and no save
        // file.
        Assert.Equal(0, Data.levelSelected);
        Assert.False(Find("LevelMenuScript").GetComponent<AudioSource>().isPlaying);
        Assert.False(File.Exists(Path.Combine(saveFolder, "ifelseGameData.dat")));
    }

    [Theory]
    [InlineData("LevelMenu", "TapHomeButton", "MainMenu")]
    [InlineData("LevelMenu", "TapExtrasButton", "ExtrasMenu")]
    [InlineData("MoreGamesMenu", "TapHomeButton", "MainMenu")]
    [InlineData("MoreGamesMenu", "TapLevelMenuButton", "LevelMenu")]
    [InlineData("MoreGamesMenu", "TapBackButton", "ExtrasMenu")]
    public void MenuButtonsLoadTheirScenes(string menu, string button, string scene)
    {
        Start(menu);
        Assert.Contains("scene " + scene, Run("wait 0.1", "press " + button, "wait 0.5"));
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void StoreButtonsClickAndOpenTheirOwnAddresses()
    {
        Start("MoreGamesMenu");
        Run("wait 0.1");
        // Each store button prints an open command with its own address, plays the click and
        // leaves the menu in place.
        Assert.Contains("open http://itunes.apple.com/app/id1315469453", Run("press SelectAnamorphiOS"));
        Assert.True(Find("MoreGamesMenuScript").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.alvafen.BalanceTheBeam", Run("press SelectBtBAndroid"));
        Assert.Equal("MoreGamesMenu", Scene);
    }
}
