/*
 * Handles the message-box buttons opened by Dialogo.CrearDialogo. Each button checks
 * Dialogo.Funcion to choose what follows, and most fall back to the app and UI modes saved when
 * the box opened. After any click, CerrarDialogo turns all buttons back on for the next box.
 */
using UnityEngine;

public class MenuMsg : MonoBehaviour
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
		case "AceptarMsg":
			// For any other purpose, Aceptar changes no mode, and the app stays in message mode.
			if (Dialogo.Funcion == FuncionMensaje.About) {
				AppScript.SetMode (AppMode.Menu, false);
				AppScript.SetUIMode (UIMode.Main, false);
			} else if (Dialogo.Funcion == FuncionMensaje.CrearNuevoJuego) {
				AppScript.partida.LimpiarTablero();
				AppScript.NuevaPartida();
				AppScript.SetMode (AppMode.Options, false);
				AppScript.SetUIMode (UIMode.GameOptions, false);
			}
			break;
		case "AceptarMsgSolo":
			// After a PerderGanar message the player goes to the main menu instead of the saved
			// modes; music restarts only when enabled in the options.
			if (Dialogo.Funcion == FuncionMensaje.PerderGanar) {
				AppScript.SetMode (AppMode.Menu, false);
				AppScript.SetUIMode (UIMode.Main, false);		
				if(AppScript.opciones.Music){
				 	Sonido.sonarMusica();
				}
			} else {
				AppScript.SetMode (Dialogo.Modo, false);
				AppScript.SetUIMode (Dialogo.UIModo, false);			
				if(AppScript.opciones.Music){
				 	Sonido.sonarMusica();
				}
			}			
			break;
		case "CancelarMsg":						
			AppScript.SetMode (Dialogo.Modo, false);
			AppScript.SetUIMode (Dialogo.UIModo, false);				
			break;
		case "SiMsg":
			if (Dialogo.Funcion == FuncionMensaje.ReiniciarJuego) {
				AppScript.ReiniciarPartida();
				AppScript.SetMode (AppMode.Game, false);						
				AppScript.SetUIMode (UIMode.Game, false);
			} else if (Dialogo.Funcion == FuncionMensaje.ContinuarPartida) {
				AppScript.SetMode (Dialogo.Modo, false);
				AppScript.SetUIMode (Dialogo.UIModo, false);	
				// Yes on ContinuarPartida restores the saved modes and moves the game into the
				// turn-change state.
				AppScript.gameMode = GameState.CambioTurno;
				if(AppScript.opciones.Music){
				 	Sonido.sonarMusica();
				}			
			}
			break;						
		case "NoMsg":
			// No on ContinuarPartida leaves for the main menu; for any other purpose the saved
			// modes are restored.
			if (Dialogo.Funcion == FuncionMensaje.ContinuarPartida) {
				AppScript.SetMode (AppMode.Menu, false);						
				AppScript.SetUIMode (UIMode.Main, false);
				if(AppScript.opciones.Music){
				 	Sonido.sonarMusica();
				}
			} else {
				AppScript.SetMode (Dialogo.Modo, false);
				AppScript.SetUIMode (Dialogo.UIModo, false);
			}
			break;
		default: 
			break;
		}
		
		Dialogo.CerrarDialogo ();
	}
}
