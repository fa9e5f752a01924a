/*
 * Lets a drag rotate the follow camera: dragging unlocks SmoothFollow's view and adds the clamped
 * horizontal mouse movement to its user yaw, and a double click locks the view again.
 */
using UnityEngine;

public class cameraMovement : MonoBehaviour 
{
	
	public float turnSpeedLimit;	
	
	private float mouseX, mouseY;
	
	void OnPress(bool isPressed)
	{
		if(!isPressed){
			mouseX = 0;
			mouseY = 0;
		}
	}

    void OnDoubleClick()
    {
        SmoothFollow.Instance.lockedView = true;
    }
	
	void OnDrag(){


        SmoothFollow.Instance.lockedView = false;

        // Both coordinates are zeroed on release, so the first drag event after it only records
        // the position.
        if (mouseX != 0 && mouseY != 0)
        {
            float offsetX = Input.mousePosition.x - mouseX;
            if (offsetX >= turnSpeedLimit)
            {
                offsetX = turnSpeedLimit;
            }
            else if (offsetX <= -turnSpeedLimit)
            {
                offsetX = -turnSpeedLimit;
            }

            SmoothFollow.Instance.userRotationY += offsetX;
            
        }

        mouseX = Input.mousePosition.x;
        mouseY = Input.mousePosition.y;

	}
}
