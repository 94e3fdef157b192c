/*
 * Saves and restores the dice game's state between sessions. Lifetime statistics and the game in
 * progress go to two XML files under Application.persistentDataPath, and options go to
 * PlayerPrefs. Each Guardar method builds XML text by hand in a StringBuilder from the static
 * AppScript state and writes it in one call. The matching Leer method parses that text with
 * XDocument and copies the values back into the same objects, so the tag names in each pair must
 * stay identical. Readers fill the Player objects already in AppScript.partida.Players by
 * position, so that list must exist before a load. No method throws: every exception is caught,
 * only its message is stored in AppScript.Excepcion, and a failed load can leave its data half
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.IO;
using UnityEngine;

/// <summary>
/// Holds no state of its own. Every method reads or writes static fields on AppScript, so running a
/// reader overwrites whatever the game currently holds in those fields.
/// </summary>
public static class Ficheros
{
    #region "Estadisticas"
    /// <summary>
    /// Loads lifetime counters into each player's StatTotal. The i-th Player element is copied into
    /// Players[i] whatever its id says, so the file and the list must keep players in the same
    /// order. A file with more Player elements than the list fails on indexing, and the players
    /// before that point are already updated. A missing file, a missing tag (Element returns null,
    /// so .Value throws) or a non-numeric value also ends the load early, and only the message is
    /// recorded.
    /// </summary>
    public static void LeerEstadisticas()
	{
        try
        {
            string ruta = Application.persistentDataPath + "/Estadisticas.xml";
            XDocument Doc = new XDocument();
            byte[] bytes = File.ReadAllBytes(ruta);
            // The whole file is read into memory first, so no file handle stays open while the XML
            // is parsed. The StreamReader decodes the bytes to text before XmlReader sees them.
            Stream stream = new MemoryStream(bytes);
            StreamReader rdr = new StreamReader(stream);
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(rdr);
            Doc = XDocument.Load(reader);
            // Only the root and its Players child are looked up here. Each later value is found by
            // tag name, so the order of tags in the file does not matter.
            XElement mydoc = Doc.Element("Estadisticas");
            XElement players = mydoc.Element("Players");
            IEnumerable<XElement> elementosPlayer = players.Descendants("Player");
            int i = 0;
            foreach (XElement elementoPlayer in elementosPlayer)
            {
                Player player = AppScript.partida.Players[i];
                // The saver puts each value on its own line between its tags, so Value includes
                // the surrounding newlines. Trim removes them: "\n12\n" becomes "12" and parses to
                // 12.
                player.Id = Int32.Parse(elementoPlayer.Element("id").Value.Trim());
                // Enums are stored as their integer values and cast back without a range check, so
                // any integer in the file is accepted.
                player.Color = (ColorJuego)Int32.Parse(elementoPlayer.Element("color").Value.Trim());
                player.StatTotal.PartidasGanadas = Int32.Parse(elementoPlayer.Element("partidasGanadas").Value.Trim());
                player.StatTotal.PartidasPerdidas = Int32.Parse(elementoPlayer.Element("partidasPerdidas").Value.Trim());
                player.StatTotal.PartidasYatzy = Int32.Parse(elementoPlayer.Element("partidasYatzy").Value.Trim());
                player.StatTotal.PartidasGenerala = Int32.Parse(elementoPlayer.Element("partidasGenerala").Value.Trim());
                player.StatTotal.PartidasMaxiYatzy = Int32.Parse(elementoPlayer.Element("partidasMaxiYatzy").Value.Trim());
                // Descendants finds stats elements at any depth below this Player. If there are
                // several, the last one's values win. If there are none, the Res counters keep
                // their previous values.
                IEnumerable<XElement> elementosStats = elementoPlayer.Descendants("stats");
                foreach (XElement elementoStats in elementosStats)
                {
                    player.StatTotal.Res.Unos = Int32.Parse(elementoStats.Element("unos").Value.Trim());
                    player.StatTotal.Res.Doses = Int32.Parse(elementoStats.Element("doses").Value.Trim());
                    player.StatTotal.Res.Treses = Int32.Parse(elementoStats.Element("treses").Value.Trim());
                    player.StatTotal.Res.Cuatros = Int32.Parse(elementoStats.Element("cuatros").Value.Trim());
                    player.StatTotal.Res.Cincos = Int32.Parse(elementoStats.Element("cincos").Value.Trim());
                    player.StatTotal.Res.Seises = Int32.Parse(elementoStats.Element("seises").Value.Trim());
                    player.StatTotal.Res.Pareja = Int32.Parse(elementoStats.Element("pareja").Value.Trim());
                    player.StatTotal.Res.DoblePareja = Int32.Parse(elementoStats.Element("doblePareja").Value.Trim());
                    player.StatTotal.Res.Trio = Int32.Parse(elementoStats.Element("trio").Value.Trim());
                    player.StatTotal.Res.Poker = Int32.Parse(elementoStats.Element("poker").Value.Trim());
                    player.StatTotal.Res.Full = Int32.Parse(elementoStats.Element("full").Value.Trim());
                    player.StatTotal.Res.EscaleraPeq = Int32.Parse(elementoStats.Element("escaleraPeq").Value.Trim());
                    player.StatTotal.Res.EscaleraGrande = Int32.Parse(elementoStats.Element("escaleraGrande").Value.Trim());
                    player.StatTotal.Res.Escalera = Int32.Parse(elementoStats.Element("escalera").Value.Trim());
                    player.StatTotal.Res.Yatzy = Int32.Parse(elementoStats.Element("yatzy").Value.Trim());
                    player.StatTotal.Res.Chance = Int32.Parse(elementoStats.Element("chance").Value.Trim());
                    player.StatTotal.Res.TriplePareja = Int32.Parse(elementoStats.Element("triplePareja").Value.Trim());
                    player.StatTotal.Res.EscaleraCompleta = Int32.Parse(elementoStats.Element("escaleraCompleta").Value.Trim());
                    player.StatTotal.Res.Castle = Int32.Parse(elementoStats.Element("castle").Value.Trim());
                    player.StatTotal.Res.Tower = Int32.Parse(elementoStats.Element("tower").Value.Trim());
                    player.StatTotal.Res.MaxiYatzy = Int32.Parse(elementoStats.Element("maxiYatzy").Value.Trim());
                }
                // The index advances once per Player element, which ties each element's position
                // to a list slot.
                i += 1;
            }
        }
        catch (Exception ex)
        {
            // Nothing is rethrown, so a caller learns of the failure only through
            // AppScript.Excepcion, and only the message text is kept.
            AppScript.Excepcion = ex.Message;
        }
	}
	/// <summary>
	/// Writes every player's StatTotal counters as XML, one Player element per entry in Players, in
	/// list order, which is the order LeerEstadisticas depends on. Names, marks and rolls are not
	/// part of this file. The text is built completely before the single WriteAllBytes call, so an
	/// exception while building leaves the previous file unchanged. The write itself replaces the
	/// whole file.
	/// </summary>
	public static void GuardarEstadisticas()
	{
        StringBuilder sb = new StringBuilder();
        string ruta = Application.persistentDataPath + "/Estadisticas.xml";
        try
        {
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            sb.AppendLine("<Estadisticas>");
            sb.Append("<Players>");
            foreach (Player player in AppScript.partida.Players)
            {
                // Each value is written on a line of its own between its opening and closing tags.
                // The reader trims those newlines off again.
                sb.AppendLine("<Player>");
                sb.AppendLine("<id>");
                sb.AppendLine(player.Id.ToString());
                sb.AppendLine("</id>");
                sb.AppendLine("<color>");
                sb.AppendLine(((int)player.Color).ToString());
                sb.AppendLine("</color>");
                sb.AppendLine("<partidasGanadas>");
                sb.AppendLine(player.StatTotal.PartidasGanadas.ToString());
                sb.AppendLine("</partidasGanadas>");
                sb.AppendLine("<partidasPerdidas>");
                sb.AppendLine(player.StatTotal.PartidasPerdidas.ToString());
                sb.AppendLine("</partidasPerdidas>");
                sb.AppendLine("<partidasYatzy>");
                sb.AppendLine(player.StatTotal.PartidasYatzy.ToString());
                sb.AppendLine("</partidasYatzy>");
                sb.AppendLine("<partidasGenerala>");
                sb.AppendLine(player.StatTotal.PartidasGenerala.ToString());
                sb.AppendLine("</partidasGenerala>");
                sb.AppendLine("<partidasMaxiYatzy>");
                sb.AppendLine(player.StatTotal.PartidasMaxiYatzy.ToString());
                sb.AppendLine("</partidasMaxiYatzy>");
                // The stats block holds the 21 result counters under the names LeerEstadisticas
                // looks up. Inside the block full comes before poker and escalera before
                // escaleraPeq. That differs from the reader's order but does no harm, because each
                // value is found by name.
                sb.AppendLine("<stats>");
                sb.AppendLine("<unos>");
                sb.AppendLine(player.StatTotal.Res.Unos.ToString());
                sb.AppendLine("</unos>");
                sb.AppendLine("<doses>");
                sb.AppendLine(player.StatTotal.Res.Doses.ToString());
                sb.AppendLine("</doses>");
                sb.AppendLine("<treses>");
                sb.AppendLine(player.StatTotal.Res.Treses.ToString());
                sb.AppendLine("</treses>");
                sb.AppendLine("<cuatros>");
                sb.AppendLine(player.StatTotal.Res.Cuatros.ToString());
                sb.AppendLine("</cuatros>");
                sb.AppendLine("<cincos>");
                sb.AppendLine(player.StatTotal.Res.Cincos.ToString());
                sb.AppendLine("</cincos>");
                sb.AppendLine("<seises>");
                sb.AppendLine(player.StatTotal.Res.Seises.ToString());
                sb.AppendLine("</seises>");
                sb.AppendLine("<pareja>");
                sb.AppendLine(player.StatTotal.Res.Pareja.ToString());
                sb.AppendLine("</pareja>");
                sb.AppendLine("<doblePareja>");
                sb.AppendLine(player.StatTotal.Res.DoblePareja.ToString());
                sb.AppendLine("</doblePareja>");
                sb.AppendLine("<trio>");
                sb.AppendLine(player.StatTotal.Res.Trio.ToString());
                sb.AppendLine("</trio>");
                sb.AppendLine("<full>");
                sb.AppendLine(player.StatTotal.Res.Full.ToString());
                sb.AppendLine("</full>");
                sb.AppendLine("<poker>");
                sb.AppendLine(player.StatTotal.Res.Poker.ToString());
                sb.AppendLine("</poker>");
                sb.AppendLine("<escalera>");
                sb.AppendLine(player.StatTotal.Res.Escalera.ToString());
                sb.AppendLine("</escalera>");
                sb.AppendLine("<escaleraPeq>");
                sb.AppendLine(player.StatTotal.Res.EscaleraPeq.ToString());
                sb.AppendLine("</escaleraPeq>");
                sb.AppendLine("<escaleraGrande>");
                sb.AppendLine(player.StatTotal.Res.EscaleraGrande.ToString());
                sb.AppendLine("</escaleraGrande>");
                sb.AppendLine("<yatzy>");
                sb.AppendLine(player.StatTotal.Res.Yatzy.ToString());
                sb.AppendLine("</yatzy>");
                sb.AppendLine("<chance>");
                sb.AppendLine(player.StatTotal.Res.Chance.ToString());
                sb.AppendLine("</chance>");
                sb.AppendLine("<triplePareja>");
                sb.AppendLine(player.StatTotal.Res.TriplePareja.ToString());
                sb.AppendLine("</triplePareja>");
                sb.AppendLine("<escaleraCompleta>");
                sb.AppendLine(player.StatTotal.Res.EscaleraCompleta.ToString());
                sb.AppendLine("</escaleraCompleta>");
                sb.AppendLine("<castle>");
                sb.AppendLine(player.StatTotal.Res.Castle.ToString());
                sb.AppendLine("</castle>");
                sb.AppendLine("<tower>");
                sb.AppendLine(player.StatTotal.Res.Tower.ToString());
                sb.AppendLine("</tower>");
                sb.AppendLine("<maxiYatzy>");
                sb.AppendLine(player.StatTotal.Res.MaxiYatzy.ToString());
                sb.AppendLine("</maxiYatzy>");
                sb.AppendLine("</stats>");
                sb.AppendLine("</Player>");
            }
            sb.Append("</Players>");
            sb.AppendLine("</Estadisticas>");
            // The full document exists only in memory until this point, so a failure above never
            // touches the file on disk.
            string xml = sb.ToString();
            // Encoding.UTF8.GetBytes adds no byte-order mark. The text's own declaration names
            // utf-8, which matches these bytes.
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            File.WriteAllBytes(ruta, bytes);
        }
        catch (Exception ex)
        {
            AppScript.Excepcion = ex.Message;
        }
	}
	#endregion
	#region "Partida"
	/// <summary>
	/// Restores the saved game from Partida.xml into AppScript.partida and related AppScript
	/// fields. It reads in this order: turn, round and mode; game settings; console messages; each
	/// player with stats, marks and rolls; then the play order. Messages, rolls and play-order
	/// entries are appended through NuevoMensaje or Add, so anything already in those lists stays
	/// and the loaded items follow it. Any exception stops the load where it happened, and every
	/// earlier value is already set.
	/// </summary>
	public static void LeerPartida()
	{
        string ruta = Application.persistentDataPath + "/Partida.xml";
        XDocument Doc = new XDocument();
        try
        {
            byte[] bytes = File.ReadAllBytes(ruta);
            Stream stream = new MemoryStream(bytes);
            StreamReader rdr = new StreamReader(stream);
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(rdr);
            Doc = XDocument.Load(reader);
            XElement mydoc = Doc.Element("Partida");
            AppScript.partida.Turno = Int32.Parse(mydoc.Element("turno").Value.Trim());
            AppScript.partida.Ronda = Int32.Parse(mydoc.Element("ronda").Value.Trim());
            // The saved mode is read first and may be replaced by the remapping below. Only the
            // result of that remapping reaches AppScript.gameMode.
            AppScript.gameMode = (GameState)Int32.Parse(mydoc.Element("gameMode").Value.Trim());
			// Five mid-turn states are not resumed as saved. The game restarts that step at
			// TirarDados, so a save taken during Roll or SeleccionJugada loads as TirarDados.
			if (AppScript.gameMode == GameState.DecidirTurno || AppScript.gameMode == GameState.Movimiento ||
			    AppScript.gameMode == GameState.Roll    || AppScript.gameMode == GameState.CambioTurno ||
                AppScript.gameMode == GameState.SeleccionJugada)
            {
                AppScript.gameMode = GameState.TirarDados;
            }
            // The two Sorteo states fall back to Inicio instead. touchstate, read next, is
            // restored exactly as saved, with no matching remap.
            if (AppScript.gameMode == GameState.SorteoRoll || AppScript.gameMode == GameState.Sorteo)
            {
                AppScript.gameMode = GameState.Inicio;
            }

            AppScript.touchstate = (TouchState)Int32.Parse(mydoc.Element("touchstate").Value.Trim());
            TipoJuego tipoJuego = (TipoJuego)Int32.Parse(mydoc.Element("tipoJuego").Value.Trim());
            AppScript.partida.TipoJuego = tipoJuego;
            AppScript.partida.Dificultad = (Dificultad)Int32.Parse(mydoc.Element("dificultad").Value.Trim());
            AppScript.partida.TipoDado = (TipoDado)Int32.Parse(mydoc.Element("tipoDado").Value.Trim());
            // GuardarPartida stores Segundos rounded to a whole number, so 12.7 seconds saved
            // comes back as 13. Fractions of a second are not restored.
            AppScript.partida.Segundos = Single.Parse(mydoc.Element("segundos").Value.Trim());
            XElement mensajes = mydoc.Element("MensajesConsola");
            // Both containers are fetched before either is read. If one is missing, the load stops
            // with an exception when its Descendants call runs.
            XElement players = mydoc.Element("Players");
            IEnumerable<XElement> elementosMensaje = mensajes.Descendants("mensajeConsola");
            foreach (XElement elementoMensaje in elementosMensaje)
            {
                Mensaje msg = new Mensaje();
                // Texto was escaped with SecurityElement.Escape when saved, and XDocument turns
                // the entities back into characters, so "A&amp;B" in the file reads as "A&B". Trim
                // also removes any leading or trailing spaces the original text had.
                msg.Texto = elementoMensaje.Element("texto").Value.Trim();
                msg.Color = (ColorJuego)Int32.Parse(elementoMensaje.Element("color").Value.Trim());
                // Each message is passed through NuevoMensaje in document order rather than
                // written straight into MensajesConsola.
                AppScript.partida.NuevoMensaje(msg);
            }
            IEnumerable<XElement> elementosPlayer = players.Descendants("Player");
            int i = 0;
            foreach (XElement elementoPlayer in elementosPlayer)
            {
                // Players are matched by position, as in LeerEstadisticas, so the i-th Player
                // element overwrites Players[i] and its id is taken from the file.
                Player player = AppScript.partida.Players[i];
                player.Id = Int32.Parse(elementoPlayer.Element("id").Value.Trim());
				player.Nombre = elementoPlayer.Element("nombre").Value.Trim();
				// Ids 1 to 5 also copy the restored name into the matching txtP field. Any other
				// id updates only player.Nombre.
				switch(player.Id)
				{
				
				case 1: 
					AppScript.txtP1.value = player.Nombre;
					break;
				case 2: 
					AppScript.txtP2.value = player.Nombre;
					break;
				case 3: 
					AppScript.txtP3.value = player.Nombre;
					break;
				case 4: 
					AppScript.txtP4.value = player.Nombre;
					break;
				case 5: 
					AppScript.txtP5.value = player.Nombre;
					break;
				}
				
				
                player.Color = (ColorJuego)Int32.Parse(elementoPlayer.Element("color").Value.Trim());
                player.Tipo = (TipoPlayer)Int32.Parse(elementoPlayer.Element("tipo").Value.Trim());
                // Counters here go into StatPartida, the per-game record, not into StatTotal. The
                // same tag names serve both files.
                IEnumerable<XElement> elementosStats = elementoPlayer.Descendants("stats");
                foreach (XElement elementoStats in elementosStats)
                {
                    player.StatPartida.Res.Unos = Int32.Parse(elementoStats.Element("unos").Value.Trim());
                    player.StatPartida.Res.Doses = Int32.Parse(elementoStats.Element("doses").Value.Trim());
                    player.StatPartida.Res.Treses = Int32.Parse(elementoStats.Element("treses").Value.Trim());
                    player.StatPartida.Res.Cuatros = Int32.Parse(elementoStats.Element("cuatros").Value.Trim());
                    player.StatPartida.Res.Cincos = Int32.Parse(elementoStats.Element("cincos").Value.Trim());
                    player.StatPartida.Res.Seises = Int32.Parse(elementoStats.Element("seises").Value.Trim());
                    player.StatPartida.Res.Pareja = Int32.Parse(elementoStats.Element("pareja").Value.Trim());
                    player.StatPartida.Res.DoblePareja = Int32.Parse(elementoStats.Element("doblePareja").Value.Trim());
                    player.StatPartida.Res.Trio = Int32.Parse(elementoStats.Element("trio").Value.Trim());
                    player.StatPartida.Res.Poker = Int32.Parse(elementoStats.Element("poker").Value.Trim());
                    player.StatPartida.Res.Full = Int32.Parse(elementoStats.Element("full").Value.Trim());
                    player.StatPartida.Res.EscaleraPeq = Int32.Parse(elementoStats.Element("escaleraPeq").Value.Trim());
                    player.StatPartida.Res.EscaleraGrande = Int32.Parse(elementoStats.Element("escaleraGrande").Value.Trim());
                    player.StatPartida.Res.Escalera = Int32.Parse(elementoStats.Element("escalera").Value.Trim());
                    player.StatPartida.Res.Yatzy = Int32.Parse(elementoStats.Element("yatzy").Value.Trim());
                    player.StatPartida.Res.Chance = Int32.Parse(elementoStats.Element("chance").Value.Trim());
                    player.StatPartida.Res.TriplePareja = Int32.Parse(elementoStats.Element("triplePareja").Value.Trim());
                    player.StatPartida.Res.EscaleraCompleta = Int32.Parse(elementoStats.Element("escaleraCompleta").Value.Trim());
                    player.StatPartida.Res.Castle = Int32.Parse(elementoStats.Element("castle").Value.Trim());
                    player.StatPartida.Res.Tower = Int32.Parse(elementoStats.Element("tower").Value.Trim());
                    player.StatPartida.Res.MaxiYatzy = Int32.Parse(elementoStats.Element("maxiYatzy").Value.Trim());
                }
                IEnumerable<XElement> elementosMarcas = elementoPlayer.Descendants("marcas");
                foreach (XElement elementoMarcas in elementosMarcas)
                {
                   // Marcas holds one flag per category at indexes 0 to 20, in the order assigned
                   // below. Only the exact text "1" counts as true, so "0", "true" or an empty
                   // value all give false.
                   player.StatPartida.Res.Marcas[0] = elementoMarcas.Element("unos").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[1] = elementoMarcas.Element("doses").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[2] = elementoMarcas.Element("treses").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[3] = elementoMarcas.Element("cuatros").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[4] = elementoMarcas.Element("cincos").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[5] = elementoMarcas.Element("seises").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[6] = elementoMarcas.Element("pareja").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[7] = elementoMarcas.Element("doblePareja").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[8] = elementoMarcas.Element("trio").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[9] = elementoMarcas.Element("poker").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[10] = elementoMarcas.Element("full").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[11] = elementoMarcas.Element("escaleraPeq").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[12] = elementoMarcas.Element("escaleraGrande").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[13] = elementoMarcas.Element("escalera").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[14] = elementoMarcas.Element("yatzy").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[15] = elementoMarcas.Element("chance").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[16] = elementoMarcas.Element("triplePareja").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[17] = elementoMarcas.Element("escaleraCompleta").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[18] = elementoMarcas.Element("castle").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[19] = elementoMarcas.Element("tower").Value.Trim() == "1";
                   player.StatPartida.Res.Marcas[20] = elementoMarcas.Element("maxiYatzy").Value.Trim() == "1";
                }
                // Descendants reaches Tirada elements inside the Tiradas wrapper. Each one becomes
                // a new Tirada appended to player.Tiradas, keeping document order.
                IEnumerable<XElement> elementosTirada = elementoPlayer.Descendants("Tirada");
                foreach (XElement elementoTirada in elementosTirada)
                {
                    Tirada tirada = new Tirada(player);
                    // id and fecha are attributes, not child elements, to match how GuardarPartida
                    // writes each Tirada tag.
                    tirada.Id = Int32.Parse(elementoTirada.Attribute("id").Value.Trim());
                    // The saver formats fecha as yyyy-MM-dd HH:mm:ss, so the parsed value is
                    // accurate to the second. Sub-second parts of the original are gone.
                    tirada.Fecha = DateTime.Parse(elementoTirada.Attribute("fecha").Value.Trim());
                    IEnumerable<XElement> elementosResultado = elementoTirada.Descendants("resultado");
                    foreach (XElement elementoResultado in elementosResultado)
                    {
                        TiradaDado tiradaDado = new TiradaDado();
                        // Each resultado child becomes one TiradaDado, added in document order, so
                        // a roll with five results rebuilds five entries.
                        tiradaDado.Resultado = Int32.Parse(elementoResultado.Value.Trim());
                        tirada.Tiradas.Add(tiradaDado);
                    }
                    player.Tiradas.Add(tirada);
                }
                i += 1;
            }
            // Orden lists player ids in play order. An id n adds Players[n-1], so this step relies
            // on Players[k] having Id k+1. For example, entries 3, 1, 2 rebuild PlayersJuego as
            // Players[2], Players[0], Players[1].
            XElement orden = mydoc.Element("Orden");
            IEnumerable<XElement> elementosOrden = orden.Descendants("ordenPlayer");
            foreach (XElement elementoOrden in elementosOrden)
            {
                // Entries of -1 or lower are skipped and add nothing to PlayersJuego.
                if (Int32.Parse(elementoOrden.Value.Trim()) > -1)
                {
                    AppScript.partida.PlayersJuego.Add(AppScript.partida.Players[Int32.Parse(elementoOrden.Value.Trim()) - 1]);
                }
            }
            // AddDados runs only after PlayersJuego has been rebuilt from Orden, and it runs for
            // whichever player JugadorActual returns at that point.
            AppScript.partida.JugadorActual.AddDados();
            // If the loaded game is already over, estadisticasAfianzadas is set. For a game still
            // running the flag is left as it was.
            if (AppScript.partida.Acabada)
            {
                AppScript.partida.estadisticasAfianzadas = true;
            }
        }
        catch (Exception ex)
        {
            AppScript.Excepcion = ex.Message;
        }
	}
	/// <summary>
	/// Writes the current game to Partida.xml as the counterpart of LeerPartida. It saves turn,
	/// round, mode and touch state, game settings, play order, console messages, then each player's
	/// identity, StatPartida counters, marks and rolls. The gameMode is stored as it is, and
	/// remapping of mid-turn states happens only on load. As with the statistics file, the whole
	/// text is built first and then written in one call that replaces the file.
	/// </summary>
	public static void GuardarPartida()
	{
        StringBuilder sb = new StringBuilder();
        string ruta = Application.persistentDataPath + "/Partida.xml";
        try
        {
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            sb.AppendLine("<Partida>");
            sb.AppendLine("<turno>");
            sb.AppendLine(AppScript.partida.Turno.ToString());
            sb.AppendLine("</turno>");
            sb.AppendLine("<ronda>");
            sb.AppendLine(AppScript.partida.Ronda.ToString());
            sb.AppendLine("</ronda>");
            sb.AppendLine("<gameMode>");
            // The current mode is written as it is, including mid-turn values. LeerPartida decides
            // on load which step to resume at.
            sb.AppendLine(((int)AppScript.gameMode).ToString());
            sb.AppendLine("</gameMode>");
            sb.AppendLine("<touchstate>");
            sb.AppendLine(((int)AppScript.touchstate).ToString());
            sb.AppendLine("</touchstate>");
            sb.AppendLine("<tipoJuego>");
            sb.AppendLine(((int)AppScript.partida.TipoJuego).ToString());
            sb.AppendLine("</tipoJuego>");
            sb.AppendLine("<tipoDado>");
            sb.AppendLine(((int)AppScript.partida.TipoDado).ToString());
            sb.AppendLine("</tipoDado>");
            sb.AppendLine("<dificultad>");
            sb.AppendLine(((int)AppScript.partida.Dificultad).ToString());
            sb.AppendLine("</dificultad>");
            sb.AppendLine("<segundos>");
            // Mathf.RoundToInt rounds to the nearest whole second, so the file always holds an
            // integer that Single.Parse can read back.
            sb.AppendLine(Mathf.RoundToInt(AppScript.partida.Segundos).ToString());
            sb.AppendLine("</segundos>");
            sb.AppendLine("<Orden>");
            // Player ids are written rather than list indexes, in PlayersJuego order. LeerPartida
            // turns each id n back into Players[n-1].
            foreach (Player player in AppScript.partida.PlayersJuego)
            {
                sb.AppendLine("<ordenPlayer>");
                sb.AppendLine(player.Id.ToString());
                sb.AppendLine("</ordenPlayer>");
            }
            sb.AppendLine("</Orden>");
            sb.Append("<MensajesConsola>");
            foreach (Mensaje mensaje in AppScript.partida.MensajesConsola)
            {
                sb.AppendLine("<mensajeConsola>");
                sb.AppendLine("<texto>");
                // Escape replaces characters such as < and & with entities, so free text keeps the
                // hand-built markup well formed. Numeric values need no escaping.
                sb.AppendLine(System.Security.SecurityElement.Escape(mensaje.Texto));
                sb.AppendLine("</texto>");
                sb.AppendLine("<color>");
                sb.AppendLine(((int)mensaje.Color).ToString());
                sb.AppendLine("</color>");
                sb.AppendLine("</mensajeConsola>");
            }
            sb.Append("</MensajesConsola>");
            sb.Append("<Players>");
            foreach (Player player in AppScript.partida.Players)
            {
                sb.Append("<Player>");
                sb.AppendLine("<id>");
                sb.AppendLine(player.Id.ToString());
                sb.AppendLine("</id>");
				sb.AppendLine("<nombre>");
				// Names are escaped the same way. LeerPartida gets the original characters back
				// through XDocument, minus any edge whitespace that Trim removes.
				sb.AppendLine(System.Security.SecurityElement.Escape(player.Nombre));
				sb.AppendLine("</nombre>");
				sb.AppendLine("<tipo>");
                sb.AppendLine(((int)player.Tipo).ToString());
                sb.AppendLine("</tipo>");
                sb.AppendLine("<color>");
                sb.AppendLine(((int)player.Color).ToString());
                sb.AppendLine("</color>");
                // This block uses the same 21 counter tags as the statistics file but takes its
                // values from StatPartida. LeerPartida reads it back into StatPartida.
                sb.AppendLine("<stats>");
                sb.AppendLine("<unos>");
                sb.AppendLine(player.StatPartida.Res.Unos.ToString());
                sb.AppendLine("</unos>");
                sb.AppendLine("<doses>");
                sb.AppendLine(player.StatPartida.Res.Doses.ToString());
                sb.AppendLine("</doses>");
                sb.AppendLine("<treses>");
                sb.AppendLine(player.StatPartida.Res.Treses.ToString());
                sb.AppendLine("</treses>");
                sb.AppendLine("<cuatros>");
                sb.AppendLine(player.StatPartida.Res.Cuatros.ToString());
                sb.AppendLine("</cuatros>");
                sb.AppendLine("<cincos>");
                sb.AppendLine(player.StatPartida.Res.Cincos.ToString());
                sb.AppendLine("</cincos>");
                sb.AppendLine("<seises>");
                sb.AppendLine(player.StatPartida.Res.Seises.ToString());
                sb.AppendLine("</seises>");
                sb.AppendLine("<pareja>");
                sb.AppendLine(player.StatPartida.Res.Pareja.ToString());
                sb.AppendLine("</pareja>");
                sb.AppendLine("<doblePareja>");
                sb.AppendLine(player.StatPartida.Res.DoblePareja.ToString());
                sb.AppendLine("</doblePareja>");
                sb.AppendLine("<trio>");
                sb.AppendLine(player.StatPartida.Res.Trio.ToString());
                sb.AppendLine("</trio>");
                sb.AppendLine("<full>");
                sb.AppendLine(player.StatPartida.Res.Full.ToString());
                sb.AppendLine("</full>");
                sb.AppendLine("<poker>");
                sb.AppendLine(player.StatPartida.Res.Poker.ToString());
                sb.AppendLine("</poker>");
                sb.AppendLine("<escalera>");
                sb.AppendLine(player.StatPartida.Res.Escalera.ToString());
                sb.AppendLine("</escalera>");
                sb.AppendLine("<escaleraPeq>");
                sb.AppendLine(player.StatPartida.Res.EscaleraPeq.ToString());
                sb.AppendLine("</escaleraPeq>");
                sb.AppendLine("<escaleraGrande>");
                sb.AppendLine(player.StatPartida.Res.EscaleraGrande.ToString());
                sb.AppendLine("</escaleraGrande>");
                sb.AppendLine("<yatzy>");
                sb.AppendLine(player.StatPartida.Res.Yatzy.ToString());
                sb.AppendLine("</yatzy>");
                sb.AppendLine("<chance>");
                sb.AppendLine(player.StatPartida.Res.Chance.ToString());
                sb.AppendLine("</chance>");
                sb.AppendLine("<triplePareja>");
                sb.AppendLine(player.StatPartida.Res.TriplePareja.ToString());
                sb.AppendLine("</triplePareja>");
                sb.AppendLine("<escaleraCompleta>");
                sb.AppendLine(player.StatPartida.Res.EscaleraCompleta.ToString());
                sb.AppendLine("</escaleraCompleta>");
                sb.AppendLine("<castle>");
                sb.AppendLine(player.StatPartida.Res.Castle.ToString());
                sb.AppendLine("</castle>");
                sb.AppendLine("<tower>");
                sb.AppendLine(player.StatPartida.Res.Tower.ToString());
                sb.AppendLine("</tower>");
                sb.AppendLine("<maxiYatzy>");
                sb.AppendLine(player.StatPartida.Res.MaxiYatzy.ToString());
                sb.AppendLine("</maxiYatzy>");
                sb.AppendLine("</stats>");
                // Each flag is written as 1 or 0, which is what LeerPartida compares against. Tags
                // follow the counter layout above, so full takes Marcas[10] before poker takes
                // Marcas[9]. Each index must stay the same one the reader assigns to that tag
                // name.
                sb.AppendLine("<marcas>");
                sb.AppendLine("<unos>");
                sb.AppendLine(player.StatPartida.Res.Marcas[0] ? "1" : "0");
                sb.AppendLine("</unos>");
                sb.AppendLine("<doses>");
                sb.AppendLine(player.StatPartida.Res.Marcas[1] ? "1" : "0");
                sb.AppendLine("</doses>");
                sb.AppendLine("<treses>");
                sb.AppendLine(player.StatPartida.Res.Marcas[2] ? "1" : "0");
                sb.AppendLine("</treses>");
                sb.AppendLine("<cuatros>");
                sb.AppendLine(player.StatPartida.Res.Marcas[3] ? "1" : "0");
                sb.AppendLine("</cuatros>");
                sb.AppendLine("<cincos>");
                sb.AppendLine(player.StatPartida.Res.Marcas[4] ? "1" : "0");
                sb.AppendLine("</cincos>");
                sb.AppendLine("<seises>");
                sb.AppendLine(player.StatPartida.Res.Marcas[5] ? "1" : "0");
                sb.AppendLine("</seises>");
                sb.AppendLine("<pareja>");
                sb.AppendLine(player.StatPartida.Res.Marcas[6] ? "1" : "0");
                sb.AppendLine("</pareja>");
                sb.AppendLine("<doblePareja>");
                sb.AppendLine(player.StatPartida.Res.Marcas[7] ? "1" : "0");
                sb.AppendLine("</doblePareja>");
                sb.AppendLine("<trio>");
                sb.AppendLine(player.StatPartida.Res.Marcas[8] ? "1" : "0");
                sb.AppendLine("</trio>");
                sb.AppendLine("<full>");
                sb.AppendLine(player.StatPartida.Res.Marcas[10] ? "1" : "0");
                sb.AppendLine("</full>");
                sb.AppendLine("<poker>");
                sb.AppendLine(player.StatPartida.Res.Marcas[9] ? "1" : "0");
                sb.AppendLine("</poker>");
                sb.AppendLine("<escalera>");
                sb.AppendLine(player.StatPartida.Res.Marcas[13] ? "1" : "0");
                sb.AppendLine("</escalera>");
                sb.AppendLine("<escaleraPeq>");
                sb.AppendLine(player.StatPartida.Res.Marcas[11] ? "1" : "0");
                sb.AppendLine("</escaleraPeq>");
                sb.AppendLine("<escaleraGrande>");
                sb.AppendLine(player.StatPartida.Res.Marcas[12] ? "1" : "0");
                sb.AppendLine("</escaleraGrande>");
                sb.AppendLine("<yatzy>");
                sb.AppendLine(player.StatPartida.Res.Marcas[14] ? "1" : "0");
                sb.AppendLine("</yatzy>");
                sb.AppendLine("<chance>");
                sb.AppendLine(player.StatPartida.Res.Marcas[15] ? "1" : "0");
                sb.AppendLine("</chance>");
                sb.AppendLine("<triplePareja>");
                sb.AppendLine(player.StatPartida.Res.Marcas[16] ? "1" : "0");
                sb.AppendLine("</triplePareja>");
                sb.AppendLine("<escaleraCompleta>");
                sb.AppendLine(player.StatPartida.Res.Marcas[17] ? "1" : "0");
                sb.AppendLine("</escaleraCompleta>");
                sb.AppendLine("<castle>");
                sb.AppendLine(player.StatPartida.Res.Marcas[18] ? "1" : "0");
                sb.AppendLine("</castle>");
                sb.AppendLine("<tower>");
                sb.AppendLine(player.StatPartida.Res.Marcas[19] ? "1" : "0");
                sb.AppendLine("</tower>");
                sb.AppendLine("<maxiYatzy>");
                sb.AppendLine(player.StatPartida.Res.Marcas[20] ? "1" : "0");
                sb.AppendLine("</maxiYatzy>");
                sb.AppendLine("</marcas>");
                // Rolls are grouped under a Tiradas wrapper. The reader finds each Tirada through
                // Descendants and does not depend on the wrapper itself.
                sb.Append("<Tiradas>");
                foreach(Tirada tirada in player.Tiradas)
                {
                    sb.Append("<Tirada ");
                    sb.Append("id=\"" + tirada.Id.ToString() + "\" ");
                    // The fixed pattern keeps the date and time to the second and drops fractions,
                    // which is the precision LeerPartida restores.
                    sb.AppendLine("fecha=\"" + tirada.Fecha.ToString("yyyy-MM-dd HH:mm:ss") + "\">");
                    foreach(TiradaDado tiradaDado in tirada.Tiradas)
                    {
                        // Each die result gets its own resultado element, in the order the
                        // TiradaDado entries appear in the roll.
                        sb.AppendLine("<resultado>");
                        sb.AppendLine(tiradaDado.Resultado.ToString());
                        sb.AppendLine("</resultado>");
                    }
                    sb.AppendLine("</Tirada>");
                }
                sb.Append("</Tiradas>");

                sb.Append("</Player>");
            }
            sb.Append("</Players>");
            sb.AppendLine("</Partida>");
            string xml = sb.ToString();
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            // The whole file is replaced in a single write. A failure before this call leaves the
            // previous save in place.
            File.WriteAllBytes(ruta, bytes);
        }
        catch (Exception ex)
        {
            AppScript.Excepcion = ex.Message;
        }
	}
	#endregion
	#region "Opciones"
	/// <summary>
	/// Loads options from PlayerPrefs only when the Effects key exists, and GuardarOpciones always
	/// writes that key. Before any save, the current AppScript.opciones values stay as they are.
	/// The other keys are read without their own checks, so an absent one comes back as 0: false
	/// for flags, enum value 0 for the casts, 0.0 for the volumes.
	/// </summary>
	public static void LeerOpciones()
	{
        try
        {
            if (PlayerPrefs.HasKey("Effects"))
            {
                // Flags are stored as 1 or 0, and only 1 reads as true.
                AppScript.opciones.Effects = PlayerPrefs.GetInt("Effects") == 1;
                AppScript.opciones.Transitions = PlayerPrefs.GetInt("Transitions") == 1;
                AppScript.opciones.FxSounds = PlayerPrefs.GetInt("FxSounds") == 1;
                AppScript.opciones.Music = PlayerPrefs.GetInt("Music") == 1;
                AppScript.opciones.FxVolume = PlayerPrefs.GetFloat("FxVolume");
                AppScript.opciones.MusicVolume = PlayerPrefs.GetFloat("MusicVolume");
                // Enums are stored as their integer values and cast back without a range check.
                AppScript.opciones.tipoJuego = (TipoJuego)PlayerPrefs.GetInt("TipoJuego");
                AppScript.opciones.tipoDado = (TipoDado)PlayerPrefs.GetInt("TipoDado");
                AppScript.opciones.Dificultad = (Dificultad)PlayerPrefs.GetInt("Dificultad");
                AppScript.opciones.Acelerometro = PlayerPrefs.GetInt("Acelerometro") == 1;
                AppScript.opciones.Orden = PlayerPrefs.GetInt("Orden") == 1;
                // This flag is set to true whenever saved options are found.
                AppScript.opciones.SetBloqueadoDisponible = true;
            }
        }
        catch (Exception ex)
        {
            AppScript.Excepcion = ex.Message;
        }
	}
	/// <summary>
	/// Writes every option to PlayerPrefs, flags as 1 or 0 and enums as their integer values. It
	/// then calls Save, so the values reach storage at once instead of waiting for Unity's own save
	/// on exit.
	/// </summary>
	public static void GuardarOpciones()
	{
        try
        {
            // Effects is the key LeerOpciones checks to decide whether any options were saved, so
            // it has to keep being written.
            PlayerPrefs.SetInt("Effects", AppScript.opciones.Effects ? 1 : 0);
            PlayerPrefs.SetInt("Transitions", AppScript.opciones.Transitions ? 1 : 0);
            PlayerPrefs.SetInt("FxSounds", AppScript.opciones.FxSounds ? 1 : 0);
            PlayerPrefs.SetInt("Music", AppScript.opciones.Music ? 1 : 0);
            PlayerPrefs.SetFloat("FxVolume", AppScript.opciones.FxVolume);
            PlayerPrefs.SetFloat("MusicVolume", AppScript.opciones.MusicVolume);
            PlayerPrefs.SetInt("TipoJuego", (int)AppScript.opciones.tipoJuego);
            PlayerPrefs.SetInt("TipoDado", (int)AppScript.opciones.tipoDado);
            PlayerPrefs.SetInt("Dificultad", (int)AppScript.opciones.Dificultad);
            PlayerPrefs.SetInt("Acelerometro", AppScript.opciones.Acelerometro ? 1 : 0);
            PlayerPrefs.SetInt("Orden", AppScript.opciones.Orden ? 1 : 0);
            PlayerPrefs.SetInt("SetBloqueadoDisponible", AppScript.opciones.SetBloqueadoDisponible ? 1 : 0);
            // Save flushes all the Set calls above together. If it throws, the message is stored
            // like any other failure.
            PlayerPrefs.Save();
        }
        catch (Exception ex)
        {
            // As in the other methods, only the message is kept and the caller is not interrupted.
            AppScript.Excepcion = ex.Message;
        }
	}
	#endregion
}
