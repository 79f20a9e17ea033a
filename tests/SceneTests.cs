/*
 * Drives SampleScene through button clicks, single frames and timed runs, then checks the
 * resulting panels, player stats, timer text, saved record, recorder state and audio sources.
 * xUnit builds a new instance for each test, and the constructor calls Load, so every test starts
 * from cleared PlayerPrefs, random seed 7 and one stepped frame. Tests that need saved data set it
 * first and then reload the scene. TestGame is imported statically, so gc, Click and Shown read as
 * local names.
 */
using StarkSDKSpace;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>What a player does in a game played through SampleScene, each test on a newly loaded scene.</summary>
public class SceneTests
{
    public SceneTests()
    {
        Load();
    }

    /// <summary>
    /// Read anew on each use, so an assert sees the recorder state at that moment.
    /// </summary>
    static StarkGameRecorder.VideoRecordState Recorder => StarkSDK.API.GetStarkGameRecorder().GetVideoRecordState();

    [Fact]
    public void StartScreenShowsTheRecord()
    {
        PlayerPrefs.SetInt("PlayTime", 125);
        // Load cleared PlayerPrefs, so the scene is reloaded to let the start screen read the
        // record just set.
        SampleScene.Load();
        Engine.Frame();
        // 125 seconds is shown as 2 minutes and 5 seconds.
        Assert.Equal("你的记录 02分05秒", gc.basePanel.text.text);
    }

    [Fact]
    public void StartingAGameRunsTheTimerAndRecords()
    {
        Click("start");
        Assert.False(Shown(gc.basePanel));
        Assert.Equal(100, gc.player.userData.HP);
        Assert.Equal(StarkGameRecorder.VideoRecordState.VIDEO_RECORD_STATE_RECORDING, Recorder);
        Engine.Run(1.5f);
        // 1.5 seconds of play shows as one whole second.
        Assert.Equal("00:01", gc.gamePanel.timeText.text);
    }

    [Fact]
    public void PauseStopsTheGameAndResumeGoesOn()
    {
        Click("start");
        Engine.Run(2.5f);
        Click("pause");
        // While the game is paused, the pause button can't be clicked again.
        Assert.False(SampleScene.Click("pause"));
        Vector3 enemy = gc.enemys[0].transform.position;
        Engine.Run(2);
        // The 2.5 seconds before the pause show as 00:02, and the two paused seconds add nothing.
        // After resuming, one more second makes 3.5, shown as 00:03.
        Assert.Equal("00:02", gc.gamePanel.timeText.text);
        Assert.Equal(enemy, gc.enemys[0].transform.position);

        Click("resume");
        Engine.Run(1);
        Assert.Equal("00:03", gc.gamePanel.timeText.text);
        Assert.NotEqual(enemy, gc.enemys[0].transform.position);
    }

    [Fact]
    public void EnemiesSpawnOffScreenChaseAndHurtThePlayerUntilTheFailurePanel()
    {
        Click("start");
        // Level 0 takes the whip away, so nothing kills the spawned enemy.
        gc.player.userData.UADS[0].Level = 0;
        Engine.Run(2.1f);
        // At 2.1 seconds exactly one enemy exists.
        Enemy enemy = Assert.Single(gc.enemys);
        float distance = Vector3.Distance(enemy.transform.position, gc.player.transform.position);
        Assert.True(distance > 5, "spawned off screen");
        Engine.Run(1);
        // The enemy closes about 0.9 units in one second, checked to one decimal place.
        Assert.Equal(distance - 0.9f, Vector3.Distance(enemy.transform.position, gc.player.transform.position), 1);

        // Steps single frames so the check lands on the first hit.
        while (gc.player.userData.HP == 100)
        {
            Engine.Frame();
        }
        Assert.Equal(90, gc.player.userData.HP);
        // One hit costs 10 of 100 HP, so the bar fills 90/100 = 0.9.
        Assert.Equal(0.9f, gc.player.HPImage.fillAmount);
        Engine.Run(2);
        Assert.True(Shown(gc.failurePanel));
        // GameTime 0 keeps the game stopped while the failure panel is up.
        Assert.Equal(0, GlobalManager.GameTime);
        Assert.Equal(gc.gamePanel.timeText.text, gc.failurePanel.text.text);
    }

    [Fact]
    public void RestartSavesTheRecordForTheStartScreen()
    {
        Click("start");
        Engine.Run(3.1f);
        // 1000 damage is far over 100 HP, so the player dies at once.
        gc.player.BloodLoss(1000);
        Click("restart");
        Engine.Frame();
        // The 3.1 seconds played are saved as 3 whole seconds.
        Assert.Equal(3, PlayerPrefs.GetInt("PlayTime"));
        Assert.True(Shown(gc.basePanel));
        Assert.Equal("你的记录 00分03秒", gc.basePanel.text.text);
    }

    [Fact]
    public void ReviveByAWatchedAdOnly()
    {
        Click("start");
        gc.player.BloodLoss(1000);
        // With the ad skipped, the player stays dead and the failure panel stays up.
        StarkAdManager.ViewerSkips = true;
        Click("revive");
        Assert.True(Shown(gc.failurePanel));
        Assert.True(gc.player.userData.HP <= 0);

        StarkAdManager.ViewerSkips = false;
        Click("revive");
        Assert.False(Shown(gc.failurePanel));
        Assert.Equal(100, gc.player.userData.HP);
        Assert.Equal(5, gc.player.InvincibleTime);
        // A watched ad restores full HP, five seconds of invincibility, game time 1 and recording.
        Assert.Equal(1, GlobalManager.GameTime);
        Assert.Equal(StarkGameRecorder.VideoRecordState.VIDEO_RECORD_STATE_RECORDING, Recorder);
    }

    [Fact]
    public void SharingNeedsAStoppedRecordingAndClosesThePanel()
    {
        Click("start");
        gc.player.BloodLoss(1000);
        Assert.True(Shown(gc.recordingPanel));
        // After the revive the recording runs again, so share leaves the panel open until close is
        // clicked.
        Click("revive");
        Click("share");
        Assert.True(Shown(gc.recordingPanel));
        Click("close");
        Assert.False(Shown(gc.recordingPanel));

        gc.player.BloodLoss(1000);
        Click("share");
        Assert.False(Shown(gc.recordingPanel));
    }

    [Fact]
    public void RankingPlacesThePlayerByTheRecordAndRebuildsItsRows()
    {
        // 2000 seconds is 33 minutes 20 seconds, which places the player at index 19, shown as
        // rank 20.
        PlayerPrefs.SetInt("PlayTime", 2000);
        Click("ranking");
        var panel = SampleScene.rankingPanel;
        Assert.Equal("你", panel.rankings[19].textB.text);
        Assert.Equal("33分20秒", panel.rankings[19].textC.text);
        Assert.Equal("USA22121", panel.rankings[20].textB.text);
        Assert.Equal("20", panel.playRan.textA.text);

        Click("closeRanking");
        Assert.False(Shown(panel));
        Click("ranking");
        // Reopening the panel gives 51 rows, not a second set added to the first.
        Assert.Equal(51, panel.content.childCount);
    }

    [Fact]
    public void MusicPausesInPlaceAndStopsAndEffectsPlayOnTheirSources()
    {
        var audio = AudioController.Instance;
        // Music is already playing once the scene loads.
        Assert.True(audio.audioMU.isPlaying);
        audio.PlayMusic(MUType.背景音乐);
        Engine.Run(1);
        audio.PauseMusic();
        Engine.Run(1);
        Assert.False(audio.audioMU.isPlaying);
        // After one second of play and a pause, the position stays at 1 through the next second
        // and is kept in audioTime.
        Assert.Equal(1f, audio.audioMU.time, 3);
        Assert.Equal(audio.audioMU.time, audio.audioTime);
        audio.PlayMusic(MUType.背景音乐);
        audio.StopMusic();
        Assert.False(audio.audioMU.isPlaying);

        // ArmsType.飞刀 plays on source 1 with its clip at the given volume.
        audio.PlaySoundEffect(ArmsType.飞刀, 0.5f);
        Assert.True(audio.audios[1].isPlaying);
        Assert.Equal(0.5f, audio.audios[1].volume);
        Assert.Same(audio.soundEffectAE[1], audio.audios[1].clip);
        Click("start");
        // Clicking start plays the button sound on the effect source.
        Assert.True(audio.audioSE.isPlaying);
        Assert.Same(audio.soundEffectSE[(int)SEType.按钮], audio.audioSE.clip);
    }
}
