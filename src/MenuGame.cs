/*
 * Routes clicks on the in-game buttons, chosen by the name of UICamera.selectedObject, to
 * AppScript and Utilidades: rolling dice, opening stats or pause, stepping the camera zoom, and
 * showing or hiding the button bar.
 */
using System;
using UnityEngine;

public class MenuGame : MonoBehaviour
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
		case "Roll":
			// Rolling is allowed only from the Idle or Select touch states, and the state is set
			// back to Idle before DeleteMark and LanzarDados run.
			if (AppScript.touchstate == TouchState.Idle ||
				AppScript.touchstate == TouchState.Select) {
				AppScript.touchstate = TouchState.Idle;
				AppScript.DeleteMark (1);
				AppScript.LanzarDados ();
				if (AppScript.gameMode == GameState.SeleccionJugada) {
					AppScript.gameMode = GameState.Roll;
				}
			}
			break;
		case "Console":
			AppScript.SetMode (AppMode.Stats, false);
			AppScript.SetUIMode (UIMode.Stats, false);					
			break;
		case "Zoom":
			// Zoom steps the target height down: above the start height it goes just below start,
			// above posCamMin it goes just below posCamMin, and otherwise it jumps to posCamMax.
			if (Camera.main.transform.position.y > AppScript.tap.startPosition.y) {
				AppScript.tap.targetPosition.y = AppScript.tap.startPosition.y - 0.1f;
			} else if (Camera.main.transform.position.y > AppScript.posCamMin.y) {
				AppScript.tap.targetPosition.y = AppScript.posCamMin.y - 0.1f;
			} else {
				AppScript.tap.targetPosition.y = AppScript.posCamMax.y;
			}
			break;
		case "Togle":
			if (AppScript.animBotonera.gameObject.transform.position.y > AppScript.animConsola.gameObject.transform.position.y) {
				Utilidades.OcultarBotonera ();
			} else {
				Utilidades.MostrarBotonera ();
			}
			break;
		case "Pause":
			AppScript.SetMode (AppMode.Options, false);
			AppScript.SetUIMode (UIMode.Pause, false);
			break;
		case "Options":
			AppScript.SetMode (AppMode.Options, false);
			AppScript.SetUIMode (UIMode.Pause, false);
			break;
		case "Down":
			Utilidades.OcultarBotonera ();
			break;
		case "Down2":
			Utilidades.MostrarBotonera ();
			break;
		default:
			// Other names starting with "bot" carry a number after those three letters, so "bot7"
			// gives ClickScore(7).
			if (selectedObject.name.StartsWith ("bot")) {
				string numero = selectedObject.name.Substring (3, selectedObject.name.Length - 3);
				Utilidades.ClickScore (int.Parse (numero));
			}
			break;
		}
	}
}
