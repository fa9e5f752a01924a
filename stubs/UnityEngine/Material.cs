// Stand-in for the Unity engine (not the engine): a material and its texture.
namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
	}
}
