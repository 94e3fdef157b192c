/*
 * Builds, as plain objects found by name, the world the game's scripts expect at Start, and
 * returns the AppScript placed on its first object. Build clears the shared dice list, then
 * creates the camera, table, audio, score and FPS objects, a template die for AppScript to copy,
 * one panel per UI mode, the scorecard's text meshes and the five player panels. Every UI object
 * goes through the helpers: Hijo parents a child, Etiqueta adds a captioned UILabel, and Panel,
 * Boton, Toggle and Selector add each screen's Menu script after its widgets. The names built here
 * must match the ones AppScript.Start passes to GameObject.Find.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;

/// <summary>
/// Builds, in place of the Unity scene, the objects the game's scripts look up by name: one panel
/// per UI mode with its buttons (each carrying its screen's Menu script), the scorecard's text
/// meshes, the player panels, the table, the camera and blank placeholders for art.
/// </summary>
public static class SceneBuilder
{
	/// <summary>
	/// Each of the 24 names yields seven scorecard texts in Build, for example "Unos" gives
	/// lblUnos, lblMaxUnos and lblP1Unos to lblP5Unos.
	/// </summary>
	public static readonly string[] Rows = { "Unos", "Doses", "Treses", "Cuatros", "Cincos", "Seises", "Suma", "Bonus", "Pareja", "DoblePareja", "Trio", "Poker", "EscaleraPeq", "EscaleraGrande", "Escalera", "Full", "Chance", "Yatzy", "TriplePareja", "EscaleraCompleta", "Castle", "Tower", "MaxiYatzy", "Total" };

	public static AppScript Build()
	{
		Runtime.Reset();
		// allDice is static, so without this, dice from an earlier build would stay in the list
		// that AppScript.Update moves every frame.
		Dice.allDice.Clear();
		// The game's object comes first, so its Start runs before the other scripts'.
		AppScript app = new GameObject("App").AddComponent<AppScript>();

		GameObject camara = new GameObject("Camera");
		// AppScript.Start reaches this object through Camera.main, which Unity finds by the
		// MainCamera tag.
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();
		camara.transform.position = new Vector3(0f, 20f, 0f);
		camara.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		GameObject tapete = new GameObject("Tapete");
		tapete.AddComponent<Tapete>();
		tapete.AddComponent<PinchGesture>();
		tapete.AddComponent<TapGesture>();
		new GameObject("Audio");
		new GameObject("AudioMusica");
		GameObject scores = new GameObject("Scores");
		// The HUDText is attached here, because no scene sets Puntuaciones.mText.
		scores.AddComponent<Puntuaciones>().mText = scores.AddComponent<HUDText>();
		new GameObject("FPS").AddComponent<PerformanceCounter>();
		// Whole megabytes by integer division, for example 52,428,800 bytes / 1,048,576 = 50.
		PerformanceCounter.GetMemoryUsageFunc = () => (int)(GC.GetTotalMemory(false) / (1024 * 1024));

		// Placeholder die: a body that rolls, and nothing to see.
		GameObject dado = new GameObject("Dado");
		// Die.Update reads rigidbody.velocity, so the template needs a body; it is left inactive
		// and AddDice activates each copy it instantiates.
		dado.AddComponent<Rigidbody>();
		dado.AddComponent<Die>();
		dado.SetActive(false);
		app.prefabDado = dado;

		// Each panel is named "Panel" plus its mode, the name AppScript.Start looks up for every
		// UIMode value.
		Panel(UIMode.Main, typeof(MenuMain), "Options", "NewGame", "OnLineGame", "ContinueGameMain", "Help", "Stats", "About", "Exit");
		Panel(UIMode.Opciones, typeof(MenuOptions), "VideoOptions", "AudioOptions", "GameOptions", "Back");
		GameObject video = Panel(UIMode.Video, typeof(MenuVideo), "Back");
		Toggle(video, typeof(MenuVideo), "Effects", "Acelerometro", "Transitions");
		GameObject sonido = Panel(UIMode.Audio, typeof(MenuAudio), "Back");
		Toggle(sonido, typeof(MenuAudio), "FxSounds", "Music");
		Hijo(sonido, "FxVol").AddComponent<UISlider>();
		Hijo(sonido, "MusicVol").AddComponent<UISlider>();
		GameObject opciones = Panel(UIMode.GameOptions, typeof(MenuGameOptions), "PlayGamePlayers", "Back");
		Toggle(opciones, typeof(MenuGameOptions), "EnOrden");
		Selector(opciones, typeof(MenuGameOptions), "Dificultad", "Dificultad1");
		Selector(opciones, typeof(MenuGameOptions), "TipoDados", "TipoDado0");
		Selector(opciones, typeof(MenuGameOptions), "TipoJuego", "TipoJuego0");
		string[] asientos = { "Player0", "Player1", "Player1", "Player1", "Player3" };
		string[] nombres = { "Player 1", "CPU 1", "CPU 2", "CPU 3", "CPU 4" };
		for (int i = 1; i <= 5; i++)
		{
			// Seat i takes asientos[i - 1] as its sprite and nombres[i - 1] as the text AppScript
			// later reads from txtP1 to txtP5.
			Selector(opciones, typeof(MenuGameOptions), "btn" + i, asientos[i - 1]);
			Hijo(opciones, "txtP" + i).AddComponent<UIInput>().value = nombres[i - 1];
		}
		Panel(UIMode.About, typeof(MenuAbout), "Facebook", "Twitter", "Rate", "More", "Back");
		GameObject stats = Panel(UIMode.Stats, typeof(MenuStats), "Console", "StatsPartida", "StatsTotal", "Back");
		Etiqueta(stats, "StatsTitle", "");
		Etiqueta(stats, "lblStats", "");
		GameObject juego = Panel(UIMode.Game, typeof(MenuGame), "Roll", "Console", "Zoom", "Togle", "Pause", "Options", "Down", "Down2");
		// AppScript.Start collects Mark1, Mark2 and so on until a name is not found, so this one
		// mark is the whole list.
		GameObject marca = Hijo(GameObject.Find("Roll"), "Mark1");
		marca.AddComponent<UISprite>();
		marca.AddComponent<MarkAction>();
		GameObject botonera = Animado(juego, "Botonera", "botonera", 0f, -3f);
		// The bar starts at y = -3, the end of its clip.
		botonera.transform.localPosition = new Vector3(0f, -3f, 0f);
		// bot0 to bot20 fill the 21 slots of AppScript.botonera.
		for (int i = 0; i < 21; i++)
		{
			Boton(botonera, typeof(MenuGame), "bot" + i).AddComponent<UISprite>();
		}
		// AppScript.Start finds the console text with GetComponentInChildren, so lblConsola must
		// be the only label under Consola.
		Etiqueta(Animado(juego, "Consola", "ConsolaTexto", 0f, -3.5f), "lblConsola", "");
		Panel(UIMode.Pause, typeof(MenuPause), "RestartGame", "ContinueGamePause", "Back", "MainMenu", "Help");
		Etiqueta(Panel(UIMode.Help, typeof(MenuHelp), "HelpApp", "HelpJuego", "Back"), "lblHelp", "");
		GameObject mensaje = Panel(UIMode.Msg, typeof(MenuMsg), "AceptarMsg", "CancelarMsg", "SiMsg", "NoMsg", "AceptarMsgSolo");
		Etiqueta(mensaje, "TitleMsg", "");
		Etiqueta(mensaje, "Msg", "");
		GameObject online = Panel(UIMode.Online, typeof(MenuOnline), "CreateOL", "JoinGameOL", "SearchOL", "Back");
		Selector(online, typeof(MenuOnline), "TipoJuegoOL", "TipoJuego0");

		// The scorecard: a column of names, one of maxima and one per seat.
		Texto("lblCategoria");
		Texto("lblMaxCategoria");
		foreach (string fila in Rows)
		{
			Texto("lbl" + fila);
			Texto("lblMax" + fila);
			for (int i = 1; i <= 5; i++) Texto("lblP" + i + fila);
		}
		new GameObject("PTurno").AddComponent<MeshAtlas>();
		for (int i = 1; i <= 5; i++)
		{
			Texto("lblP" + i + "Nombre");
			new GameObject("P" + i + "Marca").AddComponent<MeshAtlas>();
			GameObject panel = new GameObject("P" + i);
			// Seats sit at x = -10 + 4i, from -6 for P1 to 10 for P5; AppScript records these as
			// the panels' home positions.
			panel.transform.position = new Vector3(-10f + 4f * i, 0f, 8f);
			Hijo(panel, "P" + i + "Barra");
			Hijo(panel, "P" + i + "Datos").AddComponent<TextMesh>();
			Hijo(panel, "P" + i + "Name").AddComponent<TextMesh>();
			Hijo(panel, "P" + i + "Porc").AddComponent<TextMesh>();
			Hijo(panel, "P" + i + "Turno");
		}
		return app;
	}

	static GameObject Hijo(GameObject padre, string nombre)
	{
		GameObject hijo = new GameObject(nombre);
		hijo.transform.parent = padre.transform;
		return hijo;
	}

	static GameObject Panel(UIMode modo, Type menu, params string[] botones)
	{
		// The enum's name completes the object name, for example UIMode.Main gives "PanelMain".
		GameObject panel = new GameObject("Panel" + modo);
		panel.AddComponent<UIPanel>();
		foreach (string boton in botones) Boton(panel, menu, boton);
		return panel;
	}

	/// <summary>A button with its caption and the screen's Menu script.</summary>
	static GameObject Boton(GameObject panel, Type menu, string nombre)
	{
		GameObject boton = Hijo(panel, nombre);
		boton.AddComponent<UIButton>();
		Etiqueta(boton, nombre + "Label", nombre);
		// The Menu script comes last, after the button and its label exist.
		boton.AddComponent(menu);
		return boton;
	}

	/// <summary>The toggle goes before the Menu script, so it has flipped when the script hears the click.</summary>
	static void Toggle(GameObject panel, Type menu, params string[] nombres)
	{
		foreach (string nombre in nombres)
		{
			GameObject boton = Hijo(panel, nombre);
			boton.AddComponent<UIToggle>();
			Etiqueta(boton, nombre + "Label", nombre);
			boton.AddComponent(menu);
		}
	}

	/// <summary>A button whose child sprite and label show the value it cycles through.</summary>
	static void Selector(GameObject panel, Type menu, string nombre, string valor)
	{
		GameObject boton = Hijo(panel, nombre);
		boton.AddComponent<UIButton>();
		// AppScript.MostrarEleccion later finds this sprite and the label with
		// GetComponentInChildren; Localize returns the key itself when it has no text for it.
		Hijo(boton, nombre + "Sprite").AddComponent<UISprite>().spriteName = valor;
		Etiqueta(boton, nombre + "Label", Localization.Localize(valor));
		boton.AddComponent(menu);
	}

	static GameObject Etiqueta(GameObject padre, string nombre, string texto)
	{
		GameObject etiqueta = Hijo(padre, nombre);
		etiqueta.AddComponent<UILabel>().text = texto;
		return etiqueta;
	}

	static void Texto(string nombre)
	{
		// The scorecard texts have no parent, so a Find by name reaches them directly.
		new GameObject(nombre).AddComponent<TextMesh>();
	}

	/// <summary>An object with one clip that moves it down from y0 to y1 in half a second.</summary>
	static GameObject Animado(GameObject padre, string nombre, string clip, float y0, float y1)
	{
		GameObject objeto = Hijo(padre, nombre);
		AnimationClip animacion = new AnimationClip();
		// The curve is linear from (0 s, y0) to (0.5 s, y1) on the local y, for example 0 to -3
		// for the bar.
		animacion.SetCurve("", typeof(Transform), "localPosition.y", AnimationCurve.Linear(0f, y0, 0.5f, y1));
		objeto.AddComponent<Animation>().AddClip(animacion, clip);
		return objeto;
	}
}
