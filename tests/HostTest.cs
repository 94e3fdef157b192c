using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the app as the host example does, over its own save folder, and fails if a
/// script threw on the way.
/// </summary>
public abstract class HostTest : IDisposable
{
	protected Host host;
	readonly string datos = Path.Combine(Path.GetTempPath(), "dados-tests-" + Guid.NewGuid().ToString("N"));

	protected HostTest()
	{
		Environment.SetEnvironmentVariable("UNITY_STUB_DATA", datos);
		UnityEngine.Random.InitState(11);
		host = new Host();
	}

	/// <summary>The app quits and starts again over the same save folder.</summary>
	protected void Reiniciar()
	{
		Assert.Empty(Debug.Logged);
		Application.Quit();
		host = new Host();
	}

	public void Dispose()
	{
		Assert.Empty(Debug.Logged);
		if (Directory.Exists(datos)) Directory.Delete(datos, true);
	}

	protected void Click(params string[] nombres)
	{
		foreach (string nombre in nombres) Assert.True(host.Click(nombre), "click " + nombre);
		Runtime.RunPendingStarts();
	}

	protected static string Texto(string nombre)
	{
		return Host.Visible(nombre).GetComponentInChildren<UILabel>().text;
	}

	/// <summary>A game of a human and two CPUs, of the type that many clicks away from Yatzy.</summary>
	protected void Empezar(int tipo, bool enOrden = false)
	{
		Click("NewGame");
		for (int i = 0; i < tipo; i++) Click("TipoJuego");
		Click("btn4");
		if (enOrden) Click("EnOrden");
		Click("PlayGamePlayers");
		host.Run();
	}

	/// <summary>The human rolls once and scores in the first category that takes a click.</summary>
	protected void TurnoHumano()
	{
		Click("Roll");
		host.Run();
		for (int i = 0; !host.Click("bot" + i); i++) Assert.True(i < 20, "no category takes a click");
		host.Run();
	}

	protected void JugarHastaElFinal()
	{
		while (AppScript.appMode == AppMode.Game) TurnoHumano();
	}
}
