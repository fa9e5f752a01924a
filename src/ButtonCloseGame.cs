/*
 * Click handler that logs a quit event to analytics, then quits the application.
 */
using UnityEngine;

public class ButtonCloseGame : MonoBehaviour {

	void Start () {

	}
	
	
	void OnClick(){
        GoogleAnalytics.instance.LogEvent("Backpage button click", "Yes (Quit)");

		Application.Quit();
	}

}
