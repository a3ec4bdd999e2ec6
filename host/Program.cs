// The host: it plays Unity's part for the game on the engine stand-in (stubs/). It registers the
// scenes, loads the main menu, shows the screen once, then takes typed commands for the player's
// taps, toggles, waiting and driving until quit, the end of input or Application.Quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	const string usage = "Commands: show, click METHOD [ARG], toggle NAME on|off, wait SECONDS, enter A B, exit A B, hit A B, quit";

	public static void Main () {
		Start ();
		Command ("show");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
	}

	/// <summary>
	/// A start of the program: the saved values are read and the main menu's first frame runs.
	/// </summary>
	public static void Start () {
		Engine.Reset ();
		Scenes.Register ();
		Engine.Load ("mainmenu");
		Engine.Frame ();
	}

	public static void Command (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w [0]) {
		case "":
			break;
		case "show":
			foreach (GameObject g in Engine.objects)
				if (g.transform.parent == null)
					Show (g, "");
			Console.WriteLine ("time scale " + Time.timeScale);
			break;
		case "click":
			Click (w [1], w.Length > 2 ? w [2] : null);
			break;
		case "toggle":
			Find (w [1]).GetComponent<Toggle> ().isOn = w [2] == "on";
			break;
		case "wait":
			Engine.Run (float.Parse (w [1], CultureInfo.InvariantCulture));
			break;
		case "enter":
			Engine.Enter (Find (w [1]), Find (w [2]));
			break;
		case "exit":
			Engine.Exit (Find (w [1]), Find (w [2]));
			break;
		case "hit":
			Engine.Hit (Find (w [1]), Find (w [2]));
			break;
		default:
			Console.WriteLine (usage);
			break;
		}
	}

	/// <summary>
	/// Finds an object of the scene by name, inactive ones too.
	/// </summary>
	public static GameObject Find (string name) {
		return Engine.objects.Find (g => g.name == name) ?? throw new ArgumentException ("No object is named " + name);
	}

	/// <summary>
	/// Calls a script's public method as the button wired to it would: scripts on active objects
	/// first, then in the order that the scene made them. The argument takes the parameter's type.
	/// </summary>
	static void Click (string method, string arg) {
		foreach (GameObject g in Engine.objects.OrderBy (g => !g.activeInHierarchy).ToList ())
			foreach (Component c in g.components) {
				MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null) {
					((MonoBehaviour)c).Call (method, arg == null ? null : Convert.ChangeType (arg, m.GetParameters () [0].ParameterType, CultureInfo.InvariantCulture));
					return;
				}
			}
		throw new ArgumentException ("No script has a method " + method);
	}

	/// <summary>
	/// Prints an active object and its active children, with what each UI part shows.
	/// </summary>
	static void Show (GameObject g, string indent) {
		if (!g.activeInHierarchy)
			return;
		string line = indent + g.name;
		foreach (Component c in g.components)
			if (c is Text text)
				line += " \"" + text.text + "\"";
			else if (c is Image image)
				line += " fill " + image.fillAmount.ToString (CultureInfo.InvariantCulture) + (image.color.Equals (Color.cyan) ? " highlighted" : "");
			else if (c is Button button)
				line += button.interactable ? " (interactable)" : " (not interactable)";
			else if (c is Toggle toggle)
				line += toggle.isOn ? " [on]" : " [off]";
			else if (c is AudioSource source && source.mute)
				line += " (muted)";
		Console.WriteLine (line);
		foreach (Transform child in g.transform.children)
			Show (child.gameObject, indent + "  ");
	}
}
