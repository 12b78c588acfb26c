/*
 * Checks the rules beneath the jobs: saved choices are replayed on a relaunch, the header shows
 * how long ago the other side was last active, and the typing pause depends on line length. The
 * timing tests set TextBox.textLines and currentLine directly and call TypingTime, then read
 * waitSecForNextLine, without playing the story.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on: the choice bookkeeping, the wait's time difference, the read times.</summary>
public class RuleTests : Harness
{
	[Fact]
	public void ASecondStartReplaysEverySavedChoiceIntoItsChapter ()
	{
		// Both choices are answered, and the second is saved as 2 under 25_LINE_BUTTON. The
		// relaunch must rebuild the same chat with both player replies and reopen game over.
		StartToTheWait ();
		Ago ("NOTIFICATION_SET_TIME", 1);
		Run ("wait 8", "click buttonRight OnRightButtonClick", "wait 12");
		Assert.Equal (2, PlayerPrefs.GetInt ("25_LINE_BUTTON"));
		var before = Chat;

		Start ();
		Run ("wait 1");
		Assert.Equal (before, Chat);
		Assert.Equal (new[] { "prefabSpeechMe: What did you find?", "prefabSpeechMe: Burn it." }, Chat.Where (b => b.StartsWith ("prefabSpeechMe")));
		Assert.EndsWith ("Fine. Goodnight then.", Chat.Last ());
		Assert.True (Open ("panelGameOver"));
	}

	/// <summary>
	/// Under a minute the header is empty and hidden. After that it counts whole minutes and then
	/// whole hours (3700 s reads 1 hour), and past a day it shows fixed text. The Hungarian case
	/// checks the localised wording.
	/// </summary>
	[Theory]
	[InlineData (30, "")]
	[InlineData (150, "[ Active 2 minutes ago ]")]
	[InlineData (3700, "[ Active 1 hour ago ]")]
	[InlineData (3 * 3600, "[ Active 3 hours ago ]")]
	[InlineData (30 * 3600, "Last active more than a day ago")]
	[InlineData (150, "[ Aktív 2 perce  ]", "hu-HU")]
	public void TheHeaderTellsHowLongAgoTheOtherSideWasActive (int secondsAgo, string header, string device = "en-US")
	{
		System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo (device);
		StartToTheWait ();
		Ago ("NOTIFICATION_SET_LASTACTIVE_TIME", secondsAgo);
		Run ("wait 3");
		Assert.Equal (header, TextBox.headerStatusText.GetComponent<Text> ().text);
		Assert.Equal (header != "", TextBox.headerStatusText.activeInHierarchy);
		Assert.True (TextBox.waitBox.activeInHierarchy);
	}

	/// <summary>
	/// Expected pauses, each checked within ±0.3 s: an image line takes 1.5 s, and longer text
	/// rises from 2.2 to 4.5 s. FASTMODE 2 cuts these to 1.5 and 3.0.
	/// </summary>
	[Theory]
	[InlineData (0, "+Image:attic", 1.5)]
	[InlineData (0, "Short", 2.2)]
	[InlineData (0, "Twenty characters ok", 3.5)]
	[InlineData (0, "A line of about fifty characters, give or take.", 4.5)]
	[InlineData (2, "Short", 1.5)]
	[InlineData (2, "A line of about fifty characters, give or take.", 3.0)]
	public void TheTypingPauseFollowsTheLineLengthAndFastMode (int fastMode, string line, float seconds)
	{
		PlayerPrefs.SetInt ("FASTMODE", fastMode);
		Start ();
		TextBox.textLines = new[] { "", line, "" };
		TextBox.currentLine = 0;
		TextBox.TypingTime ();
		Assert.InRange (TextBox.waitSecForNextLine, seconds - 0.3f, seconds + 0.3f);
	}

	/// <summary>
	/// For 100 characters the pause is 5.7 s normally and 3.5 s in fast mode. For 200 characters it
	/// is capped at 7.0 s and 4.0 s, the readTimeLongest values for each mode.
	/// </summary>
	[Theory]
	[InlineData (100, 5.7, 3.5)]
	[InlineData (200, 7.0, 4.0)]
	public void LongLinesReadLongerAndFastModeShortensThem (int length, float normal, float fast)
	{
		Start ();
		TextBox.textLines = new[] { "", new string ('a', length), "" };
		TextBox.currentLine = 0;
		Run ("click Settings OnFastModeSettingsClick", "click Settings OnFastModeYesClick");
		TextBox.TypingTime ();
		Assert.InRange (TextBox.waitSecForNextLine, fast - 0.3f, fast + 0.3f);
		Run ("click Settings OnFastModeSettingsClick");
		TextBox.TypingTime ();
		Assert.InRange (TextBox.waitSecForNextLine, normal - 0.3f, normal + 0.3f);
	}
}
