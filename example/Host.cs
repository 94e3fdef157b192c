/*
 * Runs the game's scripts without the engine loop and turns text commands into scene input. The
 * constructor builds the scene and advances one frame. Execute splits a command line, routes it to
 * a click, frame or gesture helper, runs pending starts and appends Events. Events reports only
 * what happened since its last call, using counters and the last exception as shared state. Show
 * builds on Events by listing every visible button and label and, during a game, the table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TouchScript.Gestures;
using UnityEngine;

/// <summary>
/// Does what Unity does for the scripts: holds the scene, runs frames and turns typed commands into
/// clicks and touches; then prints what a player would see.
/// </summary>
public class Host
{
	public const float FrameTime = 1f / 30f;
	/// <summary>
	/// How many sounds, opened URLs and log entries Events has already printed; it prints only the
	/// entries past these counts.
	/// </summary>
	int sonidos, urls, errores;
	/// <summary>
	/// The last exception text Events printed, so the same text is not printed again.
	/// </summary>
	string excepcion = string.Empty;

	public Host()
	{
		SceneBuilder.Build();
		Runtime.Frame(FrameTime);
	}

	public static readonly string Help = string.Join("\n",
		"click <name>          click a visible button, toggle or label by its name",
		"die <n>               click the n-th die on the table",
		"frames <n>            let n frames pass (30 a second)",
		"run                   let frames pass until a human must act or a screen other than the game shows",
		"type <input> <text>   type a text into an input (txtP1 .. txtP5)",
		"slide <name> <value>  move a slider (FxVol, MusicVol) to a value from 0 to 1",
		"tap <x> <z>           tap the table at a point; two taps in a row are a double tap",
		"pinch <p> <dx> <dz>   pinch by p on the screen while moving by dx, dz",
		"show                  print the whole screen",
		"quit                  leave the game");

	/// <summary>Runs one command and returns what it printed.</summary>
	public string Execute(string linea)
	{
		// Empty entries are dropped, so extra spaces are ignored. A multi-word name is rejoined
		// with single spaces, as in click below.
		string[] p = linea.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return string.Empty;
		string salida = string.Empty;
		switch (p[0])
		{
			case "click":
				if (!Click(string.Join(" ", p.Skip(1)))) salida = "nothing to click there\n";
				break;
			case "die":
				int n = int.Parse(p[1]);
				// n counts from 1: with five dice, "die 5" clicks allDice[4] and "die 6" prints
				// "no such die". The range check comes first, so the list is never indexed out of
				// range.
				if (n < 1 || n > Dice.allDice.Count || !UICamera.Click(((RollingDie)Dice.allDice[n - 1]).gameObject)) salida = "no such die\n";
				break;
			case "frames":
				Frames(int.Parse(p[1]));
				break;
			case "run":
				Run();
				break;
			case "type":
				// Only a visible object that has a UIInput takes text. The text is every word
				// after the input's name.
				UIInput input = Visible(p[1]) == null ? null : Visible(p[1]).GetComponent<UIInput>();
				if (input == null) salida = "no such input\n";
				else input.value = string.Join(" ", p.Skip(2));
				break;
			case "slide":
				UISlider slider = Visible(p[1]) == null ? null : Visible(p[1]).GetComponent<UISlider>();
				if (slider == null) salida = "no such slider\n";
				else slider.value = Numero(p[2]);
				break;
			case "tap":
				// The tap point lies on the table's plane at y 0, from x and z parsed with
				// invariant culture.
				Visible("Tapete").GetComponent<TapGesture>().Tap(new Vector3(Numero(p[1]), 0f, Numero(p[2])));
				break;
			case "pinch":
				// The first number is used for both parts of the pinch vector; the movement is dx,
				// 0, dz.
				Visible("Tapete").GetComponent<PinchGesture>().Move(new Vector2(Numero(p[1]), Numero(p[1])), new Vector3(Numero(p[2]), 0f, Numero(p[3])));
				break;
			case "show":
				return Show();
			case "quit":
				Application.Quit();
				break;
			default:
				return Help + "\n";
		}
		// show and the help text return before this line, so they do not run pending starts. The
		// help text also skips Events, so its counters stay where they were and the next command
		// reports what is pending.
		Runtime.RunPendingStarts();
		return salida + Events();
	}

	public bool Click(string nombre)
	{
		return UICamera.Click(Visible(nombre));
	}

	public void Frames(int n)
	{
		// The loop stops early once a quit is requested.
		for (int i = 0; i < n && !Application.quitRequested; i++) Runtime.Frame(FrameTime);
	}

	/// <summary>Frames pass until a human must roll or choose, or the game screen is left.</summary>
	public void Run()
	{
		// One frame passes before the first check, so run always moves the game forward, even when
		// a human is already due to act.
		Runtime.Frame(FrameTime);
		// The cap is 100000 frames, about 55 minutes of game time at 30 frames a second.
		for (int i = 0; i < 100000 && !HumanToAct(); i++) Runtime.Frame(FrameTime);
	}

	static bool HumanToAct()
	{
		Partida partida = AppScript.partida;
		// Run stops in a menu, with no seats playing, or while paused, because only a person can
		// leave those states.
		if (AppScript.appMode != AppMode.Game || partida.PlayersJuego.Count == 0 || AppScript.gameMode == GameState.Pausa) return true;
		// During the draw for who starts (Turno below 0) and on CPU turns, frames keep passing.
		if (partida.Turno < 0 || !partida.isHuman) return false;
		// A human must act while choosing a category, or at the start of a turn: touch idle and no
		// roll made yet.
		return AppScript.gameMode == GameState.SeleccionJugada || (AppScript.gameMode == GameState.Roll && AppScript.touchstate == TouchState.Idle && partida.JugadorActual.NumTiradas == 0);
	}

	/// <summary>The object of that name that a player can see now, or null.</summary>
	public static GameObject Visible(string nombre)
	{
		// Every transform is scanned. The first visible one with that name wins, so with duplicate
		// names the result depends on FindObjectsOfType's order.
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			if (t.name == nombre && UICamera.Visible(t.gameObject)) return t.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same under any system locale.
	/// </summary>
	static float Numero(string texto) { return float.Parse(texto, CultureInfo.InvariantCulture); }

	/// <summary>The mode and what was heard, opened or went wrong since the last command.</summary>
	public string Events()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("[" + AppScript.appMode + "/" + AppScript.uiMode + "]");
		// Round and player are added only once a turn order exists.
		if (AppScript.appMode == AppMode.Game && AppScript.partida.Turno >= 0)
		{
			Partida partida = AppScript.partida;
			sb.Append(" round " + partida.Ronda + "/" + partida.NumMaxRondas + ", " + partida.JugadorActual.Nombre + ", " + AppScript.gameMode);
			if (partida.isHuman) sb.Append(", roll " + partida.JugadorActual.NumTiradas + " of 3");
		}
		sb.AppendLine();
		// Each line of the dialog message is joined with " | " so the dialog fits on one line.
		if (AppScript.uiMode == UIMode.Msg) sb.AppendLine("dialog: " + Label("TitleMsg") + " | " + Label("Msg").TrimEnd().Replace("\r\n", " | ") + " buttons: " + string.Join(" ", Botones()));
		if (AudioSource.Played.Count > sonidos) sb.AppendLine("sounds: " + string.Join(", ", AudioSource.Played.Skip(sonidos)));
		if (Application.OpenedURLs.Count > urls) sb.AppendLine("opened: " + string.Join(", ", Application.OpenedURLs.Skip(urls)));
		if (Debug.Logged.Count > errores) sb.AppendLine("error: " + string.Join("\n", Debug.Logged.Skip(errores)));
		if (!string.IsNullOrEmpty(AppScript.Excepcion) && AppScript.Excepcion != excepcion) sb.AppendLine("AppScript.Excepcion: " + AppScript.Excepcion);
		// The counters move to the current totals only after printing, so each entry is reported
		// once.
		sonidos = AudioSource.Played.Count;
		urls = Application.OpenedURLs.Count;
		errores = Debug.Logged.Count;
		excepcion = AppScript.Excepcion;
		return sb.ToString();
	}

	/// <summary>Everything on screen: the panel's buttons and labels, and in a game the table.</summary>
	public string Show()
	{
		// Show begins with Events, so it also uses up the pending events.
		StringBuilder sb = new StringBuilder(Events());
		sb.AppendLine("buttons: " + string.Join("  ", Botones()));
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
		{
			// Line breaks are normalised and continuation lines are indented four spaces under the
			// label's name.
			if (UICamera.Visible(l.gameObject) && l.text != "" && !l.name.EndsWith("Label")) sb.AppendLine(l.name + ": " + l.text.Replace("\r\n", "\n").TrimEnd().Replace("\n", "\n    "));
		}
		if (AppScript.appMode == AppMode.Game) Mesa(sb);
		sb.AppendLine("music: " + (AppScript.audioSourceMusica.isPlaying ? "playing" : "stopped") + ", volume " + AppScript.audioSourceMusica.volume.ToString("0.00", CultureInfo.InvariantCulture));
		sb.AppendLine("GUI: " + string.Join("  ", GUI.Labels));
		return sb.ToString();
	}

	static void Mesa(StringBuilder sb)
	{
		Partida partida = AppScript.partida;
		// Column 0 holds the category names, column 1 the maxima, and column c holds player c-2 of
		// PlayersJuego.
		List<List<TextMesh>> lista = AppScript.hud.lista;
		sb.AppendLine("scorecard:");
		sb.AppendLine(string.Format("  {0,-18}{1,5}", "", "Max") + string.Concat(partida.PlayersJuego.Select(j => string.Format("{0,12}", j.Nombre))));
		// The scorecard ends at the first row placed at y -100 or below.
		for (int fila = 0; fila < lista[0].Count && lista[0][fila].transform.position.y > -100f; fila++)
		{
			sb.Append(string.Format("  {0,-18}{1,5}", lista[0][fila].text, lista[1][fila].text));
			for (int c = 2; c < partida.PlayersJuego.Count + 2; c++) sb.Append(string.Format("{0,12}", lista[c][fila].text));
			sb.AppendLine();
		}
		foreach (Player j in partida.PlayersJuego)
		{
			sb.AppendLine("panel " + j.pHud.Nombre.GetComponent<TextMesh>().text + ": " + j.pHud.Datos.GetComponent<TextMesh>().text + ", " + j.pHud.Porcentaje.GetComponent<TextMesh>().text + (j.pHud.Turno.activeSelf ? "  <- turn" : ""));
		}
		List<string> dados = new List<string>();
		for (int i = 0; i < Dice.allDice.Count; i++)
		{
			RollingDie d = (RollingDie)Dice.allDice[i];
			// Dice are numbered from 1 to match the die command.
			dados.Add((i + 1) + ":" + (d.rolling ? "rolling" : d.value.ToString()) + (d.blocked ? " kept" : ""));
		}
		sb.AppendLine("dice: " + string.Join("  ", dados));
		sb.AppendLine("floating: " + string.Join("  ", AppScript.scores.mText.entries.Select(e => e.text)));
		sb.AppendLine("camera: " + Camera.main.transform.position);
	}

	static string Label(string nombre)
	{
		// The label must be visible, since Visible's result is used without a null check.
		return Visible(nombre).GetComponent<UILabel>().text;
	}

	/// <summary>The buttons that can be clicked now: toggles show [x], sliders their value.</summary>
	static IEnumerable<string> Botones()
	{
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			GameObject go = t.gameObject;
			// Objects with no parent are skipped.
			if (!UICamera.Visible(go) || t.parent == null) continue;
			UIButton b = go.GetComponent<UIButton>();
			UIToggle tg = go.GetComponent<UIToggle>();
			UISlider s = go.GetComponent<UISlider>();
			UIInput inp = go.GetComponent<UIInput>();
			UILabel valor = go.GetComponentInChildren<UILabel>();
			// Checks run in order: toggle, slider, input, disabled button, then button. A button
			// named Play whose child label reads Jugar prints Play(Jugar); it prints just Play if
			// the label matches the name.
			if (tg != null) yield return go.name + (tg.value ? "[x]" : "[ ]");
			else if (s != null) yield return go.name + "=" + s.value.ToString("0.00", CultureInfo.InvariantCulture);
			else if (inp != null) yield return go.name + "='" + inp.value + "'";
			else if (b != null && !b.isEnabled) yield return go.name + "(off)";
			else if (b != null) yield return go.name + (valor != null && valor.text != go.name ? "(" + valor.text + ")" : "");
		}
	}
}
