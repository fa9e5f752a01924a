/*
 * Click handler that stops the looped sound, then returns to the menu.
 */
using UnityEngine;

public class ButtonBackToMenu : MonoBehaviour 
{
    void OnClick()
	{
        SoundManager.Instance.StopLoopedSound();

        Singleton<GameManager>.Instance.BackToMenu();
	}
}
