/*
 * Spins the preview tractor about the world up axis and paints its chassis with one of three
 * textures chosen by the game manager's current color index. ButtonChooseColor stores a new index
 * and then calls UpdateChasisColor to repaint.
 */
using UnityEngine;

public class RotatingTractor : MonoBehaviour
{
    public Renderer chasisRenderer;
    public Texture materialSet_1;
    public Texture materialSet_2;
    public Texture materialSet_3;

    float ROT_SPEED = 1f;

    void Start()
    {
        UpdateChasisColor();	
    }

    void Update()
    {
        transform.RotateAround(Vector3.up, Time.deltaTime * ROT_SPEED);	
    }

    public void UpdateChasisColor()
    {
        int currentColor = Singleton<GameManager>.Instance.GetVehicleCurrentColor();

        // Materials 0 and 2 both get the texture, so the renderer needs at least three materials;
        // an index other than 0, 1 or 2 leaves the textures unchanged.
        Material matMain = chasisRenderer.materials[0];
        Material matMirrors = chasisRenderer.materials[2];


        if(currentColor == 0)
        {                        
            matMain.mainTexture = materialSet_1;
            matMirrors.mainTexture = materialSet_1;
        }
        else if(currentColor == 1)
        {                       
            matMain.mainTexture = materialSet_2;
            matMirrors.mainTexture = materialSet_2;
        }
        else if(currentColor == 2)
        {
            matMain.mainTexture = materialSet_3;
            matMirrors.mainTexture = materialSet_3;
        }
    }
}
