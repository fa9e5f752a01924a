// Stand-in for the Unity engine (not the engine): a camera, which renders nothing here.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// The first camera in the scene tagged "MainCamera".
		/// </summary>
		public static Camera mainCamera
		{
			get
			{
				foreach(Camera camera in FindObjectsOfType(typeof(Camera)))
				{
					if(camera.gameObject.tag == "MainCamera")
						return camera;
				}
				return null;
			}
		}
	}
}
