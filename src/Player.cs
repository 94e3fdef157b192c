/*
 * Models one seat: its Id, name, type, color, six dice, the rolls of the current match, per-match
 * and career Estadistica objects, and the CPU's move logic. For a CPU seat, DecidirJugada reads
 * the shared Partida.valoresTirada and ratiosTirada lists for the latest roll. It either returns a
 * category index to score, or returns -1 after BloquearDados has held and released table dice for
 * another roll. The Bloquear helpers turn die faces in UltimaTirada into positions, and
 * BloquearDados uses those positions as indexes into Dice.allDice, so both lists must hold the
 * dice in the same order. SeleccionarCategoria then writes the chosen category's points into
 * StatPartida.Res.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Player
{
    private int id;
    private string nombre;
    private TipoPlayer tipo;
    /// <summary>
    /// Rolls taken in the current turn; DecidirJugada keeps rolling while this is below 3.
    /// </summary>
    private int numTiradas;
    private ColorJuego color;
    private Estadistica statTotal;
    private Estadistica statPartida;
    /// <summary>
    /// Tie flag for the opening draw, narrowed by Partida.HayEmpateSorteo and cleared by
    /// Partida.ReiniciarJugadores.
    /// </summary>
    private bool empate;
    private bool turnoRealizado;
    public PHud pHud;
    /// <summary>
    /// AddDados places only the first Partida.NumMaxDados of these on the table, while RemoveDados
    /// and CambiarDados act on all of them.
    /// </summary>
    public List<Dado> dados = new List<Dado>();
    private List<Tirada> tiradas = new List<Tirada>();
    public Player()
    {
    }
    /// <summary>
    /// Every seat gets six dice numbered 1 to 6, each built with "D6" plus the color name, and
    /// fresh per-match and career Estadistica objects. CambiarDados later renames the dice to match
    /// the chosen die type.
    /// </summary>
    public Player (int id, string nombre, TipoPlayer tipo, ColorJuego color)
    {
        this.id = id;
        this.nombre = nombre;
        Tipo = tipo;
        this.color = color;
        StatTotal = new Estadistica(this);
        StatPartida = new Estadistica(this);
        this.dados = new List<Dado>();
        for (int numero = 1; numero <= 6; numero++ )
        {
            string dieId = "D6" + color.ToString();
            dados.Add(new Dado(numero, dieId, dieId));
        }
        pHud = new PHud(id);
    }
    #region Propiedades
    public string Nombre
    {
        get { return nombre; }
        set { nombre = value; }
    }
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    public TipoPlayer Tipo
    {
        get { return tipo; }
        set { tipo = value; }
    }
    public ColorJuego Color
    {
        get { return color; }
        set { color = value; }
    }
    public int NumTiradas
    {
        get { return numTiradas; }
        set { numTiradas = value; }
    }
    public List<Tirada> Tiradas
    {
        get { return tiradas; }
        set { tiradas = value; }
    }
    /// <summary>
    /// Null before the first roll of the match; DecidirJugada and the Bloquear helpers read it
    /// without a check, so they need at least one roll.
    /// </summary>
    public Tirada UltimaTirada
    {
        get
        {
            if (Tiradas.Count > 0)
            {
                return Tiradas[Tiradas.Count - 1];
            }
            else
                return null;
        }
    }
    public Estadistica StatTotal
    {
        get { return statTotal; }
        set { statTotal = value; }
    }
    public Estadistica StatPartida
    {
        get { return statPartida; }
        set { statPartida = value; }
    }
    /// <summary>
    /// The last roll's total while AppScript.gameMode is SorteoRoll, used to compare draw values; 0
    /// in any other state or before any roll.
    /// </summary>
    public int DadoSeleccionado
    {
        get 
        {
            if (Tiradas.Count > 0)
            {
                if (AppScript.gameMode == GameState.SorteoRoll)
                {
                    return UltimaTirada.Total; 
                }
                else
                {
                    return 0;
                }
            }
            else
                return 0;
        }
    }
    public bool Empate
    {
        get { return empate; }
        set { empate = value; }
    }

    public bool TurnoRealizado
    {
        get { return turnoRealizado; }
        set { turnoRealizado = value; }
    }
    #endregion
    /// <summary>
    /// The die type picks a prefix (D6, NU, PO or PO2) that is joined to the color name, so a red
    /// seat with numeric dice uses "NURojo". All six dice get this value as both Nombre and
    /// Material.
    /// </summary>
    public void CambiarDados()
    {
        string DieView = string.Empty;
        switch (AppScript.partida.TipoDado)
        {
            case TipoDado.Standar:
                DieView = "D6" + Color.ToString();
                break;
            case TipoDado.Numerico:
                DieView = "NU" + Color.ToString();
                break;
            case TipoDado.Poker:
                DieView = "PO" + Color.ToString();
                break;
            case TipoDado.Poquer:
                DieView = "PO2" + Color.ToString();
                break;
        }
        foreach (Dado DieItem in dados)
        {
            DieItem.Nombre = DieView;
            DieItem.Material = DieView;
        }
    }

    #region Jugador
    public bool TurnoFinalizado()
    {
        return TurnoRealizado;
    }
    /// <summary>
    /// A Human seat returns 0 at once. A CPU seat picks a target category, by round when the Orden
    /// option is set and otherwise by ratio among the open categories. The result is either a
    /// category index to score, or -1 meaning dice were held for another roll. From the third roll
    /// on it must score: the round's category under Orden, else the result of
    /// SeleccionarMejorResultado.
    /// </summary>
    public int DecidirJugada()
    {
        int res = 0;
        List<float> ratiosOrdenados = new List<float>();
        
        if (Tipo == TipoPlayer.Human)
        {
            return res;
        }
        else
        {
            UltimaTirada.RellenarRatios();
            int valor = -1;
            if (AppScript.opciones.Orden)
            {
                valor = Utilidades.CategoriaRonda(AppScript.partida.Ronda);
            }
            else
            {
                List<float> libres = Utilidades.JuntarRatioCompletado();
                ratiosOrdenados.AddRange(libres);
                ratiosOrdenados.Sort();
                ratiosOrdenados.Reverse();
                // Sorted from highest to lowest ratio, looked up among the categories not yet
                // used. A failed Acierto roll takes the second-best category instead, and only if
                // that one has a ratio above 0; otherwise it keeps the best one.
                if (ratiosOrdenados[0] > 0)
                {
                    // IndexOf finds the first equal value, so equal ratios resolve to the earlier
                    // category; the fallback also needs at least two entries in libres.
                    valor = libres.IndexOf(ratiosOrdenados[0]);
                    if (!this.Acierto() && ratiosOrdenados[1] > 0)
                    {
                        valor = libres.IndexOf(ratiosOrdenados[1]);
                    }
                }
            }
            // Scores at once if the target category has points and it is not a number category or
            // the Yatzy category also has points. With no target (-1) every die rolls again.
            if (valor >= 0 && AppScript.partida.valoresTirada[valor] > 0)
            {
                if (valor > 5 || AppScript.partida.valoresTirada[(int)Categoria.Yatzy] > 0)
                {
                    return valor;
                }
            }
            // Below three rolls, dice are held for the target and -1 asks the caller to roll
            // again.
            if (NumTiradas < 3)
            {
                BloquearDados((Categoria)valor);
                return -1;
            }
            else
            {
                if (AppScript.opciones.Orden)
                {
                    return valor;
                }
                else
                {
                    return SeleccionarMejorResultado();
                }
            }
        }
    }
    /// <summary>
    /// Scores every category as its value over its maximum, plus one tenth of (1 - difficulty),
    /// plus one fifth of its ratio; marked categories and those with ratio 0 score 0. Example:
    /// value 20 of maximum 30, difficulty 0.4 and ratio 0.5 give 0.667 + 0.06 + 0.1 = 0.827. The
    /// highest score wins, and IndexOf resolves equal scores to the earlier category. The
    /// difficulty and maximum tables come from AppScript for the current game type.
    /// </summary>
    public int SeleccionarMejorResultado()
    {
        int res = 0;
        List<float> sumatorio = new List<float>();
        List<float> copiayOrden = new List<float>();
        int contador = 0;
        foreach (int resultado in AppScript.partida.valoresTirada)
        {
            float ratioDividendo = AppScript.partida.ratiosTirada[contador];
            float difi = 0;
            int maxRes = 0;
            bool marca = StatPartida.Res.Marcas[contador];
            if (ratioDividendo == 0 || marca)
            {
                sumatorio.Add(0);
            }
            else
            {
                switch (AppScript.partida.TipoJuego)
                {
                    case TipoJuego.Yatzy:
                        difi = AppScript.dificultadTiradaYatzi[contador];
                        maxRes = AppScript.maximosValoresYatzy[contador];
                        break;
                    case TipoJuego.Generala:
                        difi = AppScript.dificultadTiradaGenerala[contador];
                        maxRes = AppScript.maximosValoresGenerala[contador];
                        break;
                    case TipoJuego.MaxiYatzy:
                        difi = AppScript.dificultadTiradaMaxiYatzi[contador];
                        maxRes = AppScript.maximosValoresMaxiYatzy[contador];
                        break;
                }
                // The float cast makes the division fractional; an integer division would give 0
                // for any value below the maximum.
                sumatorio.Add(((float)resultado / maxRes) + (1 - difi)/10 + ratioDividendo/5);
            }
            contador++;
        }
        copiayOrden.AddRange(sumatorio);
        copiayOrden.Sort();
        copiayOrden.Reverse();
        res = sumatorio.IndexOf(copiayOrden[0]);
        // With nothing scoring above 0, the first open category of this game type is scratched.
        for (int ronda = 1; copiayOrden[0] == 0 && StatPartida.Res.Marcas[res] && ronda <= AppScript.partida.NumMaxRondas; ronda++)
        {
            res = Utilidades.CategoriaRonda(ronda);
        }
        if (!this.Acierto())
        {
            // A miss falls back to the second-best category only if it is open with a ratio above
            // 0; otherwise it keeps the best one.
            if (copiayOrden[1] > 0)
            {
                res = sumatorio.IndexOf(copiayOrden[1]);
            }
        }
        return res;
    }
    /// <summary>
    /// Difficulty sets the hit chance: Facil 60, Normal 80, Dificil 99, anything else 0.
    /// Random.value lies in 0..1 inclusive, so aleatorio runs from 0 to 100, and a hit needs it to
    /// be no higher than percent. On Normal, values 81 to 100 miss, about 19% of calls.
    /// </summary>
    public bool Acierto()
    {
        bool resultado = true;
        int percent = 0;

        switch (AppScript.partida.Dificultad)
        {
            case Dificultad.Facil:
                percent = 60;
                break;
            case Dificultad.Normal:
                percent = 80;
                break;
            case Dificultad.Dificil:
                percent = 99;
                break;
            default:
                break;
        }
        int aleatorio = (int)(Random.value * 100);
        if (aleatorio > percent)
        {
            resultado = false;
        }
        return resultado;
    }
    /// <summary>
    /// cat is both the Categoria value and the index into valoresTirada; the points for the current
    /// roll are copied to the matching field of StatPartida.Res. A value with no case changes
    /// nothing.
    /// </summary>
    public void SeleccionarCategoria(int cat)
    {
        Categoria categoria = (Categoria)cat;

        switch (categoria)
        {
            case Categoria.Unos:
                this.statPartida.Res.Unos = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Doses:
                this.statPartida.Res.Doses = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Treses:
                this.statPartida.Res.Treses = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Cuatros:
                this.statPartida.Res.Cuatros = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Cincos:
                this.statPartida.Res.Cincos = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Seises:
                this.statPartida.Res.Seises = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Pareja:
                this.statPartida.Res.Pareja = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.DoblePareja:
                this.statPartida.Res.DoblePareja = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Trio:
                this.statPartida.Res.Trio = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Poker:
                this.statPartida.Res.Poker = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Full:
                this.statPartida.Res.Full = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.EscaleraPeq:
                this.statPartida.Res.EscaleraPeq = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.EscaleraGrande:
                this.statPartida.Res.EscaleraGrande = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Escalera:
                this.statPartida.Res.Escalera = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Chance:
                this.statPartida.Res.Chance = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Yatzy:
                this.statPartida.Res.Yatzy = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.TriplePareja:
                this.statPartida.Res.TriplePareja = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.EscaleraCompleta:
                this.statPartida.Res.EscaleraCompleta = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Castle:
                this.statPartida.Res.Castle = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.Tower:
                this.statPartida.Res.Tower = (AppScript.partida.valoresTirada[cat]);
                break;
            case Categoria.MaxiYatzy:
                this.statPartida.Res.MaxiYatzy = (AppScript.partida.valoresTirada[cat]);
                break;
        }
    }
    /// <summary>
    /// Shows each category's current value on its button. Under the Orden option only the button
    /// for this round's category is enabled; otherwise marked categories are disabled and the rest
    /// enabled.
    /// </summary>
    public void ActualizarValoresBotonera()
    {
        for (int i = 0; i < 21; i++)
        {
            Utilidades.EstablecerValorBoton(AppScript.botonera[i], AppScript.partida.valoresTirada[i].ToString());
            if (AppScript.opciones.Orden)
            {
                if (Utilidades.CategoriaRonda(AppScript.partida.Ronda) == i)
                {
                    Utilidades.HabilitarBoton(AppScript.botonera[i]);
                }
                else
                {
                    Utilidades.DeshabilitarBoton(AppScript.botonera[i]);
                }
            }
            else
            {
                if (StatPartida.Res.Marcas[i])
                {
                    Utilidades.DeshabilitarBoton(AppScript.botonera[i]);
                }
                else
                {
                    Utilidades.HabilitarBoton(AppScript.botonera[i]);
                }   
            }
        }
    }
    #endregion
    #region Estadisticas

    public void ActualizarEstadistica()
    {
        this.StatTotal.ActualizarEstadisticas();
    }
    public void ActualizarEstadisticaPartida()
    {
        this.StatPartida.ActualizarEstadisticaPartida();
    }

    /// <summary>
    /// Adds this match's figures into the career totals; Partida.ConsolidarPartida calls it once
    /// per match behind its guard.
    /// </summary>
    public void AfianzarEstadisticas()
    {
        this.StatTotal.ConsolidarDatos(this.StatPartida);
    }
#endregion

    #region Dados
    /// <summary>
    /// Places only the first NumMaxDados dice, so the sixth stays off the table in Yatzy and
    /// Generala.
    /// </summary>
    public void AddDados()
    {
        int counter = 1;
        foreach(Dado dado in this.dados)
        {
            if (counter <= AppScript.partida.NumMaxDados)
                AppScript.AddDice(dado);
            counter++;
        }
    }
    /// <summary>
    /// Removes all six dice, whatever the game type.
    /// </summary>
    public void RemoveDados()
    {
        foreach (Dado dado in this.dados)
        {
            AppScript.RemoveDice(dado);
        }
    }
    /// <summary>
    /// Works on five dice, or six in MaxiYatzy. The category picks which positions to hold; all
    /// other positions are released first and then the chosen ones are held, indexing Dice.allDice
    /// by position. A category with no case, such as Chance, holds nothing.
    /// </summary>
    private void BloquearDados(Categoria mejorCat)
    {
        List<int> dadosBloqueados = new List<int>();
        List<int> dadosDesbloqueados = new List<int>();
        int numDados = 5;

        if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
            numDados = 6;
        switch (mejorCat)
        {
            case Categoria.Unos:
            case Categoria.Doses:
            case Categoria.Treses:
            case Categoria.Cuatros:
            case Categoria.Cincos:
            case Categoria.Seises:
                // The face held is the category's numeric value plus one, limited only by the
                // number of dice.
                dadosBloqueados = BloquearNumeros((int)mejorCat + 1, numDados);
                break;
            case Categoria.Pareja:
                dadosBloqueados = BloquearPareja();
                break;
            // The arguments are (faces, dice per face): DoblePareja (2, 2), Full and Castle (2,
            // 3), Tower (2, 4), TriplePareja (3, 2).
            case Categoria.DoblePareja:
                dadosBloqueados = BloquearMultiNumeros(2, 2);
                break;
            case Categoria.Trio:
            case Categoria.Poker:
            case Categoria.Yatzy:
            case Categoria.MaxiYatzy:
                dadosBloqueados = BloquearMonoNumeros(numDados);
                break;
            case Categoria.Full:
                dadosBloqueados = BloquearMultiNumeros(2, 3);
                break;
            case Categoria.Tower:
                dadosBloqueados = BloquearMultiNumeros(2, 4);
                break;
            case Categoria.Castle:
                dadosBloqueados = BloquearMultiNumeros(2, 3);
                break;
            case Categoria.TriplePareja:
                dadosBloqueados = BloquearMultiNumeros(3, 2);
                break;
            case Categoria.EscaleraPeq:
            case Categoria.EscaleraGrande:
            case Categoria.Escalera:
            case Categoria.EscaleraCompleta:
                dadosBloqueados = BloquearEscalera(mejorCat);
                break;
        }
        for (int j = 0; j < numDados; j++)
        {
            if (!dadosBloqueados.Contains(j))
            {
                dadosDesbloqueados.Add(j);
            }
        }

        foreach (int dado in dadosDesbloqueados)
        {
            AppScript.DesbloquearDado((RollingDie)Dice.allDice[dado]);
        }
        foreach (int dado in dadosBloqueados)
        {
            AppScript.BloquearDado((RollingDie)Dice.allDice[dado]);
        }
    }
    /// <summary>
    /// Returns the 0-based positions in the last roll of up to tope dice showing numero, in roll
    /// order. Example: roll 4, 2, 4, 4, 1 with numero 4 and tope 2 gives positions 0 and 2.
    /// </summary>
    private List<int> BloquearNumeros (int numero, int tope)
    {
        List<int> res = new List<int>();
        int counter = 1;
        int cont = 0;
        foreach (TiradaDado tiradaDado in UltimaTirada.Tiradas)
        {
            int resultado = tiradaDado.Resultado;
            if (resultado == numero && tope > cont)
            {
                res.Add(counter-1);
                cont++;
            }
            counter++;
        }
        return res;
    }
    /// <summary>
    /// Holds every die showing 5 or 6, with no limit: roll 6, 5, 2, 6, 1 gives positions 0, 1 and
    /// 3.
    /// </summary>
    private List<int> BloquearPareja()
    {
        List<int> res = new List<int>();
        int counter = 1;
        foreach (TiradaDado tiradaDado in UltimaTirada.Tiradas)
        {
            int resultado = tiradaDado.Resultado;
            if ((resultado == 6) || (resultado == 5))
            {
                res.Add(counter-1);
            }
            counter++;
        }
        return res;
    }
    /// <summary>
    /// Picks the face whose ratio in entries 0 to 5 is highest, and holds up to tope dice of it.
    /// Because the test is strict, the first face wins on equal ratios. If no ratio is above 0,
    /// elegido stays 0 and only dice with result 0 would be held.
    /// </summary>
    private List<int> BloquearMonoNumeros(int tope)
    {
        float max = 0;
        int elegido = 0;
        for (int k = 0; k < 6; k++)
        {
            if (AppScript.partida.ratiosTirada[k] > max)
            {
                elegido = k + 1;
                max = AppScript.partida.ratiosTirada[k];
            }
        }
        return BloquearNumeros(elegido, tope);
    }
    /// <summary>
    /// Ranks the ratios in entries 0 to 5 and maps the top values back to faces with IndexOf plus
    /// one. It holds up to tope dice of the best face, of the second when grupos is at least 2, and
    /// of the third when grupos is 3. Example: Full (2, 3) holds up to three dice each of the two
    /// best-rated faces.
    /// </summary>
    private List<int> BloquearMultiNumeros(int grupos, int tope)
    {
        List<int> res = new List<int>();
        List<float> ratioCopy = new List<float>();
        int primer = 0;
        int segun = 0;
        int tercer = 0;

        for (int k = 0; k < 6; k++)
        {
            ratioCopy.Add(AppScript.partida.ratiosTirada[k]);
        }
        ratioCopy.Sort();
        ratioCopy.Reverse();

        primer = AppScript.partida.ratiosTirada.IndexOf(ratioCopy[0]) + 1;
        segun = AppScript.partida.ratiosTirada.IndexOf(ratioCopy[1]) + 1;
        tercer = AppScript.partida.ratiosTirada.IndexOf(ratioCopy[2]) + 1;
        res.AddRange(BloquearNumeros(primer, tope));
        if (segun > 0 && grupos >= 2)
        {
            res.AddRange(BloquearNumeros(segun, tope));
        }
        if (tercer > 0 && grupos == 3)
        {
            res.AddRange(BloquearNumeros(tercer, tope));
        }
        return res;
    }
    /// <summary>
    /// Holds one die of each face: 2 to 5 always, 1 unless EscaleraGrande, and 6 unless
    /// EscaleraPeq. For Escalera, when five positions are held the first one in the list is
    /// dropped. Example: roll 1, 2, 3, 4, 6 under Escalera holds positions 0 to 4, then drops
    /// position 0, the die showing 1, keeping 2, 3, 4 and 6.
    /// </summary>
    private List<int> BloquearEscalera(Categoria cat)
    {
        List<int> res = new List<int>();

        int escalera = 0;
        if (cat == Categoria.EscaleraPeq)
        {
            escalera = 1;
        }
        else
        {
            if (cat == Categoria.EscaleraGrande)
            {
                escalera = 2;
            }
            else
            {
                if (cat == Categoria.Escalera)
                {
                    escalera = 3;
                }
                else
                {
                    if (cat == Categoria.EscaleraCompleta)
                    {
                        escalera = 4;
                    }
                }
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (i == 0 && escalera != 2)
            {
                res.AddRange(BloquearNumeros(1, 1));
            }
            if (i > 0 && i < 5)
            {
                res.AddRange(BloquearNumeros(i + 1, 1));
            }
            if (i == 5 && escalera != 1)
            {
                res.AddRange(BloquearNumeros(6, 1));
            }
        }
        if (escalera == 3 && res.Count == 5)
        {
            res.RemoveAt(0);
        }
        return res;
    }
    #endregion
}
