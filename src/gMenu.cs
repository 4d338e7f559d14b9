/*
 * Menu buttons that open scene 1 or quit the application.
 */
using UnityEngine;

public class gMenu : MonoBehaviour {
	public void LoadLevels(){
        Application.LoadLevel(1);
    }
	public void AppQuit(){
        Application.Quit();
    }
}
