/// <summary>
/// The run's shared state, set and read by the scripts from one scene to the next.
/// </summary>
public static class Globals {
	
	public static bool LevelCompleted;
	public static bool LevelFailed;
	public static bool TimerStop;
	
	public static int TargetsSmashed;
	public static int BallsTapped;
	public static int NumberOfLevels;
	public static int Score;
	public static int GetFaster;
	
	public static float GameSpeed;
}
