/// <summary>
/// Supplies the Hungarian interface strings and is created by Lang.Get when the device language is
/// Hungarian. Each property returns a fixed literal, and the class keeps no state. Time labels are
/// shaped differently from the other languages: the unit words already carry the sense of 'ago', so
/// Ago is empty.
/// </summary>
public class LangHU : Lang
{
	public LangHU ()
	{
	}

	public override string Map {
		get {
			return "TÉRKÉP";
		}
	}

	public override string Close {
		get {
			return "BEZÁRÁS";
		}
	}

	/// <summary>
	/// Two words, unlike the single word in German and English; RestartCapital holds the same text
	/// in upper case.
	/// </summary>
	public override string Restart {
		get {
			return "Újra indítás";
		}
	}

	public override string RestartCapital {
		get {
			return "ÚJRA INDÍTÁS";
		}
	}

	public override string RestartText {
		get {
			return "Biztosan újra szeretnéd kezdeni a történetet? Minden eddigi mentésed törlődni fog.";
		}
	}

	public override string MusicOn {
		get {
			return "Zene: BE";
		}
	}

	public override string MusicOff {
		get {
			return "Zene: KI";
		}
	}

	public override string SoundFXOn {
		get {
			return "Hang effektek: BE";
		}
	}

	public override string SoundFXOff {
		get {
			return "Hang effektek: KI";
		}
	}

	public override string FastModeOn {
		get {
			return "Gyors mód: BE";
		}
	}

	public override string FastModeOff {
		get {
			return "Gyors mód: KI";
		}
	}

	public override string NotificationOn {
		get {
			return "Értesítések: BE";
		}
	}

	public override string NotificationOff {
		get {
			return "Értesítések: KI";
		}
	}

	public override string Language {
		get {
			return "Nyelv";
		}
	}

	public override string LanguageText {
		get {
			return "Válassz nyelvet:";
		}
	}

	/// <summary>
	/// Language names are in Hungarian, so the picker shows e.g. ANGOL for English and MAGYAR for
	/// Hungarian.
	/// </summary>
	public override string English {
		get {
			return "ANGOL";
		}
	}

	public override string German {
		get {
			return "NÉMET";
		}
	}

	public override string Hungarian {
		get {
			return "MAGYAR";
		}
	}

	public override string RateTheApp {
		get {
			return "Értékeld a játékot";
		}
	}

	public override string Credits {
		get {
			return "Stáblista";
		}
	}

	public override string Quit {
		get {
			return "Kilépés";
		}
	}

	public override string QuitText {
		get {
			return "Biztosan ki szeretnél lépni a játékból?";
		}
	}

	public override string Yes {
		get {
			return "IGEN";
		}
	}

	public override string No {
		get {
			return "NEM";
		}
	}

	public override string JumpBackText {
		get {
			return "Biztosan vissza szeretnél ugrani ehhez a döntésedhez?";
		}
	}

	public override string FastModeText {
		get {
			// The literals are joined with +, and each \n\n opens a new paragraph in the fast-mode
			// dialog.
			return "Biztosan be szeretnéd kapcsolni a gyors módot?\n\nA gyors mód nem ajánlott a teljes SEVEN7H játékélményhez." +
				"\n\nAz aktiválás után a valós idejű gépelés és várakozás megszűnik.";
		}
	}

	public override string CreditsText {
		get {
			// Each role is in lower case above its name, with a blank line between blocks.
			return "írta\nAlex R. Morgan\n\nprogramozás és design\nSam Porter" +
				"\n\nmarketing\nChris Tanner\n\nnémet fordítás\nJamie Ellison\n\ntesztelte\nRobin Hale";
		}
	}

	public override string GameOverText {
		get {
			return "JÁTÉK VÉGE";
		}
	}

	public override string JumpBack {
		get {
			return "VISSZA UGRÁS";
		}
	}

	public override string JumpBackTutorial1 {
		get {
			return "Vissza ugranál a történetben egy előző döntéshez?";
		}
	}

	public override string JumpBackTutorial2 {
		get {
			return "Klikkelj bármelyik elöző válaszodra, hogy megváltoztasd!";
		}
	}

	public override string EndOfStoryText {
		get {
			return "A SEVEN7H történetének végére értél.\n\nÚjra játszhatod vagy visszaugorhatsz előző döntéseidhez, hogy lásd a többi befejezését is a történetnek.";
		}
	}

	public override string Play {
		get {
			return "Lejátszás";
		}
	}

	public override string Stop {
		get {
			return "Megállítás";
		}
	}

	public override string AudioMessage {
		get {
			return "Hang üzenet";
		}
	}

	public override string AwayFor {
		get {
			return "INAKTÍV";
		}
	}

	public override string Active {
		get {
			return "Aktív";
		}
	}

	/// <summary>
	/// Keeps the square brackets that the other languages use around the translated word.
	/// </summary>
	public override string Busy {
		get {
			return "[ ELFOGLALT ]";
		}
	}

	public override string Ago {
		get {
			// Returns string.Empty because the unit words below are already in the 'ago' form,
			// e.g. perce.
			return string.Empty;
		}
	}

	/// <summary>
	/// Singular and plural return the same word for seconds, minutes and hours alike, so the choice
	/// within each pair has no visible effect.
	/// </summary>
	public override string SmallSecond {
		get {
			return "másodperce";
		}
	}

	public override string SmallSeconds {
		get {
			return "másodperce";
		}
	}

	public override string SmallMinute {
		get {
			return "perce";
		}
	}

	public override string SmallMinutes {
		get {
			return "perce";
		}
	}

	public override string SmallHour {
		get {
			return "órája";
		}
	}

	public override string SmallHours {
		get {
			return "órája";
		}
	}

	/// <summary>
	/// Capitalised forms of the same 'ago' words, used where labels are in upper case.
	/// </summary>
	public override string CapitalSeconds {
		get {
			return "MÁSODPERCE";
		}
	}

	public override string CapitalMinutes {
		get {
			return "PERCE";
		}
	}

	public override string PushNotificationMessage {
		get {
			return "A bácsikád még mindig bajban van.";
		}
	}

	/// <summary>
	/// Text for the load-previous label that LocalisationManager fills from LoadPrevious.
	/// </summary>
	public override string LoadPrevious {
		get {
			return "RÉGEBBI ÜZENETEK";
		}
	}
}
