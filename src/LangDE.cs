/// <summary>
/// Supplies the German interface strings; every property returns a fixed literal and the class
/// keeps no state, so any instance gives the same text. Lang.Get creates one when the device
/// language is German, and LocalisationManager copies the values onto the scene's labels. Button
/// labels are upper case, while dialog questions are full sentences.
/// </summary>
public class LangDE : Lang
{
	public LangDE ()
	{
	}

	public override string Map {
		get {
			return "KARTE";
		}
	}

	public override string Close {
		get {
			return "SCHLIESSEN";
		}
	}

	public override string Restart {
		get {
			return "Neustart";
		}
	}

	public override string RestartCapital {
		get {
			return "NEUSTART";
		}
	}

	/// <summary>
	/// Shown in the restart confirmation, whose buttons get Yes and No; the game-over button uses
	/// RestartCapital instead of Restart.
	/// </summary>
	public override string RestartText {
		get {
			return "Bist du sicher, dass du das Spiel erneut starten möchtest? Der Verlauf geht dabei verloren.";
		}
	}

	public override string MusicOn {
		get {
			return "Musik: AN";
		}
	}

	public override string MusicOff {
		get {
			return "Musik: AUS";
		}
	}

	public override string SoundFXOn {
		get {
			return "SoundFX: AN";
		}
	}

	public override string SoundFXOff {
		get {
			return "SoundFX: AUS";
		}
	}

	public override string FastModeOn {
		get {
			return "Schnell-Modus: AN";
		}
	}

	public override string FastModeOff {
		get {
			return "Schnell-Modus: AUS";
		}
	}

	public override string NotificationOn {
		get {
			return "Benachrichtigungen: AN";
		}
	}

	public override string NotificationOff {
		get {
			return "Benachrichtigungen: AUS";
		}
	}

	public override string Language {
		get {
			return "Sprache";
		}
	}

	public override string LanguageText {
		get {
			return "Sprache wählen:";
		}
	}

	/// <summary>
	/// Language names are given in German, so the picker lists every option in the active language,
	/// e.g. ENGLISCH rather than ENGLISH.
	/// </summary>
	public override string English {
		get {
			return "ENGLISCH";
		}
	}

	public override string German {
		get {
			return "DEUTSCH";
		}
	}

	public override string Hungarian {
		get {
			return "UNGARISCH";
		}
	}

	public override string RateTheApp {
		get {
			return "Bewerte die App";
		}
	}

	public override string Credits {
		get {
			return "Credits";
		}
	}

	public override string Quit {
		get {
			return "Beenden";
		}
	}

	public override string QuitText {
		get {
			return "Bist du sicher, dass du das Spiel beenden möchtest?";
		}
	}

	public override string Yes {
		get {
			return "JA";
		}
	}

	public override string No {
		get {
			return "NEIN";
		}
	}

	public override string JumpBackText {
		get {
			return "Bist du sicher, dass du an diese Stelle der Geschichte zurückkehren möchtest?";
		}
	}

	public override string FastModeText {
		get {
			// The two literals are joined with +, and \n\n leaves an empty line between the
			// question and the note on real-time typing and waiting.
			return "Bist du sicher, dass du den Schnell-Modus einschalten möchtest, denn in Echtzeit ist’s einfach spannender?" +
				"\n\n Nach Aktivierung endet der Echtzeit-Modus (für Schreib- und Wartezeiten).";
		}
	}

	public override string CreditsText {
		get {
			// Each role and its name sit on their own lines, with a blank line between blocks;
			// LocalisationManager assigns the text as it is, with no further formatting.
			return "verfasst von\nAlex R. Morgan\n\nProgrammgestaltung & Design bei\nSam Porter" +
				"\n\nMarketing bei\nChris Tanner\n\nDeutsche-Fassung\nJamie Ellison\n\nGetestet von\nRobin Hale";
		}
	}

	public override string GameOverText {
		get {
			return "GAME OVER";
		}
	}

	public override string JumpBack {
		get {
			return "ZURÜCK";
		}
	}

	public override string JumpBackTutorial1 {
		get {
			return "Willst du in den Entscheidungen zurückspringen?";
		}
	}

	public override string JumpBackTutorial2 {
		get {
			return "Klick einfach auf eine der Antworten, um von dort fortzufahren.";
		}
	}

	public override string EndOfStoryText {
		get {
			return "Gratuliere, du hast eine mögliches Ende von SEVEN7H erreicht.\n\nWillst du es mit einem alternativen Ende versuchen?";
		}
	}

	public override string Play {
		get {
			return "Spiel";
		}
	}

	public override string Stop {
		get {
			return "Stop";
		}
	}

	public override string AudioMessage {
		get {
			return "Audiobotschaft";
		}
	}

	public override string AwayFor {
		get {
			return "ABWESEND FÜR";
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
	/// SmallSecond and SmallSeconds return the same abbreviation, as do the two minute properties,
	/// so whichever form a caller picks, the label is the same.
	/// </summary>
	public override string SmallSecond {
		get {
			return "sek.";
		}
	}

	public override string SmallSeconds {
		get {
			return "sek.";
		}
	}

	public override string SmallMinute {
		get {
			return "min.";
		}
	}

	public override string SmallMinutes {
		get {
			return "min.";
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
	/// Upper-case units, kept separate from the small ones, for labels written in capitals.
	/// </summary>
	public override string CapitalSeconds {
		get {
			return "SEK.";
		}
	}

	public override string CapitalMinutes {
		get {
			return "MIN.";
		}
	}

	/// <summary>
	/// Kept with the other strings; AndroidLocalNotifications sends its own _notificationMessage
	/// field rather than reading this property.
	/// </summary>
	public override string PushNotificationMessage {
		get {
			return "Uncle J. wartet auf dich.";
		}
	}

	public override string LoadPrevious {
		get {
			return "FRÜHERE LADEN";
		}
	}
}
