/*
 * Handles clicks in the game-setup screen, keyed by the clicked object's name. Toggles and
 * selectors update AppScript.opciones or pass to Utilidades, and the five player buttons pass
 * their slot index 0 to 4. PlayGamePlayers starts the game when the players are valid and
 * otherwise opens an error dialog. Back returns to the last modes stored in AppScript's lists.
 */
using UnityEngine;

public class MenuGameOptions : MonoBehaviour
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
		UIToggle selectedOption = null;
		
		// accion is true only while the app is in Game mode; it is passed to the Dificultad,
		// TipoDados and TipoJuego handlers.
		bool accion = false;
		if (AppScript.appMode == AppMode.Game)
			accion = true;
		
		switch (selectedObject.name) {			
		case "EnOrden":				
			selectedOption = (UIToggle)selectedObject.GetComponent (typeof(UIToggle));							
			AppScript.opciones.Orden = selectedOption.isChecked;				
			break;		
		case "Dificultad":
			Utilidades.ClickDificultad (selectedObject, accion);
			break;
		case "NumDados":				
			break;	
		case "TipoDados":				
			Utilidades.ClickTipoDados (selectedObject, accion);
			break;
		case "TipoBaraja":								
			break;	
		case "TipoTablero":							
			break;	
		case "TipoJuego":
			Utilidades.ClickTipoJuego (selectedObject, accion);
			break;
		case "PlayGamePlayers":
			// Players are created and the button bar updated before the HUD is rebuilt, and the
			// modes switch before ReiniciarPartida; with SetBloqueadoDisponible off, any nonzero
			// die type is reset to Standar first.
			if (AppScript.partida.JugadoresValidos ()) {
				AppScript.partida.CrearJugadores ();
				AppScript.partida.ActualizarBotonera ();
				AppScript.hud.ReiniciarLabels();
				// The old HUD's labels are reset before it is replaced by a fresh instance and
				// initialized.
				AppScript.hud = new HUD();
				AppScript.hud.Inicializar();
				AppScript.gameMode = GameState.Inicio;
				AppScript.SetMode (AppMode.Game, false);						
				AppScript.SetUIMode (UIMode.Game, false);

				if (!AppScript.opciones.SetBloqueadoDisponible) {
					if (AppScript.partida.TipoDado > 0) 
						AppScript.partida.TipoDado = TipoDado.Standar;
				}
				AppScript.ReiniciarPartida();
			} else {
				Dialogo.CrearDialogo (Localization.Localize ("Error"), Localization.Localize ("QErrorPlayers"), FuncionMensaje.Error, TipoMensaje.Ok, AppScript.appMode, AppScript.uiMode);
			}
			break;	
		case "btn1":
			Utilidades.ClickPlayer (selectedObject, 0);
			break;	
		case "btn2":	
			Utilidades.ClickPlayer (selectedObject, 1);					
			break;	
		case "btn3":				
			Utilidades.ClickPlayer (selectedObject, 2);
			break;	
		case "btn4":				
			Utilidades.ClickPlayer (selectedObject, 3);
			break;	
		case "btn5":				
			Utilidades.ClickPlayer (selectedObject, 4);
			break;
		case "Back":
			// The last entries of appModeList and uiModeList are the modes to return to; every
			// Back button passes true here, while forward moves pass false.
			AppScript.SetMode (AppScript.appModeList [AppScript.appModeList.Count - 1], true);
			AppScript.SetUIMode (AppScript.uiModeList [AppScript.uiModeList.Count - 1], true);
			break;
		}
	}	
}
