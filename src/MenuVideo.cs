/*
 * On click, stores the video screen's effects, accelerometer and transitions toggles into
 * AppScript.opciones. On Back it restores the last mode in AppScript's mode lists.
 */
using UnityEngine;

public class MenuVideo : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		// Any exception, such as a missing toggle on the clicked object, is caught, and only its
		// message is kept in AppScript.Excepcion.
		try
		{
		GameObject go = UICamera.selectedObject;
		UIToggle toggle = null;
		switch(go.name) {
		case "Effects": 
			toggle = (UIToggle)go.GetComponent(typeof(UIToggle));
			AppScript.opciones.Effects = toggle.isChecked;
			break;
		case "Acelerometro": 
			toggle = (UIToggle)go.GetComponent(typeof(UIToggle));
			AppScript.opciones.Acelerometro = toggle.isChecked;
			break;
		case "Transitions": 
			toggle = (UIToggle)go.GetComponent(typeof(UIToggle));
			AppScript.opciones.Transitions = toggle.isChecked;
			break;
		case "Back": 
			AppScript.SetMode(AppScript.appModeList[AppScript.appModeList.Count - 1], true);
			AppScript.SetUIMode(AppScript.uiModeList[AppScript.uiModeList.Count - 1], true);
			break;
		}
		}
		catch(System.Exception ex)
		{
		AppScript.Excepcion = ex.Message;
		}
		
	}
}
