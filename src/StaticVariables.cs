/// <summary>
/// State shared by the scenes for the whole run. The scenes are L1 to L10, so MaxLevels is 10.
/// </summary>
public class StaticVariables {

	public static int currentLevel;
	public static int unlockedLevel;
	public static int wolfNumber;

	public static bool isGameComplete;
	public static bool game_Pause;
	public static bool isStandAnimRunning;
	public static bool isHorseAnimatingJumporRearUp;

	public static int MaxLevels = 10;
}
