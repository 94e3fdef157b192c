/*
 * Fills the stats screen's title and body labels from AppScript.partida. Start shows the console
 * messages. OnClick switches between console, per-game and cumulative player statistics, or
 * returns to the last mode in AppScript's lists. Start must run first because it caches lblTitle
 * and label. Any exception in Start is stored as a message in AppScript.Excepcion rather than
 * thrown.
 */
using UnityEngine;

public class MenuStats : MonoBehaviour {
	private GameObject title;
	private UILabel lblTitle;
	private UILabel label;
	// Use this for initialization
	void Start () {
		try
		{
		string texto = string.Empty;
		title = GameObject.Find("StatsTitle");
		string tituloSt = Localization.Localize("Stats");
		lblTitle = (UILabel)title.GetComponent(typeof(UILabel));
		label = (UILabel)AppScript.lblStats.GetComponent(typeof(UILabel));
		lblTitle.text = tituloSt + ": " + Localization.Localize("Consola");
		texto = string.Empty;
		foreach(Mensaje message in AppScript.partida.MensajesConsola)
		{
			// Each message becomes one dash-prefixed line, coloured by its own Color through
			// Utilidades.textoNGUI and ended with CRLF.
			texto = texto + Utilidades.textoNGUI(message.Color,"- " + message.Texto) + "\r\n";
		}
		label.text = texto;
		}
		catch(System.Exception ex)
		{
		AppScript.Excepcion = ex.Message;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick()
	{
		GameObject go = UICamera.selectedObject;
		string texto = string.Empty;
		string tituloSt = Localization.Localize("Stats");
		switch(go.name) 
		{
		case "Console": 
			lblTitle.text = tituloSt + ": " + Localization.Localize("Consola");
			texto = string.Empty;
			foreach(Mensaje message in AppScript.partida.MensajesConsola)
			{
				texto = texto + Utilidades.textoNGUI(message.Color,"- " + message.Texto) + "\r\n";
			}
			label.text = texto;
			break;
		case "StatsPartida": 
			lblTitle.text = tituloSt + ": " + Localization.Localize("StatsPartida");
			texto = string.Empty;
			foreach(Player player in AppScript.partida.Players)
			{
				// Two CRLF pairs after each player's text leave a blank line between player
				// blocks.
				texto = texto + player.StatPartida.TextoEstadisticaPartida + "\r\n\r\n";
			}
			label.text = texto;
			break;
		case "StatsTotal": 
			lblTitle.text = tituloSt + ": " + Localization.Localize("StatsTotal");
			foreach(Player player in AppScript.partida.Players)
			{
				texto = texto + player.StatTotal.TextoEstadistica + "\r\n\r\n";
			}
			label.text = texto;
			break;
		case "Back": 
			AppScript.SetMode(AppScript.appModeList[AppScript.appModeList.Count - 1], true);
			AppScript.SetUIMode(AppScript.uiModeList[AppScript.uiModeList.Count - 1], true);
			break;
		}
	}
}
