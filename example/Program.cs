/*
 * Drives the scenes from the console: Main registers the scenes and loads Main_Menu, then hands
 * each input line to Execute until input ends or a line reads quit, which first broadcasts
 * OnApplicationQuit. Execute splits a line into a command word and the rest. Each command that
 * feeds input (a click, the escape key, a contact, a pause or resume) runs one Engine.Frame after
 * it. Tilt only sets Input.acceleration.x for later frames, and wait runs frames with no input.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's host part: starts in Main_Menu and reads commands from standard input, one a
/// line, until the end or "quit". Each command that gives input runs one frame with it.
/// </summary>
public static class Program
{
	public const float FrameLength = 0.02f;

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim() == "quit") {
				Engine.Broadcast("OnApplicationQuit");
				break;
			}
			Execute(line);
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.Load("Main_Menu");
	}

	public static void Execute(string line)
	{
		// A split count of 2 keeps everything after the first space as one string, so click takes
		// names with spaces such as "Rate Us"; names splits that string again for the two-name
		// contact commands.
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		string[] names = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words[0]) {
			case "click":
				Click(rest);
				break;
			// Any other key falls through to default as unknown, and escape stays in keysDown only
			// for this one frame because Frame clears it.
			case "key" when rest == "escape":
				Input.keysDown.Add(KeyCode.Escape);
				Engine.Frame(FrameLength);
				break;
			case "tilt":
				Input.acceleration.x = float.Parse(rest, CultureInfo.InvariantCulture);
				break;
			case "wait":
				// Runs one frame for each whole FrameLength that fits in the asked time, and the
				// 1e-6 keeps float rounding from dropping the last one. So wait 0.1 runs 5 frames,
				// and wait 0.01 runs none.
				for (double waited = FrameLength; waited <= double.Parse(rest, CultureInfo.InvariantCulture) + 1e-6; waited += FrameLength) {
					Engine.Frame(FrameLength);
				}
				break;
			case "enter":
			case "exit":
			case "hit":
				Contact(words[0], names);
				break;
			case "pause":
			case "resume":
				Engine.Broadcast("OnApplicationPause", words[0] == "pause");
				Engine.Frame(FrameLength);
				break;
			case "show":
				Show(rest);
				break;
			case "":
				break;
			default:
				Console.WriteLine("Unknown command: " + line.Trim());
				break;
			}
		} catch (FormatException) {
			// Comes from float.Parse in tilt or double.Parse in wait.
			Console.WriteLine("Not a number: " + rest);
		} catch (Exception e) {
			// As the engine does, a script's exception is logged and play goes on.
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	/// <summary>Active objects first.</summary>
	public static GameObject Find(string name)
	{
		// OrderBy is stable and false sorts before true, so an active object beats an inactive one
		// of the same name. Among equals, the earliest in Engine.objects wins.
		GameObject found = Engine.objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
		if (found == null) {
			Console.WriteLine("No object named " + name);
		}
		return found;
	}

	static void Click(string name)
	{
		GameObject g = Find(name);
		if (g == null) {
			return;
		}
		Button button = g.GetComponent<Button>();
		if (button == null || !button.interactable || !g.activeInHierarchy) {
			Console.WriteLine(name + " can't be pressed");
			return;
		}
		button.onClick.Invoke();
		Engine.Frame(FrameLength);
	}

	static void Contact(string command, string[] names)
	{
		if (names.Length != 2) {
			Console.WriteLine(command + " takes two names");
			return;
		}
		GameObject a = Find(names[0]), b = Find(names[1]);
		if (a == null || b == null) {
			return;
		}
		// hit sends OnCollisionEnter with no collider check. enter and exit need a Collider on
		// both, because Trigger hands each object the other's Collider.
		if (command == "hit") {
			Engine.Collide(a, b);
		} else if (a.GetComponent<Collider>() == null || b.GetComponent<Collider>() == null) {
			Console.WriteLine("Both need a collider");
			return;
		} else {
			Engine.Trigger(a, b, command == "enter");
		}
		Engine.Frame(FrameLength);
	}

	static void Show(string name)
	{
		if (name == "") {
			Console.WriteLine("Scene " + Engine.sceneName + ", time scale " + Time.timeScale);
			// Only root objects start a tree, and ShowTree drops an object whose own flag is off
			// together with all its children.
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null)) {
				ShowTree(g, "  ");
			}
			return;
		}
		GameObject found = Find(name);
		if (found == null) {
			return;
		}
		Console.WriteLine(found.name + (found.activeInHierarchy ? "" : " (inactive)") + " at " + found.transform.position + ", rotation " + found.transform.rotation.eulerAngles);
		foreach (Component c in found.allComponents) {
			// Reflection lists only public instance fields, so properties and private fields are
			// not printed.
			FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " = " + Format(f.GetValue(c)))));
		}
	}

	static void ShowTree(GameObject g, string indent)
	{
		if (!g.activeSelf) {
			return;
		}
		Text text = g.GetComponent<Text>();
		Image image = g.GetComponent<Image>();
		Button button = g.GetComponent<Button>();
		Rigidbody body = g.GetComponent<Rigidbody>();
		// These tests use Object's bool conversion, so a missing or destroyed component adds
		// nothing to the line.
		Console.WriteLine(indent + g.name + (text ? " \"" + text.text + "\"" : "") + (image ? " fill " + image.fillAmount : "")
			+ (button ? (button.interactable ? " [button]" : " [button, not interactable]") : "") + (body ? " kinematic " + body.isKinematic : ""));
		for (int i = 0; i < g.transform.childCount; i++) {
			ShowTree(g.transform.GetChild(i).gameObject, indent + "  ");
		}
	}

	static string Format(object value)
	{
		// A string is an IEnumerable of chars, so it is excluded and prints as text. Other
		// collections print as [a, b], nested ones recursively, and null prints as null.
		if (value is IEnumerable items && !(value is string)) {
			return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
		}
		return value?.ToString() ?? "null";
	}
}
