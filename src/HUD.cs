/*
 * Builds and refreshes a scorecard of TextMesh labels that it finds in the scene by name. The
 * constructor fills lista with one label list per column (categories first, maximum scores second,
 * then one per player), plus name labels, five markers and their sprites, and finishes by calling
 * Actualizar. Inicializar places columns and rows on a grid from inicio, ReiniciarLabels and
 * ReiniciarMarcas park everything at (-100,-100,-100), and Actualizar writes the texts, moves the
 * turn highlight and marks each player's last score. Every method reads the game type and players
 * from AppScript.partida, and these must match the layout built at construction.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain class rather than a component, so it is created with new. It must be built after
/// AppScript.partida holds the game type and the players, because the constructor reads both to
/// decide which rows and columns exist.
/// </summary>
public class HUD
{
	/// <summary>
	/// World positions for the grid. inicio is row 0 of column 0, each column shifts by xOffSet
	/// along x, and each row shifts by yOffSet along z. inicioTurno is where the turn highlight
	/// sits when Turno is 0.
	/// </summary>
	public Vector3 inicio, xOffSet, yOffSet,inicioTurno;
	/// <summary>
	/// Index 0 holds the category names, 1 the maximum scores, and 2 onward one column per Players
	/// entry in constructor order. Each inner list is in row order, so row k of every column is the
	/// same category.
	/// </summary>
	public List<List<TextMesh>> lista = new List<List<TextMesh>>();
	
	//PTurno
	public GameObject pTurno;
	
	/// <summary>
	/// Name labels, kept apart from the score columns. Actualizar blanks them by Players index and
	/// refills them by PlayersJuego index, so it needs one entry for every Players item.
	/// </summary>
	List<TextMesh> listaPlayers = new List<TextMesh>();//Maximo 5 jugadores
	
	/// <summary>
	/// Markers P1Marca to P5Marca. Entry n belongs to player column n+2, and the list always has
	/// exactly five entries, null included when a marker is missing.
	/// </summary>
	public List<GameObject> listaMarca = new List<GameObject>();
	/// <summary>
	/// The MeshAtlas of each marker, at the same index as listaMarca; its spriteName selects the
	/// circle colour.
	/// </summary>
	public List<MeshAtlas> listaCirculo = new List<MeshAtlas>();
	
	/// <summary>
	/// Every object is looked up with GameObject.Find. Any exception thrown along the way is caught
	/// at the end, its message is stored in AppScript.Excepcion, and the object keeps whatever
	/// lists were filled up to that point.
	/// </summary>
	public HUD ()
	{
		// Example: row 3 of column 2 lands at (21.75 + 2·0.832, 13.7, 2.39 − 3·0.348) = (23.414,
		// 13.7, 1.346).
		inicio = new Vector3 (21.75f, 13.7f , 2.39f);
		xOffSet = new Vector3 (0.832f, 0f, 0f);
		yOffSet = new Vector3(0f,0f,-0.348f);
		
		// Only x changes with the turn, because Actualizar adds xOffSet times Turno to this point.
		inicioTurno = new Vector3(23.67389f, 13.7015f, -1.455774f);
		
		try
		{
			// If no object is named PTurno, this is null and the first GetComponent in Actualizar
			// throws. During construction that exception ends up in the catch below.
			pTurno = GameObject.Find("PTurno");
			
			
		// Rows must be added in exactly the order Actualizar writes them. Yatzy gives 18 rows
		// (0..17), Generala 12 (0..11) and MaxiYatzy 23 (0..22). A label missing from the scene
		// shifts every later row up by one.
		List<TextMesh> listaId = new List<TextMesh>();
			
			//Id
			if(GameObject.Find("lblCategoria") != null && GameObject.Find("lblCategoria").GetComponent<TextMesh>() != null)
			{
				
				// The header label gets a localized title but stays out of listaId, so row 0 of
				// the category column is the ones row, not the header.
				TextMesh _lblCategoria = GameObject.Find("lblCategoria").GetComponent<TextMesh>();
				_lblCategoria.text = Localization.Localize("Categoria");
			}
			// A label is added only when its object exists and carries a TextMesh. A skipped label
			// leaves listaId short, and the fixed indexes in Actualizar then throw
			// ArgumentOutOfRangeException on the last rows.
			if(GameObject.Find("lblUnos") != null && GameObject.Find("lblUnos").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblUnos = GameObject.Find("lblUnos").GetComponent<TextMesh>();
				listaId.Add(_lblUnos);
			}
			if(GameObject.Find("lblDoses") != null && GameObject.Find("lblDoses").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblDoses = GameObject.Find("lblDoses").GetComponent<TextMesh>();
				listaId.Add(_lblDoses);
			}
			if(GameObject.Find("lblTreses") != null && GameObject.Find("lblTreses").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblTreses = GameObject.Find("lblTreses").GetComponent<TextMesh>();
				listaId.Add(_lblTreses);
			}
			if(GameObject.Find("lblCuatros") != null && GameObject.Find("lblCuatros").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblCuatros = GameObject.Find("lblCuatros").GetComponent<TextMesh>();
				listaId.Add(_lblCuatros);
			}
			if(GameObject.Find("lblCincos") != null && GameObject.Find("lblCincos").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblCincos = GameObject.Find("lblCincos").GetComponent<TextMesh>();
				listaId.Add(_lblCincos);
			}
			if(GameObject.Find("lblSeises") != null && GameObject.Find("lblSeises").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblSeises = GameObject.Find("lblSeises").GetComponent<TextMesh>();
				listaId.Add(_lblSeises);
			}
			// The sum row is row 6 in every game type, directly after the six face rows.
			if(GameObject.Find("lblSuma") != null && GameObject.Find("lblSuma").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblSuma = GameObject.Find("lblSuma").GetComponent<TextMesh>();
				listaId.Add(_lblSuma);
			}
			// Bonus and the pair and trio rows exist in every type except Generala, which goes
			// straight from the sum to Poker at row 7.
			if(AppScript.partida.TipoJuego != TipoJuego.Generala)
			{
				if(GameObject.Find("lblBonus") != null && GameObject.Find("lblBonus").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblBonus = GameObject.Find("lblBonus").GetComponent<TextMesh>();
					listaId.Add(_lblBonus);
				}
				if(GameObject.Find("lblPareja") != null && GameObject.Find("lblPareja").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPareja = GameObject.Find("lblPareja").GetComponent<TextMesh>();
					listaId.Add(_lblPareja);
				}
				if(GameObject.Find("lblDoblePareja") != null && GameObject.Find("lblDoblePareja").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblDoblePareja = GameObject.Find("lblDoblePareja").GetComponent<TextMesh>();
					listaId.Add(_lblDoblePareja);
				}
				if(GameObject.Find("lblTrio") != null && GameObject.Find("lblTrio").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblTrio = GameObject.Find("lblTrio").GetComponent<TextMesh>();
					listaId.Add(_lblTrio);
				}
			}
			// Poker is row 11 in Yatzy and MaxiYatzy and row 7 in Generala, because the four rows
			// above are skipped there.
			if(GameObject.Find("lblPoker") != null && GameObject.Find("lblPoker").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblPoker = GameObject.Find("lblPoker").GetComponent<TextMesh>();
				listaId.Add(_lblPoker);
			}
			// Generala uses a single straight row named Escalera where the other types use a small
			// and a large one. This branch therefore changes both the names searched and the row
			// count.
			if(AppScript.partida.TipoJuego != TipoJuego.Generala)
			{
				if(GameObject.Find("lblEscaleraPeq") != null && GameObject.Find("lblEscaleraPeq").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblEscaleraPeq = GameObject.Find("lblEscaleraPeq").GetComponent<TextMesh>();
					listaId.Add(_lblEscaleraPeq);
				}
				if(GameObject.Find("lblEscaleraGrande") != null && GameObject.Find("lblEscaleraGrande").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblEscaleraGrande = GameObject.Find("lblEscaleraGrande").GetComponent<TextMesh>();
					listaId.Add(_lblEscaleraGrande);
				}
			}
			else if(GameObject.Find("lblEscalera") != null && GameObject.Find("lblEscalera").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblEscalera = GameObject.Find("lblEscalera").GetComponent<TextMesh>();
				listaId.Add(_lblEscalera);
			}
			if(GameObject.Find("lblFull") != null && GameObject.Find("lblFull").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblFull = GameObject.Find("lblFull").GetComponent<TextMesh>();
				listaId.Add(_lblFull);
			}
			// The type test comes first, so Generala never searches for a Chance label at all.
			if(AppScript.partida.TipoJuego != TipoJuego.Generala && GameObject.Find("lblChance") != null && GameObject.Find("lblChance").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblChance = GameObject.Find("lblChance").GetComponent<TextMesh>();
				listaId.Add(_lblChance);
			}
			// This is row 16 in Yatzy and MaxiYatzy and row 10 in Generala.
			if(GameObject.Find("lblYatzy") != null && GameObject.Find("lblYatzy").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblYatzy = GameObject.Find("lblYatzy").GetComponent<TextMesh>();
				listaId.Add(_lblYatzy);
			}
			// Five extra rows, added only for MaxiYatzy, fill rows 17 to 21 just before Total.
			if(AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if(GameObject.Find("lblTriplePareja") != null && GameObject.Find("lblTriplePareja").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblTriplePareja = GameObject.Find("lblTriplePareja").GetComponent<TextMesh>();
					listaId.Add(_lblTriplePareja);
				}
				if(GameObject.Find("lblEscaleraCompleta") != null && GameObject.Find("lblEscaleraCompleta").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblEscaleraCompleta = GameObject.Find("lblEscaleraCompleta").GetComponent<TextMesh>();
					listaId.Add(_lblEscaleraCompleta);
				}
				if(GameObject.Find("lblCastle") != null && GameObject.Find("lblCastle").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblCastle = GameObject.Find("lblCastle").GetComponent<TextMesh>();
					listaId.Add(_lblCastle);
				}
				if(GameObject.Find("lblTower") != null && GameObject.Find("lblTower").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblTower = GameObject.Find("lblTower").GetComponent<TextMesh>();
					listaId.Add(_lblTower);
				}
				if(GameObject.Find("lblMaxiYatzy") != null && GameObject.Find("lblMaxiYatzy").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxiYatzy = GameObject.Find("lblMaxiYatzy").GetComponent<TextMesh>();
					listaId.Add(_lblMaxiYatzy);
				}
			}
			// Total is always the last row: 17 for Yatzy, 11 for Generala and 22 for MaxiYatzy.
			if(GameObject.Find("lblTotal") != null && GameObject.Find("lblTotal").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblTotal = GameObject.Find("lblTotal").GetComponent<TextMesh>();
				listaId.Add(_lblTotal);
			}
	
			//Insertamos a la lista final
			lista.Add(listaId);
			
			
			//Max
			List<TextMesh> listaMax = new List<TextMesh>();
			// As with the category header, this title is localized but kept out of listaMax, so
			// the rows of the max column start at the same index as those of listaId.
			if(GameObject.Find("lblMaxCategoria") != null && GameObject.Find("lblMaxCategoria").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxCategoria = GameObject.Find("lblMaxCategoria").GetComponent<TextMesh>();
				_lblMaxCategoria.text = Localization.Localize("Max");
			}
			// The max column repeats the category column's sequence and game-type conditions row
			// for row, so both lists come out the same length. A change to one sequence has to be
			// repeated in the other and in the player loop.
			if(GameObject.Find("lblMaxUnos") != null && GameObject.Find("lblMaxUnos").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxUnos = GameObject.Find("lblMaxUnos").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxUnos);
			}
			if(GameObject.Find("lblMaxDoses") != null && GameObject.Find("lblMaxDoses").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxDoses = GameObject.Find("lblMaxDoses").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxDoses);
			}
			if(GameObject.Find("lblMaxTreses") != null && GameObject.Find("lblMaxTreses").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxTreses = GameObject.Find("lblMaxTreses").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxTreses);
			}
			if(GameObject.Find("lblMaxCuatros") != null && GameObject.Find("lblMaxCuatros").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxCuatros = GameObject.Find("lblMaxCuatros").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxCuatros);
			}
			if(GameObject.Find("lblMaxCincos") != null && GameObject.Find("lblMaxCincos").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxCincos = GameObject.Find("lblMaxCincos").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxCincos);
			}
			if(GameObject.Find("lblMaxSeises") != null && GameObject.Find("lblMaxSeises").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxSeises = GameObject.Find("lblMaxSeises").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxSeises);
			}
			if(GameObject.Find("lblMaxSuma") != null && GameObject.Find("lblMaxSuma").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxSuma = GameObject.Find("lblMaxSuma").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxSuma);
			}
			if(AppScript.partida.TipoJuego != TipoJuego.Generala)
			{
				if(GameObject.Find("lblMaxBonus") != null && GameObject.Find("lblMaxBonus").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxBonus = GameObject.Find("lblMaxBonus").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxBonus);
				}
				if(GameObject.Find("lblMaxPareja") != null && GameObject.Find("lblMaxPareja").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxPareja = GameObject.Find("lblMaxPareja").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxPareja);
				}
				if(GameObject.Find("lblMaxDoblePareja") != null && GameObject.Find("lblMaxDoblePareja").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxDoblePareja = GameObject.Find("lblMaxDoblePareja").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxDoblePareja);
				}
				if(GameObject.Find("lblMaxTrio") != null && GameObject.Find("lblMaxTrio").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxTrio = GameObject.Find("lblMaxTrio").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxTrio);
				}
			}
			if(GameObject.Find("lblMaxPoker") != null && GameObject.Find("lblMaxPoker").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxPoker = GameObject.Find("lblMaxPoker").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxPoker);
			}
			if(AppScript.partida.TipoJuego != TipoJuego.Generala)
			{
				if(GameObject.Find("lblMaxEscaleraPeq") != null && GameObject.Find("lblMaxEscaleraPeq").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxEscaleraPeq = GameObject.Find("lblMaxEscaleraPeq").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxEscaleraPeq);
				}
				if(GameObject.Find("lblMaxEscaleraGrande") != null && GameObject.Find("lblMaxEscaleraGrande").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxEscaleraGrande = GameObject.Find("lblMaxEscaleraGrande").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxEscaleraGrande);
				}
			}
			else if(GameObject.Find("lblMaxEscalera") != null && GameObject.Find("lblMaxEscalera").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxEscalera = GameObject.Find("lblMaxEscalera").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxEscalera);
			}
			if(GameObject.Find("lblMaxFull") != null && GameObject.Find("lblMaxFull").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxFull = GameObject.Find("lblMaxFull").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxFull);
			}
			if(AppScript.partida.TipoJuego != TipoJuego.Generala && GameObject.Find("lblMaxChance") != null && GameObject.Find("lblMaxChance").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxChance = GameObject.Find("lblMaxChance").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxChance);
			}
			if(GameObject.Find("lblMaxYatzy") != null && GameObject.Find("lblMaxYatzy").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxYatzy = GameObject.Find("lblMaxYatzy").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxYatzy);
			}
			if(AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
			{
				if(GameObject.Find("lblMaxTriplePareja") != null && GameObject.Find("lblMaxTriplePareja").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxTriplePareja = GameObject.Find("lblMaxTriplePareja").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxTriplePareja);
				}
				if(GameObject.Find("lblMaxEscaleraCompleta") != null && GameObject.Find("lblMaxEscaleraCompleta").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxEscaleraCompleta = GameObject.Find("lblMaxEscaleraCompleta").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxEscaleraCompleta);
				}
				if(GameObject.Find("lblMaxCastle") != null && GameObject.Find("lblMaxCastle").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxCastle = GameObject.Find("lblMaxCastle").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxCastle);
				}
				if(GameObject.Find("lblMaxTower") != null && GameObject.Find("lblMaxTower").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxTower = GameObject.Find("lblMaxTower").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxTower);
				}
				if(GameObject.Find("lblMaxMaxiYatzy") != null && GameObject.Find("lblMaxMaxiYatzy").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblMaxMaxiYatzy = GameObject.Find("lblMaxMaxiYatzy").GetComponent<TextMesh>();
					listaMax.Add(_lblMaxMaxiYatzy);
				}
			}
			if(GameObject.Find("lblMaxTotal") != null && GameObject.Find("lblMaxTotal").GetComponent<TextMesh>() != null)
			{
				TextMesh _lblMaxTotal = GameObject.Find("lblMaxTotal").GetComponent<TextMesh>();
				listaMax.Add(_lblMaxTotal);
			}
			// This list becomes index 1 of lista, and the player columns follow from index 2.
			lista.Add(listaMax);
			
			
			// count runs from 1 to Players.Count because the scene names number players from 1
			// while Players is indexed from 0. A player with no numbered labels in the scene still
			// gets a column, but it is empty.
			for(int count = 1;count<= AppScript.partida.Players.Count; count++)
			{
				List<TextMesh> listaPlayer = new List<TextMesh>();
			
				//Lista de jugadores
				if(GameObject.Find("lblP"+count+"Nombre") != null && GameObject.Find("lblP"+count+"Nombre").GetComponent<TextMesh>() != null)
				{
					// The name label goes into listaPlayers rather than into the column, so player
					// columns start at the ones row like the other two columns.
					TextMesh _lblPNombre = GameObject.Find("lblP"+count+"Nombre").GetComponent<TextMesh>();
					_lblPNombre.text = AppScript.partida.Players[count-1].Nombre;//Distribuimos los nombres de jugadores en la hoja
					listaPlayers.Add(_lblPNombre);
				}
				
			
				// Same row sequence and game-type conditions as the two columns above, with the
				// player number inserted into each name.
				if(GameObject.Find("lblP"+count+"Unos") != null && GameObject.Find("lblP"+count+"Unos").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPUnos = GameObject.Find("lblP"+count+"Unos").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPUnos);
				}
				if(GameObject.Find("lblP"+count+"Doses") != null && GameObject.Find("lblP"+count+"Doses").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPDoses = GameObject.Find("lblP"+count+"Doses").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPDoses);
				}
				if(GameObject.Find("lblP"+count+"Treses") != null && GameObject.Find("lblP"+count+"Treses").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPTreses = GameObject.Find("lblP"+count+"Treses").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPTreses);
				}
				if(GameObject.Find("lblP"+count+"Cuatros") != null && GameObject.Find("lblP"+count+"Cuatros").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPCuatros = GameObject.Find("lblP"+count+"Cuatros").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPCuatros);
				}
				if(GameObject.Find("lblP"+count+"Cincos") != null && GameObject.Find("lblP"+count+"Cincos").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPCincos = GameObject.Find("lblP"+count+"Cincos").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPCincos);
				}
				if(GameObject.Find("lblP"+count+"Seises") != null && GameObject.Find("lblP"+count+"Seises").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPSeises = GameObject.Find("lblP"+count+"Seises").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPSeises);
				}
				if(GameObject.Find("lblP"+count+"Suma") != null && GameObject.Find("lblP"+count+"Suma").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPSuma = GameObject.Find("lblP"+count+"Suma").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPSuma);
				}
				if(AppScript.partida.TipoJuego != TipoJuego.Generala)
				{
					if(GameObject.Find("lblP"+count+"Bonus") != null && GameObject.Find("lblP"+count+"Bonus").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPBonus = GameObject.Find("lblP"+count+"Bonus").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPBonus);
					}
					if(GameObject.Find("lblP"+count+"Pareja") != null && GameObject.Find("lblP"+count+"Pareja").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPPareja = GameObject.Find("lblP"+count+"Pareja").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPPareja);
					}
					if(GameObject.Find("lblP"+count+"DoblePareja") != null && GameObject.Find("lblP"+count+"DoblePareja").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPDoblePareja = GameObject.Find("lblP"+count+"DoblePareja").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPDoblePareja);
					}
					if(GameObject.Find("lblP"+count+"Trio") != null && GameObject.Find("lblP"+count+"Trio").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPTrio = GameObject.Find("lblP"+count+"Trio").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPTrio);
					}
				}
				if(GameObject.Find("lblP"+count+"Poker") != null && GameObject.Find("lblP"+count+"Poker").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPPoker = GameObject.Find("lblP"+count+"Poker").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPPoker);
				}
				if(AppScript.partida.TipoJuego != TipoJuego.Generala)
				{
					if(GameObject.Find("lblP"+count+"EscaleraPeq") != null && GameObject.Find("lblP"+count+"EscaleraPeq").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPEscaleraPeq = GameObject.Find("lblP"+count+"EscaleraPeq").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPEscaleraPeq);
					}
					if(GameObject.Find("lblP"+count+"EscaleraGrande") != null && GameObject.Find("lblP"+count+"EscaleraGrande").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPEscaleraGrande = GameObject.Find("lblP"+count+"EscaleraGrande").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPEscaleraGrande);
					}
				}
				else if(GameObject.Find("lblP"+count+"Escalera") != null && GameObject.Find("lblP"+count+"Escalera").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPEscalera = GameObject.Find("lblP"+count+"Escalera").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPEscalera);
				}
				if(GameObject.Find("lblP"+count+"Full") != null && GameObject.Find("lblP"+count+"Full").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPFull = GameObject.Find("lblP"+count+"Full").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPFull);
				}
				if(AppScript.partida.TipoJuego != TipoJuego.Generala && GameObject.Find("lblP"+count+"Chance") != null && GameObject.Find("lblP"+count+"Chance").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPChance = GameObject.Find("lblP"+count+"Chance").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPChance);
				}
				if(GameObject.Find("lblP"+count+"Yatzy") != null && GameObject.Find("lblP"+count+"Yatzy").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPYatzy = GameObject.Find("lblP"+count+"Yatzy").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPYatzy);
				}
				if(AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
				{
					if(GameObject.Find("lblP"+count+"TriplePareja") != null && GameObject.Find("lblP"+count+"TriplePareja").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPTriplePareja = GameObject.Find("lblP"+count+"TriplePareja").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPTriplePareja);
					}
					if(GameObject.Find("lblP"+count+"EscaleraCompleta") != null && GameObject.Find("lblP"+count+"EscaleraCompleta").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPEscaleraCompleta = GameObject.Find("lblP"+count+"EscaleraCompleta").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPEscaleraCompleta);
					}
					if(GameObject.Find("lblP"+count+"Castle") != null && GameObject.Find("lblP"+count+"Castle").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPCastle = GameObject.Find("lblP"+count+"Castle").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPCastle);
					}
					if(GameObject.Find("lblP"+count+"Tower") != null && GameObject.Find("lblP"+count+"Tower").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPTower = GameObject.Find("lblP"+count+"Tower").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPTower);
					}
					if(GameObject.Find("lblP"+count+"MaxiYatzy") != null && GameObject.Find("lblP"+count+"MaxiYatzy").GetComponent<TextMesh>() != null)
					{
						TextMesh _lblPMaxiYatzy = GameObject.Find("lblP"+count+"MaxiYatzy").GetComponent<TextMesh>();
						listaPlayer.Add(_lblPMaxiYatzy);
					}
				}
				if(GameObject.Find("lblP"+count+"Total") != null && GameObject.Find("lblP"+count+"Total").GetComponent<TextMesh>() != null)
				{
					TextMesh _lblPTotal = GameObject.Find("lblP"+count+"Total").GetComponent<TextMesh>();
					listaPlayer.Add(_lblPTotal);
				}
				// The column is added even when empty, so lista index count+1 always belongs to
				// Players[count-1].
				lista.Add(listaPlayer);
			}
			
			//Marcaj de donde va un score o categoria
			GameObject _P1Marca = GameObject.Find("P1Marca");
			// The markers are looked up without a null check and stored in P1 to P5 order.
			GameObject _P2Marca = GameObject.Find("P2Marca");
			GameObject _P3Marca = GameObject.Find("P3Marca");
			GameObject _P4Marca = GameObject.Find("P4Marca");
			GameObject _P5Marca = GameObject.Find("P5Marca");
			
			listaMarca.Add(_P1Marca);
			listaMarca.Add(_P2Marca);
			listaMarca.Add(_P3Marca);
			listaMarca.Add(_P4Marca);
			listaMarca.Add(_P5Marca);
			
			//Marca de donde se coloca al jugador en el scorecad
			MeshAtlas _P1Circulo = _P1Marca.GetComponent<MeshAtlas>();
			// GetComponent on a null marker throws a NullReferenceException here. That skips the
			// remaining setup, including the Actualizar call, and control goes to the catch.
			MeshAtlas _P2Circulo = _P2Marca.GetComponent<MeshAtlas>();
			MeshAtlas _P3Circulo = _P3Marca.GetComponent<MeshAtlas>();
			MeshAtlas _P4Circulo = _P4Marca.GetComponent<MeshAtlas>();
			MeshAtlas _P5Circulo = _P5Marca.GetComponent<MeshAtlas>();
			
			// listaCirculo keeps the same P1 to P5 order, so index n in both lists refers to the
			// same marker.
			listaCirculo.Add(_P1Circulo);
			listaCirculo.Add(_P2Circulo);
			listaCirculo.Add(_P3Circulo);
			listaCirculo.Add(_P4Circulo);
			listaCirculo.Add(_P5Circulo);
			
			
			// Because texts are filled here, the labels already show the current game state before
			// Inicializar or ReiniciarLabels moves them.
			Actualizar();//Actualizamos las puntuciones
		}
		catch(System.Exception e)
		{
			// Only the message is kept; the exception type and stack are dropped, and the
			// constructor returns normally.
			AppScript.Excepcion = e.Message;
		}
	}
	
	/// <summary>
	/// Moves every label of every column, including the category and max columns, to
	/// (-100,-100,-100), then does the same for the markers. Texts are left unchanged, and
	/// Inicializar brings the labels back onto the grid.
	/// </summary>
	public void ReiniciarLabels()
	{
		// The loop variable named listaPlayers hides the field of the same name, so this walks
		// each column of lista. The name labels held by the field are not moved.
		foreach(List<TextMesh> listaPlayers in lista)
		{
			foreach(TextMesh _lbl in listaPlayers)
			{
				_lbl.gameObject.transform.position = new Vector3(-100f,-100f,-100f);
			}
		}
		
		ReiniciarMarcas();
	}
	
	/// <summary>
	/// This only moves the markers and leaves them active. Actualizar brings one back only for a
	/// player whose UltimaCategoria is above -1.
	/// </summary>
	public void ReiniciarMarcas()
	{
		foreach(GameObject _marca in listaMarca)
		{
			_marca.transform.position = new Vector3(-100f,-100f,-100f);
		}
	}
	
	/// <summary>
	/// Places each cell of the category, max and player columns on the grid. j is the last row
	/// index for the game type: 17 for Yatzy, 11 for Generala and 22 otherwise. Rows past j stay
	/// wherever they were.
	/// </summary>
	public void Inicializar()
	{
		// A row is placed when its index k is at most j. For example, Generala's 12 rows use k
		// from 0 to 11, and all of them are placed.
		int j = 0;
		if(AppScript.partida.TipoJuego == TipoJuego.Yatzy)
		{
			j=17;
		}
		else if(AppScript.partida.TipoJuego == TipoJuego.Generala)
		{
			j=11;
		}
		else
		{
			j=22;
		}
		
		// Covers columns 0 and 1 plus one per PlayersJuego entry. lista must hold at least that
		// many columns, or lista[i] throws.
		for(int i=0;i<AppScript.partida.PlayersJuego.Count+2;i++)
		{
			int k=0;
			foreach(TextMesh _lbl in lista[i])
			{
				if(j >= k)
					_lbl.gameObject.transform.position = inicio+(xOffSet*i)+(yOffSet*k);
				
				k++;
			}
		}
	}
	
	public void Actualizar()
	{
		// The highlight is recoloured and moved only when Turno is 0 or more; otherwise it keeps
		// its previous sprite and position.
		MeshAtlas _meshPTurno = pTurno.GetComponent<MeshAtlas>();
		if(AppScript.partida.Turno >= 0)
		{
			// The sprite name is built from the colour name of the current player, so the atlas
			// needs a matching Brillante…Largo sprite for every colour value.
			_meshPTurno.spriteName = "Brillante"+AppScript.partida.JugadorActual.Color.ToString()+"Largo";
			// Example: Turno 2 gives x = 23.67389 + 2·0.832 = 25.33789, with y and z taken from
			// inicioTurno.
			pTurno.transform.position = inicioTurno+(xOffSet*(AppScript.partida.Turno));
		}
		
		// Every name is blanked first, and the player loop below rewrites only those of players in
		// PlayersJuego, so any other name stays empty.
		for(int i=0;i<AppScript.partida.Players.Count;i++)
		{
			listaPlayers[i].text = string.Empty;
		}
		
		// Uses the same column count as Inicializar. Each column from index 2 on is filled from
		// PlayersJuego[i-2].
		for(int i=0;i<AppScript.partida.PlayersJuego.Count+2;i++)
		{
			
			if(i==0)
			{
				// The category texts are rewritten on every call, so they follow the current
				// localization.
				lista[i][0].text = Localization.Localize("Unos");
				lista[i][1].text = Localization.Localize("Doses");
				lista[i][2].text = Localization.Localize("Treses");
				lista[i][3].text = Localization.Localize("Cuatros");
				lista[i][4].text = Localization.Localize("Cincos");
				lista[i][5].text = Localization.Localize("Seises");
				lista[i][6].text = Localization.Localize("Suma");
				// The branches mirror the constructor's layout. The final else writes 23 rows,
				// which matches only a list built with the MaxiYatzy rows.
				if(AppScript.partida.TipoJuego == TipoJuego.Yatzy)
				{
					lista[i][7].text = Localization.Localize("Bonus");
					lista[i][8].text = Localization.Localize("Pareja");
					lista[i][9].text = Localization.Localize("DoblePareja");
					lista[i][10].text = Localization.Localize("Trio");
					lista[i][11].text = Localization.Localize("Poker");
					lista[i][12].text = Localization.Localize("EscaleraPeq");
					lista[i][13].text = Localization.Localize("EscaleraGrande");
					lista[i][14].text = Localization.Localize("Full");
					lista[i][15].text = Localization.Localize("Chance");
					lista[i][16].text = Localization.Localize("Yatzy");
					lista[i][17].text = Localization.Localize("Total");
				}else if(AppScript.partida.TipoJuego == TipoJuego.Generala)
					{
						lista[i][7].text = Localization.Localize("Poker");
						lista[i][8].text = Localization.Localize("Escalera");
						lista[i][9].text = Localization.Localize("Full");
						lista[i][10].text = Localization.Localize("Yatzy");
						lista[i][11].text = Localization.Localize("Total");
				}
				else
				{
					lista[i][7].text = Localization.Localize("Bonus");
					lista[i][8].text = Localization.Localize("Pareja");
					lista[i][9].text = Localization.Localize("DoblePareja");
					lista[i][10].text = Localization.Localize("Trio");
					lista[i][11].text = Localization.Localize("Poker");
					lista[i][12].text = Localization.Localize("EscaleraPeq");
					lista[i][13].text = Localization.Localize("EscaleraGrande");
					lista[i][14].text = Localization.Localize("Full");
					lista[i][15].text = Localization.Localize("Chance");
					lista[i][16].text = Localization.Localize("Yatzy");
					lista[i][17].text = Localization.Localize("TriplePareja");
					lista[i][18].text = Localization.Localize("EscaleraCompleta");
					lista[i][19].text = Localization.Localize("Castle");
					lista[i][20].text = Localization.Localize("Tower");
					lista[i][21].text = Localization.Localize("MaxiYatzy");
					lista[i][22].text = Localization.Localize("Total");
				}
			}
			else if(i==1)
			{
				// Each upper row shows the face value times 6 for MaxiYatzy and times 5 otherwise:
				// 6+12+18+24+30+36 = 126, against 5+10+15+20+25+30 = 105.
				if(AppScript.partida.TipoJuego == TipoJuego.MaxiYatzy)
				{
					lista[i][0].text = "6";
					lista[i][1].text = "12";
					lista[i][2].text = "18";
					lista[i][3].text = "24";
					lista[i][4].text = "30";
					lista[i][5].text = "36";
					lista[i][6].text = "126";
				}
				else
				{
					lista[i][0].text = "5";
					lista[i][1].text = "10";
					lista[i][2].text = "15";
					lista[i][3].text = "20";
					lista[i][4].text = "25";
					lista[i][5].text = "30";
					lista[i][6].text = "105";
				}
				
				// The Yatzy total adds the upper sum and the rest: 105 + 50 + 12 + 22 + 18 + 24 +
				// 15 + 20 + 28 + 30 + 50 = 374.
				if(AppScript.partida.TipoJuego == TipoJuego.Yatzy)
				{
					lista[i][7].text = "50";
					lista[i][8].text = "12";
					lista[i][9].text = "22";
					lista[i][10].text = "18";
					lista[i][11].text = "24";
					lista[i][12].text = "15";
					lista[i][13].text = "20";
					lista[i][14].text = "28";
					lista[i][15].text = "30";
					lista[i][16].text = "50";
					lista[i][17].text = "374";
				}
				else if(AppScript.partida.TipoJuego == TipoJuego.Generala)
				{
					// The Generala total adds the upper sum and these rows: 105 + 45 + 25 + 35 +
					// 50 = 260.
					lista[i][7].text = "45";
					lista[i][8].text = "25";
					lista[i][9].text = "35";
					lista[i][10].text = "50";
					lista[i][11].text = "260";
				}
				else
				{
					// These are fixed display strings, and nothing here derives them from the rows
					// above.
					lista[i][7].text = "100";
					lista[i][8].text = "12";
					lista[i][9].text = "22";
					lista[i][10].text = "18";
					lista[i][11].text = "24";
					lista[i][12].text = "15";
					lista[i][13].text = "20";
					lista[i][14].text = "28";
					lista[i][15].text = "30";
					lista[i][16].text = "50";
					lista[i][17].text = "30";
					lista[i][18].text = "21";
					lista[i][19].text = "33";
					lista[i][20].text = "34";
					lista[i][21].text = "100";
					lista[i][22].text = "790";
				}
			}
			else
			{
				// Column i is filled from PlayersJuego[i-2], while the constructor took that
				// column's labels from the scene numbering of Players[i-2]. The two lists must
				// share their order for scores to appear under the right labels.
				Player _player = AppScript.partida.PlayersJuego[i-2];
				
				// This restores the name that the blanking loop above cleared, for players who are
				// in PlayersJuego.
				listaPlayers[i-2].text = _player.Nombre;
				
				// The score texts arrive already formatted from StatPartida.Res; this method only
				// copies them into the labels.
				lista[i][0].text = _player.StatPartida.Res.UnosStr;
				lista[i][1].text = _player.StatPartida.Res.DosesStr;
				lista[i][2].text = _player.StatPartida.Res.TresesStr;
				lista[i][3].text = _player.StatPartida.Res.CuatrosStr;
				lista[i][4].text = _player.StatPartida.Res.CincosStr;
				lista[i][5].text = _player.StatPartida.Res.SeisesStr;
				lista[i][6].text = _player.StatPartida.Res.SumaStr;
				
				if(AppScript.partida.TipoJuego == TipoJuego.Yatzy)
				{
					lista[i][7].text = _player.StatPartida.Res.BonusStr;
					lista[i][8].text = _player.StatPartida.Res.ParejaStr;
					lista[i][9].text = _player.StatPartida.Res.DobleParejaStr;
					lista[i][10].text = _player.StatPartida.Res.TrioStr;
					lista[i][11].text = _player.StatPartida.Res.PokerStr;
					lista[i][12].text = _player.StatPartida.Res.EscaleraPeqStr;
					lista[i][13].text = _player.StatPartida.Res.EscaleraGrandeStr;
					lista[i][14].text = _player.StatPartida.Res.FullStr;
					lista[i][15].text = _player.StatPartida.Res.ChanceStr;
					lista[i][16].text = _player.StatPartida.Res.YatzyStr;
					lista[i][17].text = _player.StatPartida.Res.TotalStr;
				}
				else if(AppScript.partida.TipoJuego == TipoJuego.Generala)
				{
					// In Generala, Poker moves up to row 7 and the single straight row sits at row
					// 8, matching the rows built without Bonus, the pairs, the trio and Chance.
					lista[i][7].text = _player.StatPartida.Res.PokerStr;
					lista[i][8].text = _player.StatPartida.Res.EscaleraStr;
					lista[i][9].text = _player.StatPartida.Res.FullStr;
					lista[i][10].text = _player.StatPartida.Res.YatzyStr;
					lista[i][11].text = _player.StatPartida.Res.TotalStr;
				}
				else
				{
					lista[i][7].text = _player.StatPartida.Res.BonusStr;
					lista[i][8].text = _player.StatPartida.Res.ParejaStr;
					lista[i][9].text = _player.StatPartida.Res.DobleParejaStr;
					lista[i][10].text = _player.StatPartida.Res.TrioStr;
					lista[i][11].text = _player.StatPartida.Res.PokerStr;
					lista[i][12].text = _player.StatPartida.Res.EscaleraPeqStr;
					lista[i][13].text = _player.StatPartida.Res.EscaleraGrandeStr;
					lista[i][14].text = _player.StatPartida.Res.FullStr;
					lista[i][15].text = _player.StatPartida.Res.ChanceStr;
					lista[i][16].text = _player.StatPartida.Res.YatzyStr;
					lista[i][17].text = _player.StatPartida.Res.TripleParejaStr;
					lista[i][18].text = _player.StatPartida.Res.EscaleraCompletaStr;
					lista[i][19].text = _player.StatPartida.Res.CastleStr;
					lista[i][20].text = _player.StatPartida.Res.TowerStr;
					lista[i][21].text = _player.StatPartida.Res.MaxiYatzyStr;
					lista[i][22].text = _player.StatPartida.Res.TotalStr;
				}
				
				//Verificamos si es el utlimo score colocado para colocar en su sitio el circulo
				if(_player.StatPartida.Res.UltimaCategoria > -1)
				{
					// The marker is reactivated on every placement. listaMarca and listaCirculo
					// hold five entries, so i-2 must stay below 5.
					NGUITools.SetActive(listaMarca[i-2], true);
					
					// The circle colour follows the player's colour name, the same way the turn
					// highlight does.
					listaCirculo[i-2].spriteName = "Circulo"+_player.Color.ToString();
					// Utilidades.CategoriaTexto turns the category into a row index for this
					// column. The marker copies that label's current world position plus 0.2 on x,
					// so it lands on the grid only after Inicializar has placed the label.
					listaMarca[i-2].transform.position = lista[i][Utilidades.CategoriaTexto(_player.StatPartida.Res.UltimaCategoria)].transform.position + new Vector3(0.2f,0f,0f);
				}
			}
		}
		
		
	}
}
