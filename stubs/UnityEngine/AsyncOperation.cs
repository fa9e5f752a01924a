// Stand-in for the Unity engine (not the engine): a scene load in the background, done a frame later.
namespace UnityEngine
{
	public class AsyncOperation
	{
		int doneFrame = Engine.frameCount + 1;

		public bool isDone
		{
			get { return Engine.frameCount >= doneFrame; }
		}
	}
}
