/// <summary>
/// Two static level numbers, shared process-wide and zero until set.
/// </summary>
public class GameConstants
{
	public static int LevelNo;
	public static int LevelLockFrom;
}
