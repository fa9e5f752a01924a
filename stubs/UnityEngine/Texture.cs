// Stand-in for the Unity engine (not the engine): an image, kept as the bytes it was made of.
namespace UnityEngine
{
	public class Texture : Object
	{
		public readonly byte[] bytes;

		public Texture(byte[] bytes)
		{
			this.bytes = bytes;
		}
	}
}
