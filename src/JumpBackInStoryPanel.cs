/*
 * Routes the shared confirm panel's Yes and No buttons to the JumpBackInStory component on the
 * bubble held in SettingsController.clickedSpeechMe. That means a bubble must be clicked before
 * either button is pressed.
 */
using EZ_Pooling;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JumpBackInStoryPanel : MonoBehaviour
{
    public SettingsController settingsManager;


    void Start()
    {
        settingsManager = FindObjectOfType<SettingsController>();
    }

    public void OnClickPanelYes()
    {
        GameObject speechMeOption = settingsManager.clickedSpeechMe;
        speechMeOption.GetComponent<JumpBackInStory>().OnClickJumpBackInStoryYes();
    }

    public void OnClickPanelNo()
    {
        GameObject speechMeOption = settingsManager.clickedSpeechMe;
        speechMeOption.GetComponent<JumpBackInStory>().OnClickJumpBackInStoryNo();
    }
}
