/*
 * Shows localized game or app help in lblHelp. On Back it restores the last entries of
 * AppScript.appModeList and uiModeList.
 */
using UnityEngine;

public class MenuHelp : MonoBehaviour {
	private UILabel label;
	// Use this for initialization
	void Start () {
		if (GameObject.Find("lblHelp").GetComponent<UILabel>() != null)
		{

			label = GameObject.Find("lblHelp").GetComponent<UILabel>();
			label.text = Localization.Localize("AyudaJuego");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		GameObject go = UICamera.selectedObject;
		switch(go.name)
		{
		case "HelpApp":
			label.text = Localization.Localize("AyudaAplicacion");
			break;
		case "HelpJuego":
			label.text = Localization.Localize("AyudaJuego");
			break;
		
		case "Back":
		// Both lists must be non-empty here, because Count - 1 on an empty list throws.
		AppScript.SetMode(AppScript.appModeList[AppScript.appModeList.Count - 1], true);
		AppScript.SetUIMode(AppScript.uiModeList[AppScript.uiModeList.Count - 1], true);
		break;
		}	
		
	}
}
