/*
 * Stand-in for the mini-game platform's SDK (StarkSDKSpace), which can't be had here: its rewarded
 * video ads and its screen recorder, with the members the game calls. A shown video is watched to
 * the end unless ViewerSkips says otherwise; the recorder is a small state machine.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace StarkSDKSpace
{
    public class StarkSDK
    {
        public static readonly StarkSDK API = new StarkSDK();
        readonly StarkAdManager adManager = new StarkAdManager();
        readonly StarkGameRecorder gameRecorder = new StarkGameRecorder();

        public StarkAdManager GetStarkAdManager() => adManager;

        public StarkGameRecorder GetStarkGameRecorder() => gameRecorder;
    }

    public class StarkAdManager
    {
        public static bool IsShowLoadAdToast { get; set; } = true;

        /// <summary>Stands for a viewer who closes every video before its end.</summary>
        public static bool ViewerSkips;

        /// <summary>closed hears whether the video was watched to the end.</summary>
        public void ShowVideoAdWithId(string adId, Action<bool> closed, Action<int, string> failed = null, Action<bool, int> closedWithCount = null)
        {
            closed?.Invoke(!ViewerSkips);
        }
    }

    public class StarkGameRecorder
    {
        public enum VideoRecordState
        {
            VIDEO_RECORD_STATE_IDLE,
            VIDEO_RECORD_STATE_RECORDING,
            VIDEO_RECORD_STATE_SHAREABLE,
        }

        VideoRecordState state;
        int clips;

        public VideoRecordState GetVideoRecordState() => state;

        public void StartRecord(bool recordAudio, int maxSeconds, Action started, Action<int, string> failed, Action<string> timedOut = null)
        {
            state = VideoRecordState.VIDEO_RECORD_STATE_RECORDING;
            started?.Invoke();
        }

        /// <summary>Gives the clip's file path and makes it shareable; an error when nothing was recording.</summary>
        public void StopRecord(Action<string> stopped, Action<int, string> failed, Action<string> clipped = null, bool keepClip = false)
        {
            if (state != VideoRecordState.VIDEO_RECORD_STATE_RECORDING)
            {
                failed?.Invoke(1, "not recording");
                return;
            }
            state = VideoRecordState.VIDEO_RECORD_STATE_SHAREABLE;
            stopped?.Invoke(Path.Combine(Path.GetTempPath(), "record" + ++clips + ".mp4"));
        }

        public void ShareVideoWithTitleTopics(Action shared, Action<string> failed, Action cancelled, string title, List<string> topics)
        {
            if (state == VideoRecordState.VIDEO_RECORD_STATE_SHAREABLE)
            {
                shared?.Invoke();
            }
            else
            {
                failed?.Invoke("no clip to share");
            }
        }
    }
}
