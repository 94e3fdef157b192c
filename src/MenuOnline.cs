/*
 * Handles clicks on the online menu: the game-type selector goes to Utilidades, and Back restores
 * the last saved modes.
 */
using UnityEngine;

public class MenuOnline : MonoBehaviour
{
	private UILabel label;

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
		case "TipoJuegoOL":
			Utilidades.ClickTipoJuegoOnline (selectedObject);
			break;
		case "CreateOL":																
			break;						
		case "JoinGameOL":	
			break;	
		case "SearchOL":
				
			break;	
		case "Back":
			// Back passes true, as on every Back button.
			AppScript.SetMode (AppScript.appModeList [AppScript.appModeList.Count - 1], true);
			AppScript.SetUIMode (AppScript.uiModeList [AppScript.uiModeList.Count - 1], true);
			break;
		}
	}	
}
