/*
 * Keeps one shared record of level selection, sound setting and unlock flags for levels 1 to 100,
 * which other scripts reach through the static field once the first copy's Awake has run.
 */
using UnityEngine;

/// <summary>
/// The player's progress and settings, shared by every scene through the static data field.
/// The first copy is kept across scene loads; a later copy destroys its GameObject.
/// </summary>
public class DataScript : MonoBehaviour
{
	/// <summary>
	/// Null until the first copy's Awake runs. After the host's PlayerLoop.Reset destroys that
	/// copy, it compares equal to null, so the next copy takes over.
	/// </summary>
	public static DataScript data;
	/// <summary>
	/// This flag lives on the class and not on the object, so it survives every scene load and
	/// reset for the life of the process.
	/// </summary>
	public static bool introPlayed;

	/// <summary>
	/// A value of 0 means no level is chosen; the host sets the level number here when it starts a
	/// GameSceneN.
	/// </summary>
	public int levelSelected;
	public bool soundOn = true;
	/// <summary>
	/// Each flag starts false in a new copy. The host reads them by the name "level" + n +
	/// "Unlocked", so renaming a field breaks that lookup.
	/// </summary>
	public bool level1Unlocked, level2Unlocked, level3Unlocked, level4Unlocked, level5Unlocked, level6Unlocked, level7Unlocked, level8Unlocked, level9Unlocked, level10Unlocked, level11Unlocked, level12Unlocked, level13Unlocked, level14Unlocked, level15Unlocked, level16Unlocked, level17Unlocked, level18Unlocked, level19Unlocked, level20Unlocked, level21Unlocked, level22Unlocked, level23Unlocked, level24Unlocked, level25Unlocked, level26Unlocked, level27Unlocked, level28Unlocked, level29Unlocked, level30Unlocked, level31Unlocked, level32Unlocked, level33Unlocked, level34Unlocked, level35Unlocked, level36Unlocked, level37Unlocked, level38Unlocked, level39Unlocked, level40Unlocked, level41Unlocked, level42Unlocked, level43Unlocked, level44Unlocked, level45Unlocked, level46Unlocked, level47Unlocked, level48Unlocked, level49Unlocked, level50Unlocked, level51Unlocked, level52Unlocked, level53Unlocked, level54Unlocked, level55Unlocked, level56Unlocked, level57Unlocked, level58Unlocked, level59Unlocked, level60Unlocked, level61Unlocked, level62Unlocked, level63Unlocked, level64Unlocked, level65Unlocked, level66Unlocked, level67Unlocked, level68Unlocked, level69Unlocked, level70Unlocked, level71Unlocked, level72Unlocked, level73Unlocked, level74Unlocked, level75Unlocked, level76Unlocked, level77Unlocked, level78Unlocked, level79Unlocked, level80Unlocked, level81Unlocked, level82Unlocked, level83Unlocked, level84Unlocked, level85Unlocked, level86Unlocked, level87Unlocked, level88Unlocked, level89Unlocked, level90Unlocked, level91Unlocked, level92Unlocked, level93Unlocked, level94Unlocked, level95Unlocked, level96Unlocked, level97Unlocked, level98Unlocked, level99Unlocked, level100Unlocked;

	void Awake ()
	{
		if (data == null)
		{
			data = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (data != this)
		{
			// This destroys the whole object, so any other component on the duplicate's object
			// goes with it.
			Destroy(gameObject);
		}
	}
}
