/*
 * Picks and holds the language used for all interface text, and declares every string a language
 * must supply. The static getter builds one concrete language from the device language the first
 * time nothing is stored, and saves that choice under the LANGUAGE preference key. Callers then
 * read strings through Lang.Get, and each subclass answers every abstract property with a fixed
 * literal.
 */
using UnityEngine;

public abstract class Lang
{
	/// <summary>
	/// Static and public, so it outlasts scene loads and can also be assigned from outside Get.
	/// </summary>
	public static Lang currentLang;

	public static Lang Get {
		get {
			// The getter picks a language only when currentLang is null and no LANGUAGE preference
			// is stored (GetString yields string.Empty for a missing key); otherwise it returns
			// currentLang unchanged.
			if (currentLang == null
			    && PlayerPrefs.GetString ("LANGUAGE") == string.Empty) {
				switch (Application.systemLanguage) {
				case SystemLanguage.German:
					currentLang = new LangDE ();
					PlayerPrefs.SetString ("LANGUAGE", "GERMAN");
					break;
				case SystemLanguage.Hungarian:
					currentLang = new LangHU ();
					PlayerPrefs.SetString ("LANGUAGE", "HUNGARIAN");
					break;

				// The default label shares the English block, so any other device language, e.g.
				// French, gives LangEN and stores ENGLISH.
				default:
				case SystemLanguage.English:
					currentLang = new LangEN ();
					PlayerPrefs.SetString ("LANGUAGE", "ENGLISH");
					break;
				}
			}

			return currentLang;
		}
	}

	public abstract string Map { get; }

	public abstract string Close { get; }

	public abstract string Restart { get; }

	public abstract string RestartCapital { get; }

	public abstract string RestartText { get; }

	public abstract string MusicOn { get; }

	public abstract string MusicOff { get; }

	public abstract string SoundFXOn { get; }

	public abstract string SoundFXOff { get; }

	public abstract string FastModeOn { get; }

	public abstract string FastModeOff { get; }

	public abstract string NotificationOn { get; }

	public abstract string NotificationOff { get; }

	public abstract string Language { get; }

	public abstract string LanguageText { get; }

	public abstract string English { get; }

	public abstract string German { get; }

	public abstract string Hungarian { get; }

	public abstract string RateTheApp { get; }

	public abstract string Credits { get; }

	public abstract string Quit { get; }

	public abstract string QuitText { get; }

	public abstract string Yes { get; }

	public abstract string No { get; }

	public abstract string JumpBackText { get; }

	public abstract string FastModeText { get; }

	public abstract string CreditsText { get; }

	public abstract string GameOverText { get; }

	public abstract string JumpBack { get; }

	public abstract string JumpBackTutorial1 { get; }

	public abstract string JumpBackTutorial2 { get; }

	public abstract string EndOfStoryText { get; }

	public abstract string Play { get; }

	public abstract string Stop { get; }

	public abstract string AudioMessage { get; }

	public abstract string AwayFor { get; }

	public abstract string Active { get; }

	public abstract string Busy { get; }

	public abstract string Ago { get; }

	public abstract string SmallSecond { get; }

	public abstract string SmallSeconds { get; }

	public abstract string SmallMinute { get; }

	public abstract string SmallMinutes { get; }

	public abstract string SmallHour { get; }

	public abstract string SmallHours { get; }

	public abstract string CapitalSeconds { get; }

	public abstract string CapitalMinutes { get; }

	public abstract string PushNotificationMessage { get; }

	public abstract string LoadPrevious { get; }
}
