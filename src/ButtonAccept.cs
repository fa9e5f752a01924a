using UnityEngine;


public class ButtonAccept : MonoBehaviour 
{
	//la ventana actual, este boton la destruye al finalizar
	public GameObject parentWindow;

	/// <summary>
	/// The new window is created without a parent, before parentWindow is destroyed.
	/// </summary>
	void OnClick()
	{
		//la ventana actual se destruye y dependiente de la ventana (madre) y se crea una nueva, hija
		Instantiate(Singleton<GameManager>.Instance.prefabs.windowLevelSelection);
		
		Destroy(parentWindow);
	}
}
