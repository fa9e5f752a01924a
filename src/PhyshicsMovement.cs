using UnityEngine;

public class PhyshicsMovement : MonoBehaviour 
{
    const float MAX_STEER_ANG = 200f;
    const float STEER_ADJUSTMENT_FACTOR = 0.05f;
    const float DEFAULT_BRAKE_TORQUE = 10f;

    public float speed = 50000.0f;
    public float steeringSpeed = 0.00001f;

    Rigidbody myRigidBody;

    void Start()
    {
        myRigidBody = GetComponent<Rigidbody>();   
    }

    void Update () 
    {
        if(Singleton<GameManager>.Instance.accelerating)
        {
            // A force acts over one physics step; scaled by the frame's share of that step, the
            // push per second is the same at any frame rate.
            myRigidBody.AddForce(speed * Time.deltaTime / Time.fixedDeltaTime * Vector3.forward);
        }
            

        // Below speed 1 there is no steering, so a stopped body never spins in place.
        if(rigidbody.velocity.magnitude > 1f)
        {            
            float orientation = Mathf.Sign(Singleton<GameManager>.Instance.acumWheelRotation);
            float steerAngle = Mathf.Abs(Singleton<GameManager>.Instance.acumWheelRotation);
            // Angle is clamped to ±200 and scaled by speed. For example, rotation 300 at speed 10
            // gives -200*0.00001*10 = -0.02 per frame.
            float steering = -1.0f * orientation * Mathf.Clamp(steerAngle, 0f, MAX_STEER_ANG) * steeringSpeed * rigidbody.velocity.magnitude;
            transform.RotateAround(Vector3.up, steering);

        }
    }

    public void PressBrake()
    {
        myRigidBody.velocity = Vector3.zero;
    }
}
