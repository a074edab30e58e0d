/*
 * Saves game progress to a binary file in the platform's persistent data folder and restores it
 * later. Save copies the level selection, the sound setting and one hundred unlock flags from the
 * shared DataScript.data object into a SaveManager snapshot, then serializes it with
 * BinaryFormatter. Load deserializes the file through SaveManagerBinder, which rejects every type
 * except SaveManager, and copies each value back. DataScript.data is the live state and the file
 * is its last saved copy. Until a file exists at the path, Load leaves DataScript.data untouched.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
/// <summary>
/// Plain field container written to and read from the save file. BinaryFormatter records each field
/// by name, so renaming a field makes older save files fail to load. Renaming the class does the
/// same, because SaveManagerBinder compares its full name. Adding a field makes older files fail to
/// deserialize unless the new field is marked [OptionalField].
/// </summary>
[Serializable]
internal class SaveManager 
{
	/// <summary>
	/// Copied to and from DataScript.data.levelSelected with no range check, so whatever int was
	/// current at save time comes back unchanged.
	/// </summary>
	public int levelSelected;
	/// <summary>
	/// Stored and restored as a single bool, exactly as DataScript.data.soundOn held it when Save
	/// ran.
	/// </summary>
	public bool soundOn;
	
	/// <summary>
	/// There is one flag per level, from level1Unlock to level100Unlock. Each maps to the
	/// DataScript.data field with the same number and the suffix "Unlocked". Save and Load must
	/// list the same pairs, or that level's state is not carried across a save and load.
	/// </summary>
	public bool level1Unlock;
	public bool level2Unlock;
	public bool level3Unlock;
	public bool level4Unlock;
	public bool level5Unlock;
	public bool level6Unlock;
	public bool level7Unlock;
	public bool level8Unlock;
	public bool level9Unlock;
	public bool level10Unlock;
	public bool level11Unlock;
	public bool level12Unlock;
	public bool level13Unlock;
	public bool level14Unlock;
	public bool level15Unlock;
	public bool level16Unlock;
	public bool level17Unlock;
	public bool level18Unlock;
	public bool level19Unlock;
	public bool level20Unlock;
	public bool level21Unlock;
	public bool level22Unlock;
	public bool level23Unlock;
	public bool level24Unlock;
	public bool level25Unlock;
	public bool level26Unlock;
	public bool level27Unlock;
	public bool level28Unlock;
	public bool level29Unlock;
	public bool level30Unlock;
	public bool level31Unlock;
	public bool level32Unlock;
	public bool level33Unlock;
	public bool level34Unlock;
	public bool level35Unlock;
	public bool level36Unlock;
	public bool level37Unlock;
	public bool level38Unlock;
	public bool level39Unlock;
	public bool level40Unlock;
	public bool level41Unlock;
	public bool level42Unlock;
	public bool level43Unlock;
	public bool level44Unlock;
	public bool level45Unlock;
	public bool level46Unlock;
	public bool level47Unlock;
	public bool level48Unlock;
	public bool level49Unlock;
	public bool level50Unlock;
	
	/// <summary>
	/// Second block of fifty, levels 51 to 100, copied in the same order by the second blocks of
	/// Save and Load.
	/// </summary>
	public bool level51Unlock;
	public bool level52Unlock;
	public bool level53Unlock;
	public bool level54Unlock;
	public bool level55Unlock;
	public bool level56Unlock;
	public bool level57Unlock;
	public bool level58Unlock;
	public bool level59Unlock;
	public bool level60Unlock;
	public bool level61Unlock;
	public bool level62Unlock;
	public bool level63Unlock;
	public bool level64Unlock;
	public bool level65Unlock;
	public bool level66Unlock;
	public bool level67Unlock;
	public bool level68Unlock;
	public bool level69Unlock;
	public bool level70Unlock;
	public bool level71Unlock;
	public bool level72Unlock;
	public bool level73Unlock;
	public bool level74Unlock;
	public bool level75Unlock;
	public bool level76Unlock;
	public bool level77Unlock;
	public bool level78Unlock;
	public bool level79Unlock;
	public bool level80Unlock;
	public bool level81Unlock;
	public bool level82Unlock;
	public bool level83Unlock;
	public bool level84Unlock;
	public bool level85Unlock;
	public bool level86Unlock;
	public bool level87Unlock;
	public bool level88Unlock;
	public bool level89Unlock;
	public bool level90Unlock;
	public bool level91Unlock;
	public bool level92Unlock;
	public bool level93Unlock;
	public bool level94Unlock;
	public bool level95Unlock;
	public bool level96Unlock;
	public bool level97Unlock;
	public bool level98Unlock;
	public bool level99Unlock;
	public bool level100Unlock;
}

// Only allows the save data type to be read back from the save file.
internal sealed class SaveManagerBinder : SerializationBinder
{
	/// <summary>
	/// The formatter calls this with the assembly and type name recorded in the stream. Returning a
	/// Type tells it what to construct; throwing aborts Deserialize.
	/// </summary>
	public override Type BindToType(string assemblyName, string typeName)
	{
		// Matches on the namespace-qualified type name only and ignores assemblyName. A file
		// written by a build with a different assembly name therefore still resolves to
		// SaveManager.
		if (typeName == typeof(SaveManager).FullName)
		{
			return typeof(SaveManager);
		}
		// Any other type name ends Deserialize with this exception before Load copies anything, so
		// DataScript.data keeps its earlier values.
		throw new SerializationException("Unexpected type in save file: " + typeName);
	}
}

/// <summary>
/// Unity component that exposes Save and Load. It holds no state of its own and its Start is empty,
/// so callers decide when each one runs.
/// </summary>
public class SaveLoad : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Writes a full snapshot. Every field of SaveManager is assigned from DataScript.data before
	/// serialization, so no value from an earlier save survives into the new file.
	/// </summary>
	public void Save()
	{
		// Writing needs no binder; SaveManagerBinder is set only in Load, where types are resolved
		// from the stream.
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create creates the file or truncates an existing one, so each Save replaces the
		// previous save completely. The path must match the one Load checks and opens, character
		// for character.
		FileStream file = File.Create(Application.persistentDataPath +
			"/ifelseGameData.dat");
		// A fresh snapshot is built on each call and is not kept after this method returns.
		SaveManager data = new SaveManager();
		data.levelSelected = DataScript.data.levelSelected;
		data.soundOn = DataScript.data.soundOn;

		// For example, if DataScript.data.level1Unlocked is true and level2Unlocked is false, the
		// file records level1Unlock as true and level2Unlock as false. Load later writes those
		// same two values back.
		data.level1Unlock = DataScript.data.level1Unlocked;
		data.level2Unlock = DataScript.data.level2Unlocked;
		data.level3Unlock = DataScript.data.level3Unlocked;
		data.level4Unlock = DataScript.data.level4Unlocked;
		data.level5Unlock = DataScript.data.level5Unlocked;
		data.level6Unlock = DataScript.data.level6Unlocked;
		data.level7Unlock = DataScript.data.level7Unlocked;
		data.level8Unlock = DataScript.data.level8Unlocked;
		data.level9Unlock = DataScript.data.level9Unlocked;
		data.level10Unlock = DataScript.data.level10Unlocked;
		data.level11Unlock = DataScript.data.level11Unlocked;
		data.level12Unlock = DataScript.data.level12Unlocked;
		data.level13Unlock = DataScript.data.level13Unlocked;
		data.level14Unlock = DataScript.data.level14Unlocked;
		data.level15Unlock = DataScript.data.level15Unlocked;
		data.level16Unlock = DataScript.data.level16Unlocked;
		data.level17Unlock = DataScript.data.level17Unlocked;
		data.level18Unlock = DataScript.data.level18Unlocked;
		data.level19Unlock = DataScript.data.level19Unlocked;
		data.level20Unlock = DataScript.data.level20Unlocked;
		data.level21Unlock = DataScript.data.level21Unlocked;
		data.level22Unlock = DataScript.data.level22Unlocked;
		data.level23Unlock = DataScript.data.level23Unlocked;
		data.level24Unlock = DataScript.data.level24Unlocked;
		data.level25Unlock = DataScript.data.level25Unlocked;
		data.level26Unlock = DataScript.data.level26Unlocked;
		data.level27Unlock = DataScript.data.level27Unlocked;
		data.level28Unlock = DataScript.data.level28Unlocked;
		data.level29Unlock = DataScript.data.level29Unlocked;
		data.level30Unlock = DataScript.data.level30Unlocked;
		data.level31Unlock = DataScript.data.level31Unlocked;
		data.level32Unlock = DataScript.data.level32Unlocked;
		data.level33Unlock = DataScript.data.level33Unlocked;
		data.level34Unlock = DataScript.data.level34Unlocked;
		data.level35Unlock = DataScript.data.level35Unlocked;
		data.level36Unlock = DataScript.data.level36Unlocked;
		data.level37Unlock = DataScript.data.level37Unlocked;
		data.level38Unlock = DataScript.data.level38Unlocked;
		data.level39Unlock = DataScript.data.level39Unlocked;
		data.level40Unlock = DataScript.data.level40Unlocked;
		data.level41Unlock = DataScript.data.level41Unlocked;
		data.level42Unlock = DataScript.data.level42Unlocked;
		data.level43Unlock = DataScript.data.level43Unlocked;
		data.level44Unlock = DataScript.data.level44Unlocked;
		data.level45Unlock = DataScript.data.level45Unlocked;
		data.level46Unlock = DataScript.data.level46Unlocked;
		data.level47Unlock = DataScript.data.level47Unlocked;
		data.level48Unlock = DataScript.data.level48Unlocked;
		data.level49Unlock = DataScript.data.level49Unlocked;
		data.level50Unlock = DataScript.data.level50Unlocked;
		
		data.level51Unlock = DataScript.data.level51Unlocked;
		data.level52Unlock = DataScript.data.level52Unlocked;
		data.level53Unlock = DataScript.data.level53Unlocked;
		data.level54Unlock = DataScript.data.level54Unlocked;
		data.level55Unlock = DataScript.data.level55Unlocked;
		data.level56Unlock = DataScript.data.level56Unlocked;
		data.level57Unlock = DataScript.data.level57Unlocked;
		data.level58Unlock = DataScript.data.level58Unlocked;
		data.level59Unlock = DataScript.data.level59Unlocked;
		data.level60Unlock = DataScript.data.level60Unlocked;
		data.level61Unlock = DataScript.data.level61Unlocked;
		data.level62Unlock = DataScript.data.level62Unlocked;
		data.level63Unlock = DataScript.data.level63Unlocked;
		data.level64Unlock = DataScript.data.level64Unlocked;
		data.level65Unlock = DataScript.data.level65Unlocked;
		data.level66Unlock = DataScript.data.level66Unlocked;
		data.level67Unlock = DataScript.data.level67Unlocked;
		data.level68Unlock = DataScript.data.level68Unlocked;
		data.level69Unlock = DataScript.data.level69Unlocked;
		data.level70Unlock = DataScript.data.level70Unlocked;
		data.level71Unlock = DataScript.data.level71Unlocked;
		data.level72Unlock = DataScript.data.level72Unlocked;
		data.level73Unlock = DataScript.data.level73Unlocked;
		data.level74Unlock = DataScript.data.level74Unlocked;
		data.level75Unlock = DataScript.data.level75Unlocked;
		data.level76Unlock = DataScript.data.level76Unlocked;
		data.level77Unlock = DataScript.data.level77Unlocked;
		data.level78Unlock = DataScript.data.level78Unlocked;
		data.level79Unlock = DataScript.data.level79Unlocked;
		data.level80Unlock = DataScript.data.level80Unlocked;
		data.level81Unlock = DataScript.data.level81Unlocked;
		data.level82Unlock = DataScript.data.level82Unlocked;
		data.level83Unlock = DataScript.data.level83Unlocked;
		data.level84Unlock = DataScript.data.level84Unlocked;
		data.level85Unlock = DataScript.data.level85Unlocked;
		data.level86Unlock = DataScript.data.level86Unlocked;
		data.level87Unlock = DataScript.data.level87Unlocked;
		data.level88Unlock = DataScript.data.level88Unlocked;
		data.level89Unlock = DataScript.data.level89Unlocked;
		data.level90Unlock = DataScript.data.level90Unlocked;
		data.level91Unlock = DataScript.data.level91Unlocked;
		data.level92Unlock = DataScript.data.level92Unlocked;
		data.level93Unlock = DataScript.data.level93Unlocked;
		data.level94Unlock = DataScript.data.level94Unlocked;
		data.level95Unlock = DataScript.data.level95Unlocked;
		data.level96Unlock = DataScript.data.level96Unlocked;
		data.level97Unlock = DataScript.data.level97Unlocked;
		data.level98Unlock = DataScript.data.level98Unlocked;
		data.level99Unlock = DataScript.data.level99Unlocked;
		// Level 100 is the last slot. A further level needs a new field in SaveManager and
		// matching lines here and in Load.
		data.level100Unlock = DataScript.data.level100Unlocked;

		// Serializes the object graph rooted at data into the open stream. The root type written
		// here is SaveManager, the only type the binder accepts when reading back.
		bf.Serialize(file,data);
		// Closing flushes the written bytes and releases the handle, so a later Load in the same
		// session can open the file.
		file.Close();
	}
    /// <summary>
    /// Restores DataScript.data from the save file when one exists. Otherwise it returns without
    /// changing anything, leaving whatever values DataScript.data already holds.
    /// </summary>
    public void Load()
    {
        // Must be the same path string that Save builds, or a saved game is never found.
        if(File.Exists(Application.persistentDataPath +
            "/ifelseGameData.dat"))
        {
			BinaryFormatter bf = new BinaryFormatter();
			// Set before Deserialize so that type names read from the stream go through
			// SaveManagerBinder.BindToType.
			bf.Binder = new SaveManagerBinder();
			// FileMode.Open requires the file to exist, which the check above establishes. If the
			// file disappears in between, File.Open throws.
			FileStream file = File.Open(Application.persistentDataPath +
				"/ifelseGameData.dat", FileMode.Open);
			// An unreadable or truncated file makes Deserialize throw. The exception then leaves
			// this method before any field below is assigned.
			SaveManager data = (SaveManager)bf.Deserialize(file);
			// Closed before the copy, so the handle is released as soon as the snapshot is in
			// memory.
			file.Close();
			// From here each value overwrites the live one with no merging. A level unlocked in
			// memory but locked in the file becomes locked again.
			DataScript.data.levelSelected = data.levelSelected;
			DataScript.data.soundOn = data.soundOn;
			DataScript.data.level1Unlocked = data.level1Unlock;
			DataScript.data.level2Unlocked = data.level2Unlock;
			DataScript.data.level3Unlocked = data.level3Unlock;
			DataScript.data.level4Unlocked = data.level4Unlock;
			DataScript.data.level5Unlocked = data.level5Unlock;
			DataScript.data.level6Unlocked = data.level6Unlock;
			DataScript.data.level7Unlocked = data.level7Unlock;
			DataScript.data.level8Unlocked = data.level8Unlock;
			DataScript.data.level9Unlocked = data.level9Unlock;
			DataScript.data.level10Unlocked = data.level10Unlock;
			DataScript.data.level11Unlocked = data.level11Unlock;
			DataScript.data.level12Unlocked = data.level12Unlock;
			DataScript.data.level13Unlocked = data.level13Unlock;
			DataScript.data.level14Unlocked = data.level14Unlock;
			DataScript.data.level15Unlocked = data.level15Unlock;
			DataScript.data.level16Unlocked = data.level16Unlock;
			DataScript.data.level17Unlocked = data.level17Unlock;
			DataScript.data.level18Unlocked = data.level18Unlock;
			DataScript.data.level19Unlocked = data.level19Unlock;
			DataScript.data.level20Unlocked = data.level20Unlock;
			DataScript.data.level21Unlocked = data.level21Unlock;
			DataScript.data.level22Unlocked = data.level22Unlock;
			DataScript.data.level23Unlocked = data.level23Unlock;
			DataScript.data.level24Unlocked = data.level24Unlock;
			DataScript.data.level25Unlocked = data.level25Unlock;
			DataScript.data.level26Unlocked = data.level26Unlock;
			DataScript.data.level27Unlocked = data.level27Unlock;
			DataScript.data.level28Unlocked = data.level28Unlock;
			DataScript.data.level29Unlocked = data.level29Unlock;
			DataScript.data.level30Unlocked = data.level30Unlock;
			DataScript.data.level31Unlocked = data.level31Unlock;
			DataScript.data.level32Unlocked = data.level32Unlock;
			DataScript.data.level33Unlocked = data.level33Unlock;
			DataScript.data.level34Unlocked = data.level34Unlock;
			DataScript.data.level35Unlocked = data.level35Unlock;
			DataScript.data.level36Unlocked = data.level36Unlock;
			DataScript.data.level37Unlocked = data.level37Unlock;
			DataScript.data.level38Unlocked = data.level38Unlock;
			DataScript.data.level39Unlocked = data.level39Unlock;
			DataScript.data.level40Unlocked = data.level40Unlock;
			DataScript.data.level41Unlocked = data.level41Unlock;
			DataScript.data.level42Unlocked = data.level42Unlock;
			DataScript.data.level43Unlocked = data.level43Unlock;
			DataScript.data.level44Unlocked = data.level44Unlock;
			DataScript.data.level45Unlocked = data.level45Unlock;
			DataScript.data.level46Unlocked = data.level46Unlock;
			DataScript.data.level47Unlocked = data.level47Unlock;
			DataScript.data.level48Unlocked = data.level48Unlock;
			DataScript.data.level49Unlocked = data.level49Unlock;
			DataScript.data.level50Unlocked = data.level50Unlock;

			DataScript.data.level51Unlocked = data.level51Unlock;
			DataScript.data.level52Unlocked = data.level52Unlock;
			DataScript.data.level53Unlocked = data.level53Unlock;
			DataScript.data.level54Unlocked = data.level54Unlock;
			DataScript.data.level55Unlocked = data.level55Unlock;
			DataScript.data.level56Unlocked = data.level56Unlock;
			DataScript.data.level57Unlocked = data.level57Unlock;
			DataScript.data.level58Unlocked = data.level58Unlock;
			DataScript.data.level59Unlocked = data.level59Unlock;
			DataScript.data.level60Unlocked = data.level60Unlock;
			DataScript.data.level61Unlocked = data.level61Unlock;
			DataScript.data.level62Unlocked = data.level62Unlock;
			DataScript.data.level63Unlocked = data.level63Unlock;
			DataScript.data.level64Unlocked = data.level64Unlock;
			DataScript.data.level65Unlocked = data.level65Unlock;
			DataScript.data.level66Unlocked = data.level66Unlock;
			DataScript.data.level67Unlocked = data.level67Unlock;
			DataScript.data.level68Unlocked = data.level68Unlock;
			DataScript.data.level69Unlocked = data.level69Unlock;
			DataScript.data.level70Unlocked = data.level70Unlock;
			DataScript.data.level71Unlocked = data.level71Unlock;
			DataScript.data.level72Unlocked = data.level72Unlock;
			DataScript.data.level73Unlocked = data.level73Unlock;
			DataScript.data.level74Unlocked = data.level74Unlock;
			DataScript.data.level75Unlocked = data.level75Unlock;
			DataScript.data.level76Unlocked = data.level76Unlock;
			DataScript.data.level77Unlocked = data.level77Unlock;
			DataScript.data.level78Unlocked = data.level78Unlock;
			DataScript.data.level79Unlocked = data.level79Unlock;
			DataScript.data.level80Unlocked = data.level80Unlock;
			DataScript.data.level81Unlocked = data.level81Unlock;
			DataScript.data.level82Unlocked = data.level82Unlock;
			DataScript.data.level83Unlocked = data.level83Unlock;
			DataScript.data.level84Unlocked = data.level84Unlock;
			DataScript.data.level85Unlocked = data.level85Unlock;
			DataScript.data.level86Unlocked = data.level86Unlock;
			DataScript.data.level87Unlocked = data.level87Unlock;
			DataScript.data.level88Unlocked = data.level88Unlock;
			DataScript.data.level89Unlocked = data.level89Unlock;
			DataScript.data.level90Unlocked = data.level90Unlock;
			DataScript.data.level91Unlocked = data.level91Unlock;
			DataScript.data.level92Unlocked = data.level92Unlock;
			DataScript.data.level93Unlocked = data.level93Unlock;
			DataScript.data.level94Unlocked = data.level94Unlock;
			DataScript.data.level95Unlocked = data.level95Unlock;
			DataScript.data.level96Unlocked = data.level96Unlock;
			DataScript.data.level97Unlocked = data.level97Unlock;
			DataScript.data.level98Unlocked = data.level98Unlock;
			DataScript.data.level99Unlocked = data.level99Unlock;
			// After this line, DataScript.data matches the file for all 102 copied fields.
			DataScript.data.level100Unlocked = data.level100Unlock;
        }
    }
}
