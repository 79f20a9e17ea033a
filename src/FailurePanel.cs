/*
 * Game-over screen. Opening it pauses game time, shows how long the run lasted and opens the
 * recording panel. One button stores the play time and reloads the scene; the other revives the
 * player after an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FailurePanel : MonoBehaviour
{
    public GameController gc;
    public Text text;
    void Start()
    {

    }

    void Update()
    {

    }

    public void OpenPanel()
    {
        GlobalManager.GameTime = 0;
        // gameTime is in seconds, so 130.7 shows as "02:10".
        text.text = ((int)(gc.gamePanel.gameTime / 60)).ToString("D2") + ":" + ((int)(gc.gamePanel.gameTime % 60)).ToString("D2");
        gameObject.SetActive(true);

        gc.recordingPanel.OpenPanel();
    }

    /// <summary>
    /// 重开游戏
    /// </summary>
    public void ClickA()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        gc.SetPlayTime();
        SceneManager.LoadScene("SampleScene");//重新开始
    }

    /// <summary>
    /// 点击复活
    /// </summary>
    public void ClickB()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        AdvertisementController.ADC.PlayerAdvertisement(() =>
        {
            gameObject.SetActive(false);
            gc.player.Revival();
            // Five seconds of invincibility, which Player.Update counts down.
            gc.player.Invincible(5);

            // If the upgrade panel is open, time is left paused.
            if (!gc.upgrPanel.gameObject.activeInHierarchy)
            {
                GlobalManager.GameTime = 1;
            }
            AdvertisementController.ADC.StartRecording();
        }, null);
    }
}
