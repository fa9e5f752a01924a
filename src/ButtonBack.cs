using UnityEngine;

public class ButtonBack : MonoBehaviour 
{
	//la ventana actual, este boton la destruye al finalizar
	public GameObject parentWindow;
	public GameObject backWindow;

	/// <summary>
	/// backWindow is created unparented; Destroy takes effect at the end of the frame.
	/// </summary>
	void OnClick()
	{
		//la ventana actual se destruye y dependiente de la ventana (madre) y se crea una nueva, hija
		Instantiate(backWindow);
		
		Destroy(parentWindow);
	}

	void Update()
	{

	}

}
