/*
 * Drives the settings panel and the game's modal panels. Start reads the saved music,
 * sound-effect, fast-mode and notification choices from PlayerPrefs and sets each button's label
 * and on/off icons to match. The click handlers flip the same PlayerPrefs keys, the icons and the
 * matching TextBoxManager fields. Other scripts rely on shared state here: clickedSpeechMe for the
 * rewind panel, bigImage for enlarged pictures, and PlayClickSoundOnClick, which every handler
 * calls first. Restart, game-over and quit handlers clear saves, reload Sceene1 or close the app
 * behind a fade.
 */
using EZ_Pooling;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsController : MonoBehaviour
{

    public GameObject _notificationManager;

    public Animator settingsExpandAnimator;
    public Animator splashScreenAnimator;
    /// <summary>
    /// Records which trigger the expand animator last received; the animator state itself is never
    /// queried.
    /// </summary>
    public bool settingsExpanded;

    public GameObject panelRestart;
    public GameObject panelQuit;
    public GameObject panelCredits;
    public GameObject panelJumpBackInStory;
    public GameObject panelFastMode;
    public GameObject panelBigImage;
    public GameObject panelGameOver;
    public GameObject panelEndOfStory;
    public GameObject panelLanguage;
    public GameObject panelMap;
    public GameObject buttonClickMap;

    public Image bigImage;
    public GameObject gameMusic;

    /// <summary>
    /// Holds the speech bubble whose rewind confirmation is pending. JumpBackInStory sets it and
    /// JumpBackInStoryPanel reads it.
    /// </summary>
    public GameObject clickedSpeechMe;

    public TextBoxManager textBoxManager;
    public Text musicButtonText;
    public Text soundFXButtonText;

    public Image MusicOn;
    public Image MusicOff;
    public Image SoundFXOn;
    public Image SoundFXOff;
    public Image FastModeOn;
    public Image FastModeOff;

    public Image NotificationOn;
    public Image NotificationOff;
    public Text textFastModeSetting;
    public Text textNotificationSetting;
    /// <summary>
    /// Mirrors the FASTMODE pref, where 2 means fast mode is on and any other value means off.
    /// </summary>
    public int fastModeOn;
    /// <summary>
    /// On quit, this decides whether delayed notifications are posted.
    /// </summary>
    public bool notificationEnabled;
    public AudioClip buttonClickSound;
    public AudioSource mapNotificationSound;


    void Start()
    {
        // Fades the splash screen out as the scene starts; LoadSceene and QuitApp fade it back in.
        splashScreenAnimator.SetTrigger("FadeOut");

        // A missing key defaults to 1, so music and sound effects start on for a fresh save.
        if (PlayerPrefs.GetInt("MUSIC_ON", 1) == 1)
        {
            musicButtonText.text = Lang.Get.MusicOn;
            MusicOn.enabled = true;
            MusicOff.enabled = false;

            // Music is switched by enabling or disabling the AudioSource component, not by volume
            // or mute.
            gameMusic.gameObject.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            musicButtonText.text = Lang.Get.MusicOff;
            MusicOn.enabled = false;
            MusicOff.enabled = true;

         
            gameMusic.gameObject.GetComponent<AudioSource>().enabled = false;
        }


        if (PlayerPrefs.GetInt("SOUNDFX_ON", 1) == 1)
        {
            soundFXButtonText.text = Lang.Get.SoundFXOn;
            SoundFXOn.enabled = true;
            SoundFXOff.enabled = false;
        }
        else
        {
            soundFXButtonText.text = Lang.Get.SoundFXOff;
            SoundFXOn.enabled = false;
            SoundFXOff.enabled = true;
        }



        // GetInt defaults to 0 here, so fast mode starts off for a fresh save.
        fastModeOn = PlayerPrefs.GetInt("FASTMODE");

        if (fastModeOn == 2)
        {
            textFastModeSetting.text = Lang.Get.FastModeOn;

            PlayerPrefs.SetInt("IS_WAITING", 0);
            textBoxManager.isWaiting = false;

            FastModeOn.enabled = true;
            FastModeOff.enabled = false;
        }
        else
        {
            textFastModeSetting.text = Lang.Get.FastModeOff;
            FastModeOn.enabled = false;
            FastModeOff.enabled = true;

        }

        // NOTIFICATIONS_ON uses 1 for on and 2 for off. The last branch resets any other stored
        // value to 1, which keeps the two cases in OnNotificationSettingsClick exhaustive.
        if (PlayerPrefs.GetInt("NOTIFICATIONS_ON", 1) == 1)
        {
            NotificationOn.enabled = true;
            NotificationOff.enabled = false;
            notificationEnabled = true;
            textNotificationSetting.text = Lang.Get.NotificationOn;
        }
        else if (PlayerPrefs.GetInt("NOTIFICATIONS_ON", 1) == 2)
        {
            NotificationOn.enabled = false;
            NotificationOff.enabled = true;
            notificationEnabled = false;
            textNotificationSetting.text = Lang.Get.NotificationOff;
        }
        else
        {
            NotificationOn.enabled = true;
            NotificationOff.enabled = false;
            PlayerPrefs.SetInt("NOTIFICATIONS_ON", 1);
            notificationEnabled = true;
            textNotificationSetting.text = Lang.Get.NotificationOn;
        }



    }


    private void Update()
    {

    }

    public void PlayClickSoundOnClick()
    {
        // The click comes from this object's own AudioSource and stays silent while sound effects
        // are off.
        if (textBoxManager.soundFXOn == true)
        {
            gameObject.GetComponent<AudioSource>().Play();
        }

    }

    public void OnSettingsExpandCollapseClick()
    {
        PlayClickSoundOnClick();

        // Alternates the Panel_Expand and Panel_Collapse triggers according to the flag.
        if (!settingsExpanded)
        {
            settingsExpandAnimator.SetTrigger("Panel_Expand");
            settingsExpanded = true;

        }
        else if (settingsExpanded)
        {
            settingsExpandAnimator.SetTrigger("Panel_Collapse");
            settingsExpanded = false;
        }
    }


    public void OnMapClick()
    {
        PlayClickSoundOnClick();
        if (!panelMap.activeInHierarchy)
        {
            panelMap.SetActive(true);
            // The tutorial trigger is sent every time the map opens.
            panelMap.GetComponentInChildren<Animator>().SetTrigger("MapTutorial");

        }
        else
        {
            panelMap.SetActive(false);
        }
    }

    public void OnMapCloseClick()
    {
        PlayClickSoundOnClick();
        panelMap.SetActive(false);
    }


    public void OnNotificationSettingsClick()
    {
        PlayClickSoundOnClick();

        // Reads the stored value rather than notificationEnabled; Start has already normalised it
        // to 1 or 2.
        if (PlayerPrefs.GetInt("NOTIFICATIONS_ON", 1) == 1)
        {
            NotificationOn.enabled = false;
            NotificationOff.enabled = true;
            PlayerPrefs.SetInt("NOTIFICATIONS_ON", 2);
            notificationEnabled = false;
            textNotificationSetting.text = Lang.Get.NotificationOff;
        }
        else if (PlayerPrefs.GetInt("NOTIFICATIONS_ON", 1) == 2)
        {
            NotificationOn.enabled = true;
            NotificationOff.enabled = false;
            PlayerPrefs.SetInt("NOTIFICATIONS_ON", 1);
            notificationEnabled = true;
            textNotificationSetting.text = Lang.Get.NotificationOn;
        }
    }

    public void OnLanguageClick()
    {
        PlayClickSoundOnClick();

        if (!panelLanguage.activeInHierarchy)
        {
            panelLanguage.SetActive(true);
        }
        else
        {
            panelLanguage.SetActive(false);
        }
    }

    public void OnLanguageCloseClick()
    {
        PlayClickSoundOnClick();
        panelLanguage.SetActive(false);
    }

    public void OnRestartButtonClick()
    {
        PlayClickSoundOnClick();
        panelRestart.SetActive(true);
    }

    public void OnGameRestartClickYes()
    {
        PlayClickSoundOnClick();

        // The language is read before DeleteAll and written back afterwards, so a restart keeps it
        // while clearing progress and other settings.
        string language = PlayerPrefs.GetString("LANGUAGE");

        PlayerPrefs.DeleteAll();

        PlayerPrefs.SetString("LANGUAGE", language);


        StartCoroutine(LoadSceene());

    }

    public IEnumerator LoadSceene()
    {
        splashScreenAnimator.SetTrigger("FadeIn");
        // A 0.1 s pause lets the fade-in start before the scene reloads.
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene("Sceene1");
    }


    public void OnGameRestartClickNo()
    {
        PlayClickSoundOnClick();

        panelRestart.SetActive(false);
    }

    public void OnQuitButtonClick()
    {
        PlayClickSoundOnClick();
        panelQuit.SetActive(true);
    }



    public void OnGameQuitClickYes()
    {
        PlayClickSoundOnClick();

        if (notificationEnabled)
        {
            // The coroutine runs on this component, so it keeps going during the fade until the
            // app quits.
            StartCoroutine(_notificationManager.GetComponent<OneSignalNotificationServiceManager>().PostDelayedNotifications());
        }

        StartCoroutine(QuitApp());
    }

    private IEnumerator QuitApp()
    {
        splashScreenAnimator.SetTrigger("FadeIn");
        // The 2.5 s wait covers the fade and any notification coroutine started just before it.
        yield return new WaitForSeconds(2.5f);

        Application.Quit();
    }

    public void OnGameQuitClickNo()
    {
        PlayClickSoundOnClick();
        panelQuit.SetActive(false);
    }

    public void OnMusicSettingsClick()
    {
        PlayClickSoundOnClick();
        // The state being toggled is TextBoxManager.musicOn, and MUSIC_ON stores 1 or 0 so that
        // Start can restore it.
        if (textBoxManager.musicOn == false)
        {
            gameMusic.gameObject.GetComponent<AudioSource>().enabled = true;
            textBoxManager.musicOn = true;
            PlayerPrefs.SetInt("MUSIC_ON", 1);
            musicButtonText.text = Lang.Get.MusicOn;
            MusicOn.enabled = true;
            MusicOff.enabled = false;
        }
        else if (textBoxManager.musicOn == true)
        {
            gameMusic.gameObject.GetComponent<AudioSource>().enabled = false;
            textBoxManager.musicOn = false;
            PlayerPrefs.SetInt("MUSIC_ON", 0);
            musicButtonText.text = Lang.Get.MusicOff;

            MusicOn.enabled = false;
            MusicOff.enabled = true;
        }

    }

    public void OnSoundFXSettingsClick()
    {
        PlayClickSoundOnClick();
        // Works like the music toggle: soundFXOn on the text box is flipped and SOUNDFX_ON stores
        // 1 or 0. The click sound above still follows the old setting.
        if (textBoxManager.soundFXOn == false)
        {
            textBoxManager.soundFXOn = true;
            PlayerPrefs.SetInt("SOUNDFX_ON", 1);
            soundFXButtonText.text = Lang.Get.SoundFXOn;
            SoundFXOn.enabled = true;
            SoundFXOff.enabled = false;
        }
        else if (textBoxManager.soundFXOn == true)
        {
            textBoxManager.soundFXOn = false;
            PlayerPrefs.SetInt("SOUNDFX_ON", 0);
            soundFXButtonText.text = Lang.Get.SoundFXOff;
            SoundFXOn.enabled = false;
            SoundFXOff.enabled = true;
        }
    }

    public void OnCreditsSettingsClick()
    {
        PlayClickSoundOnClick();
        panelCredits.SetActive(true);

    }

    public void OnCreditsCloseClick()
    {
        PlayClickSoundOnClick();
        panelCredits.SetActive(false);

    }

    public void OnRateAppButtonClick()
    {
        PlayClickSoundOnClick();
        // Opens the app's store page so the player can rate it.
        Application.OpenURL("market://details?id=com.example.storyapp");


    }

    public void OnSmallImageClick()
    {
        PlayClickSoundOnClick();
        panelBigImage.SetActive(true);
    }

    public void OnBigImageCloseClick()
    {
        PlayClickSoundOnClick();
        panelBigImage.SetActive(false);
    }

    public void OnFastModeSettingsClick()
    {
        PlayClickSoundOnClick();
        // Re-read from PlayerPrefs so the field matches the saved value before the branch is
        // chosen.
        fastModeOn = PlayerPrefs.GetInt("FASTMODE");

        // Turning fast mode off takes effect at once and restores the normal read times. Turning
        // it on only opens the confirm panel.
        if (fastModeOn == 2)
        {
            textFastModeSetting.text = Lang.Get.FastModeOff;
            PlayerPrefs.SetInt("FASTMODE", 0);

            FastModeOn.enabled = false;
            FastModeOff.enabled = true;

            // These are the normal read times, shortest to longest; OnFastModeNoClick sets the
            // same values.
            textBoxManager.readTimeShortest = 2.2f;
            textBoxManager.readTimeShort = 3.5f;
            textBoxManager.readTimeMedium = 4.5f;
            textBoxManager.readTimeLong = 5.7f;
            textBoxManager.readTimeLongest = 7.0f;


        }
        else
        {
            panelFastMode.SetActive(true);

            // The On icon shows before confirmation, and OnFastModeNoClick switches it back.
            FastModeOn.enabled = true;
            FastModeOff.enabled = false;


        }

    }

    public void OnFastModeYesClick()
    {


        PlayClickSoundOnClick();


        panelFastMode.SetActive(false);
        textFastModeSetting.text = Lang.Get.FastModeOn;

        // Start and OnFastModeSettingsClick both test for this value of 2.
        PlayerPrefs.SetInt("FASTMODE", 2);

        PlayerPrefs.SetInt("IS_WAITING", 0);
        textBoxManager.isWaiting = false;

        // Each fast read time is shorter than its normal counterpart; for example, the longest
        // drops from 7.0 to 4.0.
        textBoxManager.readTimeShortest = 1.5f;
        textBoxManager.readTimeShort = 2.0f;
        textBoxManager.readTimeMedium = 3.0f;
        textBoxManager.readTimeLong = 3.5f;
        textBoxManager.readTimeLongest = 4.0f;


    }
    public void OnFastModeNoClick()
    {
        PlayClickSoundOnClick();
        panelFastMode.SetActive(false);

        // Declining leaves FASTMODE unchanged and reapplies the normal read times.
        textBoxManager.readTimeShortest = 2.2f;
        textBoxManager.readTimeShort = 3.5f;
        textBoxManager.readTimeMedium = 4.5f;
        textBoxManager.readTimeLong = 5.7f;
        textBoxManager.readTimeLongest = 7.0f;

        FastModeOn.enabled = false;
        FastModeOff.enabled = true;

    }


    public void OnGameOverRestartClick()
    {
        PlayClickSoundOnClick();
        // Unlike OnGameRestartClickYes, this also clears the saved language and reloads Sceene1
        // without the fade.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Sceene1");

    }

    public void OnGameOverCancelClick()
    {
        PlayClickSoundOnClick();
        panelGameOver.SetActive(false);
    }

    public void OnEndOfStoryCancelClick()
    {
        PlayClickSoundOnClick();
        panelEndOfStory.SetActive(false);


    }


}
