// Stand-in for the Unity engine (not the engine): what draws an object, which nothing does here.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
	}
}
