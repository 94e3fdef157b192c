/// <summary>
/// Keeps one player's win and loss counts, per-variant game counts and a Resultado of category
/// scores, and turns them into display text. ConsolidarDatos adds another instance's category
/// scores into this one's Resultado. ActualizarEstadisticas builds a long summary that lists every
/// category. ActualizarEstadisticaPartida builds a scorecard whose rows depend on the game variant
/// read from AppScript.partida. Both text builders read the current Resultado, so consolidation
/// must run first for the added scores to show.
/// </summary>
public class Estadistica {

	private int partidasGanadas;
	public int PartidasGanadas {
		get { return partidasGanadas; }
		set { partidasGanadas = value; }
	}
	private int partidasPerdidas;
	public int PartidasPerdidas {
		get { return partidasPerdidas; }
		set { partidasPerdidas = value; }
	}
	/// <summary>
	/// Derived rather than stored, so it cannot drift from its parts: 3 won and 2 lost gives 5.
	/// </summary>
	public int PartidasTotales
	{
		get { return PartidasPerdidas + PartidasGanadas; }
	}

	private int partidasGenerala;
	public int PartidasGenerala {
		get { return partidasGenerala; }
		set { partidasGenerala = value; }
	}

	private int partidasMaxiYatzy;
	public int PartidasMaxiYatzy {
		get { return partidasMaxiYatzy; }
		set { partidasMaxiYatzy = value; }
	}

	private int partidasYatzy;
	public int PartidasYatzy {
		get { return partidasYatzy; }
		set { partidasYatzy = value; }
	}

	private string textoEstadistica;
	public string TextoEstadistica {
		get { return textoEstadistica; }
		set { textoEstadistica = value; }
	}

	private string textoEstadisticaPartida;
	public string TextoEstadisticaPartida {
		get { return textoEstadisticaPartida; }
		set { textoEstadisticaPartida = value; }
	}

	private Resultado resultado;
	/// <summary>
	/// Holds the counters that ConsolidarDatos adds to and both text builders read, so replacing it
	/// through this setter changes what later text shows.
	/// </summary>
	public Resultado Res {
		get { return resultado; }
		set { resultado = value; }
	}

	private Player jugador;
	public Player Jugador
	{
		get { return jugador; }
		set { jugador = value; }
	}

	/// <summary>
	/// Each instance gets its own new Resultado for the same player, so accumulating into one
	/// player's statistics does not touch another's.
	/// </summary>
	public Estadistica(Player jug)
	{
		Jugador = jug;
		resultado = new Resultado(jug);
	}

	/// <summary>
	/// Adds the 21 category counters of est's Resultado, one by one, into this instance's
	/// Resultado; win, loss and per-variant game counts are not touched, and Total is not summed
	/// here. A null est throws when Res is read.
	/// </summary>
	public void ConsolidarDatos(Estadistica est) {
		// If est is this instance, or shares its Resultado, each line reads and adds the same
		// counter, so every category doubles.
		Resultado resAux = est.Res;
		Res.Unos +=  resAux.Unos;
		Res.Doses +=  resAux.Doses;
		Res.Treses +=  resAux.Treses;
		Res.Cuatros +=  resAux.Cuatros;
		Res.Cincos +=  resAux.Cincos;
		Res.Seises +=  resAux.Seises;
		Res.Pareja +=  resAux.Pareja;
		Res.DoblePareja +=  resAux.DoblePareja;
		Res.Trio +=  resAux.Trio;
		Res.Full +=  resAux.Full;
		Res.Poker +=  resAux.Poker;
		Res.EscaleraPeq +=  resAux.EscaleraPeq;
		Res.EscaleraGrande +=  resAux.EscaleraGrande;
		Res.Escalera +=  resAux.Escalera;
		Res.Yatzy +=  resAux.Yatzy;
		Res.Chance +=  resAux.Chance;
		Res.TriplePareja +=  resAux.TriplePareja;
		Res.EscaleraCompleta +=  resAux.EscaleraCompleta;
		Res.Castle +=  resAux.Castle;
		Res.Tower +=  resAux.Tower;
		Res.MaxiYatzy +=  resAux.MaxiYatzy;
	}

	/// <summary>
	/// Resets the text first, so each call rebuilds it instead of appending duplicates; every
	/// category is listed whatever the variant.
	/// </summary>
	public void ActualizarEstadisticas() {
		TextoEstadistica = string.Empty;
		
		Resultado aux = resultado;
		// The string from Jugador.Color.ToString() serves as the localization key for the colour
		// name.
		TextoEstadistica += Localization.Localize("Player") + " " + Localization.Localize(Jugador.Color.ToString()) + ":\r\n";
		TextoEstadistica += "\t" + Localization.Localize("PartidasJugadas") + ": " + PartidasTotales.ToString() + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("PartidasGanadas") + ": " + PartidasGanadas.ToString() + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("PartidasPerdidas") + ": " + PartidasPerdidas.ToString() + "\r\n";
		// These three variant labels are literal text rather than localization keys.
		TextoEstadistica += "\tYatzy: " + PartidasYatzy.ToString() + "\r\n";
		TextoEstadistica += "\tGenerala: " + PartidasGenerala.ToString() + "\r\n";
		// The extra \n leaves a blank line between the game counts and the category block.
		TextoEstadistica += "\tMaxi Yatzy: " + PartidasMaxiYatzy.ToString() + "\r\n\n";
		TextoEstadistica += "\t" + Localization.Localize("Unos") + ": " + aux.UnosStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Doses") + ": " + aux.DosesStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Treses") + ": " + aux.TresesStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Cuatros") + ": " + aux.CuatrosStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Cincos") + ": " + aux.CincosStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Seises") + ": " + aux.SeisesStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Pareja") + ": " + aux.ParejaStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("DoblePareja") + ": " + aux.DobleParejaStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Trio") + ": " + aux.TrioStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Poker") + ": " + aux.PokerStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Full") + ": " + aux.FullStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("EscaleraPeq") + ": " + aux.EscaleraPeqStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("EscaleraGrande") + ": " + aux.EscaleraGrandeStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Escalera") + ": " + aux.EscaleraStr + "\r\n";
		// A single row carries both labels because YatzyStr is the counter shown as Yatzy or as
		// Generala in the per-game card.
		TextoEstadistica += "\t" + Localization.Localize("Yatzy") + "/" + Localization.Localize("Generala") + ": " + aux.YatzyStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Chance") + ": " + aux.ChanceStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("TriplePareja") + ": " + aux.TripleParejaStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("EscaleraCompleta") + ": " + aux.EscaleraCompletaStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Castle") + ": " + aux.CastleStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Tower") + ": " + aux.TowerStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("MaxiYatzy") + ": " + aux.MaxiYatzyStr + "\r\n";
		TextoEstadistica += "\t" + Localization.Localize("Total") + ": " + aux.TotalStr + " \r\n";
	}

	/// <summary>
	/// Rows come from AppScript.partida.TipoJuego, so a game must exist before the call. In
	/// Generala the card shows the six number rows, Poker, Full, Escalera and Generala, then Total.
	/// Any other variant shows Pareja, DoblePareja, Trio, Poker, Full, both straights, Yatzy and
	/// Chance. MaxiYatzy adds TriplePareja, EscaleraCompleta, Castle, Tower and MaxiYatzy.
	/// </summary>
	public void ActualizarEstadisticaPartida() {
		TextoEstadisticaPartida = string.Empty;

		Resultado aux = resultado;
		TextoEstadisticaPartida += Localization.Localize("Player") + " " + Localization.Localize(Jugador.Color.ToString()) + ":\r\n";
		TextoEstadisticaPartida += Localization.Localize("Unos") + ": " + aux.UnosStr + "\r\n";
		TextoEstadisticaPartida += Localization.Localize("Doses") + ": " + aux.DosesStr + "\r\n";
		TextoEstadisticaPartida += Localization.Localize("Treses") + ": " + aux.TresesStr + "\r\n";
		TextoEstadisticaPartida += Localization.Localize("Cuatros") + ": " + aux.CuatrosStr + "\r\n";
		TextoEstadisticaPartida += Localization.Localize("Cincos") + ": " + aux.CincosStr + "\r\n";
		TextoEstadisticaPartida += Localization.Localize("Seises") + ": " + aux.SeisesStr + "\r\n";
		if (AppScript.partida.TipoJuego != TipoJuego.Generala) {
			TextoEstadisticaPartida += Localization.Localize("Pareja") + ": " + aux.ParejaStr + "\r\n";
			TextoEstadisticaPartida += Localization.Localize("DoblePareja") + ": " + aux.DobleParejaStr + "\r\n";
			TextoEstadisticaPartida += Localization.Localize("Trio") + ": " + aux.TrioStr + "\r\n";
		}
		TextoEstadisticaPartida += Localization.Localize("Poker") + ": " + aux.PokerStr + "\r\n";
		TextoEstadisticaPartida += Localization.Localize("Full") + ": " + aux.FullStr + "\r\n";
		// Generala has a single straight row, while the other variants split it into small and
		// large.
		if (AppScript.partida.TipoJuego != TipoJuego.Generala) {
			TextoEstadisticaPartida += Localization.Localize("EscaleraPeq") + ": " + aux.EscaleraPeqStr + "\r\n";
			TextoEstadisticaPartida += Localization.Localize("EscaleraGrande") + ": " + aux.EscaleraGrandeStr + "\r\n";
		} else {
			TextoEstadisticaPartida += Localization.Localize("Escalera") + ": " + aux.EscaleraStr + "\r\n";
		}
		if (AppScript.partida.TipoJuego != TipoJuego.Generala) {
			// The same YatzyStr counter appears under the Yatzy label here and under the Generala
			// label in the else branch.
			TextoEstadisticaPartida += Localization.Localize("Yatzy") + ": " + aux.YatzyStr + "\r\n";
		} else {
			TextoEstadisticaPartida += Localization.Localize("Generala") + ": " + aux.YatzyStr + "\r\n";
		}
		if (AppScript.partida.TipoJuego != TipoJuego.Generala) {
			TextoEstadisticaPartida += Localization.Localize("Chance") + ": " + aux.ChanceStr + "\r\n";
		}
		if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy) {
			TextoEstadisticaPartida += Localization.Localize("TriplePareja") + ": " + aux.TripleParejaStr + "\r\n";
			TextoEstadisticaPartida += Localization.Localize("EscaleraCompleta") + ": " + aux.EscaleraCompletaStr + "\r\n";
			TextoEstadisticaPartida += Localization.Localize("Castle") + ": " + aux.CastleStr + "\r\n";
			TextoEstadisticaPartida += Localization.Localize("Tower") + ": " + aux.TowerStr + "\r\n";
			TextoEstadisticaPartida += Localization.Localize("MaxiYatzy") + ": " + aux.MaxiYatzyStr + "\r\n";
		}
		// Unlike the rows above, Total is indented with a tab and has a space before the line end.
		TextoEstadisticaPartida += "\t" + Localization.Localize("Total") + ": " + aux.TotalStr + " \r\n";
	}
}
