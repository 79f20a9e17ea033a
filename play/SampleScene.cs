/*
 * The scene "SampleScene" built in code, standing in for the Unity scene file: every object the
 * scripts use, each serialized field and button wired as they expect, with blank placeholder
 * sprites and clips. It registers itself with SceneManager, so loading the scene builds it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class SampleScene
{
    public const string Name = "SampleScene";

    /// <summary>The objects of the scene built last, for the host.</summary>
    public static GameController gc;
    public static FloatingJoystick joystick;
    public static RankingPanel rankingPanel;

    public static void Load()
    {
        SceneManager.AddScene(Name, Build);
        SceneManager.LoadScene(Name);
    }

    /// <summary>Clicks the active button of that name; false when none is active.</summary>
    public static bool Click(string name)
    {
        var button = Engine.GameObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<Button>() != null);
        button?.GetComponent<Button>().onClick.Invoke();
        return button is not null;
    }

    static GameObject Make(string name, Transform parent = null, bool active = true, params Type[] components)
    {
        var g = new GameObject(name, components);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    static T Make<T>(string name, Transform parent, bool active = true) where T : Component => Make(name, parent, active).AddComponent<T>();

    static Sprite Blank() => new Sprite { name = "blank" };

    static AudioClip Silence(float length = 1) => new AudioClip { name = "blank", length = length };

    static List<T> Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToList();

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Button(string name, Transform parent, Action click)
    {
        var button = Make<Button>(name, parent);
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>An object on the field: a blank sprite and, when it touches things, a trigger circle.</summary>
    static GameObject Body(string name, Transform parent, float radius, string tag = "Untagged", bool active = true)
    {
        var g = Make(name, parent, active);
        g.tag = tag;
        g.AddComponent<SpriteRenderer>().sprite = Blank();
        if (radius > 0)
        {
            g.AddComponent<CircleCollider2D>().radius = radius;
        }
        return g;
    }

    static Enemy Enemy(string name, Transform prefabs, float radius)
    {
        var g = Body(name, prefabs, radius, "Enemy");
        var enemy = g.AddComponent<Enemy>();
        enemy.sr = g.GetComponent<SpriteRenderer>();
        enemy.hpa = Make("EnemyHP", g.transform, false);
        enemy.hpb = enemy.hpa.AddComponent<Image>();
        return enemy;
    }

    static Ranking Row(string name, Transform parent)
    {
        var row = Make<Ranking>(name, parent);
        row.image = row.gameObject.AddComponent<Image>();
        row.textA = Label("Rank", row.transform);
        row.textB = Label("Name", row.transform);
        row.textC = Label("Time", row.transform);
        return row;
    }

    static void Build()
    {
        var prefabs = Make("Prefabs", null, false).transform;
        var canvas = Make("Canvas").transform;

        var audio = Make<AudioController>("AudioController", null);
        audio.audioMU = audio.gameObject.AddComponent<AudioSource>();
        audio.audioSE = audio.gameObject.AddComponent<AudioSource>();
        audio.audios = Many(Enum.GetValues<ArmsType>().Length, i => audio.gameObject.AddComponent<AudioSource>());
        audio.soundMusics = Many(Enum.GetValues<MUType>().Length, i => Silence(60));
        audio.soundEffectSE = Many(Enum.GetValues<SEType>().Length, i => Silence());
        audio.soundEffectAE = Many(Enum.GetValues<ArmsType>().Length, i => Silence());
        // The scene's music starts with it and, its controller kept across loads, plays on after a restart.
        if (!AudioController.Instance.audioMU.isPlaying)
        {
            AudioController.Instance.PlayMusic(MUType.背景音乐);
        }
        Make<AdvertisementController>("AdvertisementController", null);

        gc = Make<GameController>("GameController", null);
        gc.enemytrs = Make("Enemies").transform;
        gc.exptrs = Make("Exps").transform;
        gc.atts = Make("Arms").transform;
        // A portrait screen shows about 5.6 by 10 units around the player.
        gc.PRMA = new Vector2(3, 5.2f);
        gc.PRMX = new Vector2(4.5f, 6.5f);
        gc.PRMAB = new Vector2(4, 6);
        gc.PRMXB = new Vector2(5, 7);

        gc.enemyA = Enemy("EnemyA", prefabs, 0.3f);
        gc.enemyB = Enemy("EnemyB", prefabs, 0.3f);
        gc.enemyC = Enemy("EnemyC", prefabs, 0.25f);
        gc.enemyD = Enemy("Boss", prefabs, 0.6f);
        gc.exp = Make<Experience>("Gem", prefabs);
        gc.exp.tag = "EXP";
        gc.exp.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;
        gc.exp.image = Body("Gem", gc.exp.transform, 0).transform;
        gc.exp.speed = 5;
        gc.throwing = Body("Knife", prefabs, 0.2f).AddComponent<Throwing>();
        gc.flying = Body("Star", prefabs, 0.25f).AddComponent<Flying>();
        gc.fireball = Body("Fireball", prefabs, 0.25f).AddComponent<Fireball>();
        gc.ligh = Body("Lightning", prefabs, 0.5f).AddComponent<Ligh>();
        gc.cold = Body("Cold", prefabs, 2).AddComponent<Cold>();
        gc.flame = Body("Flame", prefabs, 2).AddComponent<Flame>();
        gc.block = Make("BlockEffect", prefabs).AddComponent<Block>();
        gc.block.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
        gc.block.image = Body("Block", gc.block.transform, 0).transform;
        gc.sound = Make<Sound>("Sound", prefabs);
        gc.sound.AS = gc.sound.gameObject.AddComponent<AudioSource>();
        gc.tips = Make<Tips>("Tips", prefabs);
        gc.tips.text = gc.tips.gameObject.AddComponent<Text>();

        var player = Body("Player", null, 1.5f, "Player").AddComponent<Player>();
        gc.player = player;
        player.gc = gc;
        player.sr = player.GetComponent<SpriteRenderer>();
        player.rt = Make("Facing", player.transform).transform;
        player.skillA = Body("Whip", player.rt, 0.6f, active: false).AddComponent<Whip>();
        player.skillA.transform.localPosition = new Vector3(0, 0.8f);
        var bookPivot = Make("BookPivot", player.transform, false).transform;
        player.skillB = Body("MagicBook", bookPivot, 0.4f).AddComponent<MagicBook>();
        player.skillB.transform.localPosition = new Vector3(1.2f, 0);
        player.skillB.rt = bookPivot;
        player.skillC = Body("Axe", player.transform, 1.2f, active: false).AddComponent<Axe>();
        player.skillA.gc = player.skillB.gc = player.skillC.gc = gc;
        player.effA = Body("CloakAura", player.transform, 0);
        player.effB = Body("ColdAura", player.transform, 0);
        player.effC = Body("FlameAura", player.transform, 0);
        player.effD = Body("Shield", player.transform, 0);
        player.audios = Many(3, i => player.gameObject.AddComponent<AudioSource>());
        player.HPImage = Make<Image>("HPBar", player.transform);

        rankingPanel = Make<RankingPanel>("RankingPanel", canvas, false);
        rankingPanel.gc = gc;
        rankingPanel.content = Make("Content", rankingPanel.transform).transform;
        rankingPanel.ranking = Row("Ranking", prefabs);
        rankingPanel.playRan = Row("PlayerRanking", rankingPanel.transform);
        rankingPanel.spriteA = Blank();
        rankingPanel.spriteB = Blank();
        Button("closeRanking", rankingPanel.transform, rankingPanel.ClosePanel);

        gc.basePanel = Make<BasePanel>("BasePanel", canvas);
        gc.basePanel.gc = gc;
        gc.basePanel.text = Label("Record", gc.basePanel.transform);
        Button("start", gc.basePanel.transform, gc.basePanel.StartGame);
        Button("ranking", gc.basePanel.transform, rankingPanel.OpenPanel);

        gc.gamePanel = Make<GamePanel>("GamePanel", canvas, false);
        gc.gamePanel.gc = gc;
        gc.gamePanel.timeText = Label("Timer", gc.gamePanel.transform);
        gc.gamePanel.buttonA = Button("pause", gc.gamePanel.transform, gc.gamePanel.StopPanel);
        gc.gamePanel.buttonB = Button("resume", gc.gamePanel.transform, gc.gamePanel.StarPanel);
        gc.gamePanel.expImage = Make<Image>("EXPBar", gc.gamePanel.transform);
        joystick = Make("Joystick", gc.gamePanel.transform, true, typeof(RectTransform)).AddComponent<FloatingJoystick>();
        joystick.background = (RectTransform)Make("JoystickBackground", joystick.transform, true, typeof(RectTransform)).transform;
        joystick.background.sizeDelta = new Vector2(200, 200);
        player.variableJoystick = joystick;

        var upgrade = gc.upgrPanel = Make<UpgrPanel>("UpgrPanel", canvas, false);
        upgrade.gc = gc;
        upgrade.textA = Label("Choose", upgrade.transform, "选择一项奖励");
        upgrade.textB = Label("Claimed", upgrade.transform, "奖励已领取");
        upgrade.urs = Many(3, i =>
        {
            var reward = Make<UpgradeReward>("reward" + (i + 1), upgrade.transform);
            reward.gameObject.AddComponent<Button>().onClick.AddListener(reward.ClickPanel);
            reward.icon = Make<Image>("Icon", reward.transform);
            reward.imagea = Make<Image>("Kind", reward.transform);
            reward.texta = Label("KindName", reward.transform);
            reward.textb = Label("RewardName", reward.transform);
            reward.textc = Label("Description", reward.transform);
            reward.imageb = Make<Image>("Selected", reward.transform);
            reward.imageC = Make<Image>("Taken", reward.transform);
            return reward;
        });
        upgrade.buttons = new List<Button>
        {
            Button("claim", upgrade.transform, upgrade.ClickA),
            Button("claimByAd", upgrade.transform, upgrade.ClickB),
            Button("continue", upgrade.transform, upgrade.ClickC),
            Button("moreByAd", upgrade.transform, upgrade.ClickD),
        };
        upgrade.spritesA = Many(Enum.GetValues<ArmsType>().Length, i => Blank());
        upgrade.spritesB = Many(Enum.GetValues<AttributeType>().Length, i => Blank());
        upgrade.spritesC = Many(Enum.GetValues<EffectType>().Length, i => Blank());
        upgrade.spritesE = Many(Enum.GetValues<UpgradeType>().Length, i => Blank());

        gc.failurePanel = Make<FailurePanel>("FailurePanel", canvas, false);
        gc.failurePanel.gc = gc;
        gc.failurePanel.text = Label("SurvivalTime", gc.failurePanel.transform);
        Button("restart", gc.failurePanel.transform, gc.failurePanel.ClickA);
        Button("revive", gc.failurePanel.transform, gc.failurePanel.ClickB);

        gc.recordingPanel = Make<RecordingPanel>("RecordingPanel", canvas, false);
        Button("share", gc.recordingPanel.transform, gc.recordingPanel.ClickPanel);
        Button("close", gc.recordingPanel.transform, gc.recordingPanel.Click);
    }
}
