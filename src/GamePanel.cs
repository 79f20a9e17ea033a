/*
 * In-game HUD. It counts elapsed play time and shows it as mm:ss, and it raises gc.EnemHPMF by one
 * every 40 seconds of play. It also swaps the pause and resume buttons. Both timers are scaled by
 * GlobalManager.GameTime, so they stand still while pausing holds it at 0. InitData runs at each
 * game start to clear the clock and set GameTime to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePanel : MonoBehaviour
{
    public GameController gc;
    /// <summary>
    /// 游戏时间
    /// </summary>
    public Text timeText;
    /// <summary>
    /// 暂停按钮
    /// </summary>
    public Button buttonA;
    /// <summary>
    /// 开始按钮
    /// </summary>
    public Button buttonB;

    /// <summary>
    /// 游戏时间
    /// </summary>
    public float gameTime;
    /// <summary>
    /// 分钟计时
    /// </summary>
    float fmTime;

    /// <summary>
    /// 经验值图
    /// </summary>
    public Image expImage;

    /// <summary>
    /// 界面初始化
    /// </summary>
    public void InitData()
    {
        gameObject.SetActive(true);

        gameTime = 0;
        timeText.text = "00:00";
        expImage.fillAmount = 0;

        // Unpauses: the timers here and in Player only advance while this multiplier is non-zero.
        GlobalManager.GameTime = 1;

        buttonA.gameObject.SetActive(true);
        buttonB.gameObject.SetActive(false);
    }
    void Start()
    {

    }

    void Update()
    {
        gameTime += Time.deltaTime * GlobalManager.GameTime;

        fmTime += Time.deltaTime * GlobalManager.GameTime;

        timeText.text = ((int)(gameTime / 60)).ToString("D2") + ":" + ((int)(gameTime % 60)).ToString("D2");//播放时间

        // fmTime is cleared only here, so each 40 unpaused seconds add exactly one step to the
        // enemy HP multiplier.
        if (fmTime>40)
        {
            fmTime = 0;
            gc.EnemHPMF++;
        }
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void StopPanel()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        GlobalManager.GameTime = 0;
        buttonA.gameObject.SetActive(false);
        buttonB.gameObject.SetActive(true);
    }

    /// <summary>
    /// 开始
    /// </summary>
    public void StarPanel()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        GlobalManager.GameTime = 1;
        buttonA.gameObject.SetActive(true);
        buttonB.gameObject.SetActive(false);
    }
}
