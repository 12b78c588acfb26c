/*
 * Drives the game through Harness command strings ("click <object> <handler>", "wait <seconds>",
 * "pause", "resume") and checks the scene, saved PlayerPrefs values and scheduled notifications
 * after each step. Each test begins with Start or a Harness helper that calls it, so it plays on
 * the prefs file its own Harness instance made. Calling Start again partway through a test acts as
 * a relaunch on the same saved data. Ago rewrites saved timestamps so that real-time waits pass
 * without sleeping. Chat renders the visible bubbles as "prefab: text" strings, so bubble counts
 * and the last bubble serve as the usual checkpoints.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 4 to 16, each run as the player would, through the scene the start builds.</summary>
public class JobTests : Harness
{
	/// <summary>
	/// Runs once for each reply button. Declining the jump-back panel keeps all 8 bubbles (the
	/// seven opening bubbles plus the reply). Accepting drops the reply, leaving 7, shows the
	/// choice buttons again and sets 16_LINE_BUTTON back to 0, the value a choice has before it is
	/// answered.
	/// </summary>
	[Theory]
	[InlineData ("buttonLeft OnLeftButtonClick")]
	[InlineData ("buttonRight OnRightButtonClick")]
	public void JumpBackRewindsToTheChoice (string reply)
	{
		StartToFirstChoice ();
		Run ("click " + reply, "wait 2", "click #8 OnClickMessageMe");
		Assert.True (Open ("panelJumpBackInStory"));
		Run ("click panelJumpBackInStory OnClickPanelNo");
		Assert.False (Open ("panelJumpBackInStory"));
		Assert.Equal (8, Chat.Length);

		Run ("click #8 OnClickMessageMe", "click panelJumpBackInStory OnClickPanelYes", "wait 1");
		Assert.Equal (7, Chat.Length);
		Assert.True (TextBox.buttonLeft.activeInHierarchy);
		Assert.Equal (0, PlayerPrefs.GetInt ("16_LINE_BUTTON"));
	}

	/// <summary>
	/// Answers the first choice and reaches the real-time wait that follows. It then checks that
	/// the wait survives a relaunch and ends only once its saved time has passed.
	/// </summary>
	[Fact]
	public void ARealTimeWaitHoldsTheStoryAcrossARestartUntilItsTimeHasPassed ()
	{
		StartToTheWait ();
		// While waiting, the wait box and red dot show, the green dot is hidden and the left
		// button's image is off. One push is scheduled, carrying the held line and due 1 to 10
		// seconds ahead.
		Assert.True (TextBox.waitBox.activeInHierarchy && TextBox.redDot.activeInHierarchy);
		Assert.False (TextBox.greenDot.activeInHierarchy || TextBox.buttonLeft.GetComponent<Image> ().enabled);
		Assert.Equal ("Back. The map shows the lake.", PushService.scheduled.Single ().Value);
		Assert.InRange ((PushService.scheduled [0].Key - DateTime.Now).TotalSeconds, 1, 10);

		// After the relaunch the wait box returns, and the chat still has 9 bubbles: the opening,
		// the reply and the answer that came before the wait.
		Start ();
		Run ("wait 5");
		Assert.True (TextBox.waitBox.activeInHierarchy);
		Assert.Equal (9, Chat.Length);

		// Setting NOTIFICATION_SET_TIME one second into the past ends the wait. A last-active time
		// 90 seconds back reads "1 minute", so minutes are counted down to whole units.
		Ago ("NOTIFICATION_SET_TIME", 1);
		Ago ("NOTIFICATION_SET_LASTACTIVE_TIME", 90);
		Run ("wait 3");
		Assert.Equal ("[ Active 1 minute ago ]", TextBox.headerStatusText.GetComponent<Text> ().text);
		Assert.False (TextBox.waitBox.activeInHierarchy);
		Assert.Equal ("prefabTextSpeechLast: Back. The map shows the lake.", Chat.Last ());
		// IS_WAITING is back to 0 once the held line has been shown.
		Assert.Equal (0, PlayerPrefs.GetInt ("IS_WAITING"));
	}

	/// <summary>
	/// Declining the fast-mode panel leaves FASTMODE at 0 with the off icon shown. Accepting stores
	/// 2 and, within the 6-second step, replaces the pending wait with an "[ AWAY FOR 10 SECS ]"
	/// bubble followed by the held line. Skip(9) passes over the bubbles from before the wait. A
	/// later settings click turns fast mode off with no panel and sets the longest read time from
	/// 4.0 back to 7.0.
	/// </summary>
	[Fact]
	public void FastModeAsksThenTurnsWaitsIntoAwayBubblesAndTurnsOff ()
	{
		StartToTheWait ();
		Run ("click Settings OnFastModeSettingsClick");
		Assert.True (Open ("panelFastMode"));
		Run ("click Settings OnFastModeNoClick");
		Assert.Equal (0, PlayerPrefs.GetInt ("FASTMODE"));
		Assert.True (Settings.FastModeOff.enabled);

		Run ("click Settings OnFastModeSettingsClick", "click Settings OnFastModeYesClick", "wait 6");
		Assert.Equal (2, PlayerPrefs.GetInt ("FASTMODE"));
		Assert.Equal ("Fast Mode: ON", Settings.textFastModeSetting.text);
		Assert.Equal (new[] { "prefabWaitFastModeOn: [ AWAY FOR 10 SECS ]", "prefabTextSpeechLast: Back. The map shows the lake." }, Chat.Skip (9));
		Assert.Equal (4.0f, TextBox.readTimeLongest);

		Run ("click Settings OnFastModeSettingsClick");
		Assert.Equal (0, PlayerPrefs.GetInt ("FASTMODE"));
		Assert.Equal ("Fast Mode: OFF", Settings.textFastModeSetting.text);
		Assert.Equal (7.0f, TextBox.readTimeLongest);
	}

	/// <summary>
	/// The map click leaves the AudioSource on Settings playing, and switching music and sound
	/// effects off silences it. After a relaunch both labels read OFF and the game music source
	/// stays disabled, so the choices were saved. One click turns music back on and stores MUSIC_ON
	/// as 1.
	/// </summary>
	[Fact]
	public void MusicAndSoundEffectsSwitchOffAndStaySo ()
	{
		Start ();
		Run ("click Settings OnMapClick");
		Assert.True (Settings.GetComponent<AudioSource> ().isPlaying);
		Run ("click Settings OnMusicSettingsClick", "click Settings OnSoundFXSettingsClick", "wait 1", "click Settings OnMapCloseClick");
		Assert.False (Settings.GetComponent<AudioSource> ().isPlaying);

		Start ();
		Run ("wait 1");
		Assert.False (TextBox.gameMusic.GetComponent<AudioSource> ().enabled);
		Assert.Equal (("Music: OFF", "SoundFX: OFF"), (Settings.musicButtonText.text, Settings.soundFXButtonText.text));
		Assert.True (Settings.MusicOff.enabled && Settings.SoundFXOff.enabled && !Settings.MusicOn.enabled);
		Run ("click Settings OnMusicSettingsClick");
		Assert.True (TextBox.gameMusic.GetComponent<AudioSource> ().enabled);
		Assert.Equal (1, PlayerPrefs.GetInt ("MUSIC_ON"));
	}

	/// <summary>
	/// Pausing after 4 seconds schedules the next two story lines as local notifications, 5 and 10
	/// seconds ahead, and resuming cancels them. With notifications switched off (NOTIFICATIONS_ON
	/// stored as 2) a pause schedules nothing. Once they are on again, quitting through the quit
	/// panel schedules exactly one push with a reminder text.
	/// </summary>
	[Fact]
	public void NotificationsFollowThePlayerAwayAndBack ()
	{
		Start ();
		Run ("wait 4", "pause");
		Assert.Equal (new[] { "Are you awake?", "I found something in the attic." }, NotificationManager.scheduled.Select (n => n.Message));
		Assert.Equal (new[] { 5.0, 10.0 }, NotificationManager.scheduled.Select (n => n.Delay.TotalSeconds));
		Run ("resume");
		Assert.Empty (NotificationManager.scheduled);
		Assert.Equal (5, Chat.Length);

		Run ("click Settings OnNotificationSettingsClick", "pause");
		Assert.Equal (2, PlayerPrefs.GetInt ("NOTIFICATIONS_ON"));
		Assert.Empty (NotificationManager.scheduled);
		Run ("resume");

		Run ("click Settings OnNotificationSettingsClick", "click Settings OnQuitButtonClick", "click Settings OnGameQuitClickYes");
		Assert.Equal ("Uncle J. is waiting for you", PushService.scheduled.Single ().Value);
	}

	/// <summary>
	/// A German device culture makes the first start play in German and labels the map KARTE. After
	/// switching to Hungarian, the first bubble and the music label read in Hungarian within two
	/// seconds. Switching to English relabels the map.
	/// </summary>
	[Fact]
	public void TheLanguageComesFromTheDeviceAndTheLanguagePanel ()
	{
		CultureInfo ("de-DE");
		Start ();
		Run ("wait 2");
		Assert.Equal ("Panel_Speech: *Dienstagnacht. Dein Handy leuchtet auf.", Chat [0]);
		Assert.Equal ("KARTE", Label ("_map"));

		Run ("click Settings OnLanguageClick");
		Assert.True (Open ("panelLanguage"));
		Run ("click Settings OnLanguageCloseClick");
		Assert.False (Open ("panelLanguage"));
		Run ("click LocalisationManager SwitchToHU", "wait 2");
		Assert.Equal ("Panel_Speech: *Kedd éjjel. Felvillan a telefonod.", Chat [0]);
		Assert.Equal ("Zene: BE", Settings.musicButtonText.text);
		Run ("click LocalisationManager SwitchToEN", "wait 1");
		Assert.Equal ("MAP", Label ("_map"));
	}

	/// <summary>
	/// Because this helper is named CultureInfo, it hides the System.Globalization type inside this
	/// class, so the type has to be written with its full name here.
	/// </summary>
	static void CultureInfo (string name) => System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo (name);

	/// <summary>
	/// Declining the restart panel only closes it. Restarting after a switch to German clears the
	/// chat and SAVED_LINE but keeps LANGUAGE as GERMAN. The right reply then ends the story in
	/// game over. Cancel closes that panel, while the game-over restart also clears LANGUAGE.
	/// </summary>
	[Fact]
	public void RestartKeepsTheLanguageAndGameOverRestartWipesAll ()
	{
		Start ();
		Run ("wait 4", "click Settings OnRestartButtonClick");
		Assert.True (Open ("panelRestart"));
		Run ("click Settings OnGameRestartClickNo");
		Assert.False (Open ("panelRestart"));
		Run ("click Settings OnRestartButtonClick", "click LocalisationManager SwitchToDE", "wait 1", "click Settings OnRestartButtonClick", "click Settings OnGameRestartClickYes", "wait 0.3");
		Assert.Empty (Chat);
		Assert.Equal ("GERMAN", PlayerPrefs.GetString ("LANGUAGE"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SAVED_LINE"));

		Run ("wait 30", "click buttonRight OnRightButtonClick", "wait 6");
		Assert.True (Open ("panelGameOver"));
		Run ("click Settings OnGameOverCancelClick");
		Assert.False (Open ("panelGameOver"));
		Run ("click Settings OnGameOverRestartClick", "wait 0.1");
		Assert.Empty (Chat);
		Assert.Equal ("", PlayerPrefs.GetString ("LANGUAGE"));
	}

	/// <summary>
	/// With the wait's time moved into the past, waiting 8 seconds and giving the left reply plays
	/// to the end of the story, which opens panelEndOfStory.
	/// </summary>
	[Fact]
	public void TheEndOfTheStoryShowsItsPanel ()
	{
		StartToTheWait ();
		Ago ("NOTIFICATION_SET_TIME", 1);
		Run ("wait 8", "click buttonLeft OnLeftButtonClick", "wait 6");
		Assert.True (Open ("panelEndOfStory"));
		Run ("click Settings OnEndOfStoryCancelClick");
		Assert.False (Open ("panelEndOfStory"));
	}

	/// <summary>
	/// Confirming quit fires FadeIn on the splash animator within 2 seconds. EngineLoop.quit is set
	/// only after a further second, so the fade plays before the quit.
	/// </summary>
	[Fact]
	public void QuitAsksThenFadesAndQuits ()
	{
		Start ();
		Run ("click Settings OnQuitButtonClick", "click Settings OnGameQuitClickNo");
		Assert.False (Open ("panelQuit"));
		Run ("click Settings OnQuitButtonClick", "click Settings OnGameQuitClickYes", "wait 2");
		Assert.Equal ("FadeIn", Settings.splashScreenAnimator.trigger);
		Assert.False (EngineLoop.quit);
		Run ("wait 1");
		Assert.True (EngineLoop.quit);
	}

	/// <summary>
	/// At the first choice the map button has the ButtonNewInfo trigger, and the expand control
	/// alternates between Panel_Expand and Panel_Collapse. The rate button prints an open line to
	/// the console, which is checked in the captured output.
	/// </summary>
	[Fact]
	public void SettingsMapCreditsAndRating ()
	{
		StartToFirstChoice ();
		Assert.Equal ("ButtonNewInfo", Settings.buttonClickMap.GetComponent<Animator> ().trigger);
		Run ("click Settings OnSettingsExpandCollapseClick");
		Assert.Equal ("Panel_Expand", Settings.settingsExpandAnimator.trigger);
		Run ("click Settings OnSettingsExpandCollapseClick");
		Assert.Equal ("Panel_Collapse", Settings.settingsExpandAnimator.trigger);

		Run ("click Settings OnMapClick");
		Assert.Equal ("MapTutorial", TextBox.mapImage.GetComponent<Animator> ().trigger);
		Run ("click Settings OnMapCloseClick", "click Settings OnCreditsSettingsClick");
		Assert.False (Open ("panelMap"));
		Assert.True (Open ("panelCredits"));
		Run ("click Settings OnCreditsCloseClick", "click Settings OnRateAppButtonClick");
		Assert.False (Open ("panelCredits"));
		Assert.Contains ("[open market://details?id=com.example.storyapp]", output.ToString ());
	}

	[Fact]
	public void APictureEnlarges ()
	{
		StartToFirstChoice ();
		Run ("click #5 OnSmallImageClick");
		Assert.True (Open ("panelBigImage"));
		Assert.Equal ("Fullattic", Settings.bigImage.sprite.name);
		Run ("click Settings OnBigImageCloseClick");
		Assert.False (Open ("panelBigImage"));
	}

	/// <summary>
	/// Chat[5] is the audio bubble of the opening. A click plays it, mutes the music and sets its
	/// label to Stop. A second click stops it and unmutes. Left to play, it ends between 0.9 and
	/// 1.1 seconds, which unmutes the music and sets the play sprite.
	/// </summary>
	[Fact]
	public void AnAudioMessagePlaysOverMutedMusic ()
	{
		StartToFirstChoice ();
		var music = TextBox.gameMusic.GetComponent<AudioSource> ();
		Run ("click #6 OnClickAudioMessage");
		Assert.Equal ("prefabAudio: [audio voice] Stop Audio Message", Chat [5]);
		Assert.True (music.mute);
		Run ("click #6 OnClickAudioMessage");
		Assert.Equal ("prefabAudio: [audio voice] Play Audio Message", Chat [5]);
		Assert.False (music.mute);

		Run ("click #6 OnClickAudioMessage", "wait 0.9");
		Assert.True (music.mute);
		Run ("wait 0.2");
		Assert.False (music.mute);
		Assert.Equal ("play", Host.Bubbles () [5].GetComponent<Image> ().sprite.name);
	}

	/// <summary>
	/// A relaunch at the first choice offers the load button once. Loading shows only the English
	/// container, since Harness sets en-US, and hides the button.
	/// </summary>
	[Fact]
	public void PreviousMessagesLoadOnce ()
	{
		StartToFirstChoice ();
		Start ();
		Run ("wait 1");
		Assert.True (TextBox.loadPreviousMessagesButton.activeInHierarchy);
		Run ("click TextBoxManager LoadPreviousMessages");
		Assert.True (TextBox.previousMessagesContainerEN.activeInHierarchy);
		Assert.False (TextBox.previousMessagesContainerDE.activeInHierarchy);
		Assert.False (TextBox.loadPreviousMessagesButton.activeInHierarchy);
	}

	[Fact]
	public void ResetWipesEverySavedValue ()
	{
		StartToFirstChoice ();
		Run ("click ResetButton OnResetClick");
		Assert.Equal ((0, ""), (PlayerPrefs.GetInt ("SAVED_LINE"), PlayerPrefs.GetString ("LANGUAGE")));
	}
}
