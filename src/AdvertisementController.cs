/*
 * Wraps the StarkSDK ad manager and game recorder behind a singleton that persists across scenes,
 * covering reward video playback, screen recording and sharing the recorded clip. Recording
 * follows a sequence: StartRecording, then EndRecording to produce the file, then ShareRecording.
 * ShareRecording only acts once the recorder reports the clip as shareable. All results arrive
 * through SDK callbacks, which here mostly log; rewards run only through the actions passed in.
 */
using System.Collections.Generic;
using StarkSDKSpace;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家与广告控制器
/// </summary>
public class AdvertisementController : MonoBehaviour
{
    public static AdvertisementController ADC;//静态单例对象

    /// <summary>
    /// Only the first instance becomes ADC and survives scene loads; later instances leave ADC
    /// unchanged.
    /// </summary>
    private void Awake()
    {
        if (ADC == null)
        {
            ADC = this;
            DontDestroyOnLoad(gameObject);
            // Turns off the SDK's loading toast for ads.
            StarkAdManager.IsShowLoadAdToast = false;
        }
    }
    public bool cacheSuccess;//奖励视频是否够奖励
    private const string VideoAdID = "YOUR_VIDEO_AD_ID";//视频ID
    public System.Action action;//奖励方式
    private float clickAdsTime;//点击间隔过滤

    public bool adcCache;
    /// <summary>
    /// 看广告方法   视频完整播放后执行act
    /// </summary>
    public void PlayerAdvertisement(System.Action act, System.Action actA = null)
    {
        // Returns at once. act runs later in the callback, and only when isdone is true, so a
        // skipped or failed video grants nothing.
        StarkSDK.API.GetStarkAdManager().ShowVideoAdWithId(VideoAdID, (isdone) =>//广告播放完成的回调
        {
            if (isdone)
            {//视频完整播放
                act?.Invoke();//玩家获取道具
                Debug.Log("播放VideoAD成功");
            }
            else
            {
                Debug.Log("播放失败");
            }
        }, (errcode, errmessage) =>//广告播放异常的回调
        {
            Debug.Log("打开失败：" + errcode + "," + errmessage);
        }, null);
    }

    /// <summary>
    /// 开始录屏
    /// 在录屏状态为未开始录制的情况下进行调用，可根据设置时间录制视频。
    /// </summary>
    public void StartRecording()
    {
        print("开始录屏");
        StarkSDK.API.GetStarkGameRecorder().StartRecord(true, 600, //true代表录制耳机内的音频
            () =>
            {
                Debug.Log("开始录制");
            },
           (errcode, errmsg) => //错误码和错误消息
           {
               Debug.Log("录制错误：" + errcode + "," + errmsg);
           }, null);//视频录制完成回调
    }

    /// <summary>
    /// 结束录屏
    /// 在录屏状态为开始录制的情况下进行调用，调用后将停止原有视频录制，生成视频文件，并回调视频录制完成回调。
    /// </summary>
    public void EndRecording()
    {
        print("结束录屏");
        // The saved video path is only logged.
        StarkSDK.API.GetStarkGameRecorder().StopRecord(
        (string videopath) =>
        {
            Debug.Log("录制成功，存放路径为" + videopath);
        },
        (int err, string errmsg) =>
        {
            Debug.Log("录制错误：" + err + "," + errmsg);
        }, null, true);//true，表示保留6-10秒视频内容
    }

    /// <summary>
    /// 分享录屏
    /// 在录屏状态为生成视频文件可分享的情况下进行调用，调用后可通过设置的参数弹起对应的分享菜单。
    /// </summary>
    public void ShareRecording(System.Action act = null)
    {
        // In any other recorder state the call does nothing and act never runs.
        if(StarkSDK.API.GetStarkGameRecorder().GetVideoRecordState()==StarkGameRecorder.VideoRecordState.VIDEO_RECORD_STATE_SHAREABLE)
        StarkSDK.API.GetStarkGameRecorder().ShareVideoWithTitleTopics(() =>
        {
            Debug.Log("分享成功,获得奖励");
            act?.Invoke();
        }, (errcode) =>
            {
                Debug.Log("分享失败:" + errcode);
            }, () =>
                {
                    Debug.Log("取消分享");
                }, null, new List<string> { "元素精灵幸存者" });
    }

    /// <summary>
    /// 放置桌面设置
    /// </summary>
    public void PlaceDesktop()
    {
    }

    /// <summary>
    /// 关注公众号
    /// </summary>
    public void Concern()
    {

    }

}
