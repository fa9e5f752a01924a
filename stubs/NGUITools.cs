// Stand-in for the menu library's helpers that the scripts call.
public static class NGUITools
{
	public static float soundVolume = 1.0f;

	/// <summary>
	/// Both ends included.
	/// </summary>
	public static int RandomRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}
}
