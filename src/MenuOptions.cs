/*
 * Routes clicks in the options menu to the video, audio or game-options screens, all under Menu
 * mode.
 */
using UnityEngine;


public class MenuOptions : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
		
	}
	
	// Update is called once per frame
	private void Update ()
	{
		
	}
	
	private void OnClick ()
	{
		GameObject selectedObject = UICamera.selectedObject;
		
		switch (selectedObject.name) {
		case "VideoOptions":
			AppScript.SetMode (AppMode.Menu, false);
			AppScript.SetUIMode (UIMode.Video, false);
			break;
		case "AudioOptions":
			AppScript.SetMode (AppMode.Menu, false);
			AppScript.SetUIMode (UIMode.Audio, false);
			break;
		case "GameOptions":			
			AppScript.SetMode (AppMode.Menu, false);
			AppScript.SetUIMode (UIMode.GameOptions, false);
			break;			
		// Back returns to the last modes in AppScript's lists, passing true as every Back button
		// does.
		case "Back":
			AppScript.SetMode (AppScript.appModeList [AppScript.appModeList.Count - 1], true);
			AppScript.SetUIMode (AppScript.uiModeList [AppScript.uiModeList.Count - 1], true);				
			break;
		}
	}	
}
