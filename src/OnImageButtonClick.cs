/*
 * Opens the enlarged-picture panel and fills it with a full-size sprite from Resources/Images. The
 * sprite is named "Full" plus the thumbnail sprite's name, so a thumbnail named "cat" loads
 * "Images/Fullcat".
 */
using EZ_Pooling;
using UnityEngine;
using UnityEngine.UI;

public class OnImageButtonClick : MonoBehaviour
{
    public SettingsController settingManager;
    public Image smallImage;
    public string smallImageName;

    void Start()
    {
        settingManager = FindObjectOfType<SettingsController>();
    }

    public void OnSmallImageClick()
    {
        settingManager.OnSmallImageClick();
        smallImageName = smallImage.sprite.name;
        settingManager.bigImage.sprite = Resources.Load<Sprite>("Images/Full" + smallImageName);
    }
}
