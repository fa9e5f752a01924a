/*
 * On click, stores this button's color index in the game manager, then repaints the rotating
 * preview tractor found by tag.
 */
using UnityEngine;

public class ButtonChooseColor : MonoBehaviour 
{
	public int colorIndex;

	RotatingTractor tractor;

	void Start()
	{
		tractor = GameObject.FindGameObjectWithTag("ROTATING").GetComponent<RotatingTractor>();
	}

	void OnClick()
	{
		Singleton<GameManager>.Instance.SetVehicleCurrentColor(colorIndex);

		tractor.UpdateChasisColor();
	}
}
