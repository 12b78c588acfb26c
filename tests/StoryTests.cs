/*
 * Plays the opening, a reply and relaunches, comparing Chat against expected bubble lists. opening
 * holds the seven bubbles shown before the first choice, each given as its prefab name and text.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 3: play, answer, continue after a restart of the program.</summary>
public class StoryTests : Harness
{
	static readonly string[] opening = {
		"Panel_Speech: *Tuesday night. Your phone lights up.",
		"prefabTextSpeechWithAvatar: Hey, it's me, your uncle.",
		"Panel_Speech: Are you awake?",
		"prefabTextSpeechLast: I found something in the attic.",
		"prefabImage: [picture attic]",
		"prefabAudio: [audio voice] ",
		"prefabTextSpeechLast: The lights just flickered.",
	};

	/// <summary>
	/// At one second only the typing indicator shows, and the first bubble appears by two seconds.
	/// By 30 seconds the whole opening has played, with its location, music, blinking trigger,
	/// weekday-and-time stamp and both button labels set.
	/// </summary>
	[Fact]
	public void FirstStartPlaysTheMessagesOneByOne ()
	{
		Start ();
		Run ("wait 1");
		Assert.Empty (Chat);
		Assert.True (TextBox.typingGif.activeInHierarchy);
		Run ("wait 1");
		Assert.Single (Chat);

		Run ("wait 28");
		Assert.Equal (opening, Chat);
		Assert.Equal ((10f, 20f), (TextBox.currentLocation.localPosition.x, TextBox.currentLocation.localPosition.y));
		Assert.Equal ("music", TextBox.gameMusic.GetComponent<AudioSource> ().clip.name);
		Assert.Equal ("BlinkingStart", TextBox.blinking.GetComponent<Animator> ().trigger);
		Assert.Matches ("^[A-Z]+DAY, \\d\\d:\\d\\d$", TextBox.messageTimeText.text);
		Assert.Equal (new[] { "What did you find?", "Go to sleep, uncle." }, new[] { TextBox.buttonLeft.GetComponentInChildren<UnityEngine.UI.Text> ().text, TextBox.buttonRight.GetComponentInChildren<UnityEngine.UI.Text> ().text });
	}

	/// <summary>
	/// The reply becomes the eighth bubble and 16_LINE_BUTTON stores 1 or 2. The two extra clicks
	/// change nothing: the chat stays at 8 and 17_LINE_BUTTON stays 0. The buttons fade out, and
	/// within five seconds the next line of that reply's chapter appears.
	/// </summary>
	[Theory]
	[InlineData ("buttonLeft OnLeftButtonClick", 1, "prefabSpeechMe: What did you find?", "prefabTextSpeechWithAvatarOnly: An old map. Give me a minute.")]
	[InlineData ("buttonRight OnRightButtonClick", 2, "prefabSpeechMe: Go to sleep, uncle.", "prefabTextSpeechWithAvatarOnly: Fine. Goodnight then.")]
	public void AReplyIsSentSavedAndTheStoryGoesOnInItsChapter (string click, int saved, string reply, string next)
	{
		StartToFirstChoice ();
		Run ("click " + click, "click buttonLeft OnLeftButtonClick", "click buttonRight OnRightButtonClick");
		Assert.Equal (reply, Chat [^1]);
		Assert.Equal (8, Chat.Length);
		Assert.Equal (saved, PlayerPrefs.GetInt ("16_LINE_BUTTON"));
		Assert.Equal (0, PlayerPrefs.GetInt ("17_LINE_BUTTON"));
		Assert.Equal ("FadeOut", TextBox.animatorButtons.trigger);

		Run ("wait 5");
		Assert.Equal (next, Chat [^1]);
		Assert.False (TextBox.buttonLeft.activeInHierarchy);
	}

	[Fact]
	public void AStoryFileWithoutAFinalLineBreakPlaysToItsLastLine ()
	{
		StartToFirstChoice ();
		// Removing the last line and lowering the count gives the story as it would be without a
		// trailing line break. The right reply must still reach game over.
		TextBox.textLines = TextBox.textLines [..^1];
		TextBox.textNumberOfLines--;
		Run ("click buttonRight OnRightButtonClick", "wait 6");
		Assert.True (Open ("panelGameOver"));
	}

	[Fact]
	public void ASecondStartRebuildsTheChatAndGoesOn ()
	{
		// After the left reply and 4 seconds, SAVED_LINE is 18 and the story is in its wait. A
		// relaunch rebuilds the same chat and keeps IS_WAITING at 1.
		StartToFirstChoice ();
		Run ("click buttonLeft OnLeftButtonClick", "wait 4");
		var before = Chat;
		Assert.Equal (18, PlayerPrefs.GetInt ("SAVED_LINE"));

		Start ();
		Run ("wait 2");
		Assert.Equal (before, Chat);
		Assert.Equal (1, PlayerPrefs.GetInt ("IS_WAITING"));
	}

	[Fact]
	public void ASecondStartAtAnUnansweredChoiceOffersItAgain ()
	{
		// Relaunching before answering replays the opening and offers the same choice again.
		StartToFirstChoice ();

		Start ();
		Run ("wait 1");
		Assert.Equal (opening, Chat);
		Assert.True (TextBox.buttonLeft.activeInHierarchy);
		Assert.Equal ("What did you find?", TextBox.buttonLeftString);
	}
}
