/*
 * Runs a started game through TestGame's helpers and checks the results. Each test calls Begin,
 * places foes with Foe, grants upgrades with Claim or panel clicks, advances time with Engine.Run
 * or Engine.Frame, and then asserts on HP, player stats, gems and panel state. xUnit builds a new
 * instance for each test, so the constructor's Load runs before every one. Where an offer is
 * random, the tests draw with Drawn until the wanted kind comes up, so they don't depend on a
 * seed.
 */
using System.Linq;
using StarkSDKSpace;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

/// <summary>Weapons, experience and the upgrade panel inside a started game.</summary>
public class FieldTests
{
    public FieldTests()
    {
        Load();
    }

    /// <summary>
    /// Read through gc on every access rather than cached, so it always follows the player of the
    /// game the current test has begun.
    /// </summary>
    static UserData User => gc.player.userData;

    /// <summary>
    /// True when any active object with a Tips component shows exactly this text, such as the "15"
    /// after a whip hit. This assumes each such object also carries a Text.
    /// </summary>
    static bool TipShows(string text) => Engine.GameObjects.Any(g => g.activeInHierarchy && g.GetComponent<Tips>() != null && g.GetComponent<Text>().text == text);

    [Theory]
    [InlineData(ArmsType.皮鞭)]
    [InlineData(ArmsType.飞刀)]
    [InlineData(ArmsType.飞星权杖)]
    [InlineData(ArmsType.火球魔杖)]
    [InlineData(ArmsType.鬼书)]
    [InlineData(ArmsType.闪电法杖)]
    [InlineData(ArmsType.寒冰铠甲)]
    [InlineData(ArmsType.火焰头盔)]
    [InlineData(ArmsType.比盖的嗜血战斧)]
    [InlineData(ArmsType.奥里格元素披风)]
    public void EachWeaponActsAtItsCooling(ArmsType weapon)
    {
        // keepWhip is true only in the whip case; every other case adds its weapon through Claim,
        // so the timings count from that claim.
        Begin(keepWhip: weapon == ArmsType.皮鞭);
        switch (weapon)
        {
            case ArmsType.皮鞭:
                // The foe at (0,1) should lose 15 within 2.1 s while the one at (0,-1) stays at
                // 100. After the swing, the player's first audio source should hold the first
                // soundEffectAE clip.
                var whipped = Foe(0, 1);
                var behind = Foe(0, -1);
                Engine.Run(2.1f);
                Assert.Equal(85, whipped.HP);
                Assert.Equal(100, behind.HP);
                Assert.True(TipShows("15"));
                Assert.Same(AudioController.Instance.soundEffectAE[0], gc.player.audios[0].clip);
                break;
            case ArmsType.飞刀:
                // One knife is in flight at 3.3 s. By 3.8 s it is gone and the target has lost 2 ×
                // 22 = 44, leaving 56.
                Claim(UpgradeType.武器, gc.ATBS[1]);
                var target = Foe(0, 2);
                Engine.Run(3.3f);
                Assert.Single(gc.arms.OfType<Throwing>());
                Engine.Run(0.5f);
                Assert.Equal(100 - 2 * 22, target.HP);
                Assert.Empty(gc.arms.OfType<Throwing>());
                break;
            case ArmsType.飞星权杖:
                // One hit of 17 leaves 83. Two stars fly 30° apart, to a tolerance of 1, and one
                // ends more than a unit past the foe, so it went on after hitting.
                Claim(UpgradeType.武器, gc.ATCS[1]);
                var pierced = Foe(0, 2.5f);
                Engine.Run(3.5f);
                Assert.Equal(100 - 17, pierced.HP);
                var stars = gc.arms.OfType<Flying>().ToList();
                Assert.Equal(2, stars.Count);
                Assert.Equal(30, Vector3.Angle(stars[0].v3, stars[1].v3), 1);
                Assert.True(stars.Max(s => s.transform.position.y) > pierced.transform.position.y + 1);
                break;
            case ArmsType.火球魔杖:
                // Only the nearer foe at (3,0) takes the 15. No fireball exists at 3.5 s, but one
                // exists a second later, and killing its foe removes it on the very next frame.
                Claim(UpgradeType.武器, gc.ATDS[0]);
                var homed = Foe(3, 0);
                Foe(7, 0);
                Engine.Run(3.5f);
                Assert.Equal(85, homed.HP);
                Assert.Empty(gc.arms.OfType<Fireball>());
                Engine.Run(1);
                Assert.Single(gc.arms.OfType<Fireball>());
                homed.BloodLoss(1000);
                Engine.Frame();
                Assert.Empty(gc.arms.OfType<Fireball>());
                break;
            case ArmsType.鬼书:
                // The book circles at 1.2 from the player, to three decimals, and hits the foe
                // placed at that radius for 15. It is hidden again a second later.
                Claim(UpgradeType.武器, gc.ATES[0]);
                var circled = Foe(0, 1.2f);
                Engine.Run(2.9f);
                Assert.Equal(1.2f, Distance(gc.player.skillB, gc.player), 3);
                Assert.Equal(85, circled.HP);
                Engine.Run(1);
                Assert.False(Shown(gc.player.skillB));
                break;
            case ArmsType.闪电法杖:
                // Foes at (2,0) and (0,-2) lose 25, while those at (6,0) and (-2,0) keep 100. The
                // two foes at distance 2 fare differently, so distance alone doesn't pick the
                // targets.
                Claim(UpgradeType.武器, gc.ATFS[1]);
                var foes = new[] { Foe(6, 0), Foe(2, 0), Foe(0, -2), Foe(-2, 0) };
                Engine.Run(2.1f);
                Assert.Equal(new[] { 100, 75, 75, 100 }, foes.Select(f => f.HP));
                break;
            case ArmsType.寒冰铠甲:
                // effB turns on at once. After 5.1 s the foe at 1.5 is slowed to 0.4 and tinted
                // blue, while the one at 4 keeps its SLowValue of 1.
                Claim(UpgradeType.武器, gc.ATGS[0]);
                Assert.True(gc.player.effB.activeSelf);
                var chilled = Foe(1.5f, 0);
                var far = Foe(4, 0);
                Engine.Run(5.1f);
                Assert.Equal(0.4f, chilled.SLowValue);
                Assert.Equal(Color.blue, chilled.sr.color);
                Assert.Equal(1, far.SLowValue);
                break;
            case ArmsType.火焰头盔:
                // effC turns on at once. Within 1.1 s the foe at 1.5 takes 15 and turns red; the
                // one at 4 is untouched.
                Claim(UpgradeType.武器, gc.ATHS[0]);
                Assert.True(gc.player.effC.activeSelf);
                var burnt = Foe(1.5f, 0);
                var away = Foe(4, 0);
                Engine.Run(1.1f);
                Assert.Equal(85, burnt.HP);
                Assert.Equal(Color.red, burnt.sr.color);
                Assert.Equal(100, away.HP);
                break;
            case ArmsType.比盖的嗜血战斧:
                // With HP set to 50, the 1000-HP foe drops to 490 and the player heals to 52,
                // shown as a "2" tip. The foe also ends more than 1.5 from the player.
                Claim(UpgradeType.超级武器, gc.ATIS);
                User.HP = 50;
                var struck = Foe(1, 0, hp: 1000);
                Engine.Run(1.4f);
                Assert.Equal(490, struck.HP);
                Assert.Equal(52, User.HP);
                Assert.True(TipShows("2"));
                Assert.True(Distance(struck, gc.player) > 1.5f);
                break;
            case ArmsType.奥里格元素披风:
                // Claiming sets Speed to 120. The foe at 1.5 loses 110 and is slowed to 0.8 within
                // 1.1 s. After four more seconds one Block exists and the foe holds still for the
                // next half second.
                Claim(UpgradeType.超级武器, gc.ATJS);
                Assert.Equal(120, User.Speed);
                Assert.True(gc.player.effA.activeSelf);
                var cloaked = Foe(1.5f, 0, hp: 1000, speed: 2);
                Engine.Run(1.1f);
                Assert.Equal(890, cloaked.HP);
                Assert.Equal(0.8f, cloaked.SLowValue);
                Engine.Run(4);
                Assert.Single(gc.arms.OfType<Block>());
                Vector3 stopped = cloaked.transform.position;
                Engine.Run(0.5f);
                Assert.Equal(stopped, cloaked.transform.position);
                break;
        }
    }

    [Fact]
    public void AKilledBossDropsAGemThatFliesInAndLevelsUp()
    {
        Begin();
        // The boss needs only 5 HP, so BloodLoss(5) kills it and the one gem it drops can be
        // checked at once.
        var boss = Foe(1, 0, hp: 5, category: EnemyCategory.首领);
        boss.BloodLoss(5);
        var gem = Assert.Single(gc.exps);
        // The boss gem is drawn at scale 1.4.
        Assert.Equal(1.4f, gem.image.localScale.x);
        Engine.Run(0.06f);
        // At 0.06 s the gem is still more than a unit away; a second later it has been collected.
        Assert.True(Distance(gem, gc.player) > 1);
        Engine.Run(1);
        Assert.Empty(gc.exps);
        // Level 2 needs 5 experience, so 3 left over gives a fill of 3 / 5 = 0.6. The upgrade
        // panel opens while GameTime is still 0.
        Assert.Equal(2, User.Level);
        Assert.Equal(3, User.CurrentExp);
        Assert.Equal(0.6f, gc.gamePanel.expImage.fillAmount);
        Assert.True(Shown(gc.upgrPanel));
        Assert.Equal(0, GlobalManager.GameTime);
    }

    [Fact]
    public void TheUpgradePanelClaimsByClickOrByAd()
    {
        Begin();
        gc.upgrPanel.OpenPanel();
        Assert.All(gc.upgrPanel.urs, r => Assert.EndsWith("类", r.texta.text));
        var urs = gc.upgrPanel.urs;
        urs[0].UD = new UpgradeData { UT = UpgradeType.属性, AD = new AttributeData { AT = AttributeType.攻击, Value = 15 } };
        urs[1].UD = new UpgradeData { UT = UpgradeType.超级武器, UAD = gc.ATIS };
        urs[2].UD = new UpgradeData { UT = UpgradeType.效果, ED = new EffectData { ET = EffectType.回血 } };
        var buttons = gc.upgrPanel.buttons;

        // Selecting the second row shows only the second of the four buttons.
        Click("reward2");
        Assert.Equal(new[] { false, true, false, false }, buttons.Select(Shown));
        // ViewerSkips is static, so it is reset right after this claim; the later ad claims in
        // this test expect a watched ad.
        StarkAdManager.ViewerSkips = true;
        Click("claimByAd");
        // A skipped ad grants nothing, so UADS[8] stays at level 0.
        Assert.Equal(0, User.UADS[8].Level);
        StarkAdManager.ViewerSkips = false;

        Click("reward1");
        Assert.True(Shown(urs[0].imageb));
        Assert.Equal(new[] { true, false, false, false }, buttons.Select(Shown));
        // The attribute row adds its 15: attack goes from 10 to 25, and imageC marks the row as
        // claimed.
        Click("claim");
        Assert.Equal(25, User.Attack);
        Assert.True(Shown(urs[0].imageC));

        User.HP = 40;
        Click("reward3");
        Assert.Equal(new[] { false, false, true, true }, buttons.Select(Shown));
        // The heal row shows the third and fourth buttons. Claiming by ad heals 40 to 100, closes
        // the panel and raises GameTime to 1.
        Click("moreByAd");
        Assert.Equal(100, User.HP);
        Assert.False(Shown(gc.upgrPanel));
        Assert.Equal(1, GlobalManager.GameTime);

        // The second opening claims a row with "claim" and then leaves through "continue". The
        // panel closes but GameTime stays at 1.
        gc.upgrPanel.OpenPanel();
        urs[0].UD = urs[2].UD;
        Click("reward1");
        Click("claim");
        Click("reward2");
        Click("continue");
        Assert.False(Shown(gc.upgrPanel));
        Assert.Equal(1, GlobalManager.GameTime);
    }

    /// <summary>
    /// Calls draw until wanted accepts the result and returns it. It loops forever if draw can
    /// never produce such a value.
    /// </summary>
    static T Drawn<T>(System.Func<T> draw, System.Predicate<T> wanted)
    {
        T drawn;
        do
        {
            drawn = draw();
        }
        while (!wanted(drawn));
        return drawn;
    }

    /// <summary>
    /// The expected stats assume a base of 10 attack, 0 defense and 100 speed. Only the drawn
    /// attribute changes: +15 attack, +10 defense or +5 speed.
    /// </summary>
    [Theory]
    [InlineData(AttributeType.攻击, 25, 0, 100)]
    [InlineData(AttributeType.防御, 10, 10, 100)]
    [InlineData(AttributeType.移速, 10, 0, 105)]
    public void AttributesRaiseThePlayersStats(AttributeType attribute, int attack, int defense, float speed)
    {
        Begin();
        Claim(new UpgradeData { UT = UpgradeType.属性, AD = Drawn(gc.upgrPanel.RandomAttribute, a => a.AT == attribute) });
        Assert.Equal((attack, defense, speed), (User.Attack, User.Defense, User.Speed));
    }

    [Theory]
    [InlineData(EffectType.无敌)]
    [InlineData(EffectType.冰冻)]
    [InlineData(EffectType.回血)]
    [InlineData(EffectType.制裁)]
    [InlineData(EffectType.吸收)]
    public void EffectsActOnTheField(EffectType effect)
    {
        Begin();
        // The setup is shared by every case: a 9-HP foe at (3,0), a 1-HP foe at (-3,0), two
        // 3-point gems 8 above and 12 below, and HP lowered to 40.
        var foe = Foe(3, 0, hp: 9, speed: 2);
        var weak = Foe(-3, 0, hp: 1);
        gc.CreateExp(EnemyCategory.喽啰A, gc.player.transform.position + new Vector3(0, 8), 3);
        gc.CreateExp(EnemyCategory.喽啰A, gc.player.transform.position + new Vector3(0, -12), 3);
        User.HP = 40;
        Claim(new UpgradeData { UT = UpgradeType.效果, ED = Drawn(gc.upgrPanel.RandomEffect, e => e.ET == effect) });
        switch (effect)
        {
            // Invincibility lets the foe come within 0.45 without costing HP. effD is off again
            // after 31 s in all.
            case EffectType.无敌:
                Assert.True(gc.player.effD.activeSelf);
                Engine.Run(5);
                Assert.True(Distance(foe, gc.player) < 0.45f);
                Assert.Equal(40, User.HP);
                Engine.Run(26);
                Assert.False(gc.player.effD.activeSelf);
                break;
            case EffectType.冰冻:
                // The frozen foe doesn't move for a second, and there are two Blocks, one per foe.
                Vector3 frozen = foe.transform.position;
                Engine.Run(1);
                Assert.Equal(frozen, foe.transform.position);
                Assert.Equal(2, gc.arms.OfType<Block>().Count());
                break;
            case EffectType.回血:
                Assert.Equal(100, User.HP);
                Assert.Equal(1, gc.player.HPImage.fillAmount);
                break;
            case EffectType.制裁:
                // The foe drops from 9 to 5, but the 1-HP foe stays at 1 and both remain in the
                // enemy list.
                Assert.Equal(5, foe.HP);
                Assert.Equal(1, weak.HP);
                Assert.Equal(2, gc.enemys.Count);
                break;
            case EffectType.吸收:
                // After 2 s only one of the two gems has been taken, giving 3 experience.
                Engine.Run(2);
                Assert.Equal(3, User.CurrentExp);
                Assert.Single(gc.exps);
                break;
        }
    }

    [Fact]
    public void DamageIsThePlayersAttackPlusTheWeaponsAtItsLevel()
    {
        Begin(keepWhip: true);
        Claim(new UpgradeData { UT = UpgradeType.属性, AD = Drawn(gc.upgrPanel.RandomAttribute, a => a.AT == AttributeType.攻击) });
        // 25 attack plus 9 from ATAS[1] makes 34 a hit, leaving 66.
        Claim(UpgradeType.武器, gc.ATAS[1]);
        var foe = Foe(0, 1);
        Engine.Run(2);
        Assert.Equal(100 - (25 + 9), foe.HP);
    }

    [Fact]
    public void DefenseAndArmourReduceContactDamage()
    {
        Begin();
        // With defense 10 and the ATGS[0] armour, contact over 0.2 s costs 6 HP.
        User.Defense = 10;
        Claim(UpgradeType.武器, gc.ATGS[0]);
        Foe(0.2f, 0);
        Engine.Run(0.2f);
        Assert.Equal(100 - 6, User.HP);
    }

    [Fact]
    public void RequiredExperienceGrowsBy15ALevelUpTo500()
    {
        Begin();
        // The requirement is 5 at level 2 and 20 at level 3, growing by 15 a level. By that rule
        // level 41 would need 5 + 15 × 39 = 590, but it holds at 500.
        gc.player.ExpGrowth(5);
        Assert.Equal((2, 5), (User.Level, User.RequiredExp));
        gc.player.ExpGrowth(5);
        Assert.Equal((3, 20), (User.Level, User.RequiredExp));
        User.Level = 40;
        gc.player.ExpGrowth(20);
        Assert.Equal((41, 500), (User.Level, User.RequiredExp));
    }

    [Fact]
    public void RewardsNeverOfferAMaxedWeaponOrAnOwnedSuperWeapon()
    {
        Begin(keepWhip: true);
        Claim(UpgradeType.超级武器, gc.ATIS);
        // Every multi-level weapon except the knife is maxed, and the axe is already owned.
        foreach (var weapon in User.UADS.Where(w => w.AT != ArmsType.飞刀 && w.LevelMax > 1))
        {
            weapon.Level = weapon.LevelMax;
        }
        // 300 draws should offer only the knife as a weapon and only the cloak as a super weapon,
        // with the cloak coming up at least once.
        var offered = Enumerable.Range(0, 300).Select(i => gc.upgrPanel.GetRewards()).ToList();
        Assert.All(offered.Where(r => r.UT == UpgradeType.武器), r => Assert.Equal(ArmsType.飞刀, r.UAD.AT));
        Assert.All(offered.Where(r => r.UT == UpgradeType.超级武器), r => Assert.Equal(ArmsType.奥里格元素披风, r.UAD.AT));
        Assert.Contains(offered, r => r.UT == UpgradeType.超级武器);

        // Once UADS[1] is maxed as well, no draw carries a UAD at all, the cloak included.
        User.UADS[1].Level = User.UADS[1].LevelMax;
        Assert.DoesNotContain(Enumerable.Range(0, 300).Select(i => gc.upgrPanel.GetRewards()), r => r.UAD != null);
    }

    [Theory]
    [InlineData(EnemyCategory.喽啰A, 40)]
    [InlineData(EnemyCategory.喽啰B, 60)]
    [InlineData(EnemyCategory.喽啰C, 50)]
    public void EnemiesDropGemsByTheirCategorysChance(EnemyCategory category, int percent)
    {
        Begin();
        // 400 one-HP kills at (0,9). The gem count must fall within 40 of percent × 4; for 40%
        // that is 120 to 200, a band of ten points either way.
        for (int i = 0; i < 400; i++)
        {
            Foe(0, 9, hp: 1, category: category).BloodLoss(1);
        }
        Assert.InRange(gc.exps.Count, percent * 4 - 40, percent * 4 + 40);
    }
}
