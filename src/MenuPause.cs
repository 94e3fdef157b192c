/*
 * Handles pause-menu clicks. Restart asks first through a Yes/No dialog, continue and Back both
 * return to the saved modes, and main menu and help switch to Menu mode.
 */
using UnityEngine;

public class MenuPause : MonoBehaviour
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
		case "RestartGame":
			// The dialog stores the current modes, so No returns to this pause screen, and Yes
			// restarts and enters game mode through MenuMsg.
			Dialogo.CrearDialogo (Localization.Localize ("Question"), Localization.Localize ("QReiniciarJuego"), FuncionMensaje.ReiniciarJuego, TipoMensaje.SiNo, AppScript.appMode, AppScript.uiMode);
			break;
		case "ContinueGamePause":
		case "Back":
			AppScript.SetMode (AppScript.appModeList [AppScript.appModeList.Count - 1], true);
			AppScript.SetUIMode (AppScript.uiModeList [AppScript.uiModeList.Count - 1], true);
			break;
		case "MainMenu":
			AppScript.SetMode (AppMode.Menu, false);
			AppScript.SetUIMode (UIMode.Main, false);
			break;
		case "Help":
			AppScript.SetMode (AppMode.Menu, false);
			AppScript.SetUIMode (UIMode.Help, false);
			break;
		}
	}	
}
