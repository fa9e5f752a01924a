// Stand-in for the Unity engine (not the engine): random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}
	}
}
