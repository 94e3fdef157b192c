// Stand-in for the Unity engine (UnityEngine): the frame loop, time, logging, the application,
// PlayerPrefs and Resources. Runtime is this stand-in's own entry for a host: it runs frames as
// the engine would. Save data and PlayerPrefs live in the folder named by UNITY_STUB_DATA.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs frames as the engine does: physics and animations move, pending Start calls run on
	/// active behaviours before their first Update, then Update, then OnGUI, then due destroys.
	/// </summary>
	public static class Runtime
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> metodos = new Dictionary<string, MethodInfo>();

		/// <summary>Empties the scene and the engine's records, as a fresh start of the player.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Debug.Logged.Clear();
			AudioSource.Played.Clear();
			Application.OpenedURLs.Clear();
			Application.quitRequested = false;
			GUI.Labels.Clear();
			PlayerPrefs.Descartar();
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Component c in Activos())
			{
				if (c is Rigidbody) ((Rigidbody)c).Paso(deltaTime);
				if (c is Animation) ((Animation)c).Paso(deltaTime);
			}
			RunPendingStarts();
			foreach (Component c in Activos())
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).started) Invocar(c, "Update");
			}
			GUI.Labels.Clear();
			foreach (Component c in Activos())
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).started) Invocar(c, "OnGUI");
			}
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroys.Remove(d);
				Destruir(d.Key);
			}
		}

		/// <summary>
		/// Calls Start once on every enabled behaviour of an active object that has not had it; one
		/// that an earlier Start hid waits until it is shown.
		/// </summary>
		public static void RunPendingStarts()
		{
			bool alguno = true;
			while (alguno)
			{
				alguno = false;
				foreach (Component c in Activos())
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m == null || m.started || !m.enabled || !m.gameObject.activeInHierarchy) continue;
					m.started = true;
					alguno = true;
					Invocar(m, "Start");
				}
			}
		}

		/// <summary>Calls OnApplicationQuit on every behaviour, as the engine does when it closes.</summary>
		internal static void Cerrar()
		{
			foreach (GameObject o in objects.ToArray())
			{
				foreach (Component c in o.components.ToArray()) Invocar(c, "OnApplicationQuit");
			}
		}

		static List<Component> Activos()
		{
			List<Component> lista = new List<Component>();
			foreach (GameObject o in objects.ToArray())
			{
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components)
				{
					Behaviour b = c as Behaviour;
					if (!c.destroyed && (b == null || b.enabled)) lista.Add(c);
				}
			}
			return lista;
		}

		/// <summary>An exception in a script is logged and the frame goes on, as in the engine.</summary>
		internal static void Invocar(Component c, string nombre)
		{
			MethodInfo m = Metodo(c.GetType(), nombre);
			if (m == null || c.destroyed) return;
			try
			{
				m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		static MethodInfo Metodo(Type tipo, string nombre)
		{
			string clave = tipo.FullName + "." + nombre;
			MethodInfo m;
			if (metodos.TryGetValue(clave, out m)) return m;
			for (Type t = tipo; t != null && m == null; t = t.BaseType)
			{
				m = t.GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			}
			metodos[clave] = m;
			return m;
		}

		static void Destruir(Object obj)
		{
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			objects.Remove(go);
			go.transform.parent = null;
			foreach (Transform hijo in go.transform.children.ToArray()) Destruir(hijo.gameObject);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		/// <summary>What was logged, for a host to show.</summary>
		public static readonly List<string> Logged = new List<string>();

		public static void LogException(Exception e) { Logged.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		/// <summary>URLs the game asked to open, for a host to show.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();
		/// <summary>Set by Quit, for a host to end its loop.</summary>
		public static bool quitRequested;

		/// <summary>The folder UNITY_STUB_DATA names, else a folder of the user's local data.</summary>
		public static string persistentDataPath
		{
			get
			{
				string ruta = Environment.GetEnvironmentVariable("UNITY_STUB_DATA");
				if (string.IsNullOrEmpty(ruta)) ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStub");
				Directory.CreateDirectory(ruta);
				return ruta;
			}
		}

		public static void OpenURL(string url) { OpenedURLs.Add(url); }

		public static void Quit()
		{
			quitRequested = true;
			Runtime.Cerrar();
			PlayerPrefs.Save();
		}
	}

	/// <summary>Keys and values kept in PlayerPrefs.txt in persistentDataPath, one per line.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> valores;
		static string archivo;

		static Dictionary<string, string> Valores
		{
			get
			{
				string ruta = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (valores != null && ruta == archivo) return valores;
				archivo = ruta;
				valores = new Dictionary<string, string>();
				if (File.Exists(ruta))
				{
					foreach (string linea in File.ReadAllLines(ruta))
					{
						int i = linea.IndexOf('=');
						if (i > 0) valores[linea.Substring(0, i)] = linea.Substring(i + 1);
					}
				}
				return valores;
			}
		}

		internal static void Descartar() { valores = null; }

		public static bool HasKey(string key) { return Valores.ContainsKey(key); }

		public static int GetInt(string key)
		{
			string v;
			return Valores.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
		}

		public static float GetFloat(string key)
		{
			string v;
			return Valores.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0f;
		}

		public static void SetInt(string key, int value) { Valores[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Valores[key] = value.ToString("R", CultureInfo.InvariantCulture); }

		public static void Save()
		{
			List<string> lineas = new List<string>();
			foreach (KeyValuePair<string, string> kv in Valores) lineas.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(archivo, lineas);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>
	/// Loads assets from the Resources folder beside the program, by path without extension: text
	/// files (.txt, .xml) as TextAsset, sounds (.ogg, .wav, .mp3) as AudioClip and .prefab files as a
	/// blank GameObject outside the scene. A path with no file gives null.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> cargados = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (cargados.TryGetValue(path, out asset)) return asset;
			string carpeta = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string nombre = Path.GetFileName(path);
			if (!Directory.Exists(carpeta)) return null;
			foreach (string archivo in Directory.GetFiles(carpeta, nombre + ".*"))
			{
				switch (Path.GetExtension(archivo).ToLowerInvariant())
				{
					case ".txt":
					case ".xml":
						asset = new TextAsset { text = File.ReadAllText(archivo) };
						break;
					case ".ogg":
					case ".wav":
					case ".mp3":
						asset = new AudioClip();
						break;
					case ".prefab":
						asset = new GameObject(nombre, false);
						break;
				}
				if (asset == null) continue;
				asset.name = nombre;
				cargados[path] = asset;
				return asset;
			}
			return null;
		}
	}
}
