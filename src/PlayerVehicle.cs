/*
 * Drives the player's vehicle through four WheelColliders while the game manager is in its action
 * phase. Each frame it eases the wheel meshes onto the ground by raycast, derives engine RPM from
 * front wheel RPM and the gear ratio, and shifts gear. It applies front-wheel torque forward or in
 * reverse according to the manager's currentGear and steers from the manager's accumulated wheel
 * rotation. Alongside, it swaps engine music and the reverse loop, starts trails, and flips the
 * camera between front and rear views through the manager's camera index. Outside that phase it
 * only stops the music; PressBrake makes every later Update call Brake until ReleaseBrake.
 */
using System.Collections;
using UnityEngine;

public class PlayerVehicle : MonoBehaviour
{
	const float LOOP_SOUND_TIME = 2.7f;	//la duracion de un loop de sonido
	
	/// <summary>
	/// Light brake torque held on the front wheels at start and again after ReleaseBrake.
	/// </summary>
	const float DEFAULT_BRAKE_TORQUE = 10.0f;
	/// <summary>
	/// Limit on the magnitude of the accumulated steering input; with STEER_ADJUSTMENT_FACTOR 0.12
	/// it caps the wheel steer angle at 720 * 0.12 = 86.4 degrees.
	/// </summary>
	const float MAX_STEER_ANG = 720f;
	const float STEER_ADJUSTMENT_FACTOR = 0.12f;
	
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;
    /// <summary>
    /// Visual wheel meshes, indexed 0 front left, 1 front right, 2 back left, 3 back right to match
    /// the raycast snapping in Update; it needs at least four entries.
    /// </summary>
    public Transform[] wheelTransforms;
	/// <summary>
	/// Parents for the trail effect; Brake and FullStop destroy the first ParticleSystem found
	/// under each.
	/// </summary>
	public GameObject trailHolderRight;
	public GameObject trailHolderLeft;
	/// <summary>
	/// Divided by the current gear ratio to give motor torque, so a larger ratio gives less torque.
	/// </summary>
	public float EngineTorque = 300.0f;
	public float maxBrakeForce = 1.0f;
	
    /// <summary>
    /// Indexed by CurrentGear: EngineRPM is wheel RPM times the ratio and motor torque is
    /// EngineTorque divided by it, so the array must be non-empty and free of zeros.
    /// </summary>
    public float[] GearRatio;
	
    /// <summary>
    /// Index into GearRatio, written by ShiftGears, Brake and FullStop; it is separate from the
    /// game manager's currentGear, which only picks forward (0) or reverse.
    /// </summary>
    public int CurrentGear;
	
    /// <summary>
    /// Recomputed each action-phase frame from the front wheel RPMs; read by GetRPM and used to
    /// spin the wheel meshes.
    /// </summary>
    private float EngineRPM;
	
    /// <summary>
    /// Bounds for ShiftGears: at or above the max it looks for a gear that brings RPM back under
    /// it, at or below the min for one that lifts RPM above it.
    /// </summary>
    public float MaxEngineRPM = 3000.0f;
    public float MinEngineRPM = 1000.0f;
    /// <summary>
    /// Start puts the camera at startCameraHeight and Update moves SmoothFollow's height toward
    /// idealCameraHeight at 10 units per second, so 15 to 3 takes 1.2 seconds.
    /// </summary>
    public float startCameraHeight = 15.0f;
    public float idealCameraHeight = 3.0f;
    public float idealCameraDistance = 8.0f;
    /// <summary>
    /// Front-left RPM beyond which motor torque is cut in either direction; it also scales engine
    /// pitch, which reaches 0.9 + 1/4 = 1.15 at this RPM.
    /// </summary>
    private float MaxWheelRPM = 640.0f;
	
	/// <summary>
	/// While accelerating, front-left RPM above this starts the trails; with the accelerator off, a
	/// magnitude below it stops the looped sound.
	/// </summary>
	private float MinWheelRPMForSound = 20.0f;
	
	/// <summary>
	/// Start copies its local position into the rigidbody's center of mass without a null check, so
	/// it must be assigned.
	/// </summary>
	public Transform centerOfMass = null;
	
	
	/// <summary>
	/// True once the sound for soundGear has been started; cleared on a direction change, on
	/// PressBrake, or when the vehicle nearly stops with the accelerator off, so the matching sound
	/// restarts on a later frame.
	/// </summary>
	bool playingSound = false;
	
	float soundTimer = LOOP_SOUND_TIME;

	

    private AudioSource audioSource;

	/// <summary>
	/// Together with engineStarted this makes Update start the engine music only on the first
	/// action-phase frame; both stay true afterwards.
	/// </summary>
	private bool startSoundPlayed = false;		//inicia
	
	private bool engineStarted = false;			//el sonido de encendido

	/// <summary>
	/// 0 when the engine music was started, 1 when the reverse loop was; compared with the
	/// manager's currentGear to detect a change of direction.
	/// </summary>
	private int soundGear;	//el gear que estamos reproduciendo
	
	/// <summary>
	/// Ramps from 0 to 1 over one second while the brake is held; front brake torque is 140 times
	/// it.
	/// </summary>
	private float brakePower = 0;
	
	/// <summary>
	/// Set by PressBrake and cleared by ReleaseBrake; while true, Update calls Brake every frame.
	/// </summary>
	private bool brakePressed = false;

	/// <summary>
	/// Vehicle component of the first object tagged VEHICLE, supplying the camera targets and the
	/// fixed camera transform.
	/// </summary>
	private Vehicle vehicle;

    void Start ()
    {
        rigidbody.centerOfMass = centerOfMass.localPosition;
        audioSource = GetComponent<AudioSource>();
		
		// Only the front wheels get the default brake torque; the back wheels keep their
		// configured values.
		FrontLeftWheel.brakeTorque = DEFAULT_BRAKE_TORQUE;
		FrontRightWheel.brakeTorque = DEFAULT_BRAKE_TORQUE;
		
		soundTimer = LOOP_SOUND_TIME;
		playingSound = false;
		
		//Set the initial camera height
        Camera.mainCamera.GetComponent<SmoothFollow>().height = startCameraHeight;
        Camera.mainCamera.GetComponent<SmoothFollow>().distance = idealCameraDistance;
        // Places the camera idealCameraDistance behind the vehicle at startCameraHeight and aims
        // it at the vehicle, giving the high view that Update then lowers.
        Camera.mainCamera.transform.position = transform.position;

        Camera.mainCamera.transform.position -= transform.forward * idealCameraDistance;

        Vector3 pos = Camera.mainCamera.transform.position;
        pos.y = startCameraHeight;

        Camera.mainCamera.transform.position = pos;

        Camera.mainCamera.transform.LookAt(transform);


        // Looked up once; with no object tagged VEHICLE, GetComponent is called on null and
        // throws.
        vehicle = GameObject.FindGameObjectWithTag("VEHICLE").GetComponent<Vehicle>();

    }
    /// <summary>
    /// Per frame: lower the camera, run the driving step only in the action phase, then apply the
    /// held brake.
    /// </summary>
    void Update ()
    {
        //Adjust camera height
        Camera.mainCamera.GetComponent<SmoothFollow>().height = Mathf.MoveTowards(Camera.mainCamera.GetComponent<SmoothFollow>().height, idealCameraHeight, Time.deltaTime * 10.0f);


        // Everything except the camera height and braking runs only while the manager's current
        // state is the action phase.
        if (Singleton<GameManager>.Instance.stateManager.GetCurrentState() == Singleton<GameManager>.Instance.gameStates.actionPhase)
        {
            if(!startSoundPlayed)
            {
                if(!engineStarted)
                {
                    SoundManager.Instance.PlayMusic("engine_loop", Singleton<GameManager>.Instance.soundVolume);
                    engineStarted = true;
                }

                startSoundPlayed = true;
            }

            // Spins each wheel mesh about its local X by half the engine RPM in degrees per
            // second, e.g. 2000 RPM turns it 1000 degrees per second; this uses last frame's
            // EngineRPM, which is recomputed below.
            for (int i = 0; i < wheelTransforms.Length; i++)
                wheelTransforms[i].Rotate(Vector3.right * EngineRPM * 0.5f * Time.deltaTime, Space.Self);
			
			// Each wheel casts down twice its radius: on a hit its mesh eases toward one radius
			// above the contact point, otherwise toward one radius below the collider, closing
			// about a third of the gap per frame at 60 fps.
			RaycastHit hit = new RaycastHit();
			
			//FL
			if (Physics.Raycast(FrontLeftWheel.transform.position, -transform.up, out hit, FrontLeftWheel.radius * 2f))
				wheelTransforms[0].position = Vector3.Lerp(wheelTransforms[0].position, hit.point + transform.up * FrontLeftWheel.radius, Time.deltaTime * 20f);
			
			else
				wheelTransforms[0].position = Vector3.Lerp(wheelTransforms[0].position,
											FrontLeftWheel.transform.position - transform.up * FrontLeftWheel.radius, Time.deltaTime * 20f);
			
								
			//FR
			if (Physics.Raycast(FrontRightWheel.transform.position, -transform.up, out hit, FrontRightWheel.radius * 2f))
				wheelTransforms[1].position = Vector3.Lerp(wheelTransforms[1].position, hit.point + transform.up * FrontRightWheel.radius, Time.deltaTime * 20f);
			
			else
                    wheelTransforms[1].position = Vector3.Lerp(wheelTransforms[1].position,
                    FrontRightWheel.transform.position - transform.up * FrontRightWheel.radius, Time.deltaTime * 20f);
			
			
			//BL
			if (Physics.Raycast(BackLeftWheel.transform.position, -transform.up, out hit, BackLeftWheel.radius * 2f))
                    wheelTransforms[2].position = Vector3.Lerp(wheelTransforms[2].position, hit.point + transform.up * BackLeftWheel.radius, Time.deltaTime * 20f);
			
			else
                    wheelTransforms[2].position = Vector3.Lerp(wheelTransforms[2].position,
                    BackLeftWheel.transform.position - transform.up * BackLeftWheel.radius, Time.deltaTime * 20f);

            //BR
			if (Physics.Raycast(BackRightWheel.transform.position, -transform.up, out hit, BackRightWheel.radius * 2f))
                    wheelTransforms[3].position = Vector3.Lerp(wheelTransforms[3].position, hit.point + transform.up * BackRightWheel.radius, Time.deltaTime * 20f);
			
			else
                    wheelTransforms[3].position = Vector3.Lerp(wheelTransforms[3].position,
                    BackRightWheel.transform.position - transform.up * BackRightWheel.radius, Time.deltaTime * 20f);

            // Average front wheel RPM times the gear ratio; e.g. wheels at 100 and 120 RPM with
            // ratio 10 give 110 * 10 = 1100.
            EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2f) * GearRatio[CurrentGear];
            
			ShiftGears();
			
			// Pitch follows forward wheel speed only: 0.9 at rest rising to 1.15 at MaxWheelRPM;
			// e.g. 320 RPM gives 0.9 + 0.5 / 4 = 1.025.
			if(FrontLeftWheel.rpm > 0f)
			{
				SoundManager.Instance.UpdateMusicPitch(0.9f + ( FrontLeftWheel.rpm / MaxWheelRPM) / 4f);
			}			
			
			//accelerator acctions
			soundTimer += Time.deltaTime;

			// The manager's accelerating flag selects driving, and its currentGear then picks
			// forward when 0 and reverse for any other value.
			if (Singleton<GameManager>.Instance.accelerating) 
			{
				//TRAIL - Si el tractor se mueve a cierta velocidad
				if(FrontLeftWheel.rpm  > MinWheelRPMForSound) 
				{
					// Both trails start together but only the right holder is checked, which keeps
					// them from restarting while they play.
					if (!EffectManager.IsEffectPlaying(Singleton<GameManager>.Instance.prefabs.fxTrail, trailHolderRight)) 
					{
						EffectManager.PlayEffect(Singleton<GameManager>.Instance.prefabs.fxTrail, trailHolderRight, 0f, false);
						EffectManager.PlayEffect(Singleton<GameManager>.Instance.prefabs.fxTrail, trailHolderLeft, 0f, false);
					}
				}
				
				
				//El gear 0
				if (Singleton<GameManager>.Instance.currentGear == 0) 
				{
					// Starts the engine music unless it is already on, and records that the
					// forward sound owns playback.
					if (!playingSound) 
					{
						if(!SoundManager.Instance.GetMusicState())
							SoundManager.Instance.PlayMusic("engine_loop", Singleton<GameManager>.Instance.soundVolume);
						playingSound = true;
						soundGear = 0;
					} 
					else
					{
						
                        //If the player is in Gear 0 but there is another sound loop playing...stop the sound
						if(soundGear == 1)
						{
							// Changing direction stops the other loop and the engine music that
							// reverse faded, and clears the flag, so the engine music starts again
							// on a later frame.
							SoundManager.Instance.StopLoopedSound();
							SoundManager.Instance.StopMusic();
							playingSound = false;
						}
						
					}

					
					// Forward torque on each front wheel is EngineTorque over the gear ratio, e.g.
					// 300 / 2 = 150.
					FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear];
					FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear];
					
					FrontLeftWheel.motorTorque = FrontRightWheel.motorTorque;
					
					
					//Check if wheels are rotating forward
					if(FrontLeftWheel.rpm >= 0f)
					{
						//Return to Front Camera If we are using Rear Camera
						if(Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 3)
						{
							// Index 3 is the follow camera's rear view: moving forward again
							// restores index 0, the normal follow target, and detaches the camera
							// from the vehicle.
							Singleton<GameManager>.Instance.SetCurrentCameraIndex(0);
							Camera.mainCamera.GetComponent<SmoothFollow>().target = vehicle.cameraTarget.transform;
							Camera.mainCamera.transform.parent = null;
						}
						else if(Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 4)
						{
							// Index 4 is the fixed camera's rear view: moving forward restores
							// index 1, with following off and the camera placed at
							// cameraTransform2 and parented to the vehicle.
							Singleton<GameManager>.Instance.SetCurrentCameraIndex(1);
							Camera.mainCamera.GetComponent<SmoothFollow>().target = null;
							
							Camera.mainCamera.transform.position = vehicle.cameraTransform2.position;							
							Camera.mainCamera.transform.rotation = vehicle.cameraTransform2.rotation;
							
							Camera.mainCamera.transform.parent = vehicle.transform;
						}
					}
					
				} 
				else 
				{
					//Pra Rerverse
					if (!playingSound) 
					{
						// Reverse plays a looped sound instead of music and marks soundGear 1.
						SoundManager.Instance.PlayLoopedSound("sfx_reverse", Singleton<GameManager>.Instance.soundVolume);
						playingSound = true;
						soundGear = 1;
					} 
					else
					{
						if(soundGear == 0)
						{
							// Leaving forward: the engine music fades, the loop stops and the flag
							// clears, so the reverse loop starts on a later frame.
							SoundManager.Instance.FadeOutMusic();
							SoundManager.Instance.StopLoopedSound();
							playingSound = false;
						}
					}
					
					
					// Reverse torque is negative and 90 percent of forward, e.g. (300 / 2) * -0.9
					// = -135.
					FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * -0.9f;
					FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * -0.9f;
					
					
					//Change de camera to rear if it's not
					if(FrontLeftWheel.rpm < 0f)
					{
						// The camera flips only once the wheels actually turn backwards: follow
						// view 0 becomes 3 and fixed view 1 becomes 4, both aiming at the reverse
						// target and parented to the vehicle; other indices are left alone.
						if(Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 0)
						{
							Singleton<GameManager>.Instance.SetCurrentCameraIndex(3);
							
							Camera.mainCamera.GetComponent<SmoothFollow>().target = vehicle.cameraTargetReverse.transform;
							Camera.mainCamera.transform.parent = vehicle.transform;
						}
						else if(Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 1)
						{
							Singleton<GameManager>.Instance.SetCurrentCameraIndex(4);
							
							Camera.mainCamera.GetComponent<SmoothFollow>().target = vehicle.cameraTargetReverse.transform;
							Camera.mainCamera.transform.parent = vehicle.transform;
						}
					}
				}

				// Cuts drive torque for this frame once front-left speed passes MaxWheelRPM either
				// way; the branch above sets it again next frame, so speed stays around the limit.
				if ((FrontLeftWheel.rpm > MaxWheelRPM) || (FrontLeftWheel.rpm < -MaxWheelRPM)) 
				{
					FrontLeftWheel.motorTorque = 0f;
					FrontRightWheel.motorTorque = 0f;
				}
			} 
			else 
			{
				// Accelerator off: the loop stops only while the wheel is nearly still, strictly
				// between 0 and MinWheelRPMForSound in either direction, so exactly 0 RPM does not
				// match.
				if ((FrontLeftWheel.rpm > 0f && FrontLeftWheel.rpm < MinWheelRPMForSound) ||
				    (FrontLeftWheel.rpm < 0f && FrontLeftWheel.rpm > -MinWheelRPMForSound))
				{
					SoundManager.Instance.StopLoopedSound();
					playingSound = false;
				}
				
				// Without the accelerator there is no drive torque, and the vehicle coasts against
				// whatever brake torque is set.
				FrontLeftWheel.motorTorque = 0f;
				FrontRightWheel.motorTorque = 0f;
			}

            //--------------------------
            //NEW WHEEL ORIENTATION SYSTEM
            float orientation = Mathf.Sign(Singleton<GameManager>.Instance.acumWheelRotation);
            // The steering input keeps its sign but its magnitude is clamped to MAX_STEER_ANG;
            // e.g. -900 becomes -720, giving a front steer angle of -(0.12 * -720) = 86.4.
            float steerAngle = Mathf.Abs(Singleton<GameManager>.Instance.acumWheelRotation);


            float steeringAngle = orientation * Mathf.Clamp(steerAngle, 0f, MAX_STEER_ANG);

            //forwards wheel turn
            if (FrontLeftWheel.rpm >= 0f)
            {
                // Rolling forward steers the front pair against the input's sign; rolling backward
                // steers the back pair with it, and the other pair is straightened.
                FrontLeftWheel.steerAngle = -(STEER_ADJUSTMENT_FACTOR * steeringAngle);
                FrontRightWheel.steerAngle = -(STEER_ADJUSTMENT_FACTOR * steeringAngle);

                BackLeftWheel.steerAngle = 0f;
                BackRightWheel.steerAngle = 0f;
            }
            //backwards wheel turn
            else
            {
                FrontLeftWheel.steerAngle = 0f;
                FrontRightWheel.steerAngle = 0f;

                BackLeftWheel.steerAngle = STEER_ADJUSTMENT_FACTOR * steeringAngle;
                BackRightWheel.steerAngle = STEER_ADJUSTMENT_FACTOR * steeringAngle;

            }
            //--------------------------

            //Para probar en el Editor
            if (Application.platform != RuntimePlatform.Android)
		    {
                // Off Android, the Vertical and Horizontal axes overwrite the torque and steering
                // set above on every frame, even when not accelerating.
                FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * Input.GetAxis("Vertical");
                FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * Input.GetAxis("Vertical");

                //Check if wheels are rotating forward
                if (FrontLeftWheel.rpm >= 0f)
                {
                    // Axis steering is up to 60 degrees either way on the front pair going
                    // forward, mirrored onto the back pair going backward.
                    FrontLeftWheel.steerAngle = 60.0f * Input.GetAxis("Horizontal");
                    FrontRightWheel.steerAngle = 60.0f * Input.GetAxis("Horizontal");

                    BackLeftWheel.steerAngle = 0f;
                    BackRightWheel.steerAngle = 0f;
                }
                else
                {
                    FrontLeftWheel.steerAngle = 0f;
                    FrontRightWheel.steerAngle = 0f;

                    BackLeftWheel.steerAngle = -60.0f * Input.GetAxis("Horizontal");
                    BackRightWheel.steerAngle = -60.0f * Input.GetAxis("Horizontal");

                }
		    }
        }
        else
        {
            // Outside the action phase the engine music is stopped whenever it is playing.
            if (SoundManager.Instance.GetMusicState())
            {
                SoundManager.Instance.StopMusic();
            }
        }

		// Checked outside the action-phase branch, so a held brake keeps ramping in any game
		// state.
		if(brakePressed)
		{
			Brake();
		}
    }
	
	/// <summary>
	/// Changes gear only when EngineRPM leaves the range from MinEngineRPM to MaxEngineRPM, testing
	/// the front-left wheel alone. Over the max it takes the lowest index whose ratio brings that
	/// RPM under the max, under the min the highest index that lifts it over the min, and with no
	/// match the gear stays. E.g. ratios {4, 2, 1}, max 3000, wheels at 1000 in gear 0: EngineRPM
	/// 4000, index 0 gives 4000, index 1 gives 2000, so gear 1.
	/// </summary>
	void ShiftGears() 
	{
		
		int AppropriateGear = CurrentGear;
		if (EngineRPM >= MaxEngineRPM) 
		{
		    AppropriateGear = CurrentGear;
			
		    for (int i = 0; i < GearRatio.Length; i ++) 
			{
		        if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
		            AppropriateGear = i;
		            break;
		        }
		    }
			
		    CurrentGear = AppropriateGear;
		} 
		
		if (EngineRPM <= MinEngineRPM) 
		{
		    AppropriateGear = CurrentGear;
			
		    for (int j = GearRatio.Length-1; j >= 0; j --) 
			{
		        if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
				{
		            AppropriateGear = j;
		            break;
		        }
		    }
			
		    CurrentGear = AppropriateGear;
		}
	}
	
	/// <summary>
	/// Stops the looped sound and starts the per-frame brake ramp from whatever brakePower
	/// ReleaseBrake last left, which is 0.
	/// </summary>
	public void PressBrake()
	{	
		SoundManager.Instance.StopLoopedSound();
		playingSound = false;
		brakePressed = true;
	}

	/// <summary>
	/// Torque uses brakePower before this frame's step, so the first call brakes with 0 and the
	/// torque reaches 140 after one second. CurrentGear starts at 1 and rounds down to 0 once
	/// brakePower passes 0.5, e.g. Lerp(1, 0, 0.6) = 0.4 gives 0.
	/// </summary>
	void Brake ()
	{	
		FrontLeftWheel.brakeTorque = 140f*brakePower;
		FrontRightWheel.brakeTorque = 140f*brakePower;
		brakePower = Mathf.MoveTowards (brakePower,1,Time.deltaTime);
		CurrentGear = Mathf.RoundToInt(Mathf.Lerp(1, 0, brakePower));
		
		// Destroys the first ParticleSystem under each trail holder, checking only the right one.
		if(trailHolderRight.gameObject.GetComponentInChildren<ParticleSystem>() != null)
		{
			Destroy(trailHolderRight.gameObject.GetComponentInChildren<ParticleSystem>());
			Destroy(trailHolderLeft.gameObject.GetComponentInChildren<ParticleSystem>());
			
		}
	}
	
	/// <summary>
	/// Brake torque uses the current brakePower without ramping it, so with no brake held it is 0;
	/// gear is set to 0 and the trails are cleared.
	/// </summary>
	public void FullStop() 
	{
		FrontLeftWheel.brakeTorque = 140f*brakePower;
		FrontRightWheel.brakeTorque = 140f*brakePower;
		CurrentGear = 0;
		
		if(trailHolderRight.gameObject.GetComponentInChildren<ParticleSystem>() != null)
		{
			Destroy(trailHolderRight.gameObject.GetComponentInChildren<ParticleSystem>());
			Destroy(trailHolderLeft.gameObject.GetComponentInChildren<ParticleSystem>());
			
		}
	}
	
	/// <summary>
	/// Restores the light default torque and zeroes brakePower, so the next PressBrake ramps from 0
	/// again.
	/// </summary>
	public void ReleaseBrake() 
	{
		FrontLeftWheel.brakeTorque = DEFAULT_BRAKE_TORQUE;
		FrontRightWheel.brakeTorque = DEFAULT_BRAKE_TORQUE;
		brakePower = 0;
		brakePressed = false;
	}
	
	/// <summary>
	/// Returns the last computed EngineRPM, which keeps its last action-phase value outside that
	/// phase.
	/// </summary>
	public float GetRPM()
	{
		return EngineRPM;	
	}
	
	/// <summary>
	/// Lowers the volume by 0.05 per frame, at least once, until it is at or below 0.1, then
	/// restores the starting volume and stops playback; from 1.0 that takes about 18 frames.
	/// </summary>
	IEnumerator StopSoundCoroutine()
	{
		float volumeStart = audioSource.volume;
		
		do
		{
			audioSource.volume -= 0.05f;
			yield return null;
		}
		while(audioSource.volume > 0.1f);
		
		audioSource.volume = volumeStart;
		audioSource.Stop();
	}
	
	//audio
	public void StopSound() 
	{
		// Stops only when an AudioSource exists and NGUI's global sound volume is above 0.
		if(audioSource != null && NGUITools.soundVolume > 0)
		{
			audioSource.Stop();	
		}
	}
}
