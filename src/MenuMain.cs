/*
 * Dispatches main-menu clicks by object name to mode changes on AppScript, or quits the
 * application.
 */
using UnityEngine;

public class MenuMain : MonoBehaviour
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
		case "Options":
			AppScript.SetMode (AppMode.Menu, false);
			AppScript.SetUIMode (UIMode.Opciones, false);
			break;
			
		case "NewGame":
			// While a game is started and not finished, a new game is only started after
			// confirmation: an OkCancel dialog tagged CrearNuevoJuego, whose Aceptar clears the
			// board and starts it, and the break skips the direct start below.
			if (AppScript.partida.Comenzada && !AppScript.partida.Acabada) {
				Dialogo.CrearDialogo (Localization.Localize ("Question"), Localization.Localize ("QNuevoJuego"), FuncionMensaje.CrearNuevoJuego, TipoMensaje.OkCancel, AppScript.appMode, AppScript.uiMode);
				break;
			}
			AppScript.NuevaPartida ();
			AppScript.SetMode (AppMode.Options, false);
			AppScript.SetUIMode (UIMode.GameOptions, false);			
			break;
		case "OnLineGame":
			AppScript.SetMode (AppMode.Options, false);
			AppScript.SetUIMode (UIMode.Online, false);			
			break;
		case "ContinueGameMain":
			AppScript.ContinuarPartida ();
			AppScript.SetMode (AppMode.Game, false);			
			AppScript.SetUIMode (UIMode.Game, false);						
			break;
		case "Help":
			AppScript.SetMode (AppMode.Menu, false);
			AppScript.SetUIMode (UIMode.Help, false);
			break;		
		case "Stats":
			AppScript.SetMode (AppMode.Stats, false);
			AppScript.SetUIMode (UIMode.Stats, false);
			break;
		case "About":
			AppScript.SetMode (AppMode.Menu, false);
			AppScript.SetUIMode (UIMode.About, false);			
			break;
		case "Exit":
			// Application.Quit has no effect when running in the Unity editor.
			Application.Quit ();
			break;
		}
						
	}			
}
