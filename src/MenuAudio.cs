/*
 * Binds the audio options screen to AppScript.opciones. Start finds the FxVol and MusicVol sliders
 * and registers change callbacks. OnClick copies the effects and music toggle states and leaves on
 * Back. Music volume changes also go straight to AppScript.audioSourceMusica, while the effects
 * volume is only stored.
 */
using UnityEngine;

public class MenuAudio : MonoBehaviour {
	
	private UISlider musicSlider;
	private UISlider fxSlider;
	// Use this for initialization
	void Start () {
		GameObject goFx = GameObject.Find("FxVol");
		if (goFx != null)
		{
			fxSlider = goFx.gameObject.GetComponent<UISlider>();
			// A missing slider leaves its field null and registers no callback, so its handler
			// never runs.
			if (fxSlider != null)
			{
				EventDelegate.Add(fxSlider.onChange, OnValueChangeFX);
			}
		}
		GameObject goMusic = GameObject.Find("MusicVol");
		if (goMusic != null)
		{
			musicSlider = goMusic.gameObject.GetComponent<UISlider>();
			if (musicSlider != null)
			{
				EventDelegate.Add(musicSlider.onChange, OnValueChangeMusic);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		GameObject go = UICamera.selectedObject;
		UIToggle toggle = null;
		
		switch(go.name)
		{
		case "FxSounds":
			toggle = (UIToggle)go.GetComponent(typeof(UIToggle));
			AppScript.opciones.FxSounds = toggle.value;
			break;
		case "Music":
			toggle = (UIToggle)go.GetComponent(typeof(UIToggle));
			AppScript.opciones.Music = toggle.value;
			// The music toggle also starts or stops playback at once through Sonido, not only the
			// stored option.
			if (toggle.value)
			{
				Sonido.sonarMusica();
			}
			else
			{
				Sonido.pararMusica();
			}
		break;
		case "Back":
			AppScript.SetMode(AppMode.Menu, true);
			AppScript.SetUIMode(UIMode.Opciones, true);
		break;
		}	
	}
	
	public void OnValueChangeFX ()
	{
		AppScript.opciones.FxVolume = fxSlider.value;
	}
    public void OnValueChangeMusic ()
	{
		AppScript.opciones.MusicVolume = musicSlider.value;
		AppScript.audioSourceMusica.volume = musicSlider.value;
	}
}
