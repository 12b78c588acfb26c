/*
 * The start: the part that the engine plays for a built game. It builds Sceene1, runs frames in real
 * time and takes the player's hands as typed commands, one a line:
 *   click NAME HANDLER   a click on the active object of that name, or on the Nth bubble of the chat (#N)
 *   pause / resume       the app goes to the background / comes back (OnApplicationPause)
 *   wait N               N seconds pass before the next command
 *   screen               prints what is shown
 * While it runs it prints each chat bubble as it appears, the reply buttons when they show, the
 * header, the map marker, the music and the panels that open. It stops at Application.Quit or at the
 * end of input. Option: --prefs FILE, the saved data (default playerprefs.json). The device language
 * follows LANG.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>False in the tests: there the game clock is stepped without sleeping.</summary>
	public static bool realTime;
	public static bool paused;
	static readonly Dictionary<string, string> shown = new Dictionary<string, string> ();
	static TextBoxManager scene;

	public static void Main (string[] args)
	{
		realTime = true;
		Start (args.Length == 2 && args [0] == "--prefs" ? args [1] : "playerprefs.json");
		var input = new BlockingCollection<string> ();
		new Thread (() => {
			for (string line; (line = Console.ReadLine ()) != null;) {
				input.Add (line);
			}
			input.CompleteAdding ();
		}) { IsBackground = true }.Start ();
		while (!EngineLoop.quit && !input.IsCompleted) {
			try {
				if (input.TryTake (out var command)) {
					Run (command);
				} else {
					Pass (0.05);
				}
			} catch (Exception e) {
				Console.WriteLine (e);
			}
		}
	}

	public static void Start (string prefsFile)
	{
		PlayerPrefs.Path = prefsFile;
		EngineLoop.quit = false;
		EngineLoop.RegisterScene ("Sceene1", Sceene1.Build);
		EngineLoop.LoadScene ("Sceene1");
		Pass (0.02);
	}

	public static void Run (string command)
	{
		var words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case "click" when words.Length == 3:
			Click (words [1], words [2]);
			break;
		case "pause":
			EngineLoop.Pause (true);
			paused = true;
			break;
		case "resume":
			paused = false;
			EngineLoop.Pause (false);
			break;
		case "wait" when words.Length == 2:
			Pass (double.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "screen":
			Print (EngineLoop.objects.Where (o => o.transform.parent == null && o.activeInHierarchy).ToList (), "");
			break;
		case null:
			break;
		default:
			Console.WriteLine ("commands: click NAME|#N HANDLER, pause, resume, wait N, screen");
			break;
		}
		// A player's next tap comes a frame later at the soonest.
		Pass (0.02);
	}

	/// <summary>Runs frames for that many seconds: real ones, or steps of the clock in the tests. A paused app runs none.</summary>
	public static void Pass (double seconds)
	{
		var clock = Stopwatch.StartNew ();
		for (double done = 0, step; done < seconds && !EngineLoop.quit; done += step) {
			if (realTime) {
				Thread.Sleep (15);
				step = clock.Elapsed.TotalSeconds - done;
			} else {
				step = Math.Min (0.05, seconds - done);
			}
			if (!paused) {
				EngineLoop.Frame (Math.Min (step, 1 / 3.0));
				Watch ();
			}
		}
	}

	static void Click (string name, string handler)
	{
		var target = name.StartsWith ("#") ? Bubbles ().ElementAtOrDefault (int.Parse (name.Substring (1)) - 1) : GameObject.Find (name);
		foreach (var behaviour in target?.GetComponents<MonoBehaviour> () ?? Enumerable.Empty<MonoBehaviour> ()) {
			var method = behaviour.GetType ().GetMethod (handler, Type.EmptyTypes);
			if (method != null) {
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
				return;
			}
		}
		Console.WriteLine ("nothing on screen answers " + handler + " at " + name);
	}

	/// <summary>The bubbles shown in the chat, top down.</summary>
	public static List<GameObject> Bubbles ()
	{
		var grid = GameObject.Find ("Grid")?.transform;
		return Enumerable.Range (0, grid?.childCount ?? 0).Select (i => grid.GetChild (i).gameObject).Where (o => o.activeInHierarchy).ToList ();
	}

	public static string Describe (GameObject bubble)
	{
		var audio = bubble.GetComponent<AudioMessage> ();
		var holder = bubble.transform.Find ("Panel_ImageHolder");
		var content = audio != null ? "[audio " + audio.audioFileName + "] " + audio._audioText.text
			: holder != null ? "[picture " + holder.GetChild (0).GetComponent<Image> ().sprite?.name + "]"
			: bubble.GetComponentInChildren<Text> ().text;
		return bubble.name.Replace ("(Clone)", "") + ": " + content;
	}

	static string Texts (GameObject owner)
	{
		var texts = new List<string> ();
		for (var i = 0; i < owner.transform.childCount; i++) {
			var label = owner.transform.GetChild (i).gameObject.GetComponentInChildren<Text> ();
			if (label != null && label.text != "") {
				texts.Add (label.text);
			}
		}
		return string.Join (" | ", texts);
	}

	/// <summary>Prints what changed on screen since the last frame.</summary>
	static void Watch ()
	{
		var textBox = UnityEngine.Object.FindObjectOfType<TextBoxManager> ();
		if (textBox == null) {
			return;
		}
		if (textBox != scene) {
			scene = textBox;
			shown.Clear ();
			Console.WriteLine ("--- Sceene1 ---");
		}
		var bubbles = Bubbles ();
		for (int i = 0; i < bubbles.Count; i++) {
			Show ("#" + (i + 1), Describe (bubbles [i]));
		}
		Show ("typing", textBox.typingGif.activeInHierarchy ? "..." : null);
		Show ("replies", textBox.buttonLeft.activeInHierarchy ? Texts (textBox.buttonLeft) + " / " + Texts (textBox.buttonRight) : null);
		Show ("header", textBox.messageTimeText.text + (textBox.headerStatusText.activeInHierarchy ? " " + textBox.headerStatusText.GetComponent<Text> ().text : "").TrimEnd ());
		Show ("wait box", textBox.waitBox.activeInHierarchy ? "away" : null, "back");
		Show ("map marker", textBox.currentLocation.localPosition.x + ", " + textBox.currentLocation.localPosition.y);
		var music = textBox.gameMusic.GetComponent<AudioSource> ();
		Show ("music", music.clip?.name + (music.enabled ? "" : " off") + (music.mute ? " muted" : ""));
		Show ("light", textBox.blinking.GetComponent<Image> ().enabled ? "blinking" : null);
		Show ("load previous", textBox.loadPreviousMessagesButton.activeInHierarchy ? Texts (textBox.loadPreviousMessagesButton) : null);
		foreach (var panel in EngineLoop.objects.Where (o => o.name.StartsWith ("panel") || o.name.StartsWith ("PreviousMessages")).ToList ()) {
			Show (panel.name, panel.activeInHierarchy ? Texts (panel) + " " : null, "closed");
		}
	}

	static void Show (string key, string value, string gone = null)
	{
		var old = shown.GetValueOrDefault (key);
		if (value != old) {
			shown [key] = value;
			if (!string.IsNullOrEmpty (value) || (old != null && gone != null)) {
				Console.WriteLine (key + ": " + (string.IsNullOrEmpty (value) ? gone : value));
			}
		}
	}

	static void Print (IEnumerable<GameObject> shownObjects, string indent)
	{
		foreach (var shownObject in shownObjects) {
			var text = shownObject.GetComponent<Text> ();
			var image = shownObject.GetComponent<Image> ();
			Console.WriteLine (indent + shownObject.name + (text?.text is string t && t != "" ? ": " + t : "") + (image != null && image.enabled && image.sprite != null ? " [" + image.sprite.name + "]" : ""));
			var children = Enumerable.Range (0, shownObject.transform.childCount).Select (i => shownObject.transform.GetChild (i).gameObject);
			Print (children.Where (c => c.activeInHierarchy).ToList (), indent + "  ");
		}
	}
}
