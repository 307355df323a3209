/*
 * Keeps game progress and settings in Unity PlayerPrefs through one lazily created shared
 * instance. Each setter writes a single key and calls PlayerPrefs.Save straight away. Each getter
 * returns a default when its key is missing. Progress turns on currentScene, which is read from
 * storage when the instance is built: scenes below it count as completed and report 100 percent.
 * saveSceneData records a run and can advance it.
 */
using UnityEngine;

public class SaveStateHelper
{
	private const string CURRENT_SCENE_TAG = "Current_scene";
	private const string LAST_PERCENTAGE_TAG = "Last_percentage";
	private const string LAST_PLAYED_SCENE_TAG = "Last_played_scene";
	private const string NUMBER_SCENE_TAG = "Level_";
	/// <summary>
	/// The scene number is appended to this prefix, so scene 3 is stored under
	/// "Percentage_level_3".
	/// </summary>
	private const string NUMBER_SCENE_PERCENTAGE_TAG = "Percentage_level_";
	private const string MODE_PLAY_TAG = "Mode_play_settings";
	private const string MODE_SOUND_TAG = "Mode_sound_settings";
	private const string MODE_VIBRATION_TAG = "Mode_vibration_settings";

	/// <summary>
	/// This is a cached copy of the stored current scene. Only the constructor, saveSceneData and
	/// deleteAllData refresh it, so a direct setCurrentScene call leaves it holding the old value.
	/// </summary>
	private int currentScene;

	protected SaveStateHelper()
	{	
		currentScene = getCurrentScene ();
	}

	private static SaveStateHelper instance = null;

	public static SaveStateHelper Instance
	{
		get {
			// The first read of Instance builds the object, and that is when currentScene is first
			// loaded from PlayerPrefs.
			if (instance == null) {
				instance = new SaveStateHelper ();
			}
			return instance;
		}
	}

	public int getCurrentScene ()
	{
		// With nothing saved, play starts at scene 1.
		return PlayerPrefs.HasKey (SaveStateHelper.CURRENT_SCENE_TAG) ? PlayerPrefs.GetInt (SaveStateHelper.CURRENT_SCENE_TAG) : 1;
	}

	public void setCurrentScene (int sceneNumber)
	{
		// Values above 5 are stored as 5; for example, 7 becomes 5.
		if (sceneNumber > 5) {
			sceneNumber = 5;
		}
		PlayerPrefs.SetInt (SaveStateHelper.CURRENT_SCENE_TAG, sceneNumber);
		PlayerPrefs.Save ();
	}

	public int getLastPlayedScene ()
	{
		// -1 means no scene has been played yet.
		return PlayerPrefs.HasKey (SaveStateHelper.LAST_PLAYED_SCENE_TAG) ? PlayerPrefs.GetInt (SaveStateHelper.LAST_PLAYED_SCENE_TAG) : -1;
	}

	public void setLastPlayedScene (int sceneNumber)
	{
		PlayerPrefs.SetInt (SaveStateHelper.LAST_PLAYED_SCENE_TAG, sceneNumber);
		PlayerPrefs.Save ();
	}

	public int getLastPlayedPercentage ()
	{
		return PlayerPrefs.HasKey (SaveStateHelper.LAST_PERCENTAGE_TAG) ? PlayerPrefs.GetInt (SaveStateHelper.LAST_PERCENTAGE_TAG) : 0;
	}

	public void setLastPlayedPercentage (int percentage)
	{
		PlayerPrefs.SetInt (SaveStateHelper.LAST_PERCENTAGE_TAG, percentage);
		PlayerPrefs.Save ();
	}

	public void saveSceneData (int scene, int percentage)
	{
		// The last percentage is recorded for every run, even one that sets no new best.
		this.setLastPlayedPercentage (percentage);
		int savedPercentage = this.getPercentageScene (scene);
		// A completed scene already reads as 100, so runs below 100 change nothing for it. For
		// example, with currentScene 2, a run of 100 on scene 2 unlocks scene 3.
		if (percentage > savedPercentage) {
			if (percentage >= 100) {
				// Only a new best of 100 or more unlocks the next scene, and setCurrentScene caps
				// the stored value at 5, which the cached copy reads back.
				this.setCurrentScene (currentScene + 1);
				currentScene = getCurrentScene ();
			} else {
				this.setPercentageScene (scene, percentage);
			}
		}
	}

	public void setPercentageScene (int number, int percentage)
	{
		PlayerPrefs.SetInt (SaveStateHelper.NUMBER_SCENE_PERCENTAGE_TAG + number, percentage);
		PlayerPrefs.Save ();
	}

	public int getPercentageScene (int number)
	{
		// Scenes before the current one report 100 without reading storage.
		if (number < currentScene) {
			return 100;
		}
		return PlayerPrefs.HasKey (SaveStateHelper.NUMBER_SCENE_PERCENTAGE_TAG + number) ? PlayerPrefs.GetInt (SaveStateHelper.NUMBER_SCENE_PERCENTAGE_TAG + number) : 0;
	}

	public bool isCompletedScene (int number)
	{
		return number < currentScene;
	}

	public bool isCurrentScene (int number)
	{
		return number == currentScene;
	}

	public int getPercentageDistance (float distance)
	{
		// The cast applies before the multiplication. Distance is rounded up to a whole number,
		// multiplied by 100, and then integer division by the width drops any remainder.
		return (int) System.Math.Ceiling (distance) * 100 / Constants.MAX_WIDTH_SCENE;
	}

	public int getPercentageInstructionDistance (float distance)
	{
		return (int) System.Math.Ceiling (distance) * 100 / Constants.MAX_WIDTH_INSTRUCTION_SCENE;
	}

	public void deleteAllData ()
	{
		PlayerPrefs.DeleteAll ();
		// After the wipe, the cache reloads the default of 1.
		currentScene = getCurrentScene ();
	}

	public int getModePlay ()
	{
		return PlayerPrefs.HasKey (SaveStateHelper.MODE_PLAY_TAG) ? PlayerPrefs.GetInt (SaveStateHelper.MODE_PLAY_TAG) : 0;
	}

	public void setModePlay (int mode)
	{
		PlayerPrefs.SetInt (SaveStateHelper.MODE_PLAY_TAG, mode);
		PlayerPrefs.Save ();
	}

	public bool getStateSound ()
	{
		// An unset flag reads as off. Values are stored as 1 and 0, and anything other than 1
		// reads as off.
		if (!PlayerPrefs.HasKey (SaveStateHelper.MODE_SOUND_TAG)) {
			return false;
		}
		return PlayerPrefs.GetInt (SaveStateHelper.MODE_SOUND_TAG) == 1;
	}

	public void setStateSound (bool state)
	{
		if (state) {
			PlayerPrefs.SetInt (SaveStateHelper.MODE_SOUND_TAG, 1);
		} else {
			PlayerPrefs.SetInt (SaveStateHelper.MODE_SOUND_TAG, 0);
		}
		PlayerPrefs.Save ();
	}

	public bool getStateVibration ()
	{
		if (!PlayerPrefs.HasKey (SaveStateHelper.MODE_VIBRATION_TAG)) {
			return false;
		}
		return PlayerPrefs.GetInt (SaveStateHelper.MODE_VIBRATION_TAG) == 1;
	}

	public void setStateVibration (bool state)
	{
		if (state) {
			PlayerPrefs.SetInt (SaveStateHelper.MODE_VIBRATION_TAG, 1);
		} else {
			PlayerPrefs.SetInt (SaveStateHelper.MODE_VIBRATION_TAG, 0);
		}
		PlayerPrefs.Save ();
	}
}
