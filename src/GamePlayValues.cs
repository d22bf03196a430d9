/// <summary>
/// The race's state flags, shared by the scripts through static fields and kept across scene loads.
/// </summary>
public static class GamePlayValues
{
	public static bool isGamePaused;
	public static bool islevelCompleted;
	public static bool isLevelFailed;
	public static bool isButtonsConrtol;
	public static bool isSteeringConrtol;
	public static bool isAccelerometerConrtol;
	public static bool isMusicOn = true;
}
