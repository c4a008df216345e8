// Plays Unity's part: loads the splash scene, then reads commands from standard input, one a line, runs
// the frames and prints the active scene with each active object:
//   click OBJECT METHOD [ARG]   a button's OnClick: METHOD on OBJECT's script, or on the object itself
//   key Escape                  presses a key (the Android back button)
//   wait SECONDS                runs frames for that long
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public const float FrameTime = 0.05f;

	public static void Main ()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Scenes.Setup ();
		SceneManager.LoadScene ("splash");
		Show ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length > 0) {
				Command (line);
				Show ();
			}
		}
	}

	public static void Wait (float seconds)
	{
		for (int i = Math.Max (1, (int)Math.Round (seconds / FrameTime)); i > 0; i--)
			Host.Frame (FrameTime);
	}

	public static void Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words [0] == "wait" && words.Length == 2) {
			Wait (float.Parse (words [1]));
		} else if (words [0] == "key" && words.Length == 2) {
			Host.Press (Enum.Parse<KeyCode> (words [1]));
			Wait (FrameTime);
		} else if (words [0] == "click" && words.Length >= 3 && Named (words [1]) is GameObject g) {
			object target = g.GetComponent<MonoBehaviour> ();
			MethodInfo method = target?.GetType ().GetMethod (words [2]);
			if (method == null) {
				target = g;
				method = typeof (GameObject).GetMethod (words [2]);
			}
			object[] args = words.Length > 3 ? new object[] { int.TryParse (words [3], out int n) ? n : bool.Parse (words [3]) } : null;
			method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
			Wait (FrameTime);
		} else {
			Console.WriteLine ("? " + line);
		}
	}

	// An active object of that name first, else a hidden one.
	static GameObject Named (string name) =>
		GameObject.Find (name) ?? Resources.FindObjectsOfTypeAll<Transform> ().FirstOrDefault (t => t.gameObject.name == name)?.gameObject;

	static void Show ()
	{
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform> ()) {
			string s = "  " + t.gameObject.name;
			if (t.GetComponent<Text> () is Text text)
				s += " \"" + text.text + "\"";
			if (t.GetComponent<Image> () is Image image)
				s += " fill " + image.fillAmount.ToString ("0.00");
			if (t.GetComponent<Button> () is Button button)
				s += button.interactable ? " [button]" : " [button off]";
			Console.WriteLine (s);
		}
	}
}
