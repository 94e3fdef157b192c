/*
 * Plays whole games through the host the way a player would, then checks game state, the HUD,
 * sounds and statistics. Each test begins with Empezar from HostTest, which opens a new game of
 * the given type and runs the host. Clicks go through Click, which fails the test if a button
 * takes no click. host.Run and host.Frames move play forward between clicks. JugarHastaElFinal
 * repeats a human turn until the app leaves game mode, so the checks that follow it see a finished
 * game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Games played through the host: turns, dice, buttons, camera, sound and marks.</summary>
public class GameTests : HostTest
{
	/// <summary>
	/// tipo is how many times Empezar clicks TipoJuego. The statistics check at the end picks the
	/// Yatzy, Generala or MaxiYatzy count by tipo, so 0, 1 and 2 are those types. rondas is how
	/// many categories each player must have marked by the end.
	/// </summary>
	[Theory]
	[InlineData(0, 15)]
	[InlineData(1, 10)]
	[InlineData(2, 20)]
	public void Game_AHumanAndTwoCpusPlayEachTypeToTheRanking(int tipo, int rondas)
	{
		Empezar(tipo);
		Partida partida = AppScript.partida;
		Player humano = partida.Players[0];
		Assert.Equal(new[] { 1, 2, 3 }, partida.PlayersJuego.Select(p => p.Id).OrderBy(i => i));
		Assert.Equal(partida.NumMaxDados, Dice.allDice.Count);

		Click("Roll");
		host.Run();
		// Keeping die 1 after the first roll blocks it, and its value is saved so later rolls can
		// be checked against it.
		host.Execute("die 1");
		RollingDie guardado = (RollingDie)Dice.allDice[0];
		int valor = guardado.value;
		Click("Roll");
		host.Run();
		Click("Roll");
		host.Run();
		Click("Roll");
		host.Run();
		Assert.True(guardado.blocked);
		Assert.Equal(valor, guardado.value);
		// Roll was clicked four times, yet the count stays at three and the BadTouch sound has
		// played.
		Assert.Equal(3, humano.NumTiradas);
		Assert.Contains("BadTouch", AudioSource.Played);
		// Scoring in bot0 ends the turn. On the human's next turn, bot0 is already marked and no
		// longer takes a click.
		Click("bot0");
		host.Run();
		Click("Roll");
		host.Run();
		Assert.False(host.Click("bot0"));

		JugarHastaElFinal();
		Assert.Equal(UIMode.Msg, AppScript.uiMode);
		Assert.Equal(partida.ClasificacionStr(), Texto("Msg"));
		// There is one " points" message per player per round, so three players and 10 Generala
		// rounds give 30.
		Assert.Equal(rondas * 3, partida.MensajesConsola.Count(m => m.Texto.EndsWith(" points")));
		// Player columns in the HUD start at 2. A human at index 1 of PlayersJuego has its total
		// in the last entry of column 3.
		int columna = 2 + partida.PlayersJuego.IndexOf(humano);
		Assert.Equal(humano.StatPartida.Res.TotalStr, AppScript.hud.lista[columna].Last().text);
		foreach (Player player in partida.PlayersJuego)
		{
			Assert.Equal(rondas, player.StatPartida.Res.Marcas.Count(m => m));
			// Only the first in the ranking counts a win. Every player counts one game played, and
			// one game of the tipo's kind.
			Assert.Equal(player == partida.Clasificacion[0] ? 1 : 0, player.StatTotal.PartidasGanadas);
			Assert.Equal(1, player.StatTotal.PartidasTotales);
			Assert.Equal(1, new[] { player.StatTotal.PartidasYatzy, player.StatTotal.PartidasGenerala, player.StatTotal.PartidasMaxiYatzy }[tipo]);
		}
		// Consolidating a second time must not add to the lifetime count.
		partida.ConsolidarPartida();
		Assert.Equal(1, humano.StatTotal.PartidasTotales);
		Click("AceptarMsgSolo");
		Assert.Equal(UIMode.Main, AppScript.uiMode);
	}

	[Fact]
	public void InOrder_OnlyTheRoundsCategoryTakesAClick()
	{
		Empezar(1, true);
		Click("Roll");
		host.Run();
		// Of bot0 to bot20, only the visible ones with an enabled UIButton are kept. In the first
		// round of ordered Generala, that is bot0 alone.
		Assert.Equal(new[] { "bot0" }, Enumerable.Range(0, 21).Select(i => "bot" + i).Where(b => Host.Visible(b) != null && Host.Visible(b).GetComponent<UIButton>().isEnabled));
		Click("bot0");
		JugarHastaElFinal();
		foreach (Player player in AppScript.partida.PlayersJuego)
		{
			Assert.Equal(10, player.StatPartida.Res.Marcas.Count(m => m));
			// After 10 rounds in order, each player has marked 10 categories, index 15 among them.
			Assert.True(player.StatPartida.Res.Marcas[15]);
		}
	}

	[Fact]
	public void GameButtons_RollZoomPanelConsolePauseAndOptions()
	{
		Empezar(0);
		Tapete tapete = AppScript.tap;
		// Each Zoom click moves the target height to the next of three stops: just under
		// posCamMin, then posCamMax, then just under the start height.
		Click("Zoom");
		Assert.Equal(AppScript.posCamMin.y - 0.1f, tapete.targetPosition.y);
		host.Frames(150);
		Click("Zoom");
		Assert.Equal(AppScript.posCamMax.y, tapete.targetPosition.y);
		host.Frames(150);
		Click("Zoom");
		Assert.Equal(tapete.startPosition.y - 0.1f, tapete.targetPosition.y);

		// Togle lifts the button panel above the console, Down lowers it and Down2 lifts it again.
		// Each is checked after 30 frames.
		Click("Togle");
		host.Frames(30);
		Assert.True(AppScript.animBotonera.transform.position.y > AppScript.animConsola.transform.position.y);
		Click("Down");
		host.Frames(30);
		Assert.True(AppScript.animBotonera.transform.position.y < AppScript.animConsola.transform.position.y);
		Click("Down2");
		host.Frames(30);
		Assert.True(AppScript.animBotonera.transform.position.y > AppScript.animConsola.transform.position.y);

		// Each entry holds a button, the mode it opens and the button that returns to the game.
		// Options shows the Pause mode.
		foreach (var (boton, modo, vuelta) in new[] { ("Console", UIMode.Stats, "Back"), ("Pause", UIMode.Pause, "Back"), ("Options", UIMode.Pause, "ContinueGamePause") })
		{
			Click(boton);
			Assert.Equal(modo, AppScript.uiMode);
			Click(vuelta);
			Assert.Equal(UIMode.Game, AppScript.uiMode);
		}
		// Without host.Run, the roll already counts and the first die is rolling.
		Click("Roll");
		Assert.Equal(1, AppScript.partida.JugadorActual.NumTiradas);
		Assert.True(((RollingDie)Dice.allDice[0]).rolling);
	}

	[Fact]
	public void Pause_RestartsTheSameSeatsFromTheDrawOrGoesToTheMenus()
	{
		Empezar(0);
		TurnoHumano();
		Partida partida = AppScript.partida;
		Click("Pause", "Help");
		Assert.Equal(UIMode.Help, AppScript.uiMode);
		Click("Back", "ContinueGamePause");
		Assert.Equal(UIMode.Game, AppScript.uiMode);
		// A confirmed restart keeps the same Partida object but resets the round, the game state
		// and every player's marks. host.Run then brings the same three players into round 1.
		Click("Pause", "RestartGame", "SiMsg");
		Assert.Equal(UIMode.Game, AppScript.uiMode);
		Assert.Same(partida, AppScript.partida);
		Assert.Equal(0, partida.Ronda);
		Assert.Equal(GameState.Inicio, AppScript.gameMode);
		Assert.All(partida.PlayersJuego, p => Assert.Equal(0, p.StatPartida.Res.Marcas.Count(m => m)));
		host.Run();
		Assert.Equal(1, partida.Ronda);
		Assert.Equal(3, partida.PlayersJuego.Count);
		Click("Pause", "MainMenu");
		Assert.Equal(UIMode.Main, AppScript.uiMode);
	}

	[Fact]
	public void Table_DoubleTapZoomsAndPinchMovesTheCameraWithinItsBounds()
	{
		// A double tap before any game leaves the target at the start position.
		host.Execute("tap 2 3");
		host.Execute("tap 2 3");
		Assert.Equal(AppScript.tap.startPosition, AppScript.tap.targetPosition);
		Empezar(0);
		// In a game, a double tap aims at the tapped x and z, just under posCamMin in height.
		// After 150 frames the camera is there.
		host.Execute("tap 2 3");
		host.Execute("tap 2 3");
		Assert.Equal(new Vector3(2f, AppScript.posCamMin.y - 0.1f, 3f), AppScript.tap.targetPosition);
		host.Frames(150);
		Assert.Equal(AppScript.tap.targetPosition, Camera.main.transform.position);
		// A large pan is clamped to posCamMin.x and posCamMax.z. The first pinch value sets the
		// height: 50 clamps it to posCamMin.y and -500 to posCamMax.y.
		host.Execute("pinch 0 100 -100");
		Assert.Equal(new Vector3(AppScript.posCamMin.x, AppScript.posCamMin.y - 0.1f, AppScript.posCamMax.z), AppScript.tap.targetPosition);
		host.Execute("pinch 50 0 0");
		Assert.Equal(AppScript.posCamMin.y, AppScript.tap.targetPosition.y);
		host.Execute("pinch -500 0 0");
		Assert.Equal(AppScript.posCamMax.y, AppScript.tap.targetPosition.y);
	}

	[Fact]
	public void Sound_PlaysOnEventsAndNotWithEffectsOff()
	{
		Empezar(0);
		Click("Roll");
		host.Run();
		// Keeping and then releasing die 1 adds Block and CheckOut after the Dados sound.
		host.Execute("die 1");
		host.Execute("die 1");
		Assert.Equal(new[] { "Dados", "Block", "CheckOut" }, AudioSource.Played.Skip(AudioSource.Played.Count - 3));
		Click("bot14");
		host.Frames(2);
		Assert.Equal("Add", AudioSource.Played.Last());
		// This turns FxSounds off through the main menu, so after continuing, a Roll adds nothing
		// to Played.
		Click("Pause", "MainMenu", "Options", "AudioOptions", "FxSounds", "Back", "Back");
		int oidos = AudioSource.Played.Count;
		Click("ContinueGameMain");
		host.Run();
		Click("Roll");
		Assert.Equal(oidos, AudioSource.Played.Count);
	}

	[Fact]
	public void Dice_AKeptDieMovesToItsPlaceAndTheOthersRollAgain()
	{
		Empezar(0);
		Click("Roll");
		host.Run();
		RollingDie guardado = (RollingDie)Dice.allDice[2];
		Vector3 mesa = guardado.gameObject.transform.position;
		// Keeping die 3 moves it to (-3, 1, -4) and makes its rigidbody kinematic. Releasing it
		// puts it back where it lay on the table and lets physics move it again.
		host.Execute("die 3");
		host.Frames(30);
		Assert.Equal(new Vector3(-3f, 1f, -4f), guardado.gameObject.transform.position);
		Assert.True(guardado.gameObject.rigidbody.isKinematic);
		Click("Roll");
		Assert.False(guardado.rolling);
		Assert.All(Dice.allDice.Cast<RollingDie>().Where(d => d != guardado), d => Assert.True(d.rolling));
		host.Run();
		host.Execute("die 3");
		host.Frames(30);
		Assert.Equal(mesa, guardado.gameObject.transform.position);
		Assert.False(guardado.gameObject.rigidbody.isKinematic);
	}

	[Fact]
	public void Marks_PulseOnTheRollHintAndTheCounterDrawsFpsAndMemory()
	{
		Empezar(0);
		// Mark1's alpha changes from frame to frame before the first roll, and the mark hides once
		// Roll is clicked.
		UISprite marca = Host.Visible("Mark1").GetComponent<UISprite>();
		float alfa = marca.alpha;
		host.Frames(3);
		Assert.NotEqual(alfa, marca.alpha);
		Click("Roll");
		Assert.Null(Host.Visible("Mark1"));
		// More than a second of real time passes before the frame whose two GUI labels are read: a
		// positive number, then a size in MB.
		System.Threading.Thread.Sleep(1100);
		host.Frames(1);
		Assert.Equal(2, GUI.Labels.Count);
		Assert.True(int.Parse(GUI.Labels[0]) > 0);
		Assert.Matches("^[0-9]+ MB$", GUI.Labels[1]);
	}

	[Fact]
	public void WP8Statics_RaiseTheEventsThePhoneHostListensTo()
	{
		System.Collections.Generic.List<object> oidos = new System.Collections.Generic.List<object>();
		// A null sender is recorded as "ad", so the list shows which events fired and with what
		// sender.
		System.EventHandler oir = (s, e) => oidos.Add(s ?? "ad");
		// These are raised before the handler is attached, so the list must show nothing from
		// them.
		WP8Statics.FireOpenApp();
		WP8Statics.FireOpenProApp("http://pro");
		WP8Statics.EnableAdHandle += oir;
		WP8Statics.DisableAdHandle += oir;
		WP8Statics.OpenUrlHandle += oir;
		WP8Statics.SearchVendorHandle += oir;
		WP8Statics.EnableAd();
		WP8Statics.DisableAd();
		WP8Statics.FireOpenUrl("http://x");
		WP8Statics.SearchVendor();
		// The events are static, so the handler is removed to keep it out of later tests.
		WP8Statics.EnableAdHandle -= oir;
		WP8Statics.DisableAdHandle -= oir;
		WP8Statics.OpenUrlHandle -= oir;
		WP8Statics.SearchVendorHandle -= oir;
		Assert.Equal(new object[] { "ad", "ad", "http://x", AppScript.vendorName }, oidos);
	}
}
