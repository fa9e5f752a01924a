using UnityEngine;

public class WheelAlignScript : MonoBehaviour 
{
    public WheelCollider CorrespondingCollider;
    public GameObject SlipPrefab;
    public float RotationValue;
	
    /// <summary>
    /// Uses last frame's RotationValue. rpm*6 is degrees/s, and the 0.25 slows it to a quarter, so
    /// 60 rpm gives 90°/s.
    /// </summary>
    void Update ()
    {
        //establecer la rotacion de la llanta
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, 0f, 0f);

        //alterar el valor de la rotacion, en relacion con el wheel hperty(rpm) y la rotacion en cotejo al tiempo
        RotationValue += CorrespondingCollider.rpm * 0.25f * 6.0f * Time.deltaTime;

        WheelHit wheel = new WheelHit();
        CorrespondingCollider.GetGroundHit(out wheel);

        // A new SlipPrefab is instantiated every frame while sideways slip exceeds 1.5.
        if (Mathf.Abs(wheel.sidewaysSlip) > 1.5f && SlipPrefab)
            Instantiate(SlipPrefab, wheel.point, Quaternion.identity);
		
	}
}
