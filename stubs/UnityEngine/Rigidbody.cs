// Stand-in for the Unity engine (not the engine): a body with no physics engine behind it; a force
// only changes its velocity, as it would over one physics step.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
		public float mass = 1.0f;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}
}
