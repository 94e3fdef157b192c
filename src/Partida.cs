/*
 * Holds the state of one match: all five seats, the subset in play in turn order, the turn and
 * round counters, a capped console log, and the per-category value and ratio lists of the current
 * roll. The constructor takes the die and game type from AppScript.opciones and builds one Human
 * seat, three CPU seats and one seat of type No. Setup runs CrearJugadores to pick the playing
 * seats, then runs EstablecerOrdenJuego after the draw rolls to rotate them so the winner starts.
 * JugadorActual indexes that rotated list by Turno. Round, dice and button limits are derived from
 * TipoJuego on every read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Partida
{
    #region Declarations
    /// <summary>
    /// Guard that makes ConsolidarPartida add this match to the career totals only once; a new
    /// Partida starts with it false.
    /// </summary>
    public bool estadisticasAfianzadas = false;
    private List<Mensaje> mensajesConsola; 
    private TipoDado tipoDado;
    private TipoJuego tipoJuego;
    private Dificultad dificultad;
    private int turno;
    /// <summary>
    /// Round 0 means the match has not started, so Comenzada is false; the match counts as over
    /// once the value exceeds NumMaxRondas.
    /// </summary>
    private int ronda = 0;
    private float segundos;
    /// <summary>
    /// All five seats, including those of type No that sit the match out.
    /// </summary>
    private List<Player> players = new List<Player>();
    /// <summary>
    /// Only the seats taking part, filled by CrearJugadores and later put into play order by
    /// EstablecerOrdenJuego.
    /// </summary>
    private List<Player> playersJuego = new List<Player>();
    /// <summary>
    /// Both lists are indexed by category number and read by Player to score, choose and hold dice;
    /// when dice are held, entries 0 to 5 are also read as die faces 1 to 6. They start empty here.
    /// </summary>
    public List<float> ratiosTirada = new List<float>();
    public List<int> valoresTirada = new List<int>();
    #endregion
    public Partida()
    {
        mensajesConsola = new List<Mensaje>();
        TipoDado = AppScript.opciones.tipoDado;
        TipoJuego = AppScript.opciones.tipoJuego;

        players = new List<Player>();
        players.Add(new Player(1, "Player 1", TipoPlayer.Human, ColorJuego.Verde));

        players.Add(new Player (2, "CPU 1", TipoPlayer.CPU, ColorJuego.Amarillo));

        players.Add(new Player(3, "CPU 2", TipoPlayer.CPU, ColorJuego.Azul));

        players.Add(new Player(4, "CPU 3", TipoPlayer.CPU, ColorJuego.Rojo));

        players.Add(new Player(5, "CPU 4", TipoPlayer.No, ColorJuego.Morado));
        ratiosTirada = new List<float>();
        valoresTirada = new List<int>();
    }

    #region Propiedades
    public List<Player> Players
    {
        get { return players; }
        set { players = value; }
    }
    public List<Player> PlayersJuego
    {
	    get { return playersJuego; }
	    set { playersJuego = value; }
    }
    public Player JugadorActual
    {
        // Turno must lie between 0 and PlayersJuego.Count - 1, and it counts positions in the
        // rotated play order, not seat Ids.
        get { return PlayersJuego[Turno]; }
    }
    public List<Mensaje> MensajesConsola
    {
        get { return mensajesConsola; }
        set { mensajesConsola = value; }
    }
    public int Turno
    {
        get { return turno; }
        set { turno = value; }
    }
    public int Ronda
    {
        get { return ronda; }
        set { ronda = value; }
    }
    public TipoDado TipoDado
    {
        get { return tipoDado; }
        set { tipoDado = value; }
    }

    public TipoJuego TipoJuego
    {
        get { return tipoJuego; }
        set { tipoJuego = value; }
    }
    public Dificultad Dificultad
    {
        get { return dificultad; }
        set { dificultad = value; }
    }

    public bool isHuman
    {
        // The player whose turn it is, in play order.
        get { return JugadorActual.Tipo == TipoPlayer.Human; }
    }

    public bool Comenzada
    {
        get { if (ronda > 0) return true; else return false; }
    }

    public bool Acabada
    {
        // With Yatzy (15 rounds), rounds 1 to 15 are played and Acabada first becomes true at
        // round 16.
        get { bool res = false; if (Ronda > NumMaxRondas) { res = true; } return res; }
    }

    public int NumMaxRondas
    {
        // Yatzy has 15 rounds, Generala 10, and any other game type 20.
        get { int res = 0; 
            if (TipoJuego == TipoJuego.Yatzy) 
            {
                res = 15;
            }else
            {
                if (TipoJuego == TipoJuego.Generala)
                {
                    res = 10;
                }else
                {
                    res = 20;
                }
            }
            return res; 
        }
    }
    public float Segundos
    {
        get { return segundos; }
        set { segundos = value; }
    }

    public int NumMaxDados
    {
        get
        {
            // Five dice for Yatzy and Generala and six for any other type; Player.AddDados places
            // only this many.
            int res = 0;
            if (TipoJuego == TipoJuego.Yatzy || TipoJuego == TipoJuego.Generala) 
            {
                res = 5;
            }
            else
            {
                res = 6;
            }
            return res; 
        }
    }
    public List<Player> Clasificacion
    {
        get 
        {
            List<Player> clasificacion = new List<Player>();
            // OrderBy is a stable ascending sort, so after Reverse the highest total comes first
            // and seats with equal totals appear in the reverse of their PlayersJuego order.
            clasificacion = playersJuego.OrderBy(x => x.StatPartida.Res.Total).ToList();
            clasificacion.Reverse();
            return clasificacion;
        }
    }
    #endregion

    #region Metodos Publicos
    public void LimpiarTablero() 
    {
        foreach(Player player in this.Players)
        {
            player.RemoveDados();
        }
    }
    public void ActualizarBotonera()
    {
        // Shows or hides each of the 21 category buttons by index: 0-5, 9-10 and 15 always show;
        // 6-8, 11-12 and 14 hide only in Generala; 13 shows only in Generala; 16-20 show only in
        // MaxiYatzy.
        for (int i = 0; i < 21; i++)
        {
            Categoria categoria = Utilidades.DevolverCategoriaBoton(i);
            
            if (i <= 5)
            {
                Utilidades.MostrarBoton(AppScript.botonera[i]);
            }
            else
            {
                if (i <= 8)
                {
                    if (TipoJuego != TipoJuego.Generala)
                    {
                        Utilidades.MostrarBoton(AppScript.botonera[i]);
                    }
                    else
                    {
                        Utilidades.OcultarBoton(AppScript.botonera[i]);
                    }
                }
                else
                {
                    if (i <= 10)
                    {
                        Utilidades.MostrarBoton(AppScript.botonera[i]);
                    }
                    else
                    {
                        if (i <= 12)
                        {
                            if (TipoJuego != TipoJuego.Generala)
                            {
                                Utilidades.MostrarBoton(AppScript.botonera[i]);
                            }
                            else
                            {
                                Utilidades.OcultarBoton(AppScript.botonera[i]);
                            }
                        }
                        else
                        {
                            if (i == 13)
                            {
                                if (TipoJuego == TipoJuego.Generala)
                                {
                                    Utilidades.MostrarBoton(AppScript.botonera[i]);
                                }
                                else
                                {
                                    Utilidades.OcultarBoton(AppScript.botonera[i]);
                                }
                            }
                            else
                            {
                                if (i == 14)
                                {
                                    if (TipoJuego != TipoJuego.Generala)
                                        Utilidades.MostrarBoton(AppScript.botonera[i]);
                                    else
                                        Utilidades.OcultarBoton(AppScript.botonera[i]);
                                }
                                else
                                {
                                    if (i == 15)
                                    {
                                        Utilidades.MostrarBoton(AppScript.botonera[i]);
                                    }
                                    else
                                    {
                                        if (TipoJuego == TipoJuego.MaxiYatzy)
                                        {
                                            Utilidades.MostrarBoton(AppScript.botonera[i]);
                                        }
                                        else
                                        {
                                            Utilidades.OcultarBoton(AppScript.botonera[i]);
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Adds the finished match into every playing seat's career totals, once: the first of the
    /// ranking wins, the others lose, and the game type is counted.
    /// </summary>
    public void ConsolidarPartida()
    {
        if (estadisticasAfianzadas)
            return;
        // Needs at least one playing seat. On equal totals the winner is the seat later in
        // PlayersJuego, because that is how Clasificacion orders ties.
        Player ganador = Clasificacion[0];
        foreach (Player player in PlayersJuego)
        {
            // Merges this match's figures into StatTotal before the win, loss and game-type
            // counters are raised.
            player.AfianzarEstadisticas();
            if (player == ganador)
                player.StatTotal.PartidasGanadas++;
            else
                player.StatTotal.PartidasPerdidas++;
            // A game type outside these three cases adds no per-type count.
            switch (TipoJuego)
            {
                case TipoJuego.Yatzy:
                    player.StatTotal.PartidasYatzy++;
                    break;
                case TipoJuego.Generala:
                    player.StatTotal.PartidasGenerala++;
                    break;
                case TipoJuego.MaxiYatzy:
                    player.StatTotal.PartidasMaxiYatzy++;
                    break;
            }
        }
        estadisticasAfianzadas = true;
        // Runs after the flag is set, so a second call returns at the guard without refreshing
        // again.
        ActualizarEstadisticas();
    }
    public void ActualizarColorBotonera(ColorJuego color)
    {
        // Applies the same color to all 21 category buttons.
        for (int i = 0; i < 21; i++ )
        {
            Utilidades.EstablecerColorBoton(AppScript.botonera[i], color);
        }
    }
    public void InicializarValoresBotonera()
    {
        // Clears the shown value of all 21 category buttons.
        for (int i = 0; i < 21; i++ )
        {
            Utilidades.EstablecerValorBoton(AppScript.botonera[i], string.Empty);
        }
    }
    public void ReiniciarJugadores()
    {
        // Resets every seat, including those of type No: it clears the rolls and the tie flag and
        // gives a fresh per-match Estadistica. StatTotal is left as it is.
        foreach (Player player in Players)
        {
            player.Tiradas = new List<Tirada>();
            player.Empate = false;
            player.StatPartida = new Estadistica(player);
        }
    }
    public bool JugadoresValidos()
    {
        // True when at least one seat is Human; a setup of only CPU and empty seats gives false.
        bool valido = false;
        foreach(Player player in Players)
        {
            if (player.Tipo == TipoPlayer.Human)
                valido = true;
        }
        return valido;
    }
    public void ActualizarEstadisticas()
    {
        // Match figures are updated only for the playing seats, career figures for all five.
        foreach(Player pJuego in PlayersJuego)
        {
            pJuego.ActualizarEstadisticaPartida();
        }
        foreach(Player player in Players)
        {
            player.ActualizarEstadistica();
        }
    }
    public Player PlayerByColor (ColorJuego color)
    {
        // First throws InvalidOperationException when no playing seat has the color, so callers
        // must pass a color that is in play.
        Player player = playersJuego.Where(p => p.Color == color).First();
	    return player;
    }

    public void CrearJugadores()
    {
        // Rebuilds the playing list from scratch. Names come from the five UI text fields by seat
        // Id, every seat's dice take the current die type, and only seats not of type No are kept,
        // in seat order.
        PlayersJuego.Clear();
        foreach (Player player in Players)
        {
            switch (player.Id)
            {
                case 1:
                    player.Nombre = AppScript.txtP1.value;
                    break;
                case 2:
                    player.Nombre = AppScript.txtP2.value;
                    break;
                case 3:
                    player.Nombre = AppScript.txtP3.value;
                    break;
                case 4:
                    player.Nombre = AppScript.txtP4.value;
                    break;
                case 5:
                    player.Nombre = AppScript.txtP5.value;
                    break;
            }
            player.CambiarDados();
            if (player.Tipo != TipoPlayer.No)
                PlayersJuego.Add(player);
        }
    }
    /// <summary>
    /// Runs after a draw roll on the seats flagged Empate, and at least one seat must be flagged.
    /// The flag stays only on seats whose DadoSeleccionado equals the highest draw value; the
    /// others lose it and their first die leaves the table. A lone survivor also has its first die
    /// removed, and its PlayersJuego index is returned; two or more survivors give -1. Example:
    /// flagged indexes 0, 2 and 3 roll 4, 6 and 6, so index 0 drops out and the result is -1; with
    /// 4, 6 and 5 the result is 2.
    /// </summary>
    public int HayEmpateSorteo()
    {
        int jugEmpate = -1;
        List<int> maximo = new List<int>();

        foreach(Player player in PlayersJuego)
        {
            if (player.Empate)
                maximo.Add(player.DadoSeleccionado);
        }
        int empates = 0;
        int counter = 0;
        foreach (Player pJuego in PlayersJuego)
        {
            if (pJuego.Empate)
            {
                pJuego.Empate = (maximo.Max() == pJuego.DadoSeleccionado);
                if (pJuego.Empate)
                {
                    empates++;
                    jugEmpate = counter;
                }
                else
                {
                    AppScript.RemoveDice(pJuego.dados[0]);
                    pJuego.Empate = false;
                }
            }
            counter++;
        }
        if (empates > 1)
        {
            jugEmpate = -1;
        }
        else
        {
            AppScript.RemoveDice(PlayersJuego[jugEmpate].dados[0]);
        }
        return jugEmpate;
    }
    /// <summary>
    /// Rotates PlayersJuego so the draw winner starts and the others keep their cyclic order: four
    /// seats with winner 2 become 2, 3, 0, 1. While a tie remains it returns false and keeps the
    /// order. Each call advances the draw, since HayEmpateSorteo clears losing tie flags and
    /// removes dice.
    /// </summary>
    public bool EstablecerOrdenJuego()
    {
        bool res = false;
        List<Player> orden = new List<Player>();
        int jugadorInicia = HayEmpateSorteo();
        if (jugadorInicia > -1)
        {
            // This local shadows the field; Turno itself is not changed here.
            int turno = jugadorInicia;
            for (int i = 0; i < PlayersJuego.Count; i++)
            {
                orden.Add(PlayersJuego[turno]);
                turno = turno + 1;
                if (turno > PlayersJuego.Count - 1)
                {
                    turno = 0;
                }
            }
            PlayersJuego = orden;
            res = true;
        }
        else
        {
            res = false;
        }
        return res;
    }
    /// <summary>
    /// The oldest message is dropped once more than 350 are held, so the log peaks at 351 entries.
    /// Each call sets AppScript.actualizarConsola.
    /// </summary>
    public void NuevoMensaje(Mensaje mensaje)
    {
        if (MensajesConsola.Count > 350)
        {
            MensajesConsola.RemoveAt(0);
        }
        MensajesConsola.Add(mensaje);
        AppScript.actualizarConsola = true;
    }
    /// <summary>
    /// Builds one line per playing seat in ranking order, numbered from 1: "1.- Player 1: " then
    /// TotalStr, the localized Puntos word and CRLF.
    /// </summary>
    public string ClasificacionStr()
    {
        string res = string.Empty;
        int counter = 1;
	    foreach(Player player in Clasificacion)
	    {
            res = res + counter.ToString() + ".- " + player.Nombre + ": " + player.StatPartida.Res.TotalStr + 
            " " + Localization.Localize("Puntos") + "\r\n";
            counter++;
	    }
	    return res;
    }
    #endregion
    
}
