/*
 * Exercises scoring, the draw, the CPU's choice and turns by calling Partida, Tirada and Player
 * directly on a game the constructor starts. Tirar builds a roll with the given faces and appends
 * it to the player's history, so tests set rolls without dice.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, through the first commit's own classes.</summary>
public class RulesTests : HostTest
{
	Partida partida;

	public RulesTests()
	{
		// No host.Run follows, so the game does not advance while each test sets its state by
		// hand.
		Click("NewGame", "btn4", "PlayGamePlayers");
		partida = AppScript.partida;
	}

	static Tirada Tirar(Player player, params int[] caras)
	{
		Tirada tirada = new Tirada(player);
		foreach (int cara in caras) tirada.Tiradas.Add(new TiradaDado { Resultado = cara });
		player.Tiradas.Add(tirada);
		return tirada;
	}

	[Fact]
	public void Draw_TiedPlayersRollAgainUntilOneWinsAndStarts()
	{
		// After rolls of 5, 6 and 6, only the two sixes stay tied and the order is not settled.
		// After 3 and 4 the tie is broken, and the expected order is p[2], p[0], p[1].
		AppScript.gameMode = GameState.SorteoRoll;
		Player[] p = partida.PlayersJuego.ToArray();
		foreach (Player player in p) player.Empate = true;
		Tirar(p[0], 5);
		Tirar(p[1], 6);
		Tirar(p[2], 6);
		Assert.False(partida.EstablecerOrdenJuego());
		Assert.Equal(new[] { false, true, true }, p.Select(j => j.Empate));
		Tirar(p[1], 3);
		Tirar(p[2], 4);
		Assert.True(partida.EstablecerOrdenJuego());
		Assert.Equal(new[] { p[2], p[0], p[1] }, partida.PlayersJuego);
	}

	[Fact]
	public void Scoring_DependsOnTheGameType()
	{
		Player p = partida.Players[0];
		p.NumTiradas = 1;
		Tirada full = Tirar(p, 3, 3, 3, 5, 5), poker = Tirar(p, 4, 4, 4, 4, 2), escalera = Tirar(p, 1, 2, 3, 4, 5);
		// Yatzy scores by the dice: the full house is 3+3+3+5+5 = 19, the four of a kind 4×4 = 16,
		// and the small straight 15. A roll of 1 to 5 is no large straight.
		Assert.Equal(new[] { 19, 16, 15, 0, 19 }, new[] { full.Full(), poker.Poker(), escalera.EscaleraPeq(), escalera.Escalera(), full.Chance() });
		partida.TipoJuego = TipoJuego.Generala;
		// In Generala the same rolls score fixed values, 5 more on the first roll than on later
		// ones (35 against 30), and Chance gives -1.
		Assert.Equal(new[] { 35, 45, 0, 25, -1 }, new[] { full.Full(), poker.Poker(), escalera.EscaleraPeq(), escalera.Escalera(), full.Chance() });
		p.NumTiradas = 2;
		Assert.Equal(new[] { 30, 40, 20 }, new[] { full.Full(), poker.Poker(), escalera.Escalera() });
		p.StatPartida.Res.Pareja = 10;
		Assert.False(p.StatPartida.Res.Marcas[6]);
		partida.TipoJuego = TipoJuego.MaxiYatzy;
		// Maxi Yatzy sums six dice: castle 2+2+2+6+6+6 = 24, and tower 3×4+5×2 = 22.
		Assert.Equal(new[] { 24, 22, 22, 21, 100 }, new[] { Tirar(p, 2, 2, 2, 6, 6, 6).Castle(), Tirar(p, 3, 3, 3, 3, 5, 5).Tower(), Tirar(p, 1, 1, 4, 4, 6, 6).TriplePareja(), Tirar(p, 1, 2, 3, 4, 5, 6).EscaleraCompleta(), Tirar(p, 6, 6, 6, 6, 6, 6).MaxiYatzy() });
		Resultado res = p.StatPartida.Res;
		// The upper section sums to 84, which earns a 100 bonus in Maxi Yatzy and 50 in Yatzy.
		// With Seises at 0 the sum drops to 60 and the bonus to 0.
		res.Unos = 4; res.Doses = 8; res.Treses = 12; res.Cuatros = 16; res.Cincos = 20; res.Seises = 24;
		Assert.Equal(100, res.Bonus);
		partida.TipoJuego = TipoJuego.Yatzy;
		Assert.Equal(50, res.Bonus);
		res.Seises = 0;
		Assert.Equal(0, res.Bonus);
	}

	[Fact]
	public void Cpu_ScoresOnlyInAnOpenCategoryWhateverItsLuck()
	{
		partida.Dificultad = Dificultad.Facil;
		Player cpu = partida.Players[1];
		partida.Turno = partida.PlayersJuego.IndexOf(cpu);
		// For 30 seeds, every category but Yatzy is already marked, so a roll of 1, 2, 3, 4, 6
		// after three throws must still be scored in Yatzy.
		for (int semilla = 0; semilla < 30; semilla++)
		{
			Random.InitState(semilla);
			cpu.StatPartida = new Estadistica(cpu);
			for (int i = 0; i < 21; i++) cpu.StatPartida.Res.Marcas[i] = i != (int)Categoria.Yatzy;
			Tirar(cpu, 1, 2, 3, 4, 6);
			cpu.NumTiradas = 3;
			Assert.Equal((int)Categoria.Yatzy, cpu.DecidirJugada());
		}
	}

	[Fact]
	public void RollHistory_ShowsEachRollsOwnTotalAndDice()
	{
		Player p = partida.Players[0];
		Tirar(p, 1, 2);
		// The last roll's text lists both rolls, each as its total, its dice count and then its
		// faces.
		string texto = Tirar(p, 6).Estadistica();
		Assert.Contains("Result: 3 - 2(1, 2)\r\n", texto);
		Assert.Contains("Result: 6 - 1(6)\r\n", texto);
	}

	[Fact]
	public void Turn_IsHumanAsksThePlayerWhoseTurnItIs()
	{
		// Once reversed, the human who sat first is at index 2.
		partida.PlayersJuego.Reverse();
		partida.Turno = 0;
		Assert.False(partida.isHuman);
		partida.Turno = 2;
		Assert.True(partida.isHuman);
	}

	[Fact]
	public void Scorecard_NamesEveryRowOfMaxiYatzy()
	{
		Click("Pause", "MainMenu", "NewGame", "TipoJuego", "TipoJuego", "PlayGamePlayers");
		// From index 17 on, the first HUD column holds the rows only Maxi Yatzy has, then the
		// total.
		Assert.Equal(new[] { "Three pairs", "Full straight", "Castle", "Tower", "Maxi Yatzy", "Total" }, AppScript.hud.lista[0].Skip(17).Select(t => t.text));
	}
}
