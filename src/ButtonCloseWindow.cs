using UnityEngine;

public class ButtonCloseWindow : MonoBehaviour 
{
	//la ventana actual, este boton la destruye al finalizar
	public GameObject parentWindow;

	void OnClick()
	{
        // Only windows named with "PopupRateMe" log a decline.
        if (parentWindow.name.Contains("PopupRateMe"))
        {
            GoogleAnalytics.instance.LogEvent("Rate Screen", "No");
        }
		//la ventana actual se destruye y dependiente de la ventana (madre)

		Destroy(parentWindow);
	}
}
