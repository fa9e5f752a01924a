// Stand-in for the Unity engine (not the engine): a particle effect, which draws nothing here.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration = 1.0f;
	}
}
