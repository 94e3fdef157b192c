/*
 * Handles clicks in the about menu by the clicked widget's name. Share and rate buttons open store
 * or share pages built from AppScript.appName, and the search button uses vendorName. Sharing or
 * rating also sets AppScript.opciones.SetBloqueadoDisponible to true; the guard only skips the
 * write when it is already set. Back returns to the main menu.
 */
using UnityEngine;

public class MenuAbout : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
	GameObject go = UICamera.selectedObject;
	// Buttons are matched by GameObject name, so renaming one in the scene leaves it without an
	// action.
	switch(go.name)
		{
		case "Facebook":
			Application.OpenURL("http://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=" + AppScript.appName);
			
			if (!AppScript.opciones.SetBloqueadoDisponible)
			{
				AppScript.opciones.SetBloqueadoDisponible = true;
			}
		break;
		case "Twitter":
			Application.OpenURL("https://twitter.com/share?url=https://play.google.com/store/apps/details?id=" + AppScript.appName);	
			
			if (!AppScript.opciones.SetBloqueadoDisponible)
			{
				AppScript.opciones.SetBloqueadoDisponible = true;
			}
		break;
		case "Rate":	
			Application.OpenURL("market://details?id=" + AppScript.appName);
			
			if (!AppScript.opciones.SetBloqueadoDisponible)
			{
				AppScript.opciones.SetBloqueadoDisponible = true;
			}
		break;
		case "More":
			Application.OpenURL("market://search?q=" + AppScript.vendorName);
		break;
		case "Back":
			AppScript.SetMode(AppMode.Menu, true);
			AppScript.SetUIMode(UIMode.Main, true);
		break;

		}	
	}
}
