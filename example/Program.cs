using System;
using UnityEngine;

/// <summary>
/// The host example: builds the scene, starts the game and reads commands from standard input
/// (type "help" for the list). Save data goes to the folder UNITY_STUB_DATA names.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		Console.Write(host.Show());
		string linea;
		while (!Application.quitRequested && (linea = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + linea);
			Console.Write(host.Execute(linea));
		}
	}
}
