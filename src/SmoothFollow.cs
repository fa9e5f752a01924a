using UnityEngine;

public class SmoothFollow : MonoBehaviour 
{
    public Transform target;
    public float userRotationY;

    public static SmoothFollow Instance;

    public float distance = 8.0f;
    public float height = 4.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public bool lockedView = true;

    /// <summary>
    /// Instance is whichever SmoothFollow awoke last.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// LateUpdate runs after the vehicle's Update, so the camera uses this frame's final target
    /// position.
    /// </summary>
    void LateUpdate () 
    {
        // Early out if we don't have a target
        if (!target)
            return;

        
        //el valor de cada frame
        float wantedRotationAngle = transform.eulerAngles.y;

        if (lockedView)
        {
            float targetRotation = target.eulerAngles.y;
            wantedRotationAngle = Mathf.LerpAngle(wantedRotationAngle, targetRotation, rotationDamping * Time.deltaTime);

            // Mirroring the followed yaw here means unlocking continues from the current angle,
            // without a jump.
            userRotationY = wantedRotationAngle;
        }
        else
        {
            // When unlocked, the camera eases toward the dragged yaw instead of the target's
            // heading.
            wantedRotationAngle = Mathf.LerpAngle(wantedRotationAngle, userRotationY, rotationDamping * Time.deltaTime);
        }

        float wantedHeight = target.position.y + height;
        float currentHeight = transform.position.y;

        //calcular altura ideal de la camara
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
          
        Quaternion currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);

        //establecer la posicion de la camara
        transform.position = target.position;
        // The camera is placed distance units behind the target along the eased yaw.
        transform.position -= currentRotation * Vector3.forward * distance;

        //el valor interpolado de la distancia en Y ( altura)
        Vector3 pos = transform.position;

        
        // The height is eased separately: damping 2 at 60 fps closes about 3.3% of the gap per
        // frame.
        pos.y = currentHeight;

        transform.position = pos;

        //la camara mira hacia el "carro"
        transform.LookAt (target);
    }
}
