/*
 * Ends a run on an obstacle hit: every contact with an OBSTACLE-tagged collider fully stops the
 * PlayerVehicle on this object. Only the first such contact plays the crash sound and effect and
 * starts a coroutine that pushes the defeat state one second later. crashTriggered is never reset
 * here, so each instance queues at most one defeat.
 */
using UnityEngine;
using System.Collections;

public class Vehicle : MonoBehaviour 
{
	//************
	//AUDIO
	bool crashTriggered = false;
	//************

	public GameObject cameraTarget;
	/// <summary>
	/// PlayerVehicle follows this target when reversing and uses cameraTransform2 to place the
	/// fixed view.
	/// </summary>
	public GameObject cameraTargetReverse;
	public Transform cameraTransform1;
	public Transform cameraTransform2;
	public Transform cameraTransform3;
	public Transform cameraTransformReverse;

	//*********
	//TRACTOR COLORS

	public Renderer chasisRenderer;


	//********

	PlayerVehicle playerVehicle;

	private const float INSTANT_LOSE_SPEED_THRESHOLD = 150.0f;

	private float speed;

	private const float MAX_HEALTH = 3f;
	private const float DAMAGE_PER_HIT = 1f;

	float currentHealth = MAX_HEALTH;


	void Start ()
	{
		//number of hits
		currentHealth = MAX_HEALTH;
		//components
		playerVehicle = GetComponent<PlayerVehicle>();
	}



	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "OBSTACLE")
		{
			playerVehicle.FullStop();
			
			//-----
			//AUDIO-----------------------------------------------------
			if(!crashTriggered)
			{
				// The flag guards the sound, the effect and the coroutine; only the stop runs on
				// every obstacle contact.
				SoundManager.Instance.StopLoopedSound ();
				SoundManager.Instance.PlaySound("crash",gameObject);
				crashTriggered = true;	
				//-----
				//PARTICLES----------------------------------------------------
				EffectManager.PlayUnparentedEffect(Singleton<GameManager>.Instance.prefabs.fxCrash,other.contacts[0].point+ new Vector3(0,-2.5f,0));

				//----
				StartCoroutine(CrashCoroutine());
			}
		}
	}
	
	IEnumerator CrashCoroutine()
	{
		// Delays the defeat state by one second of scaled time after the crash.
		yield return new WaitForSeconds (1f);
		
		Singleton<GameManager>.Instance.stateManager.PushState(Singleton<GameManager>.Instance.gameStates.defeat);
		SoundManager.Instance.StopLoopedSound();
	}
}
