/*
 * Lets the player rewind the story to a reply they already sent. Clicking a sent bubble opens the
 * confirm panel and stores the bubble in SettingsController.clickedSpeechMe, so the panel's Yes
 * and No buttons can call back into this component. Yes looks up the bubble's text as an option
 * line, saves the rewind point and reloads the scene.
 */
using EZ_Pooling;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JumpBackInStory : MonoBehaviour
{
    public TextBoxManager theTextBox;
    public SettingsController settingsManager;
    public string buttonText;

    void Start()
    {
        theTextBox = FindObjectOfType<TextBoxManager>();
        settingsManager = FindObjectOfType<SettingsController>();
    }
    void Update()
    {

    }

    public void OnClickMessageMe()
    {
        settingsManager.panelJumpBackInStory.SetActive(true);
        settingsManager.PlayClickSoundOnClick();
        settingsManager.clickedSpeechMe = this.gameObject;
    }

    public void OnClickJumpBackInStoryYes()
    {
        settingsManager.PlayClickSoundOnClick();

        buttonText = this.gameObject.GetComponentInChildren<Text>().text;

        Debug.Log(buttonText);

        // Left options are stored as "&1#" plus the text and right options as "&2#" plus the text.
        // IndexOf returns the first match or -1.
        int leftStringInt = System.Array.IndexOf(theTextBox.textLines, "&1#" + buttonText);
        int rightStringInt = System.Array.IndexOf(theTextBox.textLines, "&2#" + buttonText);

        Debug.Log("Left: " + leftStringInt + ", Right:" + rightStringInt);

        // Both branches land on the same block. A left option at 10 gives SAVED_LINE 9 and deletes
        // "13_LINE_BUTTON", and a right option at 12 also gives 9 and "13_LINE_BUTTON". Indexes 0
        // and -1 are skipped.
        if (leftStringInt > 0)
        {
            PlayerPrefs.SetInt("SAVED_LINE", leftStringInt - 1);
            PlayerPrefs.DeleteKey(leftStringInt + 3 + "_LINE_BUTTON");
            // Zeroing the other index makes the left match win when the text appears as both
            // options.
            rightStringInt = 0;
        }

        if (rightStringInt > 0)
        {
            PlayerPrefs.SetInt("SAVED_LINE", rightStringInt - 3);
            PlayerPrefs.DeleteKey(rightStringInt + 1 + "_LINE_BUTTON");
            leftStringInt = 0;
        }

        SceneManager.LoadScene("Sceene1");
    }

    public void OnClickJumpBackInStoryNo()
    {
        settingsManager.PlayClickSoundOnClick();

        settingsManager.panelJumpBackInStory.SetActive(false);

    }
}
