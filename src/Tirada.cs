/*
 * Scores one set of dice for the Yatzy, MaxiYatzy and Generala game types and rates how promising
 * each scoring category looks. The dice sit in the tiradas list of TiradaDado. Total, Media and
 * Suerte fold over that list, and every combination method first counts each face 1 to 6 through
 * NumerosCount and then builds a score from those counts. Each Ratio method scores one category,
 * appends the raw score to the shared AppScript.partida.valoresTirada list and passes it to
 * CalcularRatio, and several of them read back the scores of earlier categories from that list.
 * RellenarRatios clears both shared lists and calls the Ratio methods in a fixed order, and those
 * read-backs depend on that order. Estadistica and the two static totals report on the rolls
 * recorded for players.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class Tirada {

	private int id;
	private System.DateTime fecha;
	private Player player;
	/// <summary>
	/// Static, so a single list is shared by every Tirada instance.
	/// </summary>
	public static List<Dado> Dados;
	/// <summary>
	/// Starts as an empty list, so Total, NumerosCount and the combination methods give 0 before
	/// any dice are added. The Tiradas setter can swap in a different list.
	/// </summary>
	private List<TiradaDado> tiradas = new List<TiradaDado>();

    #region Constructores
    //Constructor de la clase Tirada
    public Tirada(Player p)
	{
		// This constructor leaves Id at 0 and Fecha at default(DateTime). The player is kept
		// because Poker, Full, Escalera and Yatzy read its NumTiradas to choose between their flat
		// scores.
		this.player = p;
	}
	//Constructor de la clase Tirada
	public Tirada(int id, System.DateTime fecha, Player p)
	{
		this.Id = id;
		this.Fecha = fecha;
		this.player = p;
	}
    #endregion

    #region Propiedades
    public int Id
	{
		set { id = value; }
		get { return id; }
	}
	public System.DateTime Fecha
	{
		set { fecha = value; }
		get { return fecha; }
	}
	public List<TiradaDado> Tiradas
	{
		set { this.tiradas = value; }
		get { return this.tiradas; }
	}
	public Player Jugador
	{
		set { this.player = value; }
		get { return this.player; }
	}
	/// <summary>
	/// Plain sum of every die's Resultado, which is 0 for an empty list. Chance returns this sum as
	/// its score in Yatzy and MaxiYatzy.
	/// </summary>
	public int Total
	{
		get
		{
			int total = 0;
			foreach (TiradaDado td in this.tiradas)
			{
				total = total + td.Resultado;
			}
			return total;
		}
	}
	public float Media
	{
		get
		{
			float media = 0;
			int cont = 0;
			foreach (TiradaDado td in this.tiradas)
			{
				// Resultado goes through its string form and back to a float before it is added.
				// For dice 2, 5 and 6 the sum is 13 and the mean is 13/3, about 4.33.
				media = media + float.Parse(td.Resultado.ToString());
				cont++;
			}
			// cont is the number of dice. With no dice this becomes 0f divided by 0, which gives
			// NaN in float arithmetic rather than throwing.
			media = media / cont;
			return media;
		}
	}
	public float Suerte
	{
		get
		{
			float media = 0;
			int cont = 0;
			foreach (TiradaDado td in this.tiradas)
			{
				media = media + td.Suerte;
				cont++;
			}
			// Averages the per-die Suerte values the same way Media averages results, and gives
			// the same NaN when there are no dice.
			media = media / cont;
			return media;
		}
	}

	public int NumeroDados
	{
		get
		{
			return this.tiradas.Count; 
		}
	}

	public bool EsPareja
	{
		get
		{
			bool pareja = false;
			return pareja;
		}
	}

    #endregion

    
    //Muestra el historial de las últimas tiradas
    public string Estadistica()
	{
		// Builds the report from AppScript.partida.Players and reads nothing from this instance,
		// so it lists every player's rolls whichever Tirada it is called on. resultados and
		// resultadosTot hold one slot per player at indiceResultados, and both slots are reset
		// before each roll.
		List<string> resultados = new List<string>();
		List<int> resultadosTot = new List<int>();
		string textoEstadistica = string.Empty;
		int indiceResultados = 0;
		// Inside this loop the loop variable hides the player field.
		foreach(Player player in AppScript.partida.Players)
		{
			resultados.Add("(");
			resultadosTot.Add(0);

			int iTir = 0;
		
			// Players are numbered from 1, so the first player's line is the localized Jugador
			// label, then 1: and the player's name.
			textoEstadistica += Localization.Localize("Jugador") + " " + (indiceResultados + 1).ToString() + ": " + player.Nombre + "\r\n";
			foreach (Tirada tir in player.Tiradas)
			{
                
                textoEstadistica += Localization.Localize("TiradaId") + ": " + tir.Id + "\r\n";
                // The "d" format gives the short date pattern of the current culture.
                textoEstadistica += Localization.Localize("TiradaFecha") + ": " + tir.Fecha.ToString("d") + "\r\n";
                textoEstadistica += Localization.Localize("TiradaResultado") + ": ";
				// Each roll line shows that roll's own total, dice count and dice.
				resultados[indiceResultados] = "(";
				resultadosTot[indiceResultados] = 0;
				iTir = 0;
                
				// For dice 3, 5 and 6 this loop leaves iTir at 14, the count at 3 and the text at
				// (3, 5, 6). The line then reads the total 14 followed by " - 3(3, 5, 6)".
				foreach(TiradaDado td in tir.Tiradas)
				{
					resultadosTot[indiceResultados]+= 1;
					// Only the first value goes straight after the bare "(". Every later value is
					// preceded by a comma and a space.
					if(resultados[indiceResultados] != "(")
					{
						resultados[indiceResultados]+= ", ";
					}
					resultados[indiceResultados]+= td.Resultado;
					iTir = iTir + td.Resultado;
				}
				textoEstadistica+= iTir;
				resultados[indiceResultados]+= ")";
				// The string is exactly "()" only for a roll with no dice recorded.
				if(resultados[indiceResultados] != "()")
				{
					textoEstadistica+= " - " + resultadosTot[indiceResultados] + resultados[indiceResultados] +"\r\n\r\n";
				}
			}
			indiceResultados++;
		}

		return textoEstadistica;
	}

    //Retorna el total de todas las tiradas de un jugador
    public static int TotalResult(Player player)
	{
		// Sums Total over all of the player's rolls. A player with no rolls gives 0, because Sum
		// of an empty sequence is 0.
		List<Tirada> tiradas = player.Tiradas;
		
		int total = tiradas.Select(tir => tir.Total).Sum();
		return total;
	}

    //Retorna el número de todas las tiradas de un jugador
    public static int TotalCount(Player player)
	{
		return player.Tiradas.Count;
	}

    #region Combinaciones
    //Retorna el número de las veces que se ha conseguido un número
    public int NumerosCount(int numero)
	{

		// Counts the dice whose Resultado equals numero. Every combination method below builds its
		// score from these counts, and a number outside 1 to 6 simply gives 0.
		int count = Tiradas.Where(t => t.Resultado == numero).Count();

		return count;
	}

    //Retorna el valor de la combinación de un número
    public int NumerosValor(int numero)
	{

		// Score for a single-face category. With dice 4, 4 and 1, NumerosValor(4) is 2 × 4 = 8 and
		// NumerosValor(6) is 0.
		int count = NumerosCount(numero);

		return count * numero;
	}
	public int Unos()
	{
		// Unos through Seises each fix numero to their own face and return NumerosValor unchanged.
		int count = NumerosValor(1);
		return count;
	}
	public int Doses()
	{
		int count = NumerosValor(2);
		return count;
	}
	public int Treses()
	{
		int count = NumerosValor(3);
		return count;
	}
	public int Cuatros()
	{
		int count = NumerosValor(4);
		return count;
	}
	public int Cincos()
	{
		int count = NumerosValor(5);
		return count;
	}
	public int Seises()
	{
		int count = NumerosValor(6);
		return count;
	}
	public int Pares()
	{
		// Index 0 of pares holds the count of ones and index 5 holds the count of sixes.
		List<int> pares = new List<int>();
		pares.Add(NumerosCount(1));
		pares.Add(NumerosCount(2));
		pares.Add(NumerosCount(3));
		pares.Add(NumerosCount(4));
		pares.Add(NumerosCount(5));
		pares.Add(NumerosCount(6));
		List<int> posPares = new List<int>();
		// The 0 sentinel keeps posPares[0] valid when no face appears twice, so the method returns
		// 0 in that case.
		posPares.Add(0);
		int i = 0;
		foreach(int par in pares)
		{
			// i is incremented before it is used, so it equals the face of the current count. Each
			// face seen at least twice contributes face × 2.
			i++;
			if(par >= 2)
			{
				posPares.Add(i * 2);
			}
		}
		// Sorting and then reversing puts the largest value first. Dice 3, 3, 5, 5, 2 give the
		// list 0, 6, 10, so the result is 10.
		posPares.Sort();
		posPares.Reverse();
		return posPares[0];
	}
	public int DoblesParejas()
	{
		List<int> pares = new List<int>();
		pares.Add(NumerosCount(1));
		pares.Add(NumerosCount(2));
		pares.Add(NumerosCount(3));
		pares.Add(NumerosCount(4));
		pares.Add(NumerosCount(5));
		pares.Add(NumerosCount(6));
		List<int> posPares = new List<int>();
		// Two sentinels keep posPares[1] readable when fewer than two faces qualify.
		posPares.Add(0);
		posPares.Add(0);
		int i = 0;
		foreach(int par in pares)
		{
			i++;
			if(par >= 2)
			{
				posPares.Add(i * 2);
			}
		}
		posPares.Sort();
		posPares.Reverse();
		// posPares[1] is positive only when two different faces each appear at least twice. Dice
		// 3, 3, 5, 5, 2 give 10 + 6 = 16. Four of one face is added only once, so it gives 0.
		if(posPares[1] > 0)
		{
			return posPares[0] + posPares[1];
		}
		return 0;
	}
	public int Trios()
	{
		List<int> trios = new List<int>();
		trios.Add(NumerosCount(1));
		trios.Add(NumerosCount(2));
		trios.Add(NumerosCount(3));
		trios.Add(NumerosCount(4));
		trios.Add(NumerosCount(5));
		trios.Add(NumerosCount(6));
		List<int> posTrios = new List<int>();
		posTrios.Add(0);
		int i = 0;
		foreach(int trio in trios)
		{
			i++;
			if(trio >= 3)
			{
				posTrios.Add(i * 3);
			}
		}
		// Keeps the highest face × 3 among the faces seen at least three times, or the 0 sentinel
		// if there are none. Dice 2, 2, 2, 6, 6 give 6.
		posTrios.Sort();
		posTrios.Reverse();
		return posTrios[0];
	}
	public int Poker()
	{
		List<int> poker = new List<int>();
		poker.Add(NumerosCount(1));
		poker.Add(NumerosCount(2));
		poker.Add(NumerosCount(3));
		poker.Add(NumerosCount(4));
		poker.Add(NumerosCount(5));
		poker.Add(NumerosCount(6));
		List<int> posPoker = new List<int>();
		posPoker.Add(0);
		int i = 0;
		foreach(int pok in poker)
		{
			i++;
			if(pok >= 4)
			{
				posPoker.Add(i * 4);
			}
		}
		posPoker.Sort();
		posPoker.Reverse();
        // In Yatzy and MaxiYatzy the score is the best face × 4, so 5, 5, 5, 5, 1 gives 20.
        if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
        {
            return posPoker[0];
        }
        // Other game types pay a flat amount: 45 when the player's NumTiradas is 1, otherwise 40.
        // Without four of a kind the score is 0.
        if (posPoker[0] > 0)
		{
			if(player.NumTiradas == 1)
			{
				return 45;
			}
			return 40;
		}
		return 0;
	}
	public int Full()
	{
		List<int> full = new List<int>();
		// Counts are listed from sixes down to ones. i starts at 7 and is decremented first, so i
		// is the face of each count and the highest qualifying face is met first.
		full.Add(NumerosCount(6));
		full.Add(NumerosCount(5));
		full.Add(NumerosCount(4));
		full.Add(NumerosCount(3));
		full.Add(NumerosCount(2));
		full.Add(NumerosCount(1));
		List<int> posFull = new List<int>();
		posFull.Add(0);
		posFull.Add(0);
		bool trioFull = false;
		int i = 7;
        foreach (int fu in full)
        {
            i--;
            // trioFull lets only the first, and so highest, face with three or more dice count as
            // the trio. Faces seen exactly twice are added as pairs.
            if (fu >= 3 && !trioFull)
            {
                posFull.Add(i * 3);
                trioFull = true;
            }
            else if (fu == 2)
            {
                posFull.Add(i * 2);
            }
        }
		// full is re-sorted by count, so the test below checks that the most common face has at
		// least three dice and the next at least two.
		full.Sort();
		full.Reverse();
		posFull.Sort();
		posFull.Reverse();
		if (full[1] >= 2 && full[0] >= 3)
		{
            // Yatzy and MaxiYatzy score the sum of the two largest parts. Dice 6, 6, 6, 2, 2 give
            // posFull 18, 4, 0, 0 and a score of 22.
            if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
            {
                return posFull[0] + posFull[1];
            }
            // Other game types pay 35 when NumTiradas is 1 and 30 otherwise.
            if (player.NumTiradas == 1)
			{
				return 35;
			}
			return 30;
		}
		return 0;
	}

	public int Escalera()
	{
		List<int> esc = new List<int>();
		esc.Add(NumerosCount(1));
		esc.Add(NumerosCount(2));
		esc.Add(NumerosCount(3));
		esc.Add(NumerosCount(4));
		esc.Add(NumerosCount(5));
		esc.Add(NumerosCount(6));
		// Accepts any one of three sets in which every face is present at least once: faces 1 to
		// 5, faces 2 to 6, or faces 1, 3, 4, 5 and 6.
		if (esc[0] >= 1 && esc[1] >= 1 && esc[2] >= 1 && esc[3] >= 1 && esc[4] >= 1 ||
			esc[1] >= 1 && esc[2] >= 1 && esc[3] >= 1 && esc[4] >= 1 && esc[5] >= 1 ||
			esc[0] >= 1 && esc[2] >= 1 && esc[3] >= 1 && esc[4] >= 1 && esc[5] >= 1) 
		{
            // Yatzy and MaxiYatzy score nothing here. Other game types pay 25 when NumTiradas is 1
            // and 20 otherwise.
            if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
            {
                return 0;
            }
            if (player.NumTiradas == 1)
			{
				return 25;
			}
			return 20;
		}
		return 0;
	}

	public int EscaleraPeq()
	{
		List<int> esc = new List<int>();
		esc.Add(NumerosCount(1));
		esc.Add(NumerosCount(2));
		esc.Add(NumerosCount(3));
		esc.Add(NumerosCount(4));
		esc.Add(NumerosCount(5));
		esc.Add(NumerosCount(6));
		// Faces 1 to 5, each present at least once, score 15, but only in Yatzy and MaxiYatzy.
		// Every other game type gets 0.
		if (esc[0] >= 1 && esc[1] >= 1 && esc[2] >= 1 && esc[3] >= 1 && esc[4] >= 1)
		{
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
            {
                return 15;
			}
            return 0;
		}
		return 0;
	}

	public int EscaleraGrande()
	{
		List<int> esc = new List<int>();
		esc.Add(NumerosCount(1));
		esc.Add(NumerosCount(2));
		esc.Add(NumerosCount(3));
		esc.Add(NumerosCount(4));
		esc.Add(NumerosCount(5));
		esc.Add(NumerosCount(6));
		// Faces 2 to 6, each present at least once, score 20, only in Yatzy and MaxiYatzy. A run
		// of 1 to 5 alone never qualifies, because the test starts at face 2.
		if (esc[1] >= 1 && esc[2] >= 1 && esc[3] >= 1 && esc[4] >= 1 && esc[5] >= 1)
		{
            if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
            {
                return 20;
			}
            return 0;
		}
		return 0;
	}

	public int EscaleraCompleta()
	{
		List<int> esc = new List<int>();
		esc.Add(NumerosCount(1));
		esc.Add(NumerosCount(2));
		esc.Add(NumerosCount(3));
		esc.Add(NumerosCount(4));
		esc.Add(NumerosCount(5));
		esc.Add(NumerosCount(6));
		// Every face must appear exactly once, which with six dice means 1 to 6. This is worth 21
		// only in MaxiYatzy, and any repeated face leaves some count at 0, so the score is 0.
		if (esc[0] == 1 && esc[1] == 1 && esc[2] == 1 && esc[3] == 1 && esc[4] == 1 && esc[5] == 1)
		{
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
            {
                return 21;
			}
            return 0;
		}
		return 0;
	}

	public int Yatzy()
	{
		List<int> yatzy = new List<int>();
		yatzy.Add(NumerosCount(1));
		yatzy.Add(NumerosCount(2));
		yatzy.Add(NumerosCount(3));
		yatzy.Add(NumerosCount(4));
		yatzy.Add(NumerosCount(5));
		yatzy.Add(NumerosCount(6));
		List<int> posYatzy = new List<int>();
		posYatzy.Add(0);
		foreach(int yat in yatzy)
		{
			// Any face seen five or more times adds a 50 beside the 0 sentinel, and the largest
			// entry is then kept.
			if(yat >= 5)
			{
				posYatzy.Add(50);
			}
		}
		posYatzy.Sort();
		posYatzy.Reverse();
		// Yatzy and MaxiYatzy return 50 or 0 directly. Other game types pay 100 when NumTiradas is
		// 1, otherwise 50.
		if(AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
		{
			return posYatzy[0];
		}
		if(posYatzy[0] > 0)
		{
			if(player.NumTiradas == 1)
			{
				return 100;
			}
			return posYatzy[0];
		}
		return 0;
	}

	public int TriplePareja()
	{
		List<int> pareja = new List<int>();
		pareja.Add(NumerosCount(1));
		pareja.Add(NumerosCount(2));
		pareja.Add(NumerosCount(3));
		pareja.Add(NumerosCount(4));
		pareja.Add(NumerosCount(5));
		pareja.Add(NumerosCount(6));
		List<int> posPareja = new List<int>();
		posPareja.Add(0);
		posPareja.Add(0);
		posPareja.Add(0);
		int i = 0;
		foreach(int par in pareja)
		{
			i++;
			// Only exact pairs count, so a face seen three or four times adds nothing here.
			if(par == 2)
			{
				posPareja.Add(i * 2);
			}
		}
		posPareja.Sort();
		posPareja.Reverse();
		// The third entry is positive only when there are three exact pairs. Dice 1, 1, 3, 3, 6, 6
		// give 12 + 6 + 2 = 20; with fewer pairs the result is 0.
		if(posPareja[2] > 0)
		{
			return posPareja[0] + posPareja[1] + posPareja[2];
		}
		return 0;
	}

	public int Castle()
	{
		List<int> torre = new List<int>();
		torre.Add(NumerosCount(1));
		torre.Add(NumerosCount(2));
		torre.Add(NumerosCount(3));
		torre.Add(NumerosCount(4));
		torre.Add(NumerosCount(5));
		torre.Add(NumerosCount(6));
		List<int> posTorre = new List<int>();
		posTorre.Add(0);
		posTorre.Add(0);
		int i = 0;
		foreach(int tor in torre)
		{
			i++;
			// Only faces appearing exactly three times are added, each as face × 3.
			if(tor == 3)
			{
				posTorre.Add(i * 3);
			}
		}
		posTorre.Sort();
		posTorre.Reverse();
		// Two such faces are needed, so dice 2, 2, 2, 5, 5, 5 give 15 + 6 = 21.
		if(posTorre[1] > 0)
		{
			return posTorre[0] + posTorre[1];
		}
		return 0;
	}

	public int Tower()
	{
		List<int> vigia = new List<int>();
		vigia.Add(NumerosCount(1));
		vigia.Add(NumerosCount(2));
		vigia.Add(NumerosCount(3));
		vigia.Add(NumerosCount(4));
		vigia.Add(NumerosCount(5));
		vigia.Add(NumerosCount(6));
		List<int> posVigia = new List<int>();
		posVigia.Add(0);
		posVigia.Add(0);
		int i = 0;
		foreach(int vig in vigia)
		{
			i++;
			// A face seen twice adds face × 2, and a face seen four times adds face × 4.
			if(vig == 2)
			{
				posVigia.Add(i * 2);
			}
			else if(vig == 4)
			{
				posVigia.Add(i * 4);
			}
		}
		vigia.Sort();
		vigia.Reverse();
		posVigia.Sort();
		posVigia.Reverse();
		// vigia now holds the counts sorted in descending order, so this requires exactly four of
		// one face and two of another. Dice 3, 3, 3, 3, 6, 6 give posVigia 12, 12 and a score of
		// 24.
		if(vigia[0] == 4 && vigia[1] == 2)
		{
			return posVigia[0] + posVigia[1];
		}
		return 0;
	}

	public int MaxiYatzy()
	{
		List<int> maxiyatzy = new List<int>();
		maxiyatzy.Add(NumerosCount(1));
		maxiyatzy.Add(NumerosCount(2));
		maxiyatzy.Add(NumerosCount(3));
		maxiyatzy.Add(NumerosCount(4));
		maxiyatzy.Add(NumerosCount(5));
		maxiyatzy.Add(NumerosCount(6));
		List<int> posMaxiYatzy = new List<int>();
		posMaxiYatzy.Add(0);
		foreach(int maxiyat in maxiyatzy)
		{
			// Six dice on one face score 100; otherwise only the 0 sentinel remains. This method
			// makes no game type check.
			if(maxiyat == 6)
			{
				posMaxiYatzy.Add(100);
			}
		}
		posMaxiYatzy.Sort();
		posMaxiYatzy.Reverse();
		if(posMaxiYatzy[0] > 0)
		{
			return posMaxiYatzy[0];
		}
		return 0;
	}

	public int Chance()
	{
		// Yatzy and MaxiYatzy score the dice total. Generala and any other type return -1.
		switch(AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				return Total;
			case TipoJuego.MaxiYatzy:
				return Total;
			case TipoJuego.Generala:
				return -1;
			default:
				return -1;
		}
	}
    #endregion

    #region Procesado de ratios

    public float CalcularRatio(int valorActual, int dadosATirar, int maximoTirada, int maximoCategoria, float dificultad)
	{
		// Averages five terms. They are: the value against the highest dice sum, the value against
		// maximoTirada, maximoTirada against the category maximum, the share of dice kept rather
		// than rerolled, and 1 - dificultad.
		float ratio = 0;
		//Maximo de dados a tirar
		int maximoDadosTirar = 30;
		// 30 and 36 are 5 × 6 and 6 × 6, the highest sums of five and six dice.
		if(tiradas.Count == 6)
		{
			maximoDadosTirar = 36;
		}
		//Puntuacion actual / Maximo puntuacion con dados disponibles
		ratio = ((float)valorActual / maximoDadosTirar);

		//Posibilidad de conseguir la mejor puntuacion con los dados disponibles
		if(maximoTirada > 0 && valorActual > 0 && maximoTirada != valorActual)
		{
			// Taken only when the value is positive and differs from a positive maximoTirada. For
			// example, a value of 4 against 12 adds about 0.33.
			ratio = ratio + ((float)valorActual / maximoTirada);
		}
		else if(valorActual > 0)
		{
			// Reached when the value is positive but maximoTirada is not positive or equals the
			// value, as when a Ratio method passes its own made score as maximoTirada. In that
			// case a flat 0.5 is added.
			ratio = ratio + 0.5f;
		}
		//Posibilidad de llegar a conseguir la mejor categoria
		if(maximoCategoria > 0)
		{
			// Callers that pass maximoTirada equal to maximoCategoria make this term exactly 1
			// whenever the maximum is positive.
			ratio = ratio + ((float)maximoTirada / maximoCategoria);
		}
		//Cuantos dados no hay que tirar
		ratio = ratio + (((float)tiradas.Count - dadosATirar) / tiradas.Count);
		//Dificultad de esa tirada
		ratio = ratio + (1 - dificultad);
		// Example with 5 dice, value 12, both maxima 30, 2 dice to reroll and difficulty 0.4: 0.4
		// + 0.4 + 1 + 0.6 + 0.6 = 3.0, and 3.0 / 5 = 0.6. With no dice, the kept-dice term divides
		// by a zero count, so the result is not a finite number.
		return ratio/5;
	}
	public float RatioUnos()
	{
		float ratio = 0;
		int valor = Unos();
		// The raw score is appended first. RellenarRatios clears the list beforehand, so this
		// becomes entry 0, and later methods read it by its Categoria index.
		AppScript.partida.valoresTirada.Add(valor);
		// The dice that do not show a one are the ones to reroll, so five dice with two ones give
		// 3.
		int dadosTirar = tiradas.Count - NumerosCount(1);
		int maximoValor = tiradas.Count * 1;
		int maximoCategoria = 0;
		float dificultad = 0;
		// Index 0 of each per-game table belongs to this category, and every Ratio method uses the
		// index equal to its position in RellenarRatios. A game type with no case here leaves the
		// maximum and the difficulty at 0.
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[0];
				dificultad = AppScript.dificultadTiradaYatzi[0];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[0];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[0];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[0];
				dificultad = AppScript.dificultadTiradaGenerala[0];
				break;
		}
		// With a maximum of 5, difficulty 0.2, five dice and two ones: 2/30 + 2/5 + 5/5 + 2/5 +
		// 0.8 comes to about 2.67, and the result is about 0.53.
		maximoValor = maximoCategoria;
		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);

		return ratio;
	}

	public float RatioDoses()
	{
		float ratio = 0;
		int valor = Doses();
		AppScript.partida.valoresTirada.Add(valor);
		// Same scheme as RatioUnos, using face 2 and table index 1.
		int dadosTirar = tiradas.Count - NumerosCount(2);
		int maximoValor = tiradas.Count * 2;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[1];
				dificultad = AppScript.dificultadTiradaYatzi[1];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[1];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[1];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[1];
				dificultad = AppScript.dificultadTiradaGenerala[1];
				break;
		}
		maximoValor = maximoCategoria;
		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);

		return ratio;
	}

	public float RatioTreses()
	{
		float ratio = 0;
		int valor = Treses();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = tiradas.Count - NumerosCount(3);
		int maximoValor = tiradas.Count * 3;
		int maximoCategoria = 0;
		float dificultad=0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[2];
				dificultad = AppScript.dificultadTiradaYatzi[2];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[2];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[2];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[2];
				dificultad = AppScript.dificultadTiradaGenerala[2];
				break;
		}
		maximoValor = maximoCategoria;
		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);

		return ratio;
	}

	public float RatioCuatros()
	{
		float ratio = 0;
		int valor = Cuatros();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = tiradas.Count - NumerosCount(4);
		int maximoValor = tiradas.Count * 4;
		int maximoCategoria = 0;
		float dificultad=0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[3];
				dificultad = AppScript.dificultadTiradaYatzi[3];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[3];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[3];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[3];
				dificultad = AppScript.dificultadTiradaGenerala[3];
				break;
		}
		maximoValor = maximoCategoria;
		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);

		return ratio;
	}

	public float RatioCincos()
	{
		float ratio = 0;
		int valor = Cincos();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = tiradas.Count - NumerosCount(5);
		int maximoValor = tiradas.Count * 5;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[4];
				dificultad = AppScript.dificultadTiradaYatzi[4];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[4];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[4];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[4];
				dificultad = AppScript.dificultadTiradaGenerala[4];
				break;
		}
		maximoValor = maximoCategoria;
		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);

		return ratio;
	}

	public float RatioSeises()
	{
		float ratio = 0;
		int valor = Seises();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = tiradas.Count - NumerosCount(6);
		int maximoValor = tiradas.Count * 6;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[5];
				dificultad = AppScript.dificultadTiradaYatzi[5];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[5];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[5];
				break;
            case TipoJuego.Generala:
                maximoCategoria = AppScript.maximosValoresGenerala[5];
				dificultad = AppScript.dificultadTiradaGenerala[5];
				break;
		}
		maximoValor = maximoCategoria;
		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);

		return ratio;
	}

	public float RatioPares()
	{
		float ratio = 0;
		int valor = Pares();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
        {
            case TipoJuego.Yatzy:
                maximoCategoria = AppScript.maximosValoresYatzy[6];
				dificultad = AppScript.dificultadTiradaYatzi[6];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[6];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[6];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[6];
				dificultad = AppScript.dificultadTiradaGenerala[6];
				break;
		}
		// With a pair, maximoValor equals valor, so CalcularRatio adds the flat 0.5 and two dice
		// count as kept. Without a pair, one die counts as kept.
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = tiradas.Count - 2;
		}
		else
		{
			maximoValor = maximoCategoria;
			dadosTirar = tiradas.Count -1;
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		// The ratio is computed and the value stored even for Generala, so later methods can still
		// read the Pareja entry. Generala itself gets 0.
		if(AppScript.partida.TipoJuego == TipoJuego.Generala)
		{
			return 0;
		}
		return ratio;
	}

	public float RatioDoblesParejas()
	{
		float ratio = 0;
		int valor = DoblesParejas();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[7];
				dificultad = AppScript.dificultadTiradaYatzi[7];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[7];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[7];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[7];
				dificultad = AppScript.dificultadTiradaGenerala[7];
				break;
		}
		// When two pairs are made, four dice are kept and only the rest count toward rerolling.
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = tiradas.Count - 4;
		}
		else
		{
			maximoValor = maximoCategoria;
			// The Pareja entry is the pairs value stored by RatioPares. When it is positive it stands
			// in as the current value, and one die fewer is counted for rerolling than with nothing.
			if(AppScript.partida.valoresTirada[(int)Categoria.Pareja] > 0)
			{
				valor = AppScript.partida.valoresTirada[(int)Categoria.Pareja];
				dadosTirar = tiradas.Count - 3;
			}
			else
			{
				dadosTirar = tiradas.Count -2;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		if(AppScript.partida.TipoJuego == TipoJuego.Generala)
		{
			return 0;
		}
		return ratio;
	}

	public float RatioTrios()
	{
		float ratio = 0;
		int valor = Trios();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[8];
				dificultad = AppScript.dificultadTiradaYatzi[8];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[8];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[8];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[8];
				dificultad = AppScript.dificultadTiradaGenerala[8];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = tiradas.Count - 3;
		}
		else
		{
			maximoValor = maximoCategoria;
			// A pair stands in for the missing three of a kind and keeps two dice. With neither,
			// one die counts as kept.
			if(AppScript.partida.valoresTirada[(int)Categoria.Pareja] > 0)
			{
				valor = AppScript.partida.valoresTirada[(int)Categoria.Pareja];
				dadosTirar = tiradas.Count -2;
			}
			else
			{
				dadosTirar = tiradas.Count -1;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		if(AppScript.partida.TipoJuego == TipoJuego.Generala)
		{
			return 0;
		}
		return ratio;
	}

	public float RatioPoker()
	{
		float ratio = 0;
		int valor = Poker();
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[9];
				dificultad = AppScript.dificultadTiradaYatzi[9];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[9];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[9];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[9];
				dificultad = AppScript.dificultadTiradaGenerala[9];
				break;
		}
		// Appended before valor may be replaced below, so the stored entry is always Poker's own
		// score and never the fallback.
		AppScript.partida.valoresTirada.Add(valor);
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = tiradas.Count - 4;
		}
		else
		{
			maximoValor = maximoCategoria;
			// This falls back through three of a kind, then pair or two pairs. With only two pairs,
			// valor still comes from the Pareja entry, which is then positive because two pairs
			// always give a pair too.
			if(AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0)
			{
				valor = AppScript.partida.valoresTirada[(int)Categoria.Trio];
				dadosTirar = tiradas.Count - 3;
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Pareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0)
			{
				valor = AppScript.partida.valoresTirada[(int)Categoria.Pareja];
				dadosTirar = tiradas.Count - 2;
			}
			else
			{
				dadosTirar = tiradas.Count -1;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		return ratio;
	}

	public float RatioFull()
	{
		float ratio = 0;
		int valor = Full();
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[10];
				dificultad = AppScript.dificultadTiradaYatzi[10];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[10];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[10];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[10];
				dificultad = AppScript.dificultadTiradaGenerala[10];
				break;
		}
		AppScript.partida.valoresTirada.Add(valor);
		if(valor > 0)
		{
			maximoValor = valor;
			// A full uses five dice, so a made full leaves tiradas.Count - 5 to reroll: 0 with
			// five dice and 1 with six.
			dadosTirar = tiradas.Count - 5;
		}
		else
		{
			maximoValor = maximoCategoria;
			if(AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0 || AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0)
			{
				// The larger of the three-of-a-kind and two-pairs scores stands in. A trio of 4s
				// (12) against pairs of 3s and 5s (16) gives 16.
				valor = AppScript.partida.valoresTirada[(int)Categoria.Trio] > AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] ? AppScript.partida.valoresTirada[(int)Categoria.Trio] : AppScript.partida.valoresTirada[(int)Categoria.DoblePareja];
				dadosTirar = tiradas.Count - 4;
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Pareja] > 0)
			{
				valor = AppScript.partida.valoresTirada[(int)Categoria.Pareja];
				dadosTirar = tiradas.Count - 3;
			}
			else
			{
				dadosTirar = tiradas.Count -2;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		return ratio;
	}

	public float RatioEscaleraPeq()
	{
		float ratio = 0;
		int valor = EscaleraPeq();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[11];
				dificultad = AppScript.dificultadTiradaYatzi[11];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[11];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[11];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[11];
				dificultad = AppScript.dificultadTiradaGenerala[11];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = tiradas.Count - 5;
		}
		else
		{
			maximoValor = maximoCategoria;
			if(AppScript.partida.valoresTirada[(int)Categoria.Poker] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Full] > 0)
			{
				// Sixes do not belong to the 1 to 5 run, so every six is added to the dice to
				// reroll. valor stays 0 in all of these fallbacks.
				dadosTirar = tiradas.Count - 2 + NumerosCount(6);
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Seises] > 0)
			{
				dadosTirar = tiradas.Count - 3 + NumerosCount(6);
			}
			else
			{
				dadosTirar = tiradas.Count -4 + NumerosCount(6);
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		// Both Generala checks end in 0. Every other game type gets the ratio scaled by 1.25.
		if(AppScript.partida.TipoJuego == TipoJuego.Generala)
		{
			ratio = 0;
		}
		if(AppScript.partida.TipoJuego == TipoJuego.Generala)
		{
			return 0;
		}
		return ratio * 1.25f;
	}

	public float RatioEscaleraGrande()
	{
		float ratio = 0;
		int valor = EscaleraGrande();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[12];
				dificultad = AppScript.dificultadTiradaYatzi[12];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[12];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[12];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[12];
				dificultad = AppScript.dificultadTiradaGenerala[12];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = tiradas.Count - 5;
		}
		else
		{
			maximoValor = maximoCategoria;
			if(AppScript.partida.valoresTirada[(int)Categoria.Poker] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Full] > 0)
			{
				// Ones are not part of the 2-6 run, so every one is added to the dice to reroll.
				dadosTirar = tiradas.Count - 2 + NumerosCount(1);
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Unos] > 0)
			{
				// Here the Unos entry joins the middle case, and valor again stays 0.
				dadosTirar = tiradas.Count - 3 + NumerosCount(1);
			}
			else
			{
				dadosTirar = tiradas.Count -4 + NumerosCount(1);
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		if(AppScript.partida.TipoJuego == TipoJuego.Generala)
		{
			ratio = 0;
		}
		if(AppScript.partida.TipoJuego == TipoJuego.Generala)
		{
			return 0;
		}
		// Outside Generala, the ratio is scaled by 1.26.
		return ratio * 1.26f;
	}

	public float RatioEscalera()
	{
		float ratio = 0;
		int valor = Escalera();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[13];
				dificultad = AppScript.dificultadTiradaYatzi[13];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[13];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[13];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[13];
				dificultad = AppScript.dificultadTiradaGenerala[13];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = tiradas.Count - 5;
		}
		else
		{
			maximoValor = maximoCategoria;
			if(AppScript.partida.valoresTirada[(int)Categoria.Poker] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Full] > 0)
			{
				dadosTirar = tiradas.Count - 2;
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0)
			{
				dadosTirar = tiradas.Count - 3;
			}
			else
			{
				dadosTirar = tiradas.Count -4;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		// Yatzy and MaxiYatzy zero the ratio, so the 1.25 scaling only matters for other game
		// types.
		if(AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
		{
			ratio = 0;
		}
		return ratio * 1.25f;
	}

	public float RatioChance()
	{
		float ratio = 0;
		int valor = Chance();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[14];
				dificultad = AppScript.dificultadTiradaYatzi[14];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[14];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[14];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[14];
				dificultad = AppScript.dificultadTiradaGenerala[14];
				break;
		}
		maximoValor = maximoCategoria;
		// Chance keeps all dice, so the kept-dice term in CalcularRatio is 1 whenever there are
		// dice.
		dadosTirar = 0;
		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		// Generala gets 0. Yatzy and MaxiYatzy get half the ratio, and any other type still goes
		// through CalcularRatio with Chance's -1.
		if(AppScript.partida.TipoJuego == TipoJuego.Generala)
		{
			return 0;
		}
		return ratio / 2;
	}

	public float RatioYatzy()
	{
		float ratio = 0;
		int valor = Yatzy();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[15];
				dificultad = AppScript.dificultadTiradaYatzi[15];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[15];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[15];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[15];
				dificultad = AppScript.dificultadTiradaGenerala[15];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = tiradas.Count - 5;
		}
		else
		{
			maximoValor = maximoCategoria;
			// This falls back through poker, then three of a kind or full, then pair or two pairs.
			// For a full alone, valor comes from the Trio entry, which a full always fills too
			// because it needs three of a face.
			if(AppScript.partida.valoresTirada[(int)Categoria.Poker] > 0)
			{
				valor = AppScript.partida.valoresTirada[(int)Categoria.Poker];
				dadosTirar = tiradas.Count -4;
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Full] > 0)
			{
				valor = AppScript.partida.valoresTirada[(int)Categoria.Trio];
				dadosTirar = tiradas.Count - 3;
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Pareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0)
			{
				valor = AppScript.partida.valoresTirada[(int)Categoria.Pareja];
				dadosTirar = tiradas.Count - 2;
			}
			else
			{
				dadosTirar = tiradas.Count -1;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		return ratio;
	}

	public float RatioTriplePareja()
	{
		float ratio = 0;
		int valor = TriplePareja();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[16];
				dificultad = AppScript.dificultadTiradaYatzi[16];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[16];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[16];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[16];
				dificultad = AppScript.dificultadTiradaGenerala[16];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			// A made triple pair keeps all dice, so dadosTirar is 0 and the kept-dice term is 1.
			dadosTirar = 0;
		}
		else
		{
			maximoValor = maximoCategoria;
			if(AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0)
			{
				dadosTirar = tiradas.Count - 5;
				valor = AppScript.partida.valoresTirada[(int)Categoria.DoblePareja];
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Pareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0)
			{
				// A three of a kind always fills the Pareja entry too, because Pares accepts any
				// face seen two or more times, so valor is positive in both cases.
				dadosTirar = tiradas.Count - 4;
				valor = AppScript.partida.valoresTirada[(int)Categoria.Pareja];
			}
			else
			{
				dadosTirar = tiradas.Count -3;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		// Only MaxiYatzy returns the ratio. Other game types get 0, although the value is still
		// stored.
		if(AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
		{
			return ratio;
		}
		else
		{
			return 0;
		}
	}

	public float RatioEscaleraCompleta()
	{
		float ratio = 0;
		int valor = EscaleraCompleta();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[17];
				dificultad = AppScript.dificultadTiradaYatzi[17];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[17];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[17];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[17];
				dificultad = AppScript.dificultadTiradaGenerala[17];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = 0;
		}
		else
		{
			maximoValor = maximoCategoria;
			// valor is not replaced in any fallback here, so CalcularRatio sees 0 and adds nothing
			// for the current value.
			if(AppScript.partida.valoresTirada[(int)Categoria.EscaleraPeq] > 0 || AppScript.partida.valoresTirada[(int)Categoria.EscaleraGrande] > 0 ||  AppScript.partida.valoresTirada[(int)Categoria.Escalera] > 0)
			{
				dadosTirar = tiradas.Count - 5;
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0)
			{
				dadosTirar = tiradas.Count - 3;
			}
			else
			{
				dadosTirar = tiradas.Count -4;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		// MaxiYatzy gets the ratio scaled by 1.25; every other type gets 0.
		if(AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
		{
			return ratio * 1.25f;
		}
		else
		{
			return 0;
		}
	}

	public float RatioCastle()
	{
		float ratio = 0;
		int valor = Castle();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[18];
				dificultad = AppScript.dificultadTiradaYatzi[18];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[18];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[18];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[18];
				dificultad = AppScript.dificultadTiradaGenerala[18];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = 0;
		}
		else
		{
			maximoValor = maximoCategoria;
			// A full stands in first and keeps five dice. After that comes the larger of the
			// two-pairs and three-of-a-kind scores, then a pair.
			if(AppScript.partida.valoresTirada[(int)Categoria.Full] > 0)
			{
				dadosTirar = tiradas.Count - 5;
				valor = AppScript.partida.valoresTirada[(int)Categoria.Full];
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0)
			{
				dadosTirar = tiradas.Count - 4;
				valor = AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > AppScript.partida.valoresTirada[(int)Categoria.Trio] ? AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] : AppScript.partida.valoresTirada[(int)Categoria.Trio];
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Pareja] > 0)
			{
				dadosTirar = tiradas.Count - 3;
				valor = AppScript.partida.valoresTirada[(int)Categoria.Pareja];
			}
			else
			{
				dadosTirar = tiradas.Count -2;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		if(AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
		{
			return ratio;
		}
		else
		{
			return 0;
		}
	}

	public float RatioTower()
	{
		float ratio = 0;
		int valor = Tower();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[19];
				dificultad = AppScript.dificultadTiradaYatzi[19];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[19];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[19];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[19];
				dificultad = AppScript.dificultadTiradaGenerala[19];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = 0;
		}
		else
		{
			maximoValor = maximoCategoria;
			if(AppScript.partida.valoresTirada[(int)Categoria.Full] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Poker] > 0)
			{
				dadosTirar = tiradas.Count - 5;
				// The larger of the full and poker scores stands in and keeps five dice.
				valor = AppScript.partida.valoresTirada[(int)Categoria.Full] > AppScript.partida.valoresTirada[(int)Categoria.Poker] ? AppScript.partida.valoresTirada[(int)Categoria.Full] : AppScript.partida.valoresTirada[(int)Categoria.Poker];
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0)
			{
				dadosTirar = tiradas.Count - 4;
				valor = AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > AppScript.partida.valoresTirada[(int)Categoria.Trio] ? AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] : AppScript.partida.valoresTirada[(int)Categoria.Trio];
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Pareja] > 0)
			{
				dadosTirar = tiradas.Count - 3;
				valor = AppScript.partida.valoresTirada[(int)Categoria.Pareja];
			}
			else
			{
				dadosTirar = tiradas.Count -2;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		if(AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
		{
			return ratio;
		}
		else
		{
			return 0;
		}
	}

	public float RatioMaxiYatzy()
	{
		float ratio = 0;
		int valor = MaxiYatzy();
		AppScript.partida.valoresTirada.Add(valor);
		int dadosTirar = 0;
		int maximoValor = 0;
		int maximoCategoria = 0;
		float dificultad = 0;
		switch (AppScript.partida.TipoJuego)
		{
			case TipoJuego.Yatzy:
				maximoCategoria = AppScript.maximosValoresYatzy[20];
				dificultad = AppScript.dificultadTiradaYatzi[20];
				break;
			case TipoJuego.MaxiYatzy:
				maximoCategoria = AppScript.maximosValoresMaxiYatzy[20];
				dificultad = AppScript.dificultadTiradaMaxiYatzi[20];
				break;
			case TipoJuego.Generala:
				maximoCategoria = AppScript.maximosValoresGenerala[20];
				dificultad = AppScript.dificultadTiradaGenerala[20];
				break;
		}
		if(valor > 0)
		{
			maximoValor = valor;
			dadosTirar = 0;
		}
		else
		{
			maximoValor = maximoCategoria;
			// The fallback runs from five of a kind down to a pair, keeping 5, 4, 3 or 2 dice.
			// With six dice and a Yatzy entry of 50, valor becomes 50 and one die is rerolled.
			if(AppScript.partida.valoresTirada[(int)Categoria.Yatzy] > 0)
			{
				dadosTirar = tiradas.Count - 5;
				valor = AppScript.partida.valoresTirada[(int)Categoria.Yatzy];
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Poker] > 0)
			{
				dadosTirar = tiradas.Count - 4;
				valor = AppScript.partida.valoresTirada[(int)Categoria.Poker];
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Trio] > 0 || AppScript.partida.valoresTirada[(int)Categoria.Full] > 0)
			{
				dadosTirar = tiradas.Count - 3;
				valor = AppScript.partida.valoresTirada[(int)Categoria.Trio];
			}
			else if(AppScript.partida.valoresTirada[(int)Categoria.Pareja] > 0 || AppScript.partida.valoresTirada[(int)Categoria.DoblePareja] > 0)
			{
				dadosTirar = tiradas.Count - 2;
				valor = AppScript.partida.valoresTirada[(int)Categoria.Pareja];
			}
			else
			{
				dadosTirar = tiradas.Count -1;
			}
		}

		ratio = CalcularRatio(valor, dadosTirar, maximoValor, maximoCategoria, dificultad);
		if(AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
		{
			return ratio;
		}
		else
		{
			return 0;
		}
	}
	public void RellenarRatios()
	{
		// Fresh lists replace the old ones, so each run starts at index 0. Both lists end with 21
		// entries, one per category, at matching positions.
		AppScript.partida.ratiosTirada = new List<float>();
		AppScript.partida.valoresTirada = new List<int>();
		// The call order fixes each category's index in both lists and in the per-game tables.
		// Later Ratio methods read earlier entries, as RatioMaxiYatzy reads the Yatzy and Poker
		// entries, so a category must stay ahead of every method that reads it.
		AppScript.partida.ratiosTirada.Add(RatioUnos());
		AppScript.partida.ratiosTirada.Add(RatioDoses());
		AppScript.partida.ratiosTirada.Add(RatioTreses());
		AppScript.partida.ratiosTirada.Add(RatioCuatros());
		AppScript.partida.ratiosTirada.Add(RatioCincos());
		AppScript.partida.ratiosTirada.Add(RatioSeises());
		AppScript.partida.ratiosTirada.Add(RatioPares());
		AppScript.partida.ratiosTirada.Add(RatioDoblesParejas());
		AppScript.partida.ratiosTirada.Add(RatioTrios());
		AppScript.partida.ratiosTirada.Add(RatioPoker());
		AppScript.partida.ratiosTirada.Add(RatioFull());
		AppScript.partida.ratiosTirada.Add(RatioEscaleraPeq());
		AppScript.partida.ratiosTirada.Add(RatioEscaleraGrande());
		AppScript.partida.ratiosTirada.Add(RatioEscalera());
		AppScript.partida.ratiosTirada.Add(RatioChance());
		AppScript.partida.ratiosTirada.Add(RatioYatzy());
		AppScript.partida.ratiosTirada.Add(RatioTriplePareja());
		AppScript.partida.ratiosTirada.Add(RatioEscaleraCompleta());
		AppScript.partida.ratiosTirada.Add(RatioCastle());
		AppScript.partida.ratiosTirada.Add(RatioTower());
		AppScript.partida.ratiosTirada.Add(RatioMaxiYatzy());
	}

    #endregion
}
