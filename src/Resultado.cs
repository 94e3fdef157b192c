/*
 * Keeps one player's score sheet for a dice game that can be Yatzy, MaxiYatzy or Generala, and
 * reads the mode from AppScript.partida.TipoJuego on every access. Each category setter stores a
 * score, sets that category's flag in the 21-slot marcas list, which is indexed by casting
 * Categoria to int, and records the category as the last one filled. Suma, Bonus, Total and
 * Porcentaje are recomputed on every read. The properties ending in Str turn the stored scores and
 * flags into table text, and Completado reports whether a category has been scored.
 */
using UnityEngine;
using System.Collections.Generic;

public class Resultado
{
	// Puntuación de cada ronda
	private int unos;
	private int doses;
	private int treses;
	private int cuatros;
	private int cincos;
	private int seises;
	private int pareja;
	private int doblePareja;
	private int trio;
	private int full;
	private int poker;
	private int escalera;
	private int escaleraPeq;
	private int escaleraGrande;
	private int yatzy;
	private int chance;
	private int triplePareja;
	private int escaleraCompleta;
	private int castle;
	private int tower;
	private int maxiYatzy;
	
	public Player Jugador;
	
	/// <summary>
	/// Stays -1 until a setter that marks a category runs, then holds the int value of the
	/// Categoria written last.
	/// </summary>
	private int ultimaCategoria = -1;
	
	/// <summary>
	/// One flag per category, set to true once that category has been scored. This class never
	/// clears a flag; the flags change only if the whole list is replaced through Marcas.
	/// </summary>
	private List<bool> marcas = new List<bool>();
	
	public Resultado (Player jugador)
	{
		// There are 21 slots, one per score field, so every Categoria cast to int and used as an
		// index must be below 21.
		for(int i = 0; i < 21; i++)
		{
			marcas.Add(false);
		}
		Jugador = jugador;
	}
	
	/// <summary>
	/// The six upper-section setters (Unos to Seises) store and mark in every game mode. Assigning
	/// 0 still marks the category as used.
	/// </summary>
	public int Unos
	{
		get{return unos;}
		set
		{
			unos = value;
			marcas[(int)Categoria.Unos] = true;
			ultimaCategoria = (int)Categoria.Unos;
		}
	}
	public int Doses
	{
		get{return doses;}
		set
		{
			doses = value;
			marcas[(int)Categoria.Doses] = true;
			ultimaCategoria = (int)Categoria.Doses;
		}
	}
	public int Treses
	{
		get{return treses;}
		set
		{
			treses = value;
			marcas[(int)Categoria.Treses] = true;
			ultimaCategoria = (int)Categoria.Treses;
		}
	}
	public int Cuatros
	{
		get{return cuatros;}
		set
		{
			cuatros = value;
			marcas[(int)Categoria.Cuatros] = true;
			ultimaCategoria = (int)Categoria.Cuatros;
		}
	}
	public int Cincos
	{
		get{return cincos;}
		set
		{
			cincos = value;
			marcas[(int)Categoria.Cincos] = true;
			ultimaCategoria = (int)Categoria.Cincos;
		}
	}
	public int Seises
	{
		get{return seises;}
		set
		{
			seises = value;
			marcas[(int)Categoria.Seises] = true;
			ultimaCategoria = (int)Categoria.Seises;
		}
	}
	/// <summary>
	/// Unset fields are 0, so only the scored ones add up. For example, Unos 3 and Seises 24 give
	/// 27.
	/// </summary>
	public int Suma
	{
		get{return Unos + Doses + Treses + Cuatros + Cincos + Seises;}
	}
	/// <summary>
	/// In Yatzy, Suma 63 gives 50 and Suma 62 gives 0. In MaxiYatzy, Suma 84 gives 100. In Generala
	/// the result is always 0.
	/// </summary>
	public int Bonus
	{
		get
		{
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy && Suma >= 63)
			{
				return 50;
			}
			else if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy && Suma >= 84)
			{
				return 100;
			}
			return 0;
		}
	}

	/// <summary>
	/// Outside Yatzy and MaxiYatzy the assignment is dropped: no value is stored, no flag is set
	/// and ultimaCategoria is unchanged. DoblePareja, Trio, EscaleraPeq, EscaleraGrande and Chance
	/// behave the same way.
	/// </summary>
	public int Pareja
	{
		get{return pareja;}
		set
		{
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				pareja = value;
				marcas[(int)Categoria.Pareja] = true;
				ultimaCategoria = (int)Categoria.Pareja;
			}
		}
	}
	public int DoblePareja
	{
		get{return doblePareja;}
		set
		{
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				doblePareja = value;
				marcas[(int)Categoria.DoblePareja] = true;
				ultimaCategoria = (int)Categoria.DoblePareja;
			}
		}
	}
	public int Trio
	{
		get{return trio;}
		set
		{
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				trio = value;
				marcas[(int)Categoria.Trio] = true;
				ultimaCategoria = (int)Categoria.Trio;
			}
		}
	}
	/// <summary>
	/// Full, Poker and Yatzy store and mark with no game-mode check.
	/// </summary>
	public int Full
	{
		get{return full;}
		set
		{
			full = value;
			marcas[(int)Categoria.Full] = true;
			ultimaCategoria = (int)Categoria.Full;
		}
	}
	public int Poker
	{
		get{return poker;}
		set
		{
			poker = value;
			marcas[(int)Categoria.Poker] = true;
			ultimaCategoria = (int)Categoria.Poker;
		}		
	}
	/// <summary>
	/// Only Generala accepts this value. In any other mode the write is ignored completely.
	/// </summary>
	public int Escalera
	{
		get{return escalera;}
		set
		{
			if(AppScript.partida.TipoJuego == TipoJuego.Generala)
			{
				escalera = value;
				marcas[(int)Categoria.Escalera] = true;
				ultimaCategoria = (int)Categoria.Escalera;
			}
		}
	}
	public int EscaleraPeq
	{
		get{return escaleraPeq;}
		set
		{
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				escaleraPeq = value;
				marcas[(int)Categoria.EscaleraPeq] = true;
				ultimaCategoria = (int)Categoria.EscaleraPeq;
			}
		}
	}
	public int EscaleraGrande
	{
		get{return escaleraGrande;}
		set
		{
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				escaleraGrande = value;
				marcas[(int)Categoria.EscaleraGrande] = true;
				ultimaCategoria = (int)Categoria.EscaleraGrande;
			}
		}
	}
	public int Chance
	{
		get{return chance;}
		set
		{
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				chance = value;
				marcas[(int)Categoria.Chance] = true;
				ultimaCategoria = (int)Categoria.Chance;
			}
		}
	}
	public int Yatzy
	{
		get{return yatzy;}
		set
		{
			yatzy = value;
			marcas[(int)Categoria.Yatzy] = true;
			ultimaCategoria = (int)Categoria.Yatzy;
		}
	}
	/// <summary>
	/// The value is stored in every mode, but it is flagged and recorded as the last category only
	/// in MaxiYatzy. A stored value still counts in Total. EscaleraCompleta, Castle, Tower and
	/// MaxiYatzy follow the same pattern.
	/// </summary>
	public int TriplePareja
	{
		get{return triplePareja;}
		set
		{
			triplePareja = value;
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				marcas[(int)Categoria.TriplePareja] = true;
				ultimaCategoria = (int)Categoria.TriplePareja;
			}
		}
	}
	public int EscaleraCompleta
	{
		get{return escaleraCompleta;}
		set
		{
			escaleraCompleta = value;
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				marcas[(int)Categoria.EscaleraCompleta] = true;
				ultimaCategoria = (int)Categoria.EscaleraCompleta;
			}
		}
	}
	public int Castle
	{
		get{return castle;}
		set
		{
			castle = value;
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				marcas[(int)Categoria.Castle] = true;
				ultimaCategoria = (int)Categoria.Castle;
			}
		}
	}
	public int Tower
	{
		get{return tower;}
		set
		{
			tower = value;
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				marcas[(int)Categoria.Tower] = true;
				ultimaCategoria = (int)Categoria.Tower;
			}
		}
	}
	public int MaxiYatzy
	{
		get{return maxiYatzy;}
		set{
			maxiYatzy = value;
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				marcas[(int)Categoria.MaxiYatzy] = true;
				ultimaCategoria = (int)Categoria.MaxiYatzy;
			}
		}
	}
	
	/// <summary>
	/// The public setter lets callers overwrite the last category directly, for example back to -1.
	/// </summary>
	public int UltimaCategoria
	{
		get{return ultimaCategoria;}
		set{ultimaCategoria = value;}
	}
	
	/// <summary>
	/// A replacement list must keep at least 21 entries, because every setter, every Str property
	/// and Completado index it by Categoria.
	/// </summary>
	public List<bool> Marcas
	{
		get{return marcas;}
		set{marcas = value;}
	}
	
	/// <summary>
	/// Adds every field regardless of flags or mode. Categories that belong to other modes add only
	/// what was stored in them, which is 0 unless they were written.
	/// </summary>
	public int Total
	{
		get{return Suma + Bonus + Pareja + DoblePareja + Trio + Full + Poker + EscaleraPeq + EscaleraGrande + Escalera + Yatzy + Chance + TriplePareja + EscaleraCompleta + Castle + Tower + MaxiYatzy;}
	}
	
	/// <summary>
	/// Gives Total as a percentage of the highest score possible in the categories scored so far,
	/// using the AppScript maximum table for the current mode.
	/// </summary>
	public float Porcentaje
	{
		get
		{
			int i = 0;
			int max = 0;
			// i advances for every flag, marked or not, so the flag at index i always picks the
			// maximum at index i of the mode's table.
			foreach (bool m in Marcas)
			{
				if (m)
				{
					if (AppScript.partida.TipoJuego == TipoJuego.Yatzy)
					{
						max += AppScript.maximosValoresYatzy[i];
					}
					if (AppScript.partida.TipoJuego == TipoJuego.Generala)
					{
						max += AppScript.maximosValoresGenerala[i];
					}
					if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
					{
						max += AppScript.maximosValoresMaxiYatzy[i];
					}
				}
				i++;
			}
			// Nothing marked means max is 0, and returning 0 here avoids dividing by zero.
			if (max == 0)
			{
				return 0f;
			}
			else
			{
				// For example, if the marked categories have maxima that sum to 50 and Total is
				// 40, the result is 80.
				return ((float)Total / max) * 100f;
			}
		}
	}
	
	// Valores STRING
	
	public string UnosStr
	{
		get
		{
			// Each Str property returns an empty string for a TipoPlayer.No player, the number
			// once the category is flagged, and "-" otherwise.
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (Marcas[(int)Categoria.Unos])
			{
				return unos.ToString();
			}
			return "-";
		}
	}
	public string DosesStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (Marcas[(int)Categoria.Doses])
			{
				return doses.ToString();
			}
			return "-";
		}
	}
	public string TresesStr
	{
		
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (Marcas[(int)Categoria.Treses])
			{
				return treses.ToString();
			}
			return "-";
		}
	}
	public string CuatrosStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (Marcas[(int)Categoria.Cuatros])
			{
				return cuatros.ToString();
			}
			return "-";
		}
	}
	public string CincosStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (Marcas[(int)Categoria.Cincos])
			{
				return cincos.ToString();
			}
			return "-";
		}
	}
	public string SeisesStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (Marcas[(int)Categoria.Seises])
			{
				return seises.ToString();
			}
			return "-";
		}
	}
	public string SumaStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			// The upper sum appears as soon as any one of the six upper categories is flagged,
			// even before the bonus threshold can be reached.
			if (Marcas[(int)Categoria.Unos] || Marcas[(int)Categoria.Doses] || Marcas[(int)Categoria.Treses] || Marcas[(int)Categoria.Cuatros] || Marcas[(int)Categoria.Cincos] || Marcas[(int)Categoria.Seises])
			{
				return Suma.ToString();
			}
			return "-";
		}
	}
	public string BonusStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (Marcas[(int)Categoria.Unos] || Marcas[(int)Categoria.Doses] || Marcas[(int)Categoria.Treses] || Marcas[(int)Categoria.Cuatros] || Marcas[(int)Categoria.Cincos] || Marcas[(int)Categoria.Seises])
			{
				return Bonus.ToString();
			}
			return "-";
		}
	}
	public string ParejaStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			// The mode check comes before the flag check, so in Generala this always shows "-".
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (marcas[(int)Categoria.Pareja])
				{
					return Pareja.ToString();
				}
			}
			return "-";
		}
	}
	public string DobleParejaStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (marcas[(int)Categoria.DoblePareja])
				{
					return DoblePareja.ToString();
				}
			}
			return "-";
		}
	}
	public string TrioStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (marcas[(int)Categoria.Trio])
				{
					return Trio.ToString();
				}
			}
			return "-";
		}
	}
	public string FullStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (marcas[(int)Categoria.Full])
			{
				return Full.ToString();
			}
			return "-";
		}
	}
	public string PokerStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (Marcas[(int)Categoria.Poker])
			{
				return Poker.ToString();
			}
			return "-";
		}
	}
	
	public string EscaleraStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.Generala)
			{
				if (Marcas[(int)Categoria.Escalera])
				{
					return Escalera.ToString();
				}
			}
			return "-";
		}
	}
	public string EscaleraPeqStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (Marcas[(int)Categoria.EscaleraPeq])
				{
					return EscaleraPeq.ToString();
				}
			}
			return "-";
		}
	}
	public string EscaleraGrandeStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (Marcas[(int)Categoria.EscaleraGrande])
				{
					return EscaleraGrande.ToString();
				}
			}
			return "-";
		}
	}
	public string YatzyStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (Marcas[(int)Categoria.Yatzy])
			{
				return Yatzy.ToString();
			}
			return "-";
		}
	}
	public string ChanceStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.Yatzy || AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (Marcas[(int)Categoria.Chance])
				{
					return Chance.ToString();
				}
			}
			return "-";
		}
	}
	public string TripleParejaStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			// The value is shown only in MaxiYatzy, even though the setter stores it in every
			// mode.
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (Marcas[(int)Categoria.TriplePareja])
				{
					return TriplePareja.ToString();
				}
			}
			return "-";
		}
	}
	public string EscaleraCompletaStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (Marcas[(int)Categoria.EscaleraCompleta])
				{
					return EscaleraCompleta.ToString();
				}
			}
			return "-";
		}
	}
	public string CastleStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (Marcas[(int)Categoria.Castle])
				{
					return Castle.ToString();
				}
			}
			return "-";
		}
	}
	public string TowerStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (Marcas[(int)Categoria.Tower])
				{
					return Tower.ToString();
				}
			}
			return "-";
		}
	}
	public string MaxiYatzyStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			if (AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if (Marcas[(int)Categoria.MaxiYatzy])
				{
					return MaxiYatzy.ToString();
				}
			}
			return "-";
		}
	}
	public string TotalStr
	{
		get
		{
			if (Jugador.Tipo == TipoPlayer.No)
			{
				return string.Empty;
			}
			// Total is not tied to any flag, so an active player sees "0" before anything has been
			// scored.
			return Total.ToString();
		}
	}
	
	/// <summary>
	/// Returns whether the given category has been scored, reading the same flag that its setter
	/// sets.
	/// </summary>
	public bool Completado(Categoria cat)
	{
		bool completado = false;
		switch (cat)
		{
		case Categoria.Unos:
			completado = marcas[(int)Categoria.Unos];
			break;
		case Categoria.Doses:
			completado = marcas[(int)Categoria.Doses];
			break;
		case Categoria.Treses:
			completado = marcas[(int)Categoria.Treses];
			break;
		case Categoria.Cuatros:
			completado = marcas[(int)Categoria.Cuatros];
			break;
		case Categoria.Cincos:
			completado = marcas[(int)Categoria.Cincos];
			break;
		case Categoria.Seises:
			completado = marcas[(int)Categoria.Seises];
			break;
		case Categoria.Pareja:
			completado = marcas[(int)Categoria.Pareja];
			break;
		case Categoria.DoblePareja:
			completado = marcas[(int)Categoria.DoblePareja];
			break;
		case Categoria.Trio:
			completado = marcas[(int)Categoria.Trio];
			break;
		case Categoria.Poker:
			completado = marcas[(int)Categoria.Poker];
			break;
		case Categoria.Full:
			completado = marcas[(int)Categoria.Full];
			break;
		case Categoria.EscaleraPeq:
			completado = marcas[(int)Categoria.EscaleraPeq];
			break;
		case Categoria.EscaleraGrande:
			completado = marcas[(int)Categoria.EscaleraGrande];
			break;
		case Categoria.Escalera:
			completado = marcas[(int)Categoria.Escalera];
			break;
		case Categoria.Chance:
			completado = marcas[(int)Categoria.Chance];
			break;
		case Categoria.Yatzy:
			completado = marcas[(int)Categoria.Yatzy];
			break;
		case Categoria.TriplePareja:
			completado = marcas[(int)Categoria.TriplePareja];
			break;
		case Categoria.EscaleraCompleta:
			completado = marcas[(int)Categoria.EscaleraCompleta];
			break;
		case Categoria.Castle:
			completado = marcas[(int)Categoria.Castle];
			break;
		case Categoria.Tower:
			completado = marcas[(int)Categoria.Tower];
			break;
		case Categoria.MaxiYatzy:
			completado = marcas[(int)Categoria.MaxiYatzy];
			break;
		}
		// Any Categoria value not listed in the switch leaves completado false.
		return completado;
	}
}
