/// <summary>
/// Supplies the English interface strings and serves as the fallback: Lang.Get creates it for
/// English and for any device language it has no case for. Every property returns a constant
/// literal, and the class holds no state. LocalisationManager copies these values onto the scene
/// labels.
/// </summary>
public class LangEN : Lang
{
	public LangEN ()
	{
	}

	public override string Map {
		get {
			return "MAP";
		}
	}

	/// <summary>
	/// LocalisationManager writes Close onto all six close buttons, including those on the map,
	/// credits and game-over panels, so in English they all read CANCEL.
	/// </summary>
	public override string Close {
		get {
			return "CANCEL";
		}
	}

	public override string Restart {
		get {
			return "Restart";
		}
	}

	/// <summary>
	/// Upper-case form used for the game-over restart button; Restart is the mixed-case menu entry.
	/// </summary>
	public override string RestartCapital {
		get {
			return "RESTART";
		}
	}

	public override string RestartText {
		get {
			return "Are you sure want to restart the game? All progress will be lost.";
		}
	}

	public override string MusicOn {
		get {
			return "Music: ON";
		}
	}

	public override string MusicOff {
		get {
			return "Music: OFF";
		}
	}

	public override string SoundFXOn {
		get {
			return "SoundFX: ON";
		}
	}

	public override string SoundFXOff {
		get {
			return "SoundFX: OFF";
		}
	}

	public override string FastModeOn {
		get {
			return "Fast Mode: ON";
		}
	}

	public override string FastModeOff {
		get {
			return "Fast Mode: OFF";
		}
	}

	public override string NotificationOn {
		get {
			return "Notifications: ON";
		}
	}

	public override string NotificationOff {
		get {
			return "Notifications: OFF";
		}
	}

	public override string Language {
		get {
			return "Language";
		}
	}

	public override string LanguageText {
		get {
			return "Select Language:";
		}
	}

	/// <summary>
	/// Language names are in English here, while each other language names them in its own tongue.
	/// </summary>
	public override string English {
		get {
			return "ENGLISH";
		}
	}

	public override string German {
		get {
			return "GERMAN";
		}
	}

	public override string Hungarian {
		get {
			return "HUNGARIAN";
		}
	}

	public override string RateTheApp {
		get {
			return "Rate the App";
		}
	}

	public override string Credits {
		get {
			return "Credits";
		}
	}

	public override string Quit {
		get {
			return "Quit";
		}
	}

	public override string QuitText {
		get {
			// The \n breaks the question onto two lines in the dialog's text box.
			return "Are you sure want to quit\n the game?";
		}
	}

	public override string Yes {
		get {
			return "YES";
		}
	}

	public override string No {
		get {
			return "NO";
		}
	}

	public override string JumpBackText {
		get {
			return "Are you sure want to jump back to this part in the story?";
		}
	}

	public override string FastModeText {
		get {
			// Three literals are joined with +, and each \n\n starts a new paragraph: the
			// question, the advice, then what activation skips.
			return "Are you sure you want to turn Fast mode: ON?" +
				"\n\nFast Mode is not recommended for SEVEN7H game experience." +
				"\n\nAfter activation real-time typing and waiting is skipped.";
		}
	}

	public override string CreditsText {
		get {
			// Role and name alternate line by line, and an empty line separates the blocks.
			return "written by\nAlex R. Morgan\n\nprogramming & design by\nSam Porter\n\nmarketing by\nChris Tanner\n\n" +
				"German version\nJamie Ellison\n\ntested by\nRobin Hale";
		}
	}

	public override string GameOverText {
		get {
			return "GAME OVER";
		}
	}

	public override string JumpBack {
		get {
			return "JUMP BACK";
		}
	}

	public override string JumpBackTutorial1 {
		get {
			return "Jump back in story?";
		}
	}

	public override string JumpBackTutorial2 {
		get {
			return "Click on any of your previous answers to change your decision.";
		}
	}

	public override string EndOfStoryText {
		get {
			return "You finished the story of SEVEN7H.\n\nYou can replay it for other endings.";
		}
	}

	public override string Play {
		get {
			return "Play";
		}
	}

	public override string Stop {
		get {
			return "Stop";
		}
	}

	public override string AudioMessage {
		get {
			return "Audio Message";
		}
	}

	public override string AwayFor {
		get {
			return "AWAY FOR";
		}
	}

	public override string Active {
		get {
			return "Active";
		}
	}

	public override string Busy {
		get {
			return "[ BUSY ]";
		}
	}

	public override string Ago {
		get {
			return "ago";
		}
	}

	/// <summary>
	/// Singular and plural differ here, unlike in German and Hungarian, so a caller that picks by
	/// count gets e.g. second for 1 and seconds for 2.
	/// </summary>
	public override string SmallSecond {
		get {
			return "second";
		}
	}

	public override string SmallSeconds {
		get {
			return "seconds";
		}
	}

	public override string SmallMinute {
		get {
			return "minute";
		}
	}

	public override string SmallMinutes {
		get {
			return "minutes";
		}
	}

	public override string SmallHour {
		get {
			return "hour";
		}
	}

	public override string SmallHours {
		get {
			return "hours";
		}
	}

	/// <summary>
	/// Capitalised short units, e.g. SECS, for labels written in upper case.
	/// </summary>
	public override string CapitalSeconds {
		get {
			return "SECS";
		}
	}

	public override string CapitalMinutes {
		get {
			return "MINS";
		}
	}

	public override string PushNotificationMessage {
		get {
			return "Uncle J. is waiting for you";
		}
	}

	/// <summary>
	/// Label for loading older messages; LocalisationManager assigns it to _loadPrevious.
	/// </summary>
	public override string LoadPrevious {
		get {
			return "LOAD PREVIOUS";
		}
	}
}
