/*
 * Start screen. It shows the best recorded time, and its play button hides it, resets the HUD, the
 * HP bar and the player's stats, then starts recording.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 首界面
/// </summary>
public class BasePanel : MonoBehaviour
{
    public GameController gc;
    public Text text;
    void Start()
    {
        int playTime = gc.GetPlayTime();
        // GetPlayTime is in whole seconds, so 125 shows as "02分05秒".
        this.text.text = "你的记录 " + (playTime / 60).ToString("D2") + "分" + (playTime % 60).ToString("D2") + "秒";
    }

    void Update()
    {

    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGame()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        gameObject.SetActive(false);
        if (gc.player == null)
        {
            gc.player = GameObject.FindWithTag("Player").GetComponent<Player>();
        }
        gc.gamePanel.InitData();
        gc.player.HPImage.fillAmount = 1;
        // Player.Update does nothing while userData is null, so the run only starts once this
        // fresh UserData is assigned.
        gc.player.userData = new UserData();

        AdvertisementController.ADC.StartRecording();
    }
}
