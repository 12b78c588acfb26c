/*
 * Runs the game as the start does, on a saved-data file of its own, with the game clock stepped
 * instead of slept. Start() is a start of the program: what a new process would not keep is reset.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Harness : IDisposable
{
	readonly string prefs = Path.GetTempFileName ();
	/// <summary>What the game and the stand-ins printed.</summary>
	protected readonly StringWriter output = new StringWriter ();

	protected Harness ()
	{
		File.Delete (prefs);
		Console.SetOut (output);
		PlayerPrefs.Path = prefs;
		CultureInfo.CurrentUICulture = new CultureInfo ("en-US");
	}

	public void Dispose ()
	{
		File.Delete (prefs);
	}

	protected void Start ()
	{
		Lang.currentLang = null;
		Host.paused = false;
		NotificationManager.scheduled.Clear ();
		PushService.scheduled.Clear ();
		Host.Start (prefs);
	}

	protected static void Run (params string[] commands)
	{
		foreach (var command in commands) {
			Host.Run (command);
		}
	}

	protected static TextBoxManager TextBox => UnityEngine.Object.FindObjectOfType<TextBoxManager> ();

	protected static SettingsController Settings => UnityEngine.Object.FindObjectOfType<SettingsController> ();

	protected static string[] Chat => Host.Bubbles ().Select (Host.Describe).ToArray ();

	protected static string Label (string name) => GameObject.Find (name).GetComponent<Text> ().text;

	protected static bool Open (string panel) => GameObject.Find (panel) != null;

	/// <summary>Moves a saved time back, as if that many seconds of real time had passed.</summary>
	protected static void Ago (string key, double seconds) => PlayerPrefs.SetString (key, DateTime.Now.AddSeconds (-seconds).ToBinary ().ToString ());

	/// <summary>Answers the first choice on the left and comes to the real-time wait after it.</summary>
	protected void StartToTheWait ()
	{
		StartToFirstChoice ();
		Run ("click buttonLeft OnLeftButtonClick", "wait 8");
		Assert.True (TextBox.isWaiting);
	}

	/// <summary>Plays from a first start to the first choice.</summary>
	protected void StartToFirstChoice ()
	{
		Start ();
		Run ("wait 30");
		Assert.True (TextBox.buttonLeft.activeInHierarchy);
	}
}
