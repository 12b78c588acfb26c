/*
 * Handles a click on one of the two reply buttons. It spawns a pooled speech bubble under Grid
 * showing the chosen reply and saves which side was picked under the current line's key. It then
 * moves TextBoxManager.currentLine to the chosen chapter's marker line and calls the text box to
 * continue. Finally it plays the click sound, fades the buttons out and hides them a second later.
 */
using EZ_Pooling;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class OptionButtonClick : MonoBehaviour
{
    public Transform prefabTextSpeech;
    public Transform newSpeechMe;

    public GameObject grid;

    public TextBoxManager theTextBox;
    public GameObject optionHolder;
    public bool isClicked = false;
    public AudioSource audioSource;
    public AudioClip audioButtonClick;


    public int targetChapterTextLineInt;
    public string targetChapterLine;


    void Start()
    {
        grid = GameObject.Find("Grid");
        theTextBox = FindObjectOfType<TextBoxManager>();
        optionHolder = transform.parent.gameObject;

    }

    void Update()
    {

    }

    public void OnLeftButtonClick()
    {
        // Only the first tap on either button counts until the buttons are shown again.
        if (isClicked)
        {
            return;
        }

        InstantiateSpeechMe();

        newSpeechMe.gameObject.GetComponentInChildren<Text>().text = theTextBox.buttonLeftString;

        // The key uses the line where the choice was shown, because HandleButtonClick moves
        // currentLine afterwards. JumpBackInStory deletes this same key to undo the choice.
        PlayerPrefs.SetInt(theTextBox.currentLine + "_LINE_BUTTON", 1);


        // In textLines, a chapter start is marked by "%" followed by the chapter name.
        targetChapterLine = "%" + theTextBox.leftButtonChapter;

        HandleButtonClick();


    }


    public void OnRightButtonClick()
    {
        if (isClicked)
        {
            return;
        }
        InstantiateSpeechMe();

        newSpeechMe.GetComponentInChildren<Text>().text = theTextBox.buttonRightString;

        PlayerPrefs.SetInt(theTextBox.currentLine + "_LINE_BUTTON", 2);


        targetChapterLine = "%" + theTextBox.rightButtonChapter;

        HandleButtonClick();


    }

    public void InstantiateSpeechMe()
    {
        newSpeechMe = EZ_PoolManager.Spawn(theTextBox.prefabSpeechMe, this.transform.position, this.transform.rotation);
        newSpeechMe.transform.SetParent(grid.transform, false);
        newSpeechMe.GetComponentInChildren<Text>().color = Color.white;

    }


    public void HandleButtonClick()
    {
        theTextBox.buttonLeft.GetComponent<OptionButtonClick>().isClicked = true;
        theTextBox.buttonRight.GetComponent<OptionButtonClick>().isClicked = true;

        // The first line equal to the marker becomes the current line.
        theTextBox.currentLine = System.Array.IndexOf(theTextBox.textLines, targetChapterLine);

        theTextBox.CallWaitGifNextFromButtonClick();

        if (audioButtonClick != null && theTextBox.soundFXOn == true)
        {
            // A spatial blend of 0 plays the click as 2D, so its volume does not depend on
            // listener position.
            audioSource.spatialBlend = 0.0f;
            audioSource.PlayOneShot(audioButtonClick, 1f);
        }


        if (theTextBox.animatorButtons != null)
        {
            theTextBox.animatorButtons.SetTrigger("FadeOut");
        }



        StartCoroutine("DeactivateObject");
    }


    private IEnumerator DeactivateObject()
    {
        // The one-second wait lets the FadeOut animation play before both buttons are deactivated.
        yield return new WaitForSeconds(1.0f);
        theTextBox.buttonLeft.gameObject.SetActive(false);
        theTextBox.buttonRight.gameObject.SetActive(false);

    }


}
