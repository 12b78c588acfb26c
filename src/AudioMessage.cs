/*
 * Plays a voice clip from a chat bubble and mutes the game music while it plays. A click loads the
 * named clip from Resources and toggles playback. Update then polls the AudioSource every frame:
 * while the clip runs it shows the stop sprite and label, and once the clip has stopped it
 * restores the music, sprite and label. The playActive flag makes that restore happen once per
 * playback rather than on every idle frame.
 */
using EZ_Pooling;
using UnityEngine;
using UnityEngine.UI;



public class AudioMessage : MonoBehaviour
{
    public AudioSource _audioSource;
    public AudioClip clipToPlay;
    public string audioFileName;

    public SettingsController _settingsManager;
    public TextBoxManager _textBoxManager;
    public AudioSource _gameMusic;
    public Sprite playSprite;
    public Sprite stopSprite;
    public Image _image;
    public Text _audioText;
    public bool playActive = false;

    void Start()
    {
        _audioSource = this.gameObject.GetComponent<AudioSource>();
        _settingsManager = FindObjectOfType<SettingsController>();
        _textBoxManager = FindObjectOfType<TextBoxManager>();
        _gameMusic = GameObject.Find("GameMusic").GetComponent<AudioSource>();
        _image = this.gameObject.GetComponent<Image>();

    }

    private void Update()
    {
        if (_audioSource.isPlaying && playActive == true)
        {
            _gameMusic.mute = true;
            _image.sprite = stopSprite;
            _audioText.text = Lang.Get.Stop + " " + Lang.Get.AudioMessage;
        }
        else if (!_audioSource.isPlaying && playActive == true)
        {
            // This branch runs on the first frame after the clip ends or is stopped. Clearing
            // playActive keeps later frames from unmuting the music again.
            _gameMusic.mute = false;
            _image.sprite = playSprite;
            _audioText.text = Lang.Get.Play + " " + Lang.Get.AudioMessage;
            playActive = false;
        }
    }

    public void OnClickAudioMessage()
    {
        _settingsManager.PlayClickSoundOnClick();

        // The clip is reloaded from Resources/Audio on every click, so audioFileName may change
        // between clicks.
        _audioSource.clip = (AudioClip)Resources.Load("Audio/" + audioFileName);

        if (_audioSource.isPlaying)
        {
            // Stopping leaves playActive true, so on the next frame Update restores the music and
            // the play sprite.
            _audioSource.Stop();
        }
        else if (!_audioSource.isPlaying)
        {
            _audioSource.Play();
            playActive = true;
        }
    }
}
