/// <summary>
/// The level's shared state. Static, so it carries over between scenes; music starts on.
/// </summary>
public class GamePlayValues {
	public static int score;
	public static int totalTasks;
	public static bool isGamePaused;
	public static bool islevelCompleted;
	public static bool isLevelFailed;
	public static bool isButtonsConrtol;
	public static bool isSteeringConrtol;
	public static bool isAccelerometerConrtol;
	public static bool isMusicOn = true;
}
