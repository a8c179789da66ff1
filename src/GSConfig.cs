using UnityEngine;

public class GSConfig {
	// The publisher's ids are not in these sources; readable names stand in for them.
	public const string LB_1 = "leaderboard_total_score";
	public const string ACH_1 = "achievement_levels_1_to_4";
	public const string ACH_2 = "achievement_levels_5_to_8";
	public const string ACH_3 = "achievement_levels_9_to_12";

	// One achievement for each page of four levels finished.
	public static void checkAchievments () {
		int unlockLevels = PlayerPrefs.GetInt ("UnlockLevels");
		if (unlockLevels >= 4)
			PlayGameServices.unlockAchievement (ACH_1);
		if (unlockLevels >= 8)
			PlayGameServices.unlockAchievement (ACH_2);
		if (unlockLevels >= 12)
			PlayGameServices.unlockAchievement (ACH_3);
	}
}
