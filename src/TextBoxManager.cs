using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using EZ_Pooling;

public class TextBoxManager : MonoBehaviour {
	
	public GameObject scrollRect;
	public GameObject scrollBar;
	
	//Spawned text boxes
	public Transform textBox;
	public Text theText;
	
	//Header
	public GameObject headerStatusText;

	//Message time
	public Text messageTimeText;

	//Text-file
	public TextAsset textfile;
	public string[] textLines;
	public int textNumberOfLines;
	public int startStoryFromLine;
	//currently displayed Line of the text-file
	public int currentLine;
	//most previous displayed Line of the text-file
	public int savedLine;
	//Current Line's type
	public string typeOfLine;
	//Current Line's after type
	public string typeOfLineAfter;
	//Waiting time for next textline
	public float waitSecForNextLine = 1.5f;

	//Prefabs
	public Transform Panel_Speech;
	public Transform prefabTextSpeechWithAvatar;
	public Transform prefabTextSpeechWithAvatarOnly;
	public Transform prefabTextSpeechLast;
	public Transform prefabTextDescription;
	public GameObject prefabOptionsHolder;
	public Transform prefabSpeechMe;
	public Transform prefabImage;
	public GameObject _bigImage;
	public Transform prefabAudio;
	public Transform prefabWaitFastModeOn;

	//Typing gif
	public GameObject typingGif;
	public GameObject GifToDestroy;
	public bool activeTypingGif;
	public bool activatedTypingGif;

	//Special gameobjects
	public GameObject grid;
	public GameObject waitBox;
	public GameObject greenDot;
	public GameObject redDot;
	public GameObject buttonLeft;
	public GameObject buttonRight;
	//Buttons' leads
	public string buttonLeftString;
	public string buttonRightString;
	//Load previous messages button & containers
	public GameObject loadPreviousMessagesButton;
	public GameObject previousMessagesContainerEN;
	public GameObject previousMessagesContainerDE;
	public GameObject previousMessagesContainerHU;
	//Light blinking
	public GameObject blinking;
	//Game music
	public GameObject gameMusic;
	//On-page-map
	public Image mapImage;
	//Animators for buttons left and right
	public Animator	animatorButtons;
	//Animator of TypingGif
	public Animator	animatorTypingGif;
	
	//Text-file chapter - story leads
	public string leftButtonChapter;
	public string rightButtonChapter;
	public string goToChapter;
	//Image file name on TextMessageImage
	public string imageName;
	//Audio file name on TextAudioMessage
	public string audioName;
	//Map name on TextMessageMap
	public string mapName;

	//Gamewait to next line
	public int gameWaitSecs;
	public int differenceInSecs;
	public bool isWaiting;

	//Gamewait's helper variables
	public float readTimeShortest;
	public float readTimeShort;
	public float readTimeMedium;
	public float readTimeLong;
	public float readTimeLongest;

	//Notification manager
	public OneSignalNotificationServiceManager notificationManager;
	public String notificationMessage;

	//Local notification handlers for android and ios
	public AndroidLocalNotifications androidLocalNotifications;
	public iOSLocalNotifications iosLocalNotifications;

	//SettingsManager
	public GameObject settingsManager;

	//Other GameObjects
	public bool musicOn;
	public bool soundFXOn;
	public bool withAvatar;

	private int savedButton;

	//OnPageMap's currentLocationIcon
	public Transform currentLocation;

	//Localisation
	public LocalisationManager localisationManager;
	
	// Use this for initialization
	void Start ()
	{
		//Setting the right language

		//GERMAN
		if (PlayerPrefs.GetString ("LANGUAGE") == "GERMAN") {
			textfile = Resources.Load ("Text/uncle_v7_DE") as TextAsset;
			Lang.currentLang = new LangDE ();
			localisationManager.UpdateTextsToNewLanguage();
		// ENGLISH
		} else if (PlayerPrefs.GetString ("LANGUAGE") == "ENGLISH") {
			textfile = Resources.Load ("Text/uncle_v7_EN") as TextAsset;
			Lang.currentLang = new LangEN ();
			localisationManager.UpdateTextsToNewLanguage();
		//HUNGARIAN
		} else if (PlayerPrefs.GetString ("LANGUAGE") == "HUNGARIAN") {
			textfile = Resources.Load ("Text/uncle_v7_HU") as TextAsset;
			Lang.currentLang = new LangHU ();
			localisationManager.UpdateTextsToNewLanguage();
		}	else if (PlayerPrefs.GetString ("LANGUAGE") == string.Empty) {
			//before running the game for the very first time, set the system language
			if (Lang.currentLang == null ) {	
				switch (Application.systemLanguage) {
				case SystemLanguage.German:								//GERMAN SYSTEM LANGUAGE
					Lang.currentLang = new LangDE ();
					textfile = Resources.Load ("Text/uncle_v7_DE") as TextAsset;
					localisationManager.UpdateTextsToNewLanguage();
					PlayerPrefs.SetString ("LANGUAGE", "GERMAN");
					break;
				case SystemLanguage.Hungarian:							//HUNGARIAN SYSTEM LANGUAGE
					Lang.currentLang = new LangHU ();
					textfile = Resources.Load ("Text/uncle_v7_HU") as TextAsset;
					localisationManager.UpdateTextsToNewLanguage();
					PlayerPrefs.SetString ("LANGUAGE", "HUNGARIAN");
					break;
				default:												//ENGLISH SYSTEM LANGUAGE
					Lang.currentLang = new LangEN ();
					textfile = Resources.Load ("Text/uncle_v7_EN") as TextAsset;
					localisationManager.UpdateTextsToNewLanguage();
					PlayerPrefs.SetString ("LANGUAGE", "ENGLISH");
					break;
				}
			} else {
				//setting a language while running the game
				switch (PlayerPrefs.GetString ("LANGUAGE")) {
				case "GERMAN":
					textfile = Resources.Load ("Text/uncle_v7_DE") as TextAsset;
					Lang.currentLang = new LangDE ();
					localisationManager.UpdateTextsToNewLanguage();
					break;
				case "HUNGARIAN":
					textfile = Resources.Load ("Text/uncle_v7_HU") as TextAsset;
					Lang.currentLang = new LangHU ();
					localisationManager.UpdateTextsToNewLanguage();
					break;
				case "ENGLISH":
					textfile = Resources.Load ("Text/uncle_v7_EN") as TextAsset;
					Lang.currentLang = new LangEN ();
					localisationManager.UpdateTextsToNewLanguage();
					break;
				default:
					textfile = Resources.Load ("Text/uncle_v7_EN") as TextAsset;
					Lang.currentLang = new LangEN ();
					localisationManager.UpdateTextsToNewLanguage();
					break;
				}
			}
		} else {
			//unknown stored language falls back to ENGLISH
			textfile = Resources.Load ("Text/uncle_v7_EN") as TextAsset;
			Lang.currentLang = new LangEN ();
			localisationManager.UpdateTextsToNewLanguage();
		}
		
		//Get all contents of the textfile on Start, divide its string with a linebreak, count its linenumbers
		if (textfile != null) {
			textLines = (textfile.text.Split ('\n'));
			textNumberOfLines = textLines.Length;
		}
		//Get the savedLine from PlayerPrefs And load game with LoadGame method
		savedLine = PlayerPrefs.GetInt ("SAVED_LINE", 0);
		//if saved line = 0 -> the game is running frist time -> start from line # startStoryFromLine
		if(savedLine == 0) {
			
			withAvatar = true;
			currentLine = (startStoryFromLine - 1);
			StartCoroutine ("WaitLoadGifAndNextLine");
			animatorButtons.SetTrigger("FadeOut");
		//if saved line != 0 -> the game is running not the first time -> start from the saved line
		}	else if (savedLine > 0) {
			
			LoadGame ();
		}
		//Setting the game's start time
		if (PlayerPrefs.GetString ("START_TIME") == string.Empty) {
			messageTimeText.text = DateTime.Today.DayOfWeek.ToString ().ToUpper () + ", " + DateTime.Now.ToString ("HH:mm");
			PlayerPrefs.SetString ("START_TIME", messageTimeText.text);
		} else {
			messageTimeText.text = PlayerPrefs.GetString ("START_TIME");
		}


		//Configuring fastMode on or off
		if (PlayerPrefs.GetInt ("FASTMODE") == 2) {
			PlayerPrefs.SetInt ("IS_WAITING", 0);
			isWaiting = false;
			waitBox.SetActive (false);
			greenDot.SetActive (true);
			redDot.SetActive (false);
			buttonLeft.GetComponent<Image> ().enabled = true;
			buttonRight.GetComponent<Image> ().enabled = true;

			readTimeShortest = 1.5f;
			readTimeShort = 2.0f;
			readTimeMedium = 3.0f;
			readTimeLong = 3.5f;
			readTimeLongest = 4.0f;

		} else {
			readTimeShortest = 2.2f;
			readTimeShort = 3.5f;
			readTimeMedium = 4.5f;
			readTimeLong = 5.7f;
			readTimeLongest = 7.0f;
		}
		//Check if the game was opened after waiting or not
		if (PlayerPrefs.GetInt ("IS_WAITING", 0) == 1) {
			isWaiting = true;
			headerStatusText.GetComponent<Text> ().text = string.Empty;
			headerStatusText.SetActive (false);
			InvokeRepeating ("CheckTimeDifference", 2.0f, 2.0f);
		}
		//Music mute settings
		if (PlayerPrefs.GetInt ("MUSIC_ON", 1) == 1) {
			musicOn = true;
		} else {
			musicOn = false;
		}
		//SoundFX mute settings
		if (PlayerPrefs.GetInt ("SOUNDFX_ON", 1) == 1) {
			soundFXOn = true;
		} else {
			soundFXOn = false;
		}
		//Showing and hiding the previous messages button based on PlayerPrefs value
		if (PlayerPrefs.GetInt ("LOADPREVIOUSMESSAGESBUTTON_SHOW") == 1) {
			loadPreviousMessagesButton.SetActive (true);
		} else {
			loadPreviousMessagesButton.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (activeTypingGif) {
			if (activatedTypingGif) {
				return;
			}

			typingGif.SetActive (true);
			if (animatorTypingGif != null) {
				animatorTypingGif.SetTrigger ("FadeIn");
			}
			activatedTypingGif = true;

		} else if (!activeTypingGif) {
			if (!activatedTypingGif) {
				return;
			}

			if (animatorTypingGif != null) {
				animatorTypingGif.SetTrigger ("FadeOut");
			}
			typingGif.SetActive (false);
			activatedTypingGif = false;
		}

	}

	/* When the game goes to background, the next few lines are
	 * loaded and sent as local notifications
	 */
	public void OnApplicationPause (bool pause)
	{
		if (pause) {
			if (settingsManager.GetComponent<SettingsController> ().notificationEnabled) {
				NotificationManager.CancelAll ();

				var notiSendTime = 0;
				int linesAhead = 0;

				DecideTypeOfTextLine ();
				TypeOfLineAfter ();

				if (typeOfLineAfter != "Buttons"
					&& !buttonLeft.activeInHierarchy
				    && !isWaiting
				    ) {
					if (typeOfLineAfter == "Speech"
						|| typeOfLineAfter == "Image"
						|| typeOfLineAfter == "Map"
						|| typeOfLineAfter == "Audio"
						|| typeOfLineAfter == "GameMusic") {

						notiSendTime = 5;

						while (linesAhead != 3
							&& (typeOfLineAfter == "Speech"
								|| typeOfLineAfter == "Image"
								|| typeOfLineAfter == "Map"
								|| typeOfLineAfter == "Audio"
								|| typeOfLineAfter == "GameMusic")) {
				
							linesAhead++;

							currentLine++;
							DecideTypeOfTextLine ();
							TypeOfLineAfter ();

							if (typeOfLine == "Speech") {
								androidLocalNotifications._notificationMessage = textLines [currentLine];
								androidLocalNotifications._notificationDelayTimeSec = notiSendTime;
								androidLocalNotifications.SimpleNotification ();
								notiSendTime = notiSendTime + 5;

								LoadTextSpeech ();
								PlayerPrefs.SetInt ("SAVED_LINE", currentLine);

							} else if (typeOfLine == "Image") {

								LoadImage ();

							} else if (typeOfLine == "Map") {

								UpdateMap ();

							} else if (typeOfLine == "Audio") {

								LoadAudio ();

							} else if (typeOfLine == "GameMusic") {

								ChangeGameMusic ();
							}
						}
					}
				}
			}
		} else {
			if (settingsManager.GetComponent<SettingsController> ().notificationEnabled) {
				NotificationManager.CancelAll ();
			}

			if (PlayerPrefs.GetInt ("FASTMODE") == 2) {
				PlayerPrefs.SetInt ("IS_WAITING", 0);
				isWaiting = false;
				waitBox.SetActive (false);
				greenDot.SetActive (true);
				redDot.SetActive (false);
				buttonLeft.GetComponent<Image> ().enabled = true;
				buttonRight.GetComponent<Image> ().enabled = true;
			}
			
			if (PlayerPrefs.GetInt ("IS_WAITING", 0) == 1) {
				isWaiting = true;
				InvokeRepeating ("CheckTimeDifference", 2.0f, 2.0f);
			}
			StartCoroutine (ScrollToBottom ());
		}
	}

	///NextTextLine is called everytime when the player clicks on a button or a waittime is over
	public void NextTextLine ()
	{
		//Go further if the currentLine isn't the textNumberOfLines' -1
		if (currentLine < (textNumberOfLines - 1)) {

			//Increase currentline by 1 
			currentLine++;
			//Decide what type is the current line
			DecideTypeOfTextLine ();
			//Decide what type is the next line
			TypeOfLineAfter ();

			//Really done on the currentLine what the NextTextLine function was called for
			//Settings certain actions based on the type of the currentLine
			switch (typeOfLine) {
			case "Buttons":
				PlayerPrefs.SetInt ("SAVED_LINE", currentLine);
				InstantiateButtons ();
				ButtonClickChapters ();
				activeTypingGif = false;
				break;
				
			case "Description":
				InstantiateTextDescription ();
				break;
				
			case "Chapter":
				NextTextLine ();
				return;
				
			case "Go to Chapter":
				GoToChapter ();
				break;
				
			case "Wait":
				if (PlayerPrefs.GetInt ("FASTMODE") == 2) {
					WaitFastModeOn ();
                    StartCoroutine("WaitLoadGifAndNextLine");
					return;
                } else {
					PlayerPrefs.SetInt ("SAVED_LINE", currentLine);
					Wait ();
				}
				break;
				
			case "Image":
				PlayerPrefs.SetInt ("SAVED_LINE", currentLine);
				InstantiateImage ();
				break;
				
			case "Map":
				PlayerPrefs.SetInt ("SAVED_LINE", currentLine);
				UpdateMap ();
				settingsManager.GetComponent<SettingsController> ().buttonClickMap.GetComponent<Animator> ().SetTrigger ("ButtonNewInfo");
				if (soundFXOn) {
					settingsManager.GetComponentInChildren<SettingsController> ().mapNotificationSound.Play ();
				}
				NextTextLine ();
				return;
				
			case "Audio":
				PlayerPrefs.SetInt ("SAVED_LINE", currentLine);
				InstantiateAudio ();
				break;
				
			case "GameMusic":
				ChangeGameMusic ();
				NextTextLine ();
				return;

			case "Load previous messages button enabler":
				EnablePreviousMessagesButton ();
				NextTextLine ();
				break;
				
			case "GameOver":
				settingsManager.GetComponent<SettingsController> ().panelGameOver.SetActive (true);
				typingGif.SetActive(false);
				PlayerPrefs.SetInt ("SAVED_LINE", currentLine);
				break;

			case "EndOfStory":
				settingsManager.GetComponent<SettingsController> ().panelEndOfStory.SetActive (true);
				typingGif.SetActive(false);
				PlayerPrefs.SetInt ("SAVED_LINE", currentLine);
				break;
				
			case "BlinkingOn":
				StartCoroutine (BlinkingAnimation ());
				NextTextLine ();
				return;

			case "Enter":
				NextTextLine ();
				return;
				
			default:
				PlayerPrefs.SetInt ("SAVED_LINE", currentLine);
				InstantiateTextSpeech ();
				break;
			}
			
			//When a new textField enters, force the scrollRect to scroll down completly
			if (scrollRect.GetComponent<ScrollRect> ().velocity.y >= 0) {
				scrollRect.GetComponent<ScrollRect> ().velocity = new Vector2 (0, 1000);
			}
		}
	}

	///Scrolling to bottom everytime the game starts and there are some text already in the Panel_Speech prefab
	private IEnumerator ScrollToBottom ()
	{
		yield return new WaitForSeconds (.5f);
		scrollBar.gameObject.GetComponent<Scrollbar> ().value = 0;
	}

	///DecideTypeofTextLine - Decides what type of currentLine is
	public void DecideTypeOfTextLine ()
	{
		if (textLines [currentLine].StartsWith ("&")) {
			typeOfLine = "Buttons";
		} else if (textLines [currentLine].StartsWith ("*")) {
			typeOfLine = "Description";
		} else if (textLines [currentLine].StartsWith ("%")) {
			typeOfLine = "Chapter";
		} else if (textLines [currentLine].StartsWith ("->")) {
			typeOfLine = "Go to Chapter";
		} else if (textLines [currentLine].StartsWith ("+Wait:")) {
			typeOfLine = "Wait";
		} else if (textLines [currentLine].StartsWith ("+Image:")) {
			typeOfLine = "Image";
		} else if (textLines [currentLine].StartsWith ("+Map:")) {
			typeOfLine = "Map";
		} else if (textLines [currentLine].StartsWith ("+Audio:")) {
			typeOfLine = "Audio";
		} else if (textLines [currentLine].StartsWith ("+GameMusic:")) {
			typeOfLine = "GameMusic";
		} else if (textLines [currentLine].StartsWith ("+LoadPrevious+")) {
			typeOfLine = "Load previous messages button enabler";
		} else if (textLines [currentLine].StartsWith ("+BlinkingOn+")) {
			typeOfLine = "BlinkingOn";
		} else if (textLines [currentLine].StartsWith ("+GameOver+")) {
			typeOfLine = "GameOver";
		} else if (textLines [currentLine].StartsWith ("+EndOfStory+")) {
			typeOfLine = "EndOfStory";
		} else if (String.IsNullOrEmpty (textLines [currentLine])) {
			typeOfLine = "Enter";
		} else {
			typeOfLine = "Speech";
		}
	}

	///TypeOfLineAfter - Decides what type of NEXT currentLine will be
	public void TypeOfLineAfter ()
	{
		currentLine++;

		//Past the last line (a file without a final line break) counts as an empty line
		if (currentLine >= textLines.Length) {
			typeOfLineAfter = "Enter";
		} else if (textLines [currentLine].StartsWith ("&")) {
			typeOfLineAfter = "Buttons";
		} else if (textLines [currentLine].StartsWith ("*")) {
			typeOfLineAfter = "Description";
		} else if (textLines [currentLine].StartsWith ("%")) {
			typeOfLineAfter = "Chapter";
		} else if (textLines [currentLine].StartsWith ("->")) {
			typeOfLineAfter = "Go to Chapter";
		} else if (textLines [currentLine].StartsWith ("+Wait:")) {
			typeOfLineAfter = "Wait";
		} else if (textLines [currentLine].StartsWith ("+Image:")) {
			typeOfLineAfter = "Image";
		} else if (textLines [currentLine].StartsWith ("+Map:")) {
			typeOfLineAfter = "Map";
		} else if (textLines [currentLine].StartsWith ("+Audio:")) {
			typeOfLineAfter = "Audio";
		} else if (textLines [currentLine].StartsWith ("+GameMusic:")) {
			typeOfLineAfter = "GameMusic";
		} else if (textLines [currentLine].StartsWith ("+LoadPrevious+")) {
			typeOfLineAfter = "Load previous messages button enabler";
		} else if (textLines [currentLine].StartsWith ("+BlinkingOn+")) {
			typeOfLineAfter = "BlinkingOn";
		} else if (textLines [currentLine].StartsWith ("+GameOver+")) {
			typeOfLineAfter = "GameOver";
		} else if (textLines [currentLine].StartsWith ("+EndOfStory+")) {
			typeOfLineAfter = "EndOfStory";
		} else if (String.IsNullOrEmpty (textLines [currentLine])) {
			typeOfLineAfter = "Enter";
		} else {
			typeOfLineAfter = "Speech";
		}

		currentLine--;
	}

	///Instantiate a Text With Avatar or Without the avater prefab
	public void InstantiateTextSpeech ()
	{
		Transform spawnedTextSpeech;

		if (withAvatar) {
			if (typeOfLineAfter != "Speech") {
				spawnedTextSpeech = EZ_PoolManager.Spawn (prefabTextSpeechWithAvatarOnly, transform.position, transform.rotation);
			} else {
				spawnedTextSpeech = EZ_PoolManager.Spawn (prefabTextSpeechWithAvatar, transform.position, transform.rotation);
			}
			withAvatar = false;
		} else {
			if (typeOfLineAfter == "Speech") {
			spawnedTextSpeech = EZ_PoolManager.Spawn (Panel_Speech, transform.position, transform.rotation);
			} else {
				spawnedTextSpeech = EZ_PoolManager.Spawn (prefabTextSpeechLast, transform.position, transform.rotation);
			}
		}
		spawnedTextSpeech.transform.SetParent (grid.transform, false);
		textBox = spawnedTextSpeech;
		theText = spawnedTextSpeech.gameObject.GetComponentInChildren<Text> ();
		theText.text = textLines [currentLine];

		if (soundFXOn) {
			spawnedTextSpeech.gameObject.GetComponent<AudioSource> ().volume = 0.15f;
			spawnedTextSpeech.gameObject.GetComponent<AudioSource> ().Play ();
		}

		StartCoroutine ("WaitLoadGifAndNextLine");
	}

	///Instantiate an *Description panel prefab and texts that start with *
	public void InstantiateTextDescription ()
	{
		Transform spawnedTextSpeech = EZ_PoolManager.Spawn (Panel_Speech, transform.position, transform.rotation);
		spawnedTextSpeech.transform.SetParent (grid.transform, false);
		textBox = spawnedTextSpeech;
		theText = spawnedTextSpeech.gameObject.GetComponent<Text> ();
		theText.alignment = TextAnchor.MiddleCenter;
		theText.text = textLines [currentLine];
		StartCoroutine ("WaitLoadGifAndNextLine");
	}

	///Instantiate buttons and their behaviors starting with &
	public void InstantiateButtons ()
	{
		buttonLeft.SetActive (true);
		buttonRight.SetActive (true);
		buttonLeft.GetComponent<OptionButtonClick> ().isClicked = false;
		buttonRight.GetComponent<OptionButtonClick> ().isClicked = false;

		if (animatorTypingGif != null && typingGif.activeInHierarchy) {
			animatorTypingGif.SetTrigger ("FadeOut");
		}
	
		if (animatorButtons != null) {	
			animatorButtons.SetTrigger ("FadeIn");
		}
		
		string leftOptionLine = textLines [currentLine];
		
		currentLine = currentLine + 2;
		string rightOptionLine = textLines [currentLine];
		
		string[] keyValue1 = leftOptionLine.Split ('#');
		string[] keyValue2 = rightOptionLine.Split ('#');
		
		buttonLeftString = keyValue1 [1];
		buttonRightString = keyValue2 [1];

		buttonLeft.GetComponentInChildren<Text> ().text = buttonLeftString;
		buttonRight.GetComponentInChildren<Text> ().text = buttonRightString;

		withAvatar = true;
	}

	///Chapter namings buttons who starts with %
	public void ButtonClickChapters ()
	{
		currentLine--;
		
		string leftChapterLine = textLines [currentLine];
		
		currentLine = currentLine + 2;
		string rightChapterLine = textLines [currentLine];
		
		string[] keyValue1 = leftChapterLine.Split ('>');
		string[] keyValue2 = rightChapterLine.Split ('>');
		
		leftButtonChapter = keyValue1 [1];
		rightButtonChapter = keyValue2 [1];
	}

	///Chapter namings buttons who starts with -> then jumps to the proper starting with a %
	public void GoToChapter ()
	{
		string[] keyValue = textLines [currentLine].Split ('>');
		
		goToChapter = keyValue [1];
		int lineOfChapter = Array.IndexOf (textLines, "%" + goToChapter);
		
		currentLine = lineOfChapter;
		NextTextLine ();
	}

	///Instantiate Images starting with +Image:
	public void InstantiateImage ()
	{
		Transform spawnedImage = EZ_PoolManager.Spawn (prefabImage, transform.position, transform.rotation);
		spawnedImage.transform.SetParent (grid.transform, false);
		
		string[] keyValue = textLines [currentLine].Split (':');
		imageName = keyValue [1];
		
		Transform spawnedImageHolder = spawnedImage.transform.Find ("Panel_ImageHolder");
		spawnedImageHolder.GetChild (0).GetComponentInChildren<Image> ().sprite = Resources.Load <Sprite> ("Images/" + imageName);

		if (soundFXOn) {
			spawnedImage.gameObject.GetComponent<AudioSource> ().Play ();
		}

		StartCoroutine ("WaitLoadGifAndNextLine");
	}

	///UpdateMap method placing the onPageMap's currentLocationIcon's position based on the MapX and MapY values providet
	public void UpdateMap ()
	{
		string[] keyValue = textLines [currentLine].Split (':');
		
		float mapX = float.Parse (keyValue [1]);
		float mapY = float.Parse (keyValue [2]);

		currentLocation.localPosition = new Vector3 (mapX, mapY, 0);
	}

	///Instantiate Audio messages starting with +Audio: - spawning the AudioPrefab and passing the name to the public audio clip variable
	public void InstantiateAudio ()
	{
		Transform spawnedAudioMessage = EZ_PoolManager.Spawn (prefabAudio, transform.position, transform.rotation);
		spawnedAudioMessage.transform.SetParent (grid.transform, false);
		
		string[] keyValue = textLines [currentLine].Split (':');
		audioName = keyValue [1];

		spawnedAudioMessage.gameObject.GetComponentInChildren<AudioMessage> ().audioFileName = audioName;

		if (soundFXOn) {
			settingsManager.GetComponent<SettingsController> ().PlayClickSoundOnClick ();
		}

		StartCoroutine ("WaitLoadGifAndNextLine");
	}

	///ChangeGameMusic method starting with +GameMusic -- Loading fades to the gamemussic gameobject
	public void ChangeGameMusic ()
	{
		string[] keyValue = textLines [currentLine].Split (':');
		string gameMusicAudioName = keyValue [1];

		gameMusic.GetComponent<AudioSource>().clip = Resources.Load("Audio/"+gameMusicAudioName) as AudioClip;
		gameMusic.GetComponent<AudioSource>().Play();
	}

	//Wait method - starting with +Wait: - setup a PlayerPref's value with the waitTime, and start the CheckTimeDifference InvokeRepeating
	//Also setting up the red/green icons
	public void Wait ()
	{
		string[] keyValue = textLines [currentLine].Split (':');
		
		Int32.TryParse (keyValue [1], out gameWaitSecs);

		waitBox.SetActive (true);
		greenDot.SetActive (false);
		redDot.SetActive (true);
		buttonLeft.GetComponent<Image> ().enabled = false;
		buttonRight.GetComponent<Image> ().enabled = false;

		notificationManager.notificationDelaySecs = gameWaitSecs;
		notificationManager.notificationMessage = textLines [(currentLine + 1)];

		if (settingsManager.GetComponent<SettingsController> ().notificationEnabled) {
			notificationManager.NotificaionOnWaitBox ();
		}

		PlayerPrefs.SetInt ("IS_WAITING", 1);
		isWaiting = true;

		headerStatusText.GetComponent<Text> ().text = string.Empty;
		headerStatusText.SetActive (false);

		PlayerPrefs.SetString ("NOTIFICATION_SET_TIME", DateTime.Now.AddSeconds (gameWaitSecs).ToBinary ().ToString ());

		PlayerPrefs.SetString ("NOTIFICATION_SET_LASTACTIVE_TIME", DateTime.Now.ToBinary ().ToString ());
		InvokeRepeating ("CheckTimeDifference", 2.0f, 2.0f);

		typingGif.SetActive(false);
	}

	///CheckTimeDifference method checking the time difference
	public void CheckTimeDifference ()
	{
		/* Checking if the player wants to play in slow mod or not
		 * it is used after the watch an ads wait function
		 */
		if (!isWaiting) {
			WaitFastModeOn ();
			StartCoroutine ("WaitLoadGifAndNextLine");
			CancelInvoke ("CheckTimeDifference");
			typingGif.SetActive(true);
			return;
		}

		DateTime now = DateTime.Now;
		
		long notificationSetTime = Convert.ToInt64 (PlayerPrefs.GetString ("NOTIFICATION_SET_TIME"));
		long notificationSetLastActiveTime = Convert.ToInt64 (PlayerPrefs.GetString ("NOTIFICATION_SET_LASTACTIVE_TIME"));

		DateTime endTime = DateTime.FromBinary (notificationSetTime);
		DateTime lastKnownActiveTime = DateTime.FromBinary (notificationSetLastActiveTime);
		
		TimeSpan diff = endTime.Subtract (now);
		TimeSpan diffLastActive = now.Subtract (lastKnownActiveTime);
		
		differenceInSecs = (int)diff.TotalSeconds;

		int diffLastActiveInSecs = (int)diffLastActive.TotalSeconds;
		int diffLastActiveInMins = (int)diffLastActive.TotalMinutes;
		int diffLastActiveInHours = (int)diffLastActive.TotalHours;
		
		if (diffLastActiveInHours < 1) {
			if (diffLastActiveInSecs >= 60 && diffLastActiveInSecs < 120) {
				headerStatusText.SetActive (true);
				headerStatusText.GetComponent<Text> ().text = "[ " + Lang.Get.Active + " " + diffLastActiveInMins + " " + Lang.Get.SmallMinute + " " + Lang.Get.Ago + " ]";
			} else if (diffLastActiveInSecs >= 120) {
				headerStatusText.SetActive (true);
				headerStatusText.GetComponent<Text> ().text = "[ " + Lang.Get.Active + " " + diffLastActiveInMins + " " + Lang.Get.SmallMinutes + " " + Lang.Get.Ago + " ]";
			}
		} else if (diffLastActiveInHours >= 1 && diffLastActiveInHours <= 24) {	
			headerStatusText.SetActive (true);
			
			if (diffLastActiveInHours == 1) {
				headerStatusText.GetComponent<Text> ().text = "[ " + Lang.Get.Active + " " + diffLastActiveInHours + " " + Lang.Get.SmallHour + " " + Lang.Get.Ago + " ]";
			} else if (diffLastActiveInHours > 1) {
				headerStatusText.GetComponent<Text> ().text = "[ " + Lang.Get.Active + " " + diffLastActiveInHours + " " + Lang.Get.SmallHours + " " + Lang.Get.Ago + " ]";
			}
		} else if (diffLastActiveInHours > 24) {
			headerStatusText.SetActive (true);
			headerStatusText.GetComponent<Text> ().text = ("Last active more than a day ago");
		}

		if (differenceInSecs < 0) {
			PlayerPrefs.SetInt ("IS_WAITING", 0);
			isWaiting = false;
			waitBox.SetActive (false);
			greenDot.SetActive (true);
			redDot.SetActive (false);
			buttonLeft.GetComponent<Image> ().enabled = true;
			buttonRight.GetComponent<Image> ().enabled = true;
			NextTextLine ();
			typingGif.SetActive(true);

			CancelInvoke ("CheckTimeDifference");
		}
	}

	///WaitFastModeOn - starting with +Wait: - also checks the length of wait and change the string accordingly
	public void WaitFastModeOn ()
	{
		PlayerPrefs.SetInt ("IS_WAITING", 0);
		isWaiting = false;
		waitBox.SetActive (false);
		greenDot.SetActive (true);
		redDot.SetActive (false);
		buttonLeft.GetComponent<Image> ().enabled = true;
		buttonRight.GetComponent<Image> ().enabled = true;

		Transform spawnedWaitFastModeOn = EZ_PoolManager.Spawn (prefabWaitFastModeOn, transform.position, transform.rotation);
		spawnedWaitFastModeOn.transform.SetParent (grid.transform, false);

		string[] keyValue = textLines [currentLine].Split (':');

		int waitTime = int.Parse (keyValue [1]);

		if (waitTime < 60) {
			spawnedWaitFastModeOn.GetComponentInChildren<Text>().text = "[ " + Lang.Get.AwayFor + " " + keyValue [1] + " " + Lang.Get.CapitalSeconds + " ]";
		} else if (waitTime >= 60) {
			string waitTimeInMins = (waitTime / 60).ToString ();
			spawnedWaitFastModeOn.GetComponentInChildren<Text>().text = "[ " + Lang.Get.AwayFor + " " + waitTimeInMins + " " + Lang.Get.CapitalMinutes + " ]";
		}
	}

	///WaitLoadGifAndNextLine - a coroutine which handles the fakeTyping gif of typing, and the wait between the lines
	private IEnumerator WaitLoadGifAndNextLine ()
	{
		LoadTypingGif ();
		TypingTime ();
	
		yield return new WaitForSeconds (waitSecForNextLine);
	
		NextTextLine ();
	}

	public void CallWaitGifNextFromButtonClick ()
	{
		StartCoroutine ("WaitLoadGifAndNextLine");

		//When a new textField enters, force the scrollRect to scroll down completly
		if (scrollRect.GetComponent<ScrollRect> ().velocity.y >= 0) {
			scrollRect.GetComponent<ScrollRect> ().velocity = new Vector2 (0, 1000);
		}
    }

	public void LoadTypingGif ()
	{
		activeTypingGif = true;
	}

	///TypingTime method is used to set the wait between the line to fake the typing
	public void TypingTime ()
	{
		currentLine++;
		//What is the length of the next line
		DecideTypeOfTextLine ();
		//If the next line is a SPEECH - calculate the wait time until next line appears
		if (typeOfLine == "Speech") {
			int lineLength = textLines [currentLine].Length;
	
			if (lineLength < 10) {
				waitSecForNextLine = (readTimeShortest + (UnityEngine.Random.Range (-0.1f, 0.1f)));
			} else if (lineLength >= 10 && lineLength < 30) {
				waitSecForNextLine = (readTimeShort + (UnityEngine.Random.Range (-0.2f, 0.2f)));
			} else if (lineLength >= 30 && lineLength < 75) {
				waitSecForNextLine = (readTimeMedium + (UnityEngine.Random.Range (-0.3f, 0.3f)));
			} else if (lineLength >= 75 && lineLength < 150) {
				waitSecForNextLine = (readTimeLong + (UnityEngine.Random.Range (-0.3f, 0.3f)));
			} else {
				waitSecForNextLine = (readTimeLongest + (UnityEngine.Random.Range (-0.3f, 0.3f)));
			}
		} else {
			waitSecForNextLine = 1.5f;
		}
		if (waitSecForNextLine <= 1.5f) {
			waitSecForNextLine = 1.5f;
		}
		currentLine--;
	}

	/*
		LoadGame method is called on start if the game was played before
		It will instantiate all prefabs up to the currentline (player's last progress)
		and continue from there
	*/
	public void LoadGame ()
	{
		withAvatar = true;
		currentLine = (startStoryFromLine - 1);
		while (currentLine <= (savedLine - 1)) {
			
			currentLine++;
			
			DecideTypeOfTextLine ();
			TypeOfLineAfter ();
			
			switch (typeOfLine) {	
			case "Buttons":
				LoadButtons ();
				break;
				
			case "Description":
				LoadTextDescription ();
				break;
				
			case "Chapter":
				break;
				
			case "Go to Chapter":
				LoadGoToChapter ();
				break;
				
			case "Wait":
				LoadWait ();
				break;
				
			case "Image":
				LoadImage ();
				break;
				
			case "Map":
				UpdateMap ();
				break;
				
			case "Audio":
				LoadAudio ();
				break;
				
			case "GameMusic":
				ChangeGameMusic ();
				break;

			case "Enter":
				break;
				
			case "Load previous messages button enabler":
				break;
				
			case "BlinkingOn":
				break;
				
			case "GameOver":
				settingsManager.GetComponent<SettingsController> ().panelGameOver.SetActive (true);
				typingGif.SetActive(false);
				return;

			case "EndOfStory":
				settingsManager.GetComponent<SettingsController> ().panelEndOfStory.SetActive (true);
				typingGif.SetActive (false);
				return;
				
			default:
				LoadTextSpeech ();
				break;
			}
		}

		typingGif.SetActive (false);

		switch (typeOfLine) {		
		case "Buttons":
			currentLine = currentLine - 5;
        	NextTextLine ();
			break;
			
		case "Description":
			NextTextLine ();
			break;
			
		case "Chapter":
			NextTextLine ();
			break;
			
		case "Go to Chapter":
			NextTextLine ();
			break;
			
		case "Wait":
			//LoadWait in the loop above has already loaded this wait
			if (PlayerPrefs.GetInt ("FASTMODE") == 2) {
				NextTextLine ();
			}	else {
				waitBox.SetActive (true);
				greenDot.SetActive (false);
				redDot.SetActive (true);
				buttonLeft.GetComponent<Image> ().enabled = false;
				buttonRight.GetComponent<Image> ().enabled = false;
			}
			break;
			
		case "Image":
			NextTextLine ();
			break;
			
		case "Map":
			UpdateMap ();
			NextTextLine ();
			break;
			
		case "Audio":
			NextTextLine ();
			break;
			
		case "GameMusic":
			ChangeGameMusic ();
			NextTextLine ();
			break;
			
		case "Enter":
			NextTextLine ();
			break;
			
		case "Load previous messages button enabler":
			NextTextLine ();
			break;
			
		case "BlinkingOn":
			NextTextLine ();
			break;
			
		case "GameOver":
			settingsManager.GetComponent<SettingsController> ().panelGameOver.SetActive (true);
			typingGif.SetActive (false);
			return;

		case "EndOfStory":
			settingsManager.GetComponent<SettingsController> ().panelEndOfStory.SetActive (true);
			typingGif.SetActive (false);
			return;
			
		default:
        	NextTextLine ();
			break;
		}

		StartCoroutine (ScrollToBottom ());

	}

	/* LOAD
     * methods - loading the proper prefabs (same as the instantiate ones, but these just instantiate the prefabs without calling 
     * anything else than intantiating them
    */

	///LoadTextSpeech load method for speech lines in the textfile
	public void LoadTextSpeech ()
	{
		Transform spawnedTextSpeech;
		
		if (withAvatar) {
			if (typeOfLineAfter != "Speech") {  
				spawnedTextSpeech = EZ_PoolManager.Spawn (prefabTextSpeechWithAvatarOnly, transform.position, transform.rotation);
			} else {
				spawnedTextSpeech = EZ_PoolManager.Spawn (prefabTextSpeechWithAvatar, transform.position, transform.rotation);
			}
			withAvatar = false;
		} else {
			if (typeOfLineAfter == "Speech") {
				spawnedTextSpeech = EZ_PoolManager.Spawn (Panel_Speech, transform.position, transform.rotation);
			} else {
				spawnedTextSpeech = EZ_PoolManager.Spawn (prefabTextSpeechLast, transform.position, transform.rotation);
			}
		}
		spawnedTextSpeech.transform.SetParent (grid.transform, false);
		textBox = spawnedTextSpeech;
		theText = spawnedTextSpeech.gameObject.GetComponentInChildren<Text> ();
		theText.text = textLines [currentLine];
	}
	
	///LoadTextDescription load method starting with a * in the textfile
	public void LoadTextDescription ()
	{
		Transform spawnedTextSpeech = EZ_PoolManager.Spawn (Panel_Speech, transform.position, transform.rotation);
		spawnedTextSpeech.transform.SetParent (grid.transform, false);
		textBox = spawnedTextSpeech;
		theText = spawnedTextSpeech.gameObject.GetComponent<Text> ();
		theText.alignment = TextAnchor.MiddleCenter;
		theText.text = textLines [currentLine];
	}

	///BlinkingAnimation controlled from +BlinkingOn+ with the optionlight disappear and light comes back
	private IEnumerator BlinkingAnimation ()
	{	
		blinking.GetComponent<Image>().enabled = true;
		blinking.GetComponent<Animator> ().SetTrigger ("BlinkingStart");
		yield return new WaitForSeconds (1);
		blinking.GetComponent<Image>().enabled = false;
	}

	///LoadButton - Loads ecery & rows from the start
	public void LoadButtons ()
	{
		string leftOptionLine = textLines [currentLine];
		
		currentLine = currentLine + 2;
		string rightOptionLine = textLines [currentLine];
		
		string[] keyValue1 = leftOptionLine.Split ('#');
		string[] keyValue2 = rightOptionLine.Split ('#');
		
		string buttonLeftName = keyValue1 [1];
		string buttonRightName = keyValue2 [1];
		
		Transform spawnedSpeechMe = EZ_PoolManager.Spawn (prefabSpeechMe, transform.position, transform.rotation);
		spawnedSpeechMe.transform.SetParent (grid.transform, false);
		
		currentLine--;
		
		string leftChapterLine = textLines [currentLine];
		
		currentLine = currentLine + 2;
		string rightChapterLine = textLines [currentLine];
		
		string[] keyValue3 = leftChapterLine.Split ('>');
		string[] keyValue4 = rightChapterLine.Split ('>');
		
		leftButtonChapter = keyValue3 [1];
		rightButtonChapter = keyValue4 [1];

		savedButton = PlayerPrefs.GetInt (currentLine + "_LINE_BUTTON", 0);
		if (savedButton == 0) {
			spawnedSpeechMe.gameObject.SetActive (false);
		}
		
		if (savedButton == 1) {
			int lineOfChapter = Array.IndexOf (textLines, ("%" + leftButtonChapter));
			currentLine = lineOfChapter;
			
			spawnedSpeechMe.GetComponentInChildren<Text> ().text = buttonLeftName;
		}
		
		if (savedButton == 2) {
			buttonRight.GetComponent<OptionButtonClick> ().isClicked = true;
			
			int lineOfChapter = Array.IndexOf (textLines, ("%" + rightButtonChapter));
			currentLine = lineOfChapter;

			spawnedSpeechMe.GetComponentInChildren<Text> ().text = buttonRightName;
		}

		withAvatar = true;
	}

	///LoadgoToChapter - load the behavior of -> when game restarts
	public void LoadGoToChapter ()
	{
		string[] keyValue = textLines [currentLine].Split ('>');
		
		goToChapter = keyValue [1];
		int lineOfChapter = Array.IndexOf (textLines, "%" + goToChapter);
		
		currentLine = lineOfChapter;
	}

	/// Load Wait method starting with +Wait: - loads the properwait message when the game restarts
	public void LoadWait ()
	{
		if (PlayerPrefs.GetInt ("FASTMODE") == 2) {
			WaitFastModeOn ();
		} else {

			if (currentLine >= PlayerPrefs.GetInt ("SAVED_LINE")) {
				InvokeRepeating ("CheckTimeDifference", 2.0f, 2.0f);
			}
		}
	}

	///Instantiate Images starting with +Image: - Loads the image file name to the gameobject
	public void LoadImage ()
	{
		Transform spawnedImage = EZ_PoolManager.Spawn (prefabImage, transform.position, transform.rotation);
		spawnedImage.transform.SetParent (grid.transform, false);
		
		string[] keyValue = textLines [currentLine].Split (':');
		imageName = keyValue [1];
		
		Transform spawnedImageHolder = spawnedImage.transform.Find ("Panel_ImageHolder");
		spawnedImageHolder.GetChild (0).GetComponentInChildren<Image> ().sprite = Resources.Load <Sprite> ("Images/" + imageName);
	}

	///Load Audio method starting with +Audio: - passing the name to the public audio clip var when reloading a game and having an audio file attached
	public void LoadAudio ()
	{
		Transform spawnedAudioMessage = EZ_PoolManager.Spawn (prefabAudio, transform.position, transform.rotation);
		spawnedAudioMessage.transform.SetParent (grid.transform, false);
		
		string[] keyValue = textLines [currentLine].Split (':');
		audioName = keyValue [1];

		spawnedAudioMessage.gameObject.GetComponentInChildren<AudioMessage> ().audioFileName = audioName;
	}

	///EnablePreviousMessagesButton when game relaods - starting with +LoadPrevious+ -
	public void EnablePreviousMessagesButton ()
	{
		PlayerPrefs.SetInt ("LOADPREVIOUSMESSAGESBUTTON_SHOW", 1);
		loadPreviousMessagesButton.SetActive (true);
	}

	///Loading previous messages (showing the container of the current language)
	public void LoadPreviousMessages ()
	{
		switch (PlayerPrefs.GetString ("LANGUAGE")) {
		case "GERMAN":
			previousMessagesContainerDE.SetActive (true);
			break;
		case "HUNGARIAN":
			previousMessagesContainerHU.SetActive (true);
			break;
		case "ENGLISH":
			previousMessagesContainerEN.SetActive (true);
			break;
		default:
			previousMessagesContainerEN.SetActive (true);
			break;
		}

		if (soundFXOn) {
			settingsManager.GetComponent<AudioSource> ().Play ();
		}
		loadPreviousMessagesButton.SetActive (false);
	}
}
