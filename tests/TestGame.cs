using StarkSDKSpace;
using UnityEngine;
using Xunit;

/// <summary>A newly loaded SampleScene and the moves a player makes in it.</summary>
static class TestGame
{
    public static GameController gc => SampleScene.gc;

    public static void Load()
    {
        GlobalManager.GameTime = 0;
        StarkAdManager.ViewerSkips = false;
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        SampleScene.Load();
        Engine.Frame();
    }

    public static void Click(string name) => Assert.True(SampleScene.Click(name), name);

    public static bool Shown(Component part) => part.gameObject.activeInHierarchy;

    /// <summary>A started game with no enemies spawning and, unless kept, no whip.</summary>
    public static void Begin(bool keepWhip = false)
    {
        Click("start");
        gc.gameObject.SetActive(false);
        gc.player.userData.UADS[0].Level = keepWhip ? 1 : 0;
    }

    /// <summary>An enemy set up as GameController sets one up, standing still at an offset from the player.</summary>
    public static Enemy Foe(float x, float y, int hp = 100, float speed = 0, EnemyCategory category = EnemyCategory.喽啰A)
    {
        Enemy enemy = Object.Instantiate(gc.enemyA);
        enemy.transform.SetParent(gc.enemytrs);
        enemy.transform.position = gc.player.transform.position + new Vector3(x, y);
        enemy.player = gc.player;
        enemy.gc = gc;
        enemy.HP = enemy.HpMax = hp;
        enemy.Attack = 10;
        enemy.EXP = 8;
        enemy.speed = speed;
        enemy.ec = category;
        gc.enemys.Add(enemy);
        return enemy;
    }

    /// <summary>Claims a reward through the upgrade panel, offered as all three, and plays on.</summary>
    public static void Claim(UpgradeData reward)
    {
        gc.upgrPanel.OpenPanel();
        gc.upgrPanel.urs.ForEach(r => r.UD = reward);
        Click("reward1");
        Click(reward.UT == UpgradeType.超级武器 ? "claimByAd" : "claim");
        if (Shown(gc.upgrPanel))
        {
            Click("reward2");
            Click("continue");
        }
        Assert.Equal(1, GlobalManager.GameTime);
    }

    public static void Claim(UpgradeType type, UserArmsData weapon) => Claim(new UpgradeData { UT = type, UAD = weapon });

    public static float Distance(Component a, Component b) => Vector3.Distance(a.transform.position, b.transform.position);
}
