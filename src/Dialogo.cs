/*
 * Keeps the state of one modal message box in static fields and shows it. CrearDialogo records the
 * title, text, purpose and button layout, along with the app and UI modes to return to. It writes
 * the text into the scene's labels, hides the buttons the layout doesn't use and switches the app
 * into message mode. The click handler reads Funcion, Modo and UIModo afterward to decide what to
 * do. CerrarDialogo turns all five buttons back on, so the next box starts from the full set.
 */
using System;
using UnityEngine;

public static class Dialogo
{
	public static string Titulo;
	public static string Mensaje;
	public static TipoMensaje Tipo;
	public static FuncionMensaje Funcion;
	public static AppMode Modo;
	public static UIMode UIModo;
	public static bool atendido = false;
	private static UILabel lblTitle;
	private static UILabel lblMsg;
	
	public static void CrearDialogo (string titulo, string mensaje, FuncionMensaje funcionMensaje, TipoMensaje tipo, AppMode modo, UIMode uiModo)
	{
		Titulo = titulo;
		Mensaje = mensaje;
		Tipo = tipo;
		Modo = modo;
		UIModo = uiModo;
		Funcion = funcionMensaje;
		GameObject title = GameObject.Find ("TitleMsg");
		GameObject msg = GameObject.Find ("Msg");
		
		// All five buttons are turned on first so the switch below only has to hide the ones the
		// chosen layout doesn't use; a Tipo outside the three cases leaves all five visible.
		NGUITools.SetActive (AppScript.btnSi, true);
		NGUITools.SetActive (AppScript.btnNo, true);
		NGUITools.SetActive (AppScript.btnAceptar, true);
		NGUITools.SetActive (AppScript.btnCancelar, true);
		NGUITools.SetActive (AppScript.btnAceptarSolo, true);
		
		// If either label object is missing, the exception message goes to AppScript.Excepcion and
		// the box still opens with its buttons and mode change.
		try {
			lblTitle = (UILabel)title.GetComponent (typeof(UILabel));
			lblMsg = (UILabel)msg.GetComponent (typeof(UILabel));
			lblTitle.text = Titulo;
			lblMsg.text = Mensaje;
		} catch (Exception e) {
			AppScript.Excepcion = e.Message;
		}
		
		switch (Tipo) {
		case TipoMensaje.Ok:
			NGUITools.SetActive (AppScript.btnSi, false);
			NGUITools.SetActive (AppScript.btnNo, false);
			NGUITools.SetActive (AppScript.btnAceptar, false);
			NGUITools.SetActive (AppScript.btnCancelar, false);
			break;
		case TipoMensaje.OkCancel:
			NGUITools.SetActive (AppScript.btnSi, false);
			NGUITools.SetActive (AppScript.btnNo, false);
			NGUITools.SetActive (AppScript.btnAceptarSolo, false);
			break;
		case TipoMensaje.SiNo:
			NGUITools.SetActive (AppScript.btnAceptar, false);
			NGUITools.SetActive (AppScript.btnCancelar, false);
			NGUITools.SetActive (AppScript.btnAceptarSolo, false);
			break;
		default:
			break;
		}
		
		AppScript.SetMode (AppMode.Msg, false);
		AppScript.SetUIMode (UIMode.Msg, false);
	}
	
	public static void CerrarDialogo ()
	{
		NGUITools.SetActive (AppScript.btnSi, true);
		NGUITools.SetActive (AppScript.btnNo, true);
		NGUITools.SetActive (AppScript.btnAceptar, true);
		NGUITools.SetActive (AppScript.btnCancelar, true);
		NGUITools.SetActive (AppScript.btnAceptarSolo, true);
	}	
}
