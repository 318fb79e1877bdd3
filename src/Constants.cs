public static class Constants
{
	public enum GAME_MODE { ESCAPE, SURVIVAL, RIOT }

	public static GAME_MODE SelectedGameMode = GAME_MODE.ESCAPE;
	public static int Selected_Level = 1;
	public static bool IsGamePause;
	public static bool isGameOver;
	public static int cashcollected;
	public static int lastSurvKilled;
	public static bool retryWithPromoTank;
	public static bool hasPlayedWithPromo;
	public static bool OnNextPressed;
	public static int StarsEarned;
	// The XP level the level was started at; HudScript shows the level up popup when the stored one is higher.
	public static int level = 1;
	public static bool firsttimedoorunlocked;
	public static int FileCutRemains = 1;
	// The keypad code: four digit keys.
	public static string Password = "2580";

	public const string TANK3D_TAG_PLAYER = "Player";
	public const string TANK3D_TAG_ENEMY = "EnemyTank";
	public const string TANK3D_TAG_File = "File";
	public const string TAG_PLAYER_POSITION = "PlayerPosition";
}
