using UnityEngine;

/// <summary>
/// The windows and effects that GameManager hands out to the states, buttons and vehicle.
/// </summary>
[System.Serializable]
public class Prefabs
{
	public GameObject windowMainMenu;
	public GameObject windowLevelSelection;
	public GameObject windowVictory;
	public GameObject windowEndGame;
	public GameObject windowFailure;
	public GameObject windowPreClose;

	public GameObject fxCrash;
	public GameObject fxTrail;
}
