/*
 * Checks what survives Reiniciar, which quits the app and starts a new Host over the same save
 * folder. The subjects are a Generala game two human turns in, the options, and the lifetime
 * statistics after a finished game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What outlives a run of the app: the game under way, the settings and the statistics.</summary>
public class PersistenceTests : HostTest
{
	[Fact]
	public void ContinueGame_RestoresTheSavedGameAfterARestartAndPlaysOnToTheEnd()
	{
		Empezar(1);
		TurnoHumano();
		TurnoHumano();
		Partida antes = AppScript.partida;
		// Each player becomes one string: the name, an x or a dot per category, then the total, so
		// the whole sheet compares in one step across the restart.
		string[] hoja = antes.PlayersJuego.Select(p => p.Nombre + string.Concat(p.StatPartida.Res.Marcas.Select(m => m ? "x" : ".")) + p.StatPartida.Res.Total).ToArray();
		string[] consola = antes.MensajesConsola.Select(m => m.Texto).ToArray();
		int ronda = antes.Ronda, turno = antes.Turno;

		Reiniciar();
		// The restored game is a new object with the same type, sheet, console, round and turn.
		// The HUD column at 2 plus the turn holds that player's total.
		Click("ContinueGameMain");
		Partida despues = AppScript.partida;
		Assert.NotSame(antes, despues);
		Assert.Equal(TipoJuego.Generala, despues.TipoJuego);
		Assert.Equal(hoja, despues.PlayersJuego.Select(p => p.Nombre + string.Concat(p.StatPartida.Res.Marcas.Select(m => m ? "x" : ".")) + p.StatPartida.Res.Total));
		Assert.Equal(consola, despues.MensajesConsola.Select(m => m.Texto));
		Assert.Equal(new[] { ronda, turno }, new[] { despues.Ronda, despues.Turno });
		Assert.Equal(despues.PlayersJuego[turno].StatPartida.Res.TotalStr, AppScript.hud.lista[2 + turno].Last().text);
		Assert.Equal(UIMode.Game, AppScript.uiMode);

		host.Run();
		JugarHastaElFinal();
		Assert.Equal(UIMode.Msg, AppScript.uiMode);
		Assert.All(despues.PlayersJuego, p => Assert.Equal(10, p.StatPartida.Res.Marcas.Count(m => m)));
	}

	[Fact]
	public void SettingsAndLifetimeStatistics_AreKeptForTheNextRun()
	{
		Click("Options", "VideoOptions", "Effects", "Back", "AudioOptions", "Music", "Back", "Back");
		Click("NewGame", "TipoJuego", "EnOrden", "btn2", "btn3", "btn4", "PlayGamePlayers");
		host.Run();
		JugarHastaElFinal();
		Reiniciar();
		Assert.False(AppScript.opciones.Effects);
		Assert.False(AppScript.opciones.Music);
		Assert.True(AppScript.opciones.Orden);
		Click("Stats", "StatsTotal");
		// One finished Generala game counts in the lifetime statistics, and Generala is offered
		// again as the game type.
		Assert.Contains("Games played: 1", Texto("lblStats"));
		Assert.Equal(1, AppScript.partida.Players[0].StatTotal.PartidasGenerala);
		Click("Back", "NewGame");
		Assert.Equal("Generala", Texto("TipoJuego"));
		Assert.Equal(TipoJuego.Generala, AppScript.partida.TipoJuego);
	}
}
