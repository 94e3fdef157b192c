/*
 * Clicks through the start screen and each menu on a fresh app. It checks the UI mode, the option
 * values, the music source and the texts each screen shows. Most tests begin in the main menu with
 * no game, while the Stats and Dialogs tests start one with Empezar. Botones reports which dialog
 * buttons are visible, so each dialog's own set can be compared.
 */
using UnityEngine;
using Xunit;

/// <summary>The start and every menu screen, clicked as a player would.</summary>
public class MenuTests : HostTest
{
	[Fact]
	public void Start_OpensTheMainMenuWithTheSavedOptionsStatisticsAndMusic()
	{
		Assert.Equal(UIMode.Main, AppScript.uiMode);
		Assert.NotNull(Host.Visible("NewGame"));
		Assert.Null(Host.Visible("PlayGamePlayers"));
		Assert.True(AppScript.audioSourceMusica.isPlaying);
		Assert.Contains("Games played: 0", AppScript.partida.Players[0].StatTotal.TextoEstadistica);

		// The app is restarted by hand. The saved preferences change between Application.Quit and
		// a new Host over the same save folder. The new run must load them: Music 0 leaves the
		// music silent, and Dificultad 2 is expected to read back as Dificil.
		Application.Quit();
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("Dificultad", 2);
		PlayerPrefs.Save();
		host = new Host();
		Assert.False(AppScript.opciones.Music);
		Assert.Equal(Dificultad.Dificil, AppScript.partida.Dificultad);
		Assert.False(AppScript.audioSourceMusica.isPlaying);
		Click("Options", "AudioOptions");
		Assert.False(Host.Visible("Music").GetComponent<UIToggle>().value);
	}

	[Fact]
	public void MainMenu_EachButtonOpensItsScreenAndBackReturns()
	{
		// Each pair is a main-menu button and the mode it opens. While that screen is open Exit is
		// hidden, and Back returns to the main menu, still in menu mode.
		foreach (var (boton, modo) in new[] { ("Options", UIMode.Opciones), ("OnLineGame", UIMode.Online), ("Help", UIMode.Help), ("Stats", UIMode.Stats), ("About", UIMode.About), ("NewGame", UIMode.GameOptions) })
		{
			Click(boton);
			Assert.Equal(modo, AppScript.uiMode);
			Assert.Null(Host.Visible("Exit"));
			Click("Back");
			Assert.Equal(UIMode.Main, AppScript.uiMode);
			Assert.Equal(AppMode.Menu, AppScript.appMode);
		}
		// After all the Back clicks, the mode stack must be empty.
		Assert.Empty(AppScript.uiModeList);
		Click("Exit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void Options_OpensVideoAudioAndGameOptionsAndBack()
	{
		Click("Options");
		foreach (var (boton, modo) in new[] { ("VideoOptions", UIMode.Video), ("AudioOptions", UIMode.Audio), ("GameOptions", UIMode.GameOptions) })
		{
			Click(boton);
			Assert.Equal(modo, AppScript.uiMode);
			Click("Back");
			Assert.Equal(UIMode.Opciones, AppScript.uiMode);
		}
		Click("Back");
		Assert.Equal(UIMode.Main, AppScript.uiMode);
	}

	[Fact]
	public void Video_TogglesSetTheOptions()
	{
		// Each toggle flips its option from its starting value, and a second Effects click flips
		// that option back.
		Click("Options", "VideoOptions", "Effects", "Acelerometro", "Transitions");
		Assert.False(AppScript.opciones.Effects);
		Assert.True(AppScript.opciones.Acelerometro);
		Assert.False(AppScript.opciones.Transitions);
		Click("Effects");
		Assert.True(AppScript.opciones.Effects);
	}

	[Fact]
	public void Audio_TogglesAndSlidersSetTheOptionsAndTheMusicAtOnce()
	{
		// The Music toggle stops or restarts the music source at once, not when the screen is
		// left.
		Click("Options", "AudioOptions", "Music");
		Assert.False(AppScript.opciones.Music);
		Assert.False(AppScript.audioSourceMusica.isPlaying);
		Click("Music", "FxSounds");
		Assert.True(AppScript.audioSourceMusica.isPlaying);
		Assert.False(AppScript.opciones.FxSounds);
		// The music slider sets both the option and the playing source's volume.
		host.Execute("slide FxVol 0.3");
		host.Execute("slide MusicVol 0.2");
		Assert.Equal(0.3f, AppScript.opciones.FxVolume);
		Assert.Equal(0.2f, AppScript.opciones.MusicVolume);
		Assert.Equal(0.2f, AppScript.audioSourceMusica.volume);
	}

	[Fact]
	public void GameOptions_CycleTheChoicesAndSeatsAndRefuseAGameWithoutHuman()
	{
		// With the extra dice locked, two TipoDados clicks land on Poker and show the padlock
		// sprite.
		AppScript.opciones.SetBloqueadoDisponible = false;
		// Two btn1 clicks leave seat 0 as type No, and one btn5 click shows Human.
		Click("NewGame", "Dificultad", "TipoDados", "TipoDados", "TipoJuego", "EnOrden", "btn1", "btn1", "btn5");
		host.Execute("type txtP2 Ana");
		Assert.Equal(Dificultad.Dificil, AppScript.partida.Dificultad);
		Assert.Equal("Hard", Texto("Dificultad"));
		Assert.Equal(TipoDado.Poker, AppScript.partida.TipoDado);
		Assert.Equal("TipoDado2Candado", Host.Visible("TipoDados").GetComponentInChildren<UISprite>().spriteName);
		Assert.Equal(TipoJuego.Generala, AppScript.partida.TipoJuego);
		Assert.True(AppScript.opciones.Orden);
		Assert.Equal(TipoPlayer.No, AppScript.partida.Players[0].Tipo);
		Assert.Equal("Human", Texto("btn5"));

		// Two more btn5 clicks bring up the message that a human is needed, instead of a game. One
		// more btn1 click then starts a game of four, with Ana in seat 1.
		Click("btn5", "btn5", "PlayGamePlayers");
		Assert.Equal(UIMode.Msg, AppScript.uiMode);
		Assert.Equal("At least one seat must be a human player.", Texto("Msg"));
		Click("AceptarMsgSolo", "btn1", "PlayGamePlayers");
		Assert.Equal(UIMode.Game, AppScript.uiMode);
		Assert.Equal("Ana", AppScript.partida.Players[1].Nombre);
		Assert.Equal(new[] { 1, 2, 3, 4 }, AppScript.partida.PlayersJuego.ConvertAll(p => p.Id));
	}

	[Fact]
	public void Stats_ShowsTheConsoleTheMatchAndTheLifetimeStatistics()
	{
		Empezar(0);
		// Console opens the stats screen on the console log. StatsPartida and StatsTotal switch
		// its text between this game's figures and the lifetime ones.
		Click("Console");
		Assert.Contains("starts the game", Texto("lblStats"));
		Click("StatsPartida");
		Assert.Equal("Statistics: This game", Texto("StatsTitle"));
		Assert.Contains("Player Green:", Texto("lblStats"));
		Assert.DoesNotContain("Games played", Texto("lblStats"));
		Click("StatsTotal");
		Assert.Contains("Games played: 0", Texto("lblStats"));
		Click("Back");
		Assert.Equal(UIMode.Game, AppScript.uiMode);
	}

	[Fact]
	public void Help_SwitchesBetweenItsTwoTexts()
	{
		Click("Help");
		Assert.StartsWith("Each turn you roll", Texto("lblHelp"));
		Click("HelpApp");
		Assert.StartsWith("New game:", Texto("lblHelp"));
		Click("HelpJuego");
		Assert.StartsWith("Each turn you roll", Texto("lblHelp"));
	}

	[Fact]
	public void About_OpensEachLinkAndSharingUnlocksTheExtraDice()
	{
		AppScript.opciones.SetBloqueadoDisponible = false;
		// Sharing on Facebook unlocks the extra dice. Each of the four links opens once and is
		// recorded in click order.
		Click("About", "Facebook");
		Assert.True(AppScript.opciones.SetBloqueadoDisponible);
		Click("Twitter", "Rate", "More", "Back");
		Assert.Equal(4, Application.OpenedURLs.Count);
		Assert.StartsWith("http://www.facebook.com/sharer.php", Application.OpenedURLs[0]);
		Assert.StartsWith("https://twitter.com/share", Application.OpenedURLs[1]);
		Assert.Equal("market://details?id=" + AppScript.appName, Application.OpenedURLs[2]);
		Assert.Equal("market://search?q=" + AppScript.vendorName, Application.OpenedURLs[3]);
		Assert.Equal(UIMode.Main, AppScript.uiMode);
	}

	[Fact]
	public void Online_CyclesTheGameTypeAndGoesBack()
	{
		// TipoJuegoOL cycles Yatzy, Generala, Maxi Yatzy and back to Yatzy.
		Click("OnLineGame", "TipoJuegoOL", "TipoJuegoOL");
		Assert.Equal(TipoJuego.MaxiYatzy, AppScript.partida.TipoJuego);
		Assert.Equal("Maxi Yatzy", Texto("TipoJuegoOL"));
		Click("TipoJuegoOL", "Back");
		Assert.Equal(TipoJuego.Yatzy, AppScript.partida.TipoJuego);
		Assert.Equal(UIMode.Main, AppScript.uiMode);
	}

	[Fact]
	public void Dialogs_ShowTheirOwnButtonsAndEachAnswerDoesItsJob()
	{
		Empezar(0);
		TurnoHumano();
		// Restart asks yes or no, and No goes back to the Pause screen.
		Click("Pause", "RestartGame");
		Assert.Equal(new[] { "SiMsg", "NoMsg" }, Botones());
		Click("NoMsg");
		Assert.Equal(UIMode.Pause, AppScript.uiMode);
		Click("Back");
		Assert.Equal(UIMode.Game, AppScript.uiMode);
		// With a game under way, NewGame asks to accept or cancel. Cancel keeps the dice. Accept
		// removes them, clears Comenzada and leaves seat 3 as type No.
		Click("Pause", "MainMenu", "NewGame");
		Assert.Equal(new[] { "AceptarMsg", "CancelarMsg" }, Botones());
		Click("CancelarMsg");
		Assert.Equal(UIMode.Main, AppScript.uiMode);
		Assert.NotEmpty(Dice.allDice);
		Click("NewGame", "AceptarMsg");
		Assert.Equal(UIMode.GameOptions, AppScript.uiMode);
		Assert.Empty(Dice.allDice);
		Assert.False(AppScript.partida.Comenzada);
		Assert.Equal(TipoPlayer.No, AppScript.partida.Players[3].Tipo);
		// After btn1 and Play, a one-button message appears. Accepting it and going Back returns
		// to the menus.
		Click("btn1", "PlayGamePlayers");
		Assert.Equal(new[] { "AceptarMsgSolo" }, Botones());
		Click("AceptarMsgSolo", "Back");
		Assert.Equal(UIMode.Main, AppScript.uiMode);
		Assert.Equal(AppMode.Menu, AppScript.appMode);
	}

	/// <summary>
	/// Candidates are checked in this fixed order, so assertions compare both which buttons are
	/// visible and their order.
	/// </summary>
	static string[] Botones()
	{
		return System.Array.FindAll(new[] { "AceptarMsg", "CancelarMsg", "SiMsg", "NoMsg", "AceptarMsgSolo" }, b => Host.Visible(b) != null);
	}
}
