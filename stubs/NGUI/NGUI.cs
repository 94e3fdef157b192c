// Stand-in for NGUI, the UI kit the menus are built with: widgets, buttons, toggles, sliders,
// inputs, panels, event delegates, the UI camera's click delivery and localization, with only the
// members the game's scripts call. Not NGUI itself; see README.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

/// <summary>While disabled its panel draws none of its widgets and they take no click.</summary>
public class UIPanel : MonoBehaviour
{
}

/// <summary>A disabled button takes no click.</summary>
public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

/// <summary>Flips on each click, before the scripts on the same object hear of it.</summary>
public class UIToggle : MonoBehaviour
{
	public bool value;

	public bool isChecked { get { return value; } set { this.value = value; } }

	void OnClick()
	{
		value = !value;
	}
}

public class UISlider : MonoBehaviour
{
	float valor;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// <summary>From 0 to 1; setting it tells every onChange delegate.</summary>
	public float value
	{
		get { return valor; }
		set
		{
			valor = Mathf.Clamp01(value);
			EventDelegate.Execute(onChange);
		}
	}
}

public class UIInput : MonoBehaviour
{
	public string value = "";
}

public class EventDelegate
{
	public delegate void Callback();

	Callback llamada;

	/// <summary>Adds the callback unless the list already holds it.</summary>
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list)
		{
			if (d.llamada == callback) return;
		}
		list.Add(new EventDelegate { llamada = callback });
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.llamada();
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;
	/// <summary>Hears every event that any object hears.</summary>
	public static GameObject genericEventHandler;

	/// <summary>
	/// Delivers a press and release on the object, as a touch on it would: only to an active object
	/// whose panel is shown and that is not a disabled button. Pending Start calls run first. OnClick
	/// goes to every script on the object, then to genericEventHandler.
	/// </summary>
	public static bool Click(GameObject go)
	{
		Runtime.RunPendingStarts();
		if (!Visible(go)) return false;
		UIButton boton = go.GetComponent<UIButton>();
		if (boton != null && !boton.isEnabled) return false;
		selectedObject = go;
		go.SendMessage("OnClick");
		if (genericEventHandler != null && genericEventHandler != go) genericEventHandler.SendMessage("OnClick");
		return true;
	}

	/// <summary>Active, and no panel above it (or on it) is disabled.</summary>
	public static bool Visible(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			UIPanel panel = t.gameObject.GetComponent<UIPanel>();
			if (panel != null && !panel.enabled) return false;
		}
		return true;
	}
}

/// <summary>
/// Texts from the Localization resource: one "key = value" per line, \n in a value for a line
/// break. A key with no text comes back as itself.
/// </summary>
public static class Localization
{
	static Dictionary<string, string> textos;

	public static string Localize(string key)
	{
		if (textos == null)
		{
			textos = new Dictionary<string, string>();
			TextAsset asset = Resources.Load("Localization") as TextAsset;
			if (asset != null)
			{
				foreach (string linea in asset.text.Split('\n'))
				{
					int i = linea.IndexOf('=');
					if (i > 0) textos[linea.Substring(0, i).Trim()] = linea.Substring(i + 1).Trim().Replace("\\n", "\n");
				}
			}
		}
		string texto;
		return textos.TryGetValue(key, out texto) ? texto : key;
	}
}

/// <summary>Floating texts: each one added stays for its duration, then fades out within a second.</summary>
public class HUDText : MonoBehaviour
{
	public class Entry
	{
		public string text;
		public Color color;
		public float until;
	}

	public readonly List<Entry> entries = new List<Entry>();

	public void Add(object obj, Color c, float stayDuration)
	{
		entries.Add(new Entry { text = obj.ToString(), color = c, until = Time.time + stayDuration + 1f });
	}

	void Update()
	{
		entries.RemoveAll(e => e.until <= Time.time);
	}
}
