using UnityEngine;

/// <summary>
/// Keeps the unlocked levels and the level to resume in PlayerPrefs. On a game level it records the level,
/// unlocks its select button and hands over the supplies and difficulty that the last level saved.
/// </summary>
public class SaveGameControl : MonoBehaviour {

	/// <summary>
	/// 1 once unlocked; read in Awake so that any Start, such as the menu's, sees them.
	/// </summary>
	public static int level2unlocked;
	public static int level3unlocked;
	public static int level4unlocked;
	public static int level5unlocked;
	public static int gamecompleted;

	void Awake () {
		int level = Application.loadedLevel;
		// The menu, the death screen and the credits are not game levels.
		if (level != 1 && level != 3 && level != 16)
		{
			PlayerPrefs.SetInt("savedlevel", level);
			if (level >= 6) PlayerPrefs.SetInt("level2unlocked", 1);
			if (level >= 8) PlayerPrefs.SetInt("level3unlocked", 1);
			if (level >= 10) PlayerPrefs.SetInt("level4unlocked", 1);
			if (level >= 13) PlayerPrefs.SetInt("level5unlocked", 1);
			if (level >= 15) PlayerPrefs.SetInt("gamecompleted", 1);
			LanterenLight.batteries = PlayerPrefs.GetInt("batteriessave", 0);
			LanterenLight.medicine = PlayerPrefs.GetInt("medicinesave", 0);
			LanterenLight.battery = PlayerPrefs.GetFloat("batterysave", 100);
			if (PlayerPrefs.GetInt("survivor", 0) == 1)
			{
				MenuScript.difficulty = "survivor";
			}
			else
			{
				MenuScript.difficulty = "normal";
			}
		}
		level2unlocked = PlayerPrefs.GetInt("level2unlocked", 0);
		level3unlocked = PlayerPrefs.GetInt("level3unlocked", 0);
		level4unlocked = PlayerPrefs.GetInt("level4unlocked", 0);
		level5unlocked = PlayerPrefs.GetInt("level5unlocked", 0);
		gamecompleted = PlayerPrefs.GetInt("gamecompleted", 0);
	}

	/// <summary>
	/// Loads the recorded level, or the new story (2) when none is recorded.
	/// </summary>
	public void LoadGame () {
		Application.LoadLevel(PlayerPrefs.GetInt("savedlevel", 2));
	}
}
