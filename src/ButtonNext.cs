using UnityEngine;


public class ButtonNext : MonoBehaviour 
{
	//la ventana actual, este boton la destruye al finalizar
	public GameObject parentWindow;
	public GameObject nextWindow;

	void OnClick()
	{
        // A pre-close window resumes play instead of opening nextWindow: it clears the flag,
        // passes false to hideBanner and restores timeScale 1.
        if (parentWindow.name.Contains("WindowPreClose"))
        {
            GoogleAnalytics.instance.LogEvent("Backpage button click", "No (Resume)");

            Destroy(parentWindow);
            Singleton<GameManager>.Instance.setPreClose(false);
            AdMobAndroid.hideBanner(false);
            Time.timeScale = 1;
        }
        else
        {
            //la ventana actual se destruye y dependiente de la ventana (madre) y se crea una nueva, hija
            Instantiate(nextWindow);

            Destroy(parentWindow);
        }


	
	}
}
