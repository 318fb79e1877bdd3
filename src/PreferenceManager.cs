/*
 * Wraps the PlayerPrefs keys for cash, each mode's progress, survival kills, XP level, stars and
 * rating. Each getter supplies its own default for a key that was never saved.
 */
using UnityEngine;

/// <summary>
/// The player's saved progress, kept in PlayerPrefs.
/// </summary>
public static class PreferenceManager
{
	/// <summary>
	/// A missing key reads as 0, so a new player starts with no cash.
	/// </summary>
	public static int getPlayerCash() { return PlayerPrefs.GetInt("PlayerCash"); }
	public static void setPlayerCash(int cash) { PlayerPrefs.SetInt("PlayerCash", cash); }

	/// <summary>
	/// Reads as 1 when never saved; the riot level does the same.
	/// </summary>
	public static int getEscapeLevel() { return PlayerPrefs.GetInt("EscapeLevel", 1); }
	public static void setEscapeLevel(int level) { PlayerPrefs.SetInt("EscapeLevel", level); }

	public static int getRiotLevel() { return PlayerPrefs.GetInt("RiotLevel", 1); }
	public static void setRiotLevel(int level) { PlayerPrefs.SetInt("RiotLevel", level); }

	public static int getSurvLast() { return PlayerPrefs.GetInt("SurvLast"); }
	public static void setSurvLast(int killed) { PlayerPrefs.SetInt("SurvLast", killed); }

	public static int getSurvivalMax() { return PlayerPrefs.GetInt("SurvivalMax"); }
	public static void setSurvivalMax(int killed) { PlayerPrefs.SetInt("SurvivalMax", killed); }

	public static int getXP_LEVEL() { return PlayerPrefs.GetInt("XP_LEVEL", 1); }

	/// <summary>
	/// Each level has its own key; for example, level 3 stores its stars under LevelStars3.
	/// </summary>
	public static void setLevelStars(int level, int stars) { PlayerPrefs.SetInt("LevelStars" + level, stars); }

	public static bool HasRatedUs
	{
		// Stored as 1 or 0, and any other stored value reads as false.
		get { return PlayerPrefs.GetInt("HasRatedUs") == 1; }
		set { PlayerPrefs.SetInt("HasRatedUs", value ? 1 : 0); }
	}

	public static void SetSuperMoveTutorial() { PlayerPrefs.SetInt("SuperMoveTutorial", 1); }
}
