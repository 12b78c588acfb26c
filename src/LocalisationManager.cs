/*
 * Lets the player switch the interface language and fills the scene's labels from the current
 * language. A switch method stores the choice in the LANGUAGE preference and starts a coroutine
 * that reloads the scene after a short wait. UpdateTextsToNewLanguage copies each Lang.Get string
 * onto its public Text field, and those fields are wired up on the component in the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LocalisationManager : MonoBehaviour
{
	public TextBoxManager _textBoxManager;
	public Text _map;
	public Text _restart;
	public Text _restartText;
	public Text _musicOn;
	public Text _musicOff;
	public Text _soundFXOn;
	public Text _soundFXOff;
	public Text _jumpBackText;
	public Text _fastModeOn;
	public Text _fastModeOff;
	public Text _fastModeText;
	public Text _notificationOn;
	public Text _notificationOff;
	public Text _language;
	public Text _languageText;
	public Text _english;
	public Text _german;
	public Text _hungarian;
	public Text _rateTheApp;
	public Text _credits;
	public Text _quit;
	public Text _quitText;
	public Text _creditsText;
	public Text _gameOverText;
	public Text _gameOverRestart;
	public Text _endOfStory;
	public Text _jumpBack;
	public Text _jumpBackTutorial1;
	public Text _jumpBackTutorial2;
	public Text _busy;
	public Text _loadPrevious;
	public Text _quitYes;
	public Text _quitNo;
	public Text _restartYes;
	public Text _restartNo;
	public Text _jumpBackYes;
	public Text _jumpBackNo;
	public Text _fastModeYes;
	public Text _fastModeNo;
	public Text _closeMap;
	public Text _closeCredits;
	public Text _closeLanguage;
	public Text _closeImage;
	public Text _closeGameOver;
	public Text _closeEndOfStory;

	private void Start ()
	{
	}

	private void Update ()
	{
	}

	/// <summary>
	/// The switch methods change only the stored preference, not Lang.currentLang, so nothing on
	/// screen changes before the reload.
	/// </summary>
	public void SwitchToEN ()
	{
		PlayerPrefs.SetString ("LANGUAGE", "ENGLISH");
		StartCoroutine (ReloadGame ());
	}

	public void SwitchToDE ()
	{
		PlayerPrefs.SetString ("LANGUAGE", "GERMAN");
		StartCoroutine (ReloadGame ());
	}

	public void SwitchToHU ()
	{
		PlayerPrefs.SetString ("LANGUAGE", "HUNGARIAN");
		StartCoroutine (ReloadGame ());
	}

	/// <summary>
	/// WaitForSeconds counts scaled game time, and the coroutine runs on this component, so
	/// disabling or destroying it during the 0.2 s wait stops the scene load.
	/// </summary>
	IEnumerator ReloadGame ()
	{
		yield return new WaitForSeconds (.2f);
		// Loads by name in single mode, which replaces the open scene and destroys this component
		// with it.
		SceneManager.LoadScene ("Sceene1");
	}

	/// <summary>
	/// Every Text field must be assigned; a null one throws and leaves all the labels after it in
	/// their old text.
	/// </summary>
	public void UpdateTextsToNewLanguage ()
	{
		_map.text = Lang.Get.Map;
		// A chained assignment writes one Close string to all six close labels.
		_closeMap.text = _closeLanguage.text = _closeImage.text = _closeGameOver.text = _closeEndOfStory.text =
		_closeCredits.text = Lang.Get.Close;
		_restart.text = Lang.Get.Restart;
		_restartText.text = Lang.Get.RestartText;
		_musicOn.text = Lang.Get.MusicOn;
		_musicOff.text = Lang.Get.MusicOff;
		_soundFXOn.text = Lang.Get.SoundFXOn;
		_soundFXOff.text = Lang.Get.SoundFXOff;
		_fastModeOn.text = Lang.Get.FastModeOn;
		_fastModeOff.text = Lang.Get.FastModeOff;
		_notificationOn.text = Lang.Get.NotificationOn;
		_notificationOff.text = Lang.Get.NotificationOff;
		_language.text = Lang.Get.Language;
		_languageText.text = Lang.Get.LanguageText;
		_english.text = Lang.Get.English;
		_german.text = Lang.Get.German;
		_hungarian.text = Lang.Get.Hungarian;
		_rateTheApp.text = Lang.Get.RateTheApp;
		_credits.text = Lang.Get.Credits;
		_quit.text = Lang.Get.Quit;
		_quitText.text = Lang.Get.QuitText;
		_restartYes.text = _quitYes.text = _jumpBackYes.text = _fastModeYes.text = Lang.Get.Yes;
		_restartNo.text = _quitNo.text = _jumpBackNo.text = _fastModeNo.text = Lang.Get.No;
		_jumpBackText.text = Lang.Get.JumpBackText;
		_fastModeText.text = Lang.Get.FastModeText;
		_creditsText.text = Lang.Get.CreditsText;
		_gameOverText.text = Lang.Get.GameOverText;
		// The game-over button uses the upper-case RestartCapital, e.g. ÚJRA INDÍTÁS in Hungarian,
		// while _restart gets the mixed-case Restart.
		_gameOverRestart.text = Lang.Get.RestartCapital;
		_jumpBack.text = Lang.Get.JumpBack;
		_jumpBackTutorial1.text = Lang.Get.JumpBackTutorial1;
		_jumpBackTutorial2.text = Lang.Get.JumpBackTutorial2;
		_endOfStory.text = Lang.Get.EndOfStoryText;
		_busy.text = Lang.Get.Busy;
		_loadPrevious.text = Lang.Get.LoadPrevious;
	}
}
