/*
 * Scene "Sceene1", built in code through the engine stand-in as the scene file does in the engine:
 * the objects, the prefabs (kept out of the scene, inactive) and every public field that the scripts
 * read. TextBoxManager is made first, so that its Start (which sets the language) runs first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build is registered under the scene name and runs again on every scene load, after
/// EngineLoop.LoadScene has cleared the old objects, so each load makes a fresh set of objects.
/// Each object joins EngineLoop.objects in the order it is made, and that order decides which Start
/// runs first.
/// </summary>
public static class Sceene1
{
	/// <summary>The LocalisationManager labels that stand on a panel; the others stand on the settings panel.</summary>
	static readonly Dictionary<string, string> panelLabels = new Dictionary<string, string> {
		["panelRestart"] = "_restartText _restartYes _restartNo",
		["panelQuit"] = "_quitText _quitYes _quitNo",
		["panelCredits"] = "_creditsText _closeCredits",
		["panelJumpBackInStory"] = "_jumpBackText _jumpBackYes _jumpBackNo",
		["panelFastMode"] = "_fastModeText _fastModeYes _fastModeNo",
		["panelBigImage"] = "_closeImage",
		["panelGameOver"] = "_gameOverText _gameOverRestart _closeGameOver",
		["panelEndOfStory"] = "_endOfStory _closeEndOfStory",
		["panelLanguage"] = "_languageText _english _german _hungarian _closeLanguage",
		["panelMap"] = "_closeMap",
	};

	/// <summary>
	/// The GameObject constructor adds the object to EngineLoop.objects. A null parent leaves it a
	/// root. An inactive object is skipped by GameObject.Find, Host.Bubbles and FindObjectOfType,
	/// and its behaviours do not Start.
	/// </summary>
	static GameObject Obj (string name, Transform parent = null, bool active = true)
	{
		var made = new GameObject (name);
		made.transform.SetParent (parent);
		made.SetActive (active);
		return made;
	}

	/// <summary>
	/// AddComponent goes through Attach, so a MonoBehaviour made here also joins
	/// EngineLoop.behaviours and gets its Start and Update.
	/// </summary>
	static T Add<T> (string name, Transform parent = null, bool active = true) where T : Component, new()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	static Text Label (string name, Transform parent, string text = "")
	{
		var label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Resources.Load gives null when no Audio file of that name exists, or when the file is a .txt
	/// or .png, because the `as` cast drops the wrong type. With a null clip, Play leaves isPlaying
	/// false.
	/// </summary>
	static AudioSource Sound (GameObject owner, string clip)
	{
		var source = owner.AddComponent<AudioSource> ();
		source.clip = Resources.Load<AudioClip> ("Audio/" + clip);
		return source;
	}

	/// <summary>A chat bubble prefab: a Text in a child and a sound.</summary>
	static GameObject Bubble (string name)
	{
		// The root stays inactive, so the prefab never shows. Instantiate sets the copy active and
		// names it with "(Clone)", which Host.Describe strips again.
		var prefab = Obj (name, null, false);
		Label ("Text", prefab.transform);
		Sound (prefab, "click");
		return prefab;
	}

	/// <summary>The earlier messages in one language, hidden until the player loads them.</summary>
	static GameObject Previous (string language, string message, Transform chat)
	{
		// The container sits under the scroll rect, beside Grid. Its name starts with
		// "PreviousMessages", which is how Host.Watch finds it and prints it "closed" when it is
		// hidden again.
		var container = Obj ("PreviousMessages" + language, chat, false);
		Label ("PreviousMessage", container.transform, message);
		return container;
	}

	public static void Build ()
	{
		var textBox = Add<TextBoxManager> ("TextBoxManager");
		textBox.startStoryFromLine = 1;
		var canvas = Obj ("Canvas").transform;

		var header = Obj ("Header", canvas).transform;
		textBox.headerStatusText = Label ("HeaderStatus", header).gameObject;
		textBox.messageTimeText = Label ("MessageTime", header);
		textBox.greenDot = Add<Image> ("GreenDot", header).gameObject;
		textBox.redDot = Add<Image> ("RedDot", header, false).gameObject;
		textBox.waitBox = Obj ("WaitBox", canvas, false);
		textBox.scrollRect = Add<ScrollRect> ("ScrollRect", canvas).gameObject;
		textBox.scrollBar = Add<Scrollbar> ("Scrollbar", canvas).gameObject;
		// Host.Bubbles looks this object up by the name "Grid", and each active child counts as a
		// bubble. Renaming it would leave the chat empty to the host.
		textBox.grid = Obj ("Grid", textBox.scrollRect.transform);
		textBox.typingGif = Obj ("TypingGif", canvas, false);
		textBox.animatorTypingGif = textBox.typingGif.AddComponent<Animator> ();
		textBox.blinking = Add<Image> ("Blinking", canvas).gameObject;
		// Host.Watch reports "light: blinking" only while this Image is enabled, so the light
		// starts off.
		textBox.blinking.GetComponent<Image> ().enabled = false;
		textBox.blinking.AddComponent<Animator> ();
		textBox.loadPreviousMessagesButton = Obj ("LoadPreviousMessagesButton", canvas, false);
		textBox.previousMessagesContainerEN = Previous ("EN", "Did you get my letter?", textBox.scrollRect.transform);
		textBox.previousMessagesContainerDE = Previous ("DE", "Hast du meinen Brief bekommen?", textBox.scrollRect.transform);
		textBox.previousMessagesContainerHU = Previous ("HU", "Megkaptad a levelemet?", textBox.scrollRect.transform);

		var gameMusic = Obj ("GameMusic");
		Sound (gameMusic, "music");
		textBox.gameMusic = gameMusic;

		var buttons = Obj ("Buttons", canvas).transform;
		textBox.animatorButtons = buttons.gameObject.AddComponent<Animator> ();
		textBox.buttonLeft = ReplyButton ("buttonLeft", buttons);
		textBox.buttonRight = ReplyButton ("buttonRight", buttons);

		var settings = Add<SettingsController> ("Settings");
		Sound (settings.gameObject, "click");
		textBox.settingsManager = settings.gameObject;
		settings.textBoxManager = textBox;
		settings.gameMusic = gameMusic;
		var settingsPanel = Obj ("SettingsPanel", canvas).transform;
		settings.settingsExpandAnimator = settingsPanel.gameObject.AddComponent<Animator> ();
		settings.splashScreenAnimator = Add<Animator> ("SplashScreen", canvas);
		settings.buttonClickMap = Obj ("MapButton", canvas);
		settings.buttonClickMap.AddComponent<Animator> ();
		settings.mapNotificationSound = Sound (settings.buttonClickMap, "click");
		// GetFields with no flags returns public fields only. A field named "panel…" gets an
		// inactive object of that name on the canvas, which Host.Watch matches by prefix. A Text
		// field gets a label on the settings panel. An Image field gets an Image there, except
		// bigImage, which is placed inside its panel below. The name test comes first, so it wins
		// over the type tests.
		foreach (var field in typeof(SettingsController).GetFields ()) {
			if (field.Name.StartsWith ("panel")) {
				field.SetValue (settings, Obj (field.Name, canvas, false));
			} else if (field.FieldType == typeof(Text)) {
				field.SetValue (settings, Label (field.Name, settingsPanel));
			} else if (field.FieldType == typeof(Image) && field.Name != "bigImage") {
				field.SetValue (settings, Add<Image> (field.Name, settingsPanel));
			}
		}
		// panelJumpBackInStory, panelBigImage and panelMap are filled by the loop above, so these
		// lines must come after it.
		settings.panelJumpBackInStory.AddComponent<JumpBackInStoryPanel> ();
		settings.bigImage = Add<Image> ("BigImage", settings.panelBigImage.transform);
		textBox.mapImage = Add<Image> ("MapImage", settings.panelMap.transform);
		textBox.mapImage.gameObject.AddComponent<Animator> ();
		textBox.currentLocation = Obj ("CurrentLocation", textBox.mapImage.transform).transform;

		var localisation = Add<LocalisationManager> ("LocalisationManager");
		textBox.localisationManager = localisation;
		localisation._textBoxManager = textBox;
		var homes = new Dictionary<string, Transform> ();
		foreach (var panel in panelLabels) {
			// Each key must name a GameObject field of SettingsController for the cast to work.
			// When a label name appears under two panels, the later entry in homes wins.
			var home = ((GameObject)typeof(SettingsController).GetField (panel.Key).GetValue (settings)).transform;
			foreach (var label in panel.Value.Split (' ')) {
				homes [label] = home;
			}
		}
		foreach (var field in typeof(LocalisationManager).GetFields ()) {
			if (field.FieldType == typeof(Text)) {
				// _loadPrevious sits on the load-previous button, so Host.Watch prints it through
				// Texts. A label that no panel claims falls back to the settings panel.
				field.SetValue (localisation, Label (field.Name, field.Name == "_loadPrevious" ? textBox.loadPreviousMessagesButton.transform : homes.GetValueOrDefault (field.Name, settingsPanel)));
			}
		}

		var push = Add<OneSignalNotificationServiceManager> ("OneSignalNotificationServiceManager");
		// 24 × 60 × 60 = 86400 seconds, one day. This is the delay that PostDelayedNotifications
		// gives PushService.Send.
		push.reminderDelaySecs = 24 * 60 * 60;
		textBox.notificationManager = push;
		settings._notificationManager = push.gameObject;
		textBox.androidLocalNotifications = Add<AndroidLocalNotifications> ("AndroidLocalNotifications");
		textBox.iosLocalNotifications = Add<iOSLocalNotifications> ("iOSLocalNotifications");
		Add<OnResetButtonClick> ("ResetButton", canvas);

		// Panel_Speech carries its Text on itself rather than in a child, so it is built here
		// instead of through Bubble.
		var speech = Obj ("Panel_Speech", null, false);
		speech.AddComponent<Text> ();
		Sound (speech, "click");
		textBox.Panel_Speech = speech.transform;
		textBox.prefabTextSpeechWithAvatar = Bubble ("prefabTextSpeechWithAvatar").transform;
		textBox.prefabTextSpeechWithAvatarOnly = Bubble ("prefabTextSpeechWithAvatarOnly").transform;
		textBox.prefabTextSpeechLast = Bubble ("prefabTextSpeechLast").transform;
		textBox.prefabWaitFastModeOn = Bubble ("prefabWaitFastModeOn").transform;
		textBox.prefabSpeechMe = Bubble ("prefabSpeechMe").transform;
		// Only the player's own bubble gets JumpBackInStory. Instantiate copies it onto each
		// clone.
		textBox.prefabSpeechMe.gameObject.AddComponent<JumpBackInStory> ();

		var image = Obj ("prefabImage", null, false);
		Sound (image, "click");
		// Host.Describe finds Panel_ImageHolder and reads the sprite of that holder's first child,
		// so Thumbnail must stay child 0.
		image.AddComponent<OnImageButtonClick> ().smallImage = Add<Image> ("Thumbnail", Obj ("Panel_ImageHolder", image.transform).transform);
		textBox.prefabImage = image.transform;

		var audio = Obj ("prefabAudio", null, false);
		var audioMessage = audio.AddComponent<AudioMessage> ();
		audio.AddComponent<AudioSource> ();
		audio.AddComponent<Image> ();
		// _audioText points inside the prefab, so Instantiate repoints it at the copy's own label.
		// Describe reads it together with audioFileName.
		audioMessage._audioText = Label ("Text", audio.transform);
		// Both sprites lie outside the hierarchy, so every clone shares these same two objects.
		audioMessage.playSprite = new Sprite { name = "play" };
		audioMessage.stopSprite = new Sprite { name = "stop" };
		textBox.prefabAudio = audio.transform;
	}

	/// <summary>A reply button: an Image, a Text in a child and the click handler with its sound.</summary>
	static GameObject ReplyButton (string name, Transform holder)
	{
		// The button starts hidden. Host.Watch prints the replies only while buttonLeft is active,
		// joining the two buttons' child texts.
		var button = Add<Image> (name, holder, false).gameObject;
		Label ("Text", button.transform);
		var click = button.AddComponent<OptionButtonClick> ();
		click.audioSource = Sound (button, "click");
		click.audioButtonClick = click.audioSource.clip;
		return button;
	}
}
