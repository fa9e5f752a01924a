// Stand-in for the Unity engine (not the engine): a running coroutine, resumed by the frame loop.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		IEnumerator routine;
		float resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>
		/// null waits a frame, WaitForSeconds game time, AsyncOperation and WWW until done.
		/// </summary>
		internal bool ready
		{
			get
			{
				object waitingFor = routine.Current;
				if(waitingFor is WaitForSeconds)
					return Time.time >= resumeTime;
				if(waitingFor is AsyncOperation)
					return ((AsyncOperation)waitingFor).isDone;
				if(waitingFor is WWW)
					return ((WWW)waitingFor).isDone;
				return true;
			}
		}

		/// <summary>
		/// Runs to the next yield; false when the routine has ended or thrown.
		/// </summary>
		internal bool Resume()
		{
			try
			{
				if(!routine.MoveNext())
					return false;
			}
			catch(System.Exception e)
			{
				Debug.LogException(e);
				return false;
			}
			if(routine.Current is WaitForSeconds)
				resumeTime = Time.time + ((WaitForSeconds)routine.Current).seconds;
			return true;
		}
	}
}
