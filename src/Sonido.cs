/*
 * Loads the game's sound effects and one music track from Unity Resources into static AudioClip
 * fields, then plays them on audio objects held by AppScript. Call cargarSonidos first: it fills
 * the clip fields and creates the looping music source that sonarMusica and pararMusica later use.
 * The effect methods add a short-lived AudioSource to AppScript.audio on each call. They play only
 * when the options' FxSounds flag is on, and at the options' FxVolume.
 */
using UnityEngine;

public static class Sonido{

	public static GameObject audio;
	public static GameObject audioMusica;
	public static AudioClip e1;
	public static AudioClip e2;
	public static AudioClip e3;
	public static AudioClip e4;
	public static AudioClip e5;
	public static AudioClip e6;
	public static AudioClip d1;
	public static AudioClip d2;
	public static AudioClip d3;
	public static AudioClip d4;
	public static AudioClip d5;
	public static AudioClip addClip;
	public static AudioClip deleteClip;
	public static AudioClip blockClip;
	public static AudioClip errorClip;
	public static AudioClip selectClip;
	public static AudioClip MusicClip;
	public static AudioClip clickClip;
	public static AudioClip disenchantClip;
	public static AudioClip gunClip;
	public static AudioClip missClip;
	public static AudioClip noticeClip;
	public static AudioClip powerupClip;
	public static AudioClip victoryClip;
	public static AudioClip selectDadoClip;
	public static AudioClip fichaClip;
	public static AudioClip muerteClip;
	public static AudioClip popClip;
	public static AudioClip CheckInClip;
	public static AudioClip CheckOutClip;
	public static AudioClip DadosOutClip;
	public static AudioClip BadTouchClip;
	public static AudioClip BarreraClip;
	public static AudioClip Ficha2Clip;
	public static AudioClip MetaClip;
	public static AudioClip RayoClip;
	public static AudioClip ExtraClip;
	public static AudioClip Extra1Clip;


	/// <summary>
	/// Each path is relative to a Resources folder, and a missing asset leaves its field null. The
	/// method needs AppScript.audioMusica to be set already, because it adds the single music
	/// AudioSource to that object.
	/// </summary>
	public static void cargarSonidos(){
		e1 = (AudioClip)Resources.Load ("Audio/e1");
		e2 = (AudioClip)Resources.Load ("Audio/e2");
		e3 = (AudioClip)Resources.Load ("Audio/e3");
		e4 = (AudioClip)Resources.Load ("Audio/e4");
		e5 = (AudioClip)Resources.Load ("Audio/e5");
		e6 = (AudioClip)Resources.Load ("Audio/e6");
		d1 = (AudioClip)Resources.Load ("Audio/d1");
		d2 = (AudioClip)Resources.Load ("Audio/d2");
		d3 = (AudioClip)Resources.Load ("Audio/d3");
		d4 = (AudioClip)Resources.Load ("Audio/d4");
		d5 = (AudioClip)Resources.Load ("Audio/d5");
		addClip = (AudioClip)Resources.Load ("Audio/Add");
		deleteClip = (AudioClip)Resources.Load ("Audio/Delete");
		blockClip = (AudioClip)Resources.Load ("Audio/Block");
		errorClip = (AudioClip)Resources.Load ("Audio/Error");
		selectClip = (AudioClip)Resources.Load ("Audio/Select");
		clickClip = (AudioClip)Resources.Load ("Audio/click2");
		disenchantClip = (AudioClip)Resources.Load ("Audio/disenchant");
		gunClip = (AudioClip)Resources.Load ("Audio/gun");
		missClip = (AudioClip)Resources.Load ("Audio/miss");
		noticeClip = (AudioClip)Resources.Load ("Audio/notice");
		powerupClip = (AudioClip)Resources.Load ("Audio/powerup");
		victoryClip = (AudioClip)Resources.Load ("Audio/victory");
		selectDadoClip = (AudioClip)Resources.Load ("Audio/SelectDado");
		fichaClip = (AudioClip)Resources.Load ("Audio/Ficha");
		muerteClip = (AudioClip)Resources.Load ("Audio/Muerte");
		popClip = (AudioClip)Resources.Load ("Audio/Pop");
		CheckInClip = (AudioClip)Resources.Load ("Audio/CheckIn");
		CheckOutClip = (AudioClip)Resources.Load ("Audio/CheckOut");
		BadTouchClip = (AudioClip)Resources.Load ("Audio/BadTouch");
		DadosOutClip = (AudioClip)Resources.Load ("Audio/Dados");
		BarreraClip = (AudioClip)Resources.Load ("Audio/Barrera");
		Ficha2Clip = (AudioClip)Resources.Load ("Audio/Ficha2");
		MetaClip = (AudioClip)Resources.Load ("Audio/Meta");
		RayoClip = (AudioClip)Resources.Load ("Audio/Rayo");
		ExtraClip = (AudioClip)Resources.Load ("Audio/Extra");
		Extra1Clip = (AudioClip)Resources.Load ("Audio/Extra1");
		MusicClip = (AudioClip)Resources.Load ("Audio/George Street Shuffle");
		AppScript.audioSourceMusica = AppScript.audioMusica.AddComponent<AudioSource> ();
	}

	/// <summary>
	/// Plays a random clip from one of two pools: e1 to e6 when otroDado is true, otherwise d1 to
	/// d5. Each call adds its own AudioSource, so sounds that overlap do not cut each other off.
	/// </summary>
	public static void chocaDado(bool otroDado){
			if(AppScript.opciones.FxSounds && AppScript.audio!=null){
				AudioSource audioSource=AppScript.audio.AddComponent<AudioSource> ();
				if(otroDado){
				// The integer overload of Random.Range excludes its upper bound, so this yields 1
				// to 6 and every e clip can be chosen.
				int i = Random.Range (1, 7);
				AudioClip clip=e1;
				switch(i) {	
					case 1:
						clip=e1;
				break;
					case 2:
						clip=e2;
				break;
					case 3:
						clip=e3;
				break;
					case 4:
						clip=e4;
				break;
					case 5:
						clip=e5;
				break;
					case 6:
						clip=e6;
				break;
				}
				audioSource.clip=clip;
				audioSource.PlayOneShot(clip, AppScript.opciones.FxVolume);
				}else{
					// The range yields 1 to 5, which covers exactly the five d clips.
					int i = Random.Range (1, 6);
					AudioClip clip=d1;
					switch(i) {	
						case 1:
							clip=d1;
							break;
						case 2:
							clip=d2;
							break;
						case 3:
							clip=d3;
							break;
						case 4:
							clip=d4;
							break;
						case 5:
							clip=d5;
							break;
					}
					audioSource.clip=clip;
					audioSource.PlayOneShot(clip, AppScript.opciones.FxVolume);
				}
				// The component is removed after 2 seconds, so short clips are assumed. Without
				// this, AudioSource components would pile up on AppScript.audio.
				GameObject.Destroy(audioSource,2);
			}
	}
	
	
	/// <summary>
	/// Maps codes 1 to 26 to effect clips. For example, 4 plays errorClip and 12 plays victoryClip.
	/// Any other code keeps the default addClip.
	/// </summary>
	public static void sonarFX(int tipo){
		if(AppScript.opciones.FxSounds && AppScript.audio!=null){
			AudioSource audioSource=AppScript.audio.AddComponent<AudioSource> ();
			AudioClip clip=addClip;
			switch(tipo) {	
				case 1:
						clip=addClip;
						break;
				case 2:
						clip=deleteClip;
						break;
				case 3:
						clip=blockClip;
						break;
				case 4:
						clip=errorClip;
						break;
				case 5:
						clip=selectClip;
						break;
				case 6:
						clip=clickClip;
						break;
				case 7:
						clip=disenchantClip;
						break;
				case 8:
						clip=gunClip;
						break;
				case 9:
						clip=missClip;
						break;
				case 10:
						clip=noticeClip;
						break;
				case 11:
						clip=powerupClip;
						break;
				case 12:
						clip=victoryClip;
						break;
				case 13:
						clip=selectDadoClip;
						break;
				case 14:
						clip=fichaClip;
						break;
				case 15:
						clip=muerteClip;
						break;
				case 16:
						clip=popClip;
						break;
				case 17:
						clip=CheckInClip;
						break;
				case 18:
						clip=CheckOutClip;
						break;
				case 19:
						clip=DadosOutClip;
						break;
				case 20:
						clip=BadTouchClip;
						break;
				case 21:
						clip=BarreraClip;
						break;
				case 22:
						clip=Ficha2Clip;
						break;
				case 23:
						clip=MetaClip;
						break;
				case 24:
						clip=RayoClip;
						break;
				case 25:
						clip=ExtraClip;
						break;
				case 26:
						clip=Extra1Clip;
						break;
				}
			audioSource.clip=clip;
			// Codes 12 and 7 stop the background music before their effect plays. The FxSounds
			// check repeats the outer guard, so in effect only the Music flag decides here.
			if(tipo==12 ||tipo==7){
				if(AppScript.opciones.Music && AppScript.opciones.FxSounds){
					pararMusica();
				}
			}
			audioSource.PlayOneShot(clip, AppScript.opciones.FxVolume);
			// The source for code 12 lives for 7 seconds instead of 2, which leaves room for a
			// longer clip to finish.
			if(tipo!=12){
				Object.Destroy(audioSource,2);
			}else{
				Object.Destroy(audioSource,7);
			}
		}
	}
	
	
	/// <summary>
	/// The music plays at MusicVolume and ignores the AudioListener volume, so the listener's
	/// volume setting does not scale it. It loops until pararMusica is called. It does nothing
	/// before cargarSonidos has created the source.
	/// </summary>
	public static void sonarMusica(){
		if(AppScript.opciones.Music && AppScript.audioSourceMusica!=null){
			AppScript.audioSourceMusica.ignoreListenerVolume=true;
			AppScript.audioSourceMusica.clip=MusicClip;
			AppScript.audioSourceMusica.volume=AppScript.opciones.MusicVolume;
			AppScript.audioSourceMusica.loop=true;
			AppScript.audioSourceMusica.Play();
		}
	}
	
	/// <summary>
	/// Unlike sonarMusica, this has no null check, so it assumes cargarSonidos has already created
	/// the music source.
	/// </summary>
	public static void pararMusica(){
		if(AppScript.audioSourceMusica.isPlaying){
			AppScript.audioSourceMusica.Stop();
		}
	}
}
