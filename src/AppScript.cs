using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start of the game, on one scene object. Start finds the scene's objects, reads the options
/// and lifetime statistics and opens the main menu; Update runs the game's states while the app is
/// in game mode. The rules are Partida's, Player's and Tirada's: this class only moves between them.
/// </summary>
public class AppScript : MonoBehaviour
{
	#region Declarations
	public static string appName = "com.example.dados";
	public static string vendorName = "Example";
	public static string Excepcion = string.Empty;
	public static Opciones opciones = new Opciones();
	public static Partida partida;
	public static HUD hud;
	public static GameState gameMode;
	public static TouchState touchstate;
	public static AppMode appMode;
	public static UIMode uiMode;
	/// <summary>The modes to go back to, the last one on top.</summary>
	public static List<AppMode> appModeList = new List<AppMode>();
	public static List<UIMode> uiModeList = new List<UIMode>();
	/// <summary>The category a human clicked, -1 while none.</summary>
	public static int categoriaElegida = -1;
	public static bool actualizarConsola;
	public static GameObject[] botonera = new GameObject[21];
	public static GameObject btnSi;
	public static GameObject btnNo;
	public static GameObject btnAceptar;
	public static GameObject btnCancelar;
	public static GameObject btnAceptarSolo;
	public static UIInput txtP1;
	public static UIInput txtP2;
	public static UIInput txtP3;
	public static UIInput txtP4;
	public static UIInput txtP5;
	public static GameObject lblStats;
	public static GameObject camGame;
	public static Tapete tap;
	public static Vector3 posCamMin = new Vector3(-6f, 8f, -6f);
	public static Vector3 posCamMax = new Vector3(6f, 25f, 6f);
	public static GameObject animBotonera;
	public static GameObject animConsola;
	public static GameObject audio;
	public static GameObject audioMusica;
	public static AudioSource audioSourceMusica;
	public static Puntuaciones scores;
	/// <summary>Seconds a die or a player panel takes to move to its place.</summary>
	public static float dadoMovementSpeed = 0.5f;

	// Per category, in Categoria order: the maxima the scorecard's Max column prints, and how hard
	// each one is to make (0 to 1). A category the game type lacks has 0.
	public static int[] maximosValoresYatzy = { 5, 10, 15, 20, 25, 30, 12, 22, 18, 24, 28, 15, 20, 0, 30, 50, 0, 0, 0, 0, 0 };
	public static int[] maximosValoresGenerala = { 5, 10, 15, 20, 25, 30, 0, 0, 0, 45, 35, 0, 0, 25, 0, 50, 0, 0, 0, 0, 0 };
	public static int[] maximosValoresMaxiYatzy = { 6, 12, 18, 24, 30, 36, 12, 22, 18, 24, 28, 15, 20, 0, 30, 50, 30, 21, 33, 34, 100 };
	public static float[] dificultadTiradaYatzi = { 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.1f, 0.3f, 0.4f, 0.6f, 0.5f, 0.7f, 0.7f, 0f, 0f, 0.9f, 0f, 0f, 0f, 0f, 0f };
	public static float[] dificultadTiradaGenerala = { 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0f, 0f, 0f, 0.6f, 0.5f, 0f, 0f, 0.6f, 0f, 0.9f, 0f, 0f, 0f, 0f, 0f };
	public static float[] dificultadTiradaMaxiYatzi = { 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.1f, 0.3f, 0.4f, 0.6f, 0.5f, 0.7f, 0.7f, 0f, 0f, 0.9f, 0.6f, 0.8f, 0.7f, 0.7f, 0.95f };

	/// <summary>The die that the table's dice are made from, set in the scene.</summary>
	public GameObject prefabDado;

	private static AppScript app;
	private static GameObject[] paneles;
	private static List<GameObject> marcas;
	private static Vector3[] casaPaneles;
	private static UILabel lblConsola;
	#endregion

	private void Start ()
	{
		app = this;
		opciones = new Opciones ();
		appModeList = new List<AppMode> ();
		uiModeList = new List<UIMode> ();
		Ficheros.LeerOpciones ();

		camGame = Camera.main.gameObject;
		tap = GameObject.Find ("Tapete").GetComponent<Tapete> ();
		audio = GameObject.Find ("Audio");
		audioMusica = GameObject.Find ("AudioMusica");
		scores = GameObject.Find ("Scores").GetComponent<Puntuaciones> ();
		animBotonera = GameObject.Find ("Botonera");
		animConsola = GameObject.Find ("Consola");
		lblConsola = animConsola.GetComponentInChildren<UILabel> ();
		lblStats = GameObject.Find ("lblStats");
		for (int i = 0; i < botonera.Length; i++) {
			botonera [i] = GameObject.Find ("bot" + i);
		}
		btnSi = GameObject.Find ("SiMsg");
		btnNo = GameObject.Find ("NoMsg");
		btnAceptar = GameObject.Find ("AceptarMsg");
		btnCancelar = GameObject.Find ("CancelarMsg");
		btnAceptarSolo = GameObject.Find ("AceptarMsgSolo");
		txtP1 = GameObject.Find ("txtP1").GetComponent<UIInput> ();
		txtP2 = GameObject.Find ("txtP2").GetComponent<UIInput> ();
		txtP3 = GameObject.Find ("txtP3").GetComponent<UIInput> ();
		txtP4 = GameObject.Find ("txtP4").GetComponent<UIInput> ();
		txtP5 = GameObject.Find ("txtP5").GetComponent<UIInput> ();
		marcas = new List<GameObject> ();
		for (GameObject marca = GameObject.Find ("Mark1"); marca != null; marca = GameObject.Find ("Mark" + (marcas.Count + 1))) {
			marcas.Add (marca);
			NGUITools.SetActive (marca, false);
		}
		paneles = new GameObject[System.Enum.GetValues (typeof(UIMode)).Length];
		for (int i = 0; i < paneles.Length; i++) {
			paneles [i] = GameObject.Find ("Panel" + (UIMode)i);
		}

		// The option screens open showing the options that were read.
		MarcarOpcion ("Effects", opciones.Effects);
		MarcarOpcion ("Acelerometro", opciones.Acelerometro);
		MarcarOpcion ("Transitions", opciones.Transitions);
		MarcarOpcion ("FxSounds", opciones.FxSounds);
		MarcarOpcion ("Music", opciones.Music);
		MarcarOpcion ("EnOrden", opciones.Orden);
		MostrarEleccion ("Dificultad", "Dificultad" + (int)opciones.Dificultad);
		MostrarEleccion ("TipoDados", "TipoDado" + (int)opciones.tipoDado);
		MostrarEleccion ("TipoJuego", "TipoJuego" + (int)opciones.tipoJuego);
		GameObject.Find ("FxVol").GetComponent<UISlider> ().value = opciones.FxVolume;
		GameObject.Find ("MusicVol").GetComponent<UISlider> ().value = opciones.MusicVolume;

		partida = CrearPartida (null);
		Ficheros.LeerEstadisticas ();
		partida.ActualizarEstadisticas ();
		hud = new HUD ();
		// The player panels wait away from the table until a game brings them in.
		casaPaneles = new Vector3[partida.Players.Count];
		for (int i = 0; i < casaPaneles.Length; i++) {
			casaPaneles [i] = partida.Players [i].pHud.Panel.transform.position;
			partida.Players [i].pHud.Eliminar ();
		}

		Sonido.cargarSonidos ();
		Sonido.sonarMusica ();
		UICamera.genericEventHandler = gameObject;
		appMode = AppMode.Menu;
		uiMode = UIMode.Main;
		MostrarPanel ();
	}

	private void Update ()
	{
		foreach (RollingDie dado in Dice.allDice.ToArray()) {
			dado.MoverPrefab ();
		}
		foreach (Player player in partida.Players) {
			player.pHud.MoverHud ();
		}
		if (actualizarConsola) {
			// The console under the table shows the last five messages.
			string texto = string.Empty;
			for (int i = System.Math.Max (0, partida.MensajesConsola.Count - 5); i < partida.MensajesConsola.Count; i++) {
				Mensaje mensaje = partida.MensajesConsola [i];
				texto = texto + Utilidades.textoNGUI (mensaje.Color, "- " + mensaje.Texto) + "\r\n";
			}
			lblConsola.text = texto;
			actualizarConsola = false;
		}
		if (appMode != AppMode.Game || partida.PlayersJuego.Count == 0) {
			return;
		}
		partida.Segundos += Time.deltaTime;

		switch (gameMode) {
		case GameState.Inicio:
			// Every playing seat takes part in the draw for who starts.
			foreach (Player player in partida.PlayersJuego) {
				player.Empate = true;
			}
			gameMode = GameState.Sorteo;
			break;
		case GameState.Sorteo:
			// Each seat still tied throws its first die.
			touchstate = TouchState.Roll;
			foreach (Player player in partida.PlayersJuego) {
				if (player.Empate) {
					AddDice (player.dados [0]);
					BuscarDado (player.dados [0]).ReRoll ();
				}
			}
			gameMode = GameState.SorteoRoll;
			break;
		case GameState.SorteoRoll:
			if (DadosRodando ()) {
				break;
			}
			foreach (Player player in partida.PlayersJuego) {
				if (player.Empate) {
					Tirada tirada = NuevaTirada (player, new RollingDie[] { BuscarDado (player.dados [0]) });
					partida.NuevoMensaje (new Mensaje (player.Nombre + ": " + tirada.Total, player.Color));
				}
			}
			if (partida.EstablecerOrdenJuego ()) {
				partida.Turno = 0;
				partida.Ronda = 1;
				partida.NuevoMensaje (new Mensaje (partida.JugadorActual.Nombre + " " + Localization.Localize ("Empieza"), partida.JugadorActual.Color));
				gameMode = GameState.TirarDados;
				Ficheros.GuardarPartida ();
			} else {
				partida.NuevoMensaje (new Mensaje (Localization.Localize ("Empate"), ColorJuego.Blanco));
				gameMode = GameState.Sorteo;
			}
			break;
		case GameState.TirarDados:
			EmpezarTurno ();
			break;
		case GameState.Roll:
			if (touchstate == TouchState.Roll) {
				if (!DadosRodando ()) {
					NuevaTirada (partida.JugadorActual, Dice.allDice);
					Dice.nuevaTirada = false;
					gameMode = GameState.DecidirTurno;
				}
			} else if (partida.JugadorActual.NumTiradas > 0) {
				// A refused roll leaves the choice open.
				touchstate = TouchState.Select;
				gameMode = GameState.SeleccionJugada;
			}
			break;
		case GameState.DecidirTurno:
			DecidirTurno ();
			break;
		case GameState.SeleccionJugada:
			if (categoriaElegida > -1) {
				gameMode = GameState.Movimiento;
			}
			break;
		case GameState.Movimiento:
			Puntuar ();
			gameMode = GameState.CambioTurno;
			break;
		case GameState.CambioTurno:
			partida.JugadorActual.RemoveDados ();
			partida.Turno++;
			if (partida.Turno >= partida.PlayersJuego.Count) {
				partida.Turno = 0;
				partida.Ronda++;
			}
			gameMode = partida.Acabada ? GameState.Fin : GameState.TirarDados;
			ActualizarMarcadores ();
			Ficheros.GuardarPartida ();
			break;
		case GameState.Fin:
			TerminarPartida ();
			gameMode = GameState.Pausa;
			break;
		}
	}

	/// <summary>A click on a die while a human chooses locks it, or frees it if it was locked.</summary>
	private void OnClick ()
	{
		if (appMode != AppMode.Game || gameMode != GameState.SeleccionJugada || touchstate != TouchState.Select || !partida.isHuman) {
			return;
		}
		foreach (RollingDie dado in Dice.allDice) {
			if (dado.gameObject == UICamera.selectedObject) {
				if (dado.blocked) {
					DesbloquearDado (dado);
				} else {
					BloquearDado (dado);
				}
			}
		}
	}

	private void OnApplicationQuit ()
	{
		Ficheros.GuardarOpciones ();
		if (partida.Comenzada && !partida.Acabada) {
			Ficheros.GuardarPartida ();
		}
	}

	#region Modes
	/// <summary>
	/// With volver false the current mode is remembered; with true the last one is forgotten.
	/// A dialog is never remembered: leaving it for the screen that opened it is a Back.
	/// </summary>
	public static void SetMode (AppMode modo, bool volver)
	{
		if (volver || (appMode == AppMode.Msg && modo == Dialogo.Modo)) {
			appModeList.RemoveAt (appModeList.Count - 1);
		} else if (appMode != AppMode.Msg) {
			appModeList.Add (appMode);
		}
		appMode = modo;
	}

	/// <summary>As SetMode, and shows that mode's panel only. Leaving an option screen saves the options.</summary>
	public static void SetUIMode (UIMode modo, bool volver)
	{
		if (volver || (uiMode == UIMode.Msg && modo == Dialogo.UIModo)) {
			uiModeList.RemoveAt (uiModeList.Count - 1);
		} else if (uiMode != UIMode.Msg) {
			uiModeList.Add (uiMode);
		}
		if (modo != uiMode && (uiMode == UIMode.Opciones || uiMode == UIMode.Video || uiMode == UIMode.Audio || uiMode == UIMode.GameOptions)) {
			Ficheros.GuardarOpciones ();
		}
		uiMode = modo;
		MostrarPanel ();
	}

	/// <summary>
	/// The message panel stays active, only undrawn, since Dialogo looks up its labels by name
	/// before it is shown.
	/// </summary>
	private static void MostrarPanel ()
	{
		for (int i = 0; i < paneles.Length; i++) {
			if (i == (int)UIMode.Msg) {
				paneles [i].GetComponent<UIPanel> ().enabled = (i == (int)uiMode);
			} else {
				NGUITools.SetActive (paneles [i], i == (int)uiMode);
			}
		}
	}

	private static void MarcarOpcion (string nombre, bool valor)
	{
		GameObject.Find (nombre).GetComponent<UIToggle> ().value = valor;
	}

	/// <summary>Shows a choice on its button's sprite and label, as Utilidades' Click methods do.</summary>
	private static void MostrarEleccion (string nombre, string valor)
	{
		GameObject boton = GameObject.Find (nombre);
		((UISprite)boton.GetComponentInChildren (typeof(UISprite))).spriteName = valor;
		((UILabel)boton.GetComponentInChildren (typeof(UILabel))).text = Localization.Localize (valor);
	}
	#endregion

	#region Partida
	/// <summary>A new match from the options, keeping the seats as set and their lifetime statistics and panels.</summary>
	public static void NuevaPartida ()
	{
		partida = CrearPartida (partida);
	}

	private static Partida CrearPartida (Partida anterior)
	{
		Partida nueva = new Partida ();
		nueva.Dificultad = opciones.Dificultad;
		nueva.Turno = -1;
		for (int i = 0; anterior != null && i < nueva.Players.Count; i++) {
			Player player = nueva.Players [i];
			player.Tipo = anterior.Players [i].Tipo;
			player.StatTotal = anterior.Players [i].StatTotal;
			player.StatTotal.Jugador = player;
			player.StatTotal.Res.Jugador = player;
			player.pHud = anterior.Players [i].pHud;
		}
		return nueva;
	}

	/// <summary>
	/// The same seats start again from the draw, with empty sheets. The game options screen sets
	/// the match's type, dice and difficulty: they become the options the next match starts from.
	/// </summary>
	public static void ReiniciarPartida ()
	{
		opciones.tipoJuego = partida.TipoJuego;
		opciones.tipoDado = partida.TipoDado;
		opciones.Dificultad = partida.Dificultad;
		partida.LimpiarTablero ();
		partida.ReiniciarJugadores ();
		partida.Turno = -1;
		partida.Ronda = 0;
		partida.Segundos = 0;
		partida.MensajesConsola.Clear ();
		partida.estadisticasAfianzadas = false;
		categoriaElegida = -1;
		touchstate = TouchState.Idle;
		gameMode = GameState.Inicio;
		PrepararMesa ();
	}

	/// <summary>The saved game, read into a fresh match, goes on from its turn.</summary>
	public static void ContinuarPartida ()
	{
		partida.LimpiarTablero ();
		partida = CrearPartida (partida);
		Ficheros.LeerPartida ();
		hud.ReiniciarLabels ();
		hud = new HUD ();
		hud.Inicializar ();
		partida.ActualizarBotonera ();
		PrepararMesa ();
	}

	/// <summary>
	/// The table for a match that starts or goes on: empty score buttons, the bar hidden, playing
	/// seats' panels coming down to their place and the others put away, and every display updated.
	/// </summary>
	private static void PrepararMesa ()
	{
		partida.InicializarValoresBotonera ();
		Utilidades.OcultarBotonera ();
		for (int i = 0; i < partida.Players.Count; i++) {
			PHud panel = partida.Players [i].pHud;
			if (!partida.PlayersJuego.Contains (partida.Players [i])) {
				panel.Eliminar ();
			} else if (panel.Panel.transform.position != casaPaneles [i]) {
				panel.startPosition = casaPaneles [i] + new Vector3 (0f, 5f, 0f);
				panel.endPosition = casaPaneles [i];
			}
		}
		ActualizarMarcadores ();
		actualizarConsola = true;
	}

	private static void ActualizarMarcadores ()
	{
		partida.ActualizarEstadisticas ();
		hud.Actualizar ();
		foreach (Player player in partida.PlayersJuego) {
			player.pHud.Actualizar (player.pHud.Panel.transform.position, player.Nombre, player.StatPartida.Res.Porcentaje, player.StatPartida.Res.Total);
		}
	}

	private static void EmpezarTurno ()
	{
		Player jugador = partida.JugadorActual;
		jugador.NumTiradas = 0;
		jugador.AddDados ();
		categoriaElegida = -1;
		partida.ActualizarColorBotonera (jugador.Color);
		partida.InicializarValoresBotonera ();
		ActualizarMarcadores ();
		gameMode = GameState.Roll;
		if (partida.isHuman) {
			touchstate = TouchState.Idle;
			MostrarMarca (1);
		} else {
			LanzarDados ();
		}
	}

	/// <summary>After a roll a human sees the values and chooses; a CPU rolls again or scores.</summary>
	private static void DecidirTurno ()
	{
		Player jugador = partida.JugadorActual;
		if (partida.isHuman) {
			jugador.UltimaTirada.RellenarRatios ();
			jugador.ActualizarValoresBotonera ();
			Utilidades.MostrarBotonera ();
			touchstate = TouchState.Select;
			gameMode = GameState.SeleccionJugada;
		} else {
			int jugada = jugador.DecidirJugada ();
			if (jugada == -1) {
				LanzarDados ();
				gameMode = GameState.Roll;
			} else {
				categoriaElegida = jugada;
				gameMode = GameState.Movimiento;
			}
		}
	}

	private static void Puntuar ()
	{
		Player jugador = partida.JugadorActual;
		int categoria = categoriaElegida;
		int puntos = partida.valoresTirada [categoria];
		categoriaElegida = -1;
		jugador.SeleccionarCategoria (categoria);
		Utilidades.SacarPuntuacion (puntos.ToString (), jugador.Color);
		Utilidades.CrearEfectoCategoria (categoria);
		partida.NuevoMensaje (new Mensaje (jugador.Nombre + ": " + Localization.Localize (((Categoria)categoria).ToString ()) + " " + puntos + " " + Localization.Localize ("Puntos"), jugador.Color));
		Utilidades.OcultarBotonera ();
		ActualizarMarcadores ();
	}

	private static void TerminarPartida ()
	{
		partida.ConsolidarPartida ();
		Ficheros.GuardarEstadisticas ();
		bool gana = partida.Clasificacion [0].Tipo == TipoPlayer.Human;
		Sonido.sonarFX (gana ? 12 : 7);
		Dialogo.CrearDialogo (Localization.Localize (gana ? "Ganar" : "Perder"), partida.ClasificacionStr (), FuncionMensaje.PerderGanar, TipoMensaje.Ok, AppMode.Menu, UIMode.Main);
	}

	/// <summary>The current roll's dice, in the order given, become a roll of the player.</summary>
	private static Tirada NuevaTirada (Player jugador, IEnumerable dados)
	{
		Tirada tirada = new Tirada (jugador.Tiradas.Count + 1, System.DateTime.Now, jugador);
		foreach (RollingDie dado in dados) {
			TiradaDado tiradaDado = new TiradaDado ();
			tiradaDado.Resultado = dado.value;
			tiradaDado.Suerte = dado.value / 6f;
			tirada.Tiradas.Add (tiradaDado);
		}
		jugador.Tiradas.Add (tirada);
		return tirada;
	}
	#endregion

	#region Dados
	/// <summary>Throws every free die on the table; a fourth throw in a turn is refused.</summary>
	public static void LanzarDados ()
	{
		Player jugador = partida.JugadorActual;
		if (jugador.NumTiradas >= 3) {
			Sonido.sonarFX (20);
			return;
		}
		jugador.NumTiradas++;
		touchstate = TouchState.Roll;
		foreach (RollingDie dado in Dice.allDice) {
			dado.ReRoll ();
		}
		Sonido.sonarFX (19);
	}

	/// <summary>Puts the die on the table, unless it is there already.</summary>
	public static void AddDice (Dado dado)
	{
		if (BuscarDado (dado) != null) {
			return;
		}
		Vector3 salida = new Vector3 (-3f + 1.2f * Dice.allDice.Count, 1f, 0f);
		GameObject objeto = (GameObject)Object.Instantiate (app.prefabDado, salida, Quaternion.identity);
		objeto.name = dado.Nombre + dado.Numero;
		objeto.SetActive (true);
		Dice.allDice.Add (new RollingDie (objeto, dado, objeto.transform.localScale, salida, Vector3.zero));
	}

	public static void RemoveDice (Dado dado)
	{
		RollingDie rollingDie = BuscarDado (dado);
		if (rollingDie != null) {
			Dice.allDice.Remove (rollingDie);
			Object.Destroy (rollingDie.gameObject);
		}
	}

	/// <summary>A locked die stays still and moves to the first free place in the row of kept dice.</summary>
	public static void BloquearDado (RollingDie dado)
	{
		if (dado.blocked) {
			return;
		}
		int posicion = 0;
		for (bool ocupada = true; ocupada;) {
			ocupada = false;
			foreach (RollingDie otro in Dice.allDice) {
				if (otro.blocked && otro.posicionBloqueo == posicion) {
					ocupada = true;
					posicion++;
				}
			}
		}
		dado.blocked = true;
		dado.posicionBloqueo = posicion;
		dado.gameObject.rigidbody.isKinematic = true;
		dado.startPosition = dado.gameObject.transform.position;
		dado.endPosition = new Vector3 (-3f + 1.2f * posicion, 1f, -4f);
		Sonido.sonarFX (3);
	}

	/// <summary>A freed die goes back to where it was and rolls again with the others.</summary>
	public static void DesbloquearDado (RollingDie dado)
	{
		if (!dado.blocked) {
			return;
		}
		dado.blocked = false;
		dado.posicionBloqueo = -1;
		dado.gameObject.rigidbody.isKinematic = false;
		dado.startPosition = dado.gameObject.transform.position;
		dado.endPosition = dado.lastPosition;
		Sonido.sonarFX (18);
	}

	private static RollingDie BuscarDado (Dado dado)
	{
		foreach (RollingDie rollingDie in Dice.allDice) {
			if (rollingDie.dado == dado) {
				return rollingDie;
			}
		}
		return null;
	}

	private static bool DadosRodando ()
	{
		foreach (RollingDie dado in Dice.allDice) {
			if (dado.rolling) {
				return true;
			}
		}
		return false;
	}
	#endregion

	#region Marcas
	/// <summary>Mark n pulses on its hint until DeleteMark(n).</summary>
	private static void MostrarMarca (int marca)
	{
		NGUITools.SetActive (marcas [marca - 1], true);
		marcas [marca - 1].GetComponent<MarkAction> ().play = true;
	}

	public static void DeleteMark (int marca)
	{
		marcas [marca - 1].GetComponent<MarkAction> ().play = false;
		NGUITools.SetActive (marcas [marca - 1], false);
	}
	#endregion
}
