/*
 * Wipes every saved PlayerPrefs value, story progress and settings alike, when clicked.
 */
using EZ_Pooling;
using UnityEngine;

public class OnResetButtonClick : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void OnResetClick()
    {
        PlayerPrefs.DeleteAll();
    }
}
