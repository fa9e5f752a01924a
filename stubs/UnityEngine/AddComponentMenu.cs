// Stand-in for the Unity engine (not the engine): where the editor lists a script; no effect here.
namespace UnityEngine
{
	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
