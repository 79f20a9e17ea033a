/*
 * Share prompt shown at game over. Opening it ends the ad service's recording; the player can
 * share the recording, which closes the panel when the share callback runs, or close it directly.
 */
using UnityEngine;

public class RecordingPanel : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void OpenPanel()
    {
        gameObject.SetActive(true);
        // The recording ends when the panel opens, so the share button has a finished recording to
        // use.
        AdvertisementController.ADC.EndRecording();
    }

    /// <summary>
    /// 写屏分享
    /// </summary>
    public void ClickPanel()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        AdvertisementController.ADC.ShareRecording(() =>
        {
            gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// 关闭写屏分享
    /// </summary>
    public void Click()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        gameObject.SetActive(false);
    }
}
