/*
 * Runs an upgrade-choice panel. OpenPanel sets GlobalManager.GameTime to 0 and fills each card in
 * urs with its own random UpgradeData from GetRewards. Cards are shown with sprites picked by enum
 * index. GetRewards weights the category by what the player's weapon list in gc still allows, then
 * hands off to RandomWeapons, RandomSuperweapon, RandomAttribute or RandomEffect. The Click
 * handlers, some run inside an advertisement callback, call Reward, which applies the card held in
 * UR to the player, enemies or experience gems and marks claimed cards. ClickC, ClickD and Reward,
 * once every card is claimed, hide the panel and set GameTime back to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UpgrPanel : MonoBehaviour
{
    /// <summary>
    /// Choice buttons; OpenPanel, ClickA and ClickB hide every one of them.
    /// </summary>
    public List<Button> buttons = new List<Button>();
    /// <summary>
    /// Reward cards. Each gets an independent draw from GetRewards, and Reward counts over this
    /// list to decide when the panel closes.
    /// </summary>
    public List<UpgradeReward> urs = new List<UpgradeReward>();
    /// <summary>
    /// Icons indexed by the numeric ArmsType value, used for both weapon and super-weapon cards, so
    /// the list must reach the highest ArmsType offered.
    /// </summary>
    public List<Sprite> spritesA = new List<Sprite>();
    /// <summary>
    /// Icons indexed by the numeric AttributeType value.
    /// </summary>
    public List<Sprite> spritesB = new List<Sprite>();
    /// <summary>
    /// Icons indexed by the numeric EffectType value.
    /// </summary>
    public List<Sprite> spritesC = new List<Sprite>();
    /// <summary>
    /// Category badges indexed by the numeric UpgradeType value, placed on each card's imagea.
    /// </summary>
    public List<Sprite> spritesE = new List<Sprite>();
    public GameController gc;
    /// <summary>
    /// Shown while cards are offered; ClickA and ClickB swap it for textB after a reward is
    /// applied.
    /// </summary>
    public Text textA;
    public Text textB;
    /// <summary>
    /// Card whose UD Reward applies; it must hold a filled UD before any handler that calls Reward
    /// runs.
    /// </summary>
    public UpgradeReward UR;

    void Start()
    {
    }
    void Update()
    {

    }
    /// <summary>
    /// 打开
    /// </summary>
    public void OpenPanel()
    {
        // Set to 0 here and back to 1 only by ClickC, ClickD or Reward closing the panel.
        GlobalManager.GameTime = 0;
        foreach (var VARIABLE in buttons)
        {
            VARIABLE.gameObject.SetActive(false);
        }

        textA.gameObject.SetActive(true);
        textB.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
        foreach (var c in urs)
        {
            // Drawn per card, so the same weapon or effect can appear on more than one card.
            var UD = GetRewards();
            c.upgrPanel = this;
            // Both overlay images start hidden; Reward turns imageC on for claimed cards.
            c.imageb.gameObject.SetActive(false);
            c.imageC.gameObject.SetActive(false);
            // The (int) cast means spritesE must follow UpgradeType's numeric order.
            c.imagea.sprite = spritesE[(int)UD.UT];
            c.texta.text  = UD.UT+"类";

            // GetRewards fills only the sub-object matching UT, so each case reads just that one;
            // the super-weapon case shows the name without a level.
            switch (UD.UT)
            {
                case UpgradeType.武器:
                    c.icon.sprite = spritesA[(int)UD.UAD.AT];
                    c.textb.text = UD.UAD.Level+"级" + UD.UAD.AT;
                    c.textc.text = UD.UAD.Desc;
                    break;
                case UpgradeType.属性:
                    c.icon.sprite = spritesB[(int)UD.AD.AT];
                    c.textb.text = "提升" + UD.AD.AT;
                    c.textc.text = UD.AD.Desc;
                    break;
                case UpgradeType.效果:
                    c.icon.sprite = spritesC[(int)UD.ED.ET];
                    c.textb.text = UD.ED.ET.ToString();
                    c.textc.text = UD.ED.Desc;
                    break;
                case UpgradeType.超级武器:
                    c.icon.sprite = spritesA[(int)UD.UAD.AT];
                    c.textb.text = UD.UAD.AT.ToString();
                    c.textc.text = UD.UAD.Desc;
                    break;
            }

            c.UD = UD;
        }
    }
    /// <summary>
    /// 获得随机奖励
    /// </summary>
    /// <returns></returns>
    public UpgradeData GetRewards()
    {
        UpgradeData UD = new UpgradeData();
        // The integer overload of Random.Range excludes the upper bound, so ra is 1–100 and each
        // threshold below reads as a percentage.
        var ra = Random.Range(1, 101);
        // Weapon rewards are offered only while some entry with LevelMax other than 1 can still
        // level up.
        if (GetWeapons() != 0)
        {
            if (ra <= 50)//50%概率
            {
                // When a super weapon is available this takes half of the 50%, 25% overall;
                // otherwise the whole 50% goes to ordinary weapons. Example: ra = 40 and a second
                // roll of 70 gives a weapon upgrade.
                if (Random.Range(1, 101) <=50&&GetSuperweapon()!=0)//50%概率
                {
                    UD.UT = UpgradeType.超级武器;
                    UD.UAD = RandomSuperweapon();
                }
                else
                {
                    UD.UT = UpgradeType.武器;//50%概率 武器
                    UD.UAD = RandomWeapons();
                }
            }
            else if (ra <= 80)//30%概率
            {
                UD.UT = UpgradeType.属性;
                UD.AD = RandomAttribute();
            }
            else//20%概率
            {
                UD.UT = UpgradeType.效果;
                UD.ED = RandomEffect();
            }
        }
        else
        {
            // With nothing to level, the roll splits evenly between attribute and effect; for
            // example, ra = 65 gives an effect.
            if (ra <= 50)//50%概率
            {
                UD.UT = UpgradeType.属性;
                UD.AD = RandomAttribute();
            }
            else  //50%概率
            {
                UD.UT = UpgradeType.效果;
                UD.ED = RandomEffect();
            }
        }


        return UD;
    }
    /// <summary>
    /// Used as a flag: returns 1 at the first entry with LevelMax other than 1 still below its max,
    /// else 0.
    /// </summary>
    public int GetWeapons()
    {
        foreach (var VARIABLE in gc.player.userData.UADS)
        {
            if (VARIABLE.Level<VARIABLE.LevelMax&&VARIABLE.LevelMax!=1)
            {
                return 1;
            }
        }

        return 0;
    }
    /// <summary>
    /// Same scan, but for entries whose LevelMax is exactly 1 and whose Level is still below 1.
    /// </summary>
    public int GetSuperweapon()
    {
        foreach (var VARIABLE in gc.player.userData.UADS)
        {
            if (VARIABLE.Level<VARIABLE.LevelMax&&VARIABLE.LevelMax==1)
            {
                return 1;
            }
        }

        return 0;
    }
    /// <summary>
    /// 超级武器
    /// </summary>
    /// <returns></returns>
    public UserArmsData RandomSuperweapon()
    {
        // Collects gc's preset data objects for the two listed types while the player's entry is
        // at Level 0; the result is gc's object, not the player's entry.
        List<UserArmsData> uads = new List<UserArmsData>();
        foreach (var VARIABLE in gc.player.userData.UADS)
        {
            
                if (VARIABLE.AT == ArmsType.比盖的嗜血战斧&& VARIABLE.Level == 0)
                {
                    uads.Add(gc.ATIS);
                }
                if (VARIABLE.AT == ArmsType.奥里格元素披风&& VARIABLE.Level == 0)
                {
                    uads.Add(gc.ATJS);
                }
            
        }

        // With two candidates, Random.Range(0,2) yields 0 or 1 for an even pick; otherwise the
        // first entry is returned, so at least one candidate must exist.
        if (uads.Count > 1)
        {
            if (Random.Range(0,2)==1)
            {
                return uads[0];
            }
            else
            {
                return uads[1];
            }
        }
        else
        {
            return uads[0];
        }
    }
    /// <summary>
    /// 随机武器
    /// </summary>
    /// <returns></returns>
    public UserArmsData RandomWeapons()
    {
        List<UserArmsData> uads = new List<UserArmsData>();
        foreach (var VARIABLE in gc.player.userData.UADS)
        {
            // Each entry below its LevelMax adds the gc table item at its current Level index; a
            // whip at Level 2, for example, adds gc.ATAS[2]. Types without a case add nothing.
            if (VARIABLE.Level<VARIABLE.LevelMax)
            {
                switch (VARIABLE.AT)
                {
                    case ArmsType.皮鞭:
                        uads.Add(gc.ATAS[VARIABLE.Level]);
                        break;
                    case ArmsType.飞刀:
                       uads.Add(gc.ATBS[VARIABLE.Level]);
                        break;
                    case ArmsType.飞星权杖:
                        uads.Add(gc.ATCS[VARIABLE.Level]);
                        break;
                    case ArmsType.火球魔杖:
                        uads.Add(gc.ATDS[VARIABLE.Level]);
                        break;
                    case ArmsType.鬼书:
                        uads.Add(gc.ATES[VARIABLE.Level]);
                        break;
                    case ArmsType.闪电法杖:
                        uads.Add(gc.ATFS[VARIABLE.Level]);
                        break;
                    case ArmsType.寒冰铠甲:
                        uads.Add(gc.ATGS[VARIABLE.Level]);
                        break;
                    case ArmsType.火焰头盔:
                        uads.Add(gc.ATHS[VARIABLE.Level]);
                        break;
                }
            }
        }

        if (uads.Count > 1)
        {

            // Uniform pick: the exclusive upper bound makes id run from 0 to Count−1.
            int id = Random.Range(0, uads.Count);
            return uads[id];
        }
        else
        {
            // Reached with zero or one candidate; at least one is needed.
            return uads[0];
        }
    }
    /// <summary>
    /// 随机属性奖励
    /// </summary>
    /// <returns></returns>
    public AttributeData RandomAttribute()
    {
        AttributeData AD = new AttributeData();
        // The roll 0–2 is cast straight to AttributeType, so every roll lands in a case only if
        // these three are the enum's values 0–2.
        var ra = Random.Range(0, 3);
        AD.AT = (AttributeType)ra;
        switch (AD.AT)
        {
            case AttributeType.攻击:
                AD.Value = 15;
                AD.Desc = "永久提升角色15点攻击";
                break;
            case AttributeType.防御:
                AD.Value = 10;
                AD.Desc = "永久提升角色10点防御";
                break;
            case AttributeType.移速:
                AD.Value = 5;
                AD.Desc = "永久提升角色5点移速";
                break;
        }

        return AD;
    }
    /// <summary>
    /// 随机效果
    /// </summary>
    /// <returns></returns>
    public EffectData RandomEffect()
    {
        EffectData ED = new EffectData();
        // The roll 0–4 is cast to EffectType. In Reward, Value is passed on as the duration for
        // invincibility and freezing and is unused for the full heal. It scales the gem-absorb
        // radius, and the damage effect halves HP itself without reading Value.
        var ra = Random.Range(0, 5);
        ED.ET = (EffectType)ra;
        switch (ED.ET)
        {
            case EffectType.无敌:
                ED.Value = 30;
                ED.Desc = "使角色30秒内免疫所有怪物伤害";
                break;
            case EffectType.冰冻:
                ED.Value = 60;
                ED.Desc = "冰冻全场怪物，使其60秒内无法移动";
                break;
            case EffectType.回血:
                ED.Value = 0;
                ED.Desc = "瞬间回满角色HP";
                 break;
            case EffectType.制裁:
                ED.Value = 50;
                ED.Desc = "对全场所有怪物造成其当前血量50%的伤害";
                break;
            case EffectType.吸收:
                ED.Value = 50;
                ED.Desc = "吸取角色周围50码范围内的所有经验宝石";
                break;
        }

        return ED;
    }


    /// <summary>
    /// Applies UR at once but leaves the panel open with textB shown; it closes only through
    /// Reward's all-claimed check or ClickC.
    /// </summary>
    public void ClickA()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮);

        Reward();
        textA.gameObject.SetActive(false);
        textB.gameObject.SetActive(true);
        foreach (var VARIABLE in buttons)
        {
            VARIABLE.gameObject.SetActive(false);
        }
    }

    public void ClickB()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮);
        // Same steps as ClickA, but run only inside the callback handed to PlayerAdvertisement;
        // the second argument is null.
        AdvertisementController.ADC.PlayerAdvertisement(()=>
        {
            Reward();
            textA.gameObject.SetActive(false);
            textB.gameObject.SetActive(true);
            foreach (var VARIABLE in buttons)
            {
                VARIABLE.gameObject.SetActive(false);
            }

        },null);
    }
    /// <summary>
    /// Closes without applying anything.
    /// </summary>
    public void ClickC()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮);
        this.gameObject.SetActive(false);
        GlobalManager.GameTime = 1;
    }
    public void ClickD()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮);
        // Applies UR and closes the panel inside the advertisement callback, so nothing changes
        // until that callback runs.
        AdvertisementController.ADC.PlayerAdvertisement(()=>
        {
            Reward();
            this.gameObject.SetActive(false);
            GlobalManager.GameTime = 1;

        },null);
    }
    public void Reward()
    {


        // Only the UD sub-object matching UT is read.
        switch (UR.UD.UT)
        {
            case UpgradeType.武器:
                for (int i = 0; i < gc.player.userData.UADS.Count; i++)
                {
                    if (gc.player.userData.UADS[i].AT == UR.UD.UAD.AT)
                    {
                        // The player's entry of the same type is replaced by the offered data,
                        // then the entry's previous LevelMax is written back so the cap stays as
                        // it was.
                        var lv = gc.player.userData.UADS[i].LevelMax;
                        gc.player.userData.UADS[i] = UR.UD.UAD;
                        gc.player.userData.UADS[i].LevelMax = lv;
                    }

                    // These checks sit inside the loop and run once per list entry; repeating
                    // SetActive(true) has no further effect.
                    if (UR.UD.UAD.AT == ArmsType.寒冰铠甲)
                    {
                        gc.player.effB.SetActive(true);
                    }

                    if (UR.UD.UAD.AT == ArmsType.火焰头盔)
                    {
                        gc.player.effC.SetActive(true);
                    }
                }

                break;
            case UpgradeType.属性:
                switch (UR.UD.AD.AT)
                {
                    case AttributeType.攻击:
                        // Value is a float; the cast truncates, which loses nothing for the whole
                        // numbers RandomAttribute sets. Speed keeps the float.
                        gc.player.userData.Attack += (int)UR.UD.AD.Value;
                        break;
                    case AttributeType.防御:
                        gc.player.userData.Defense +=  (int)UR.UD.AD.Value;
                        break;
                    case AttributeType.移速:
                        gc.player.userData.Speed += UR.UD.AD.Value;
                        break;
                }
                break;
            case UpgradeType.效果:
                switch (UR.UD.ED.ET)
                {
                    case EffectType.无敌:
                        gc.player.Invincible(UR.UD.ED.Value);
                        break;
                    case EffectType.冰冻:
                        // Each non-null enemy gets both CreateBlock and SlowDown with the same
                        // Value, 60 from RandomEffect.
                        foreach (var VARIABLE in gc.enemys)
                        {
                            if (VARIABLE!=null)
                            {
                                gc.CreateBlock(VARIABLE,UR.UD.ED.Value);
                                VARIABLE.SlowDown(UR.UD.ED.Value,0);
                            }
                          
                        }
                        break;
                    case EffectType.回血:
                        gc.player.Revival();
                        break;
                    case EffectType.制裁:
                        for (int i = 0; i < gc.enemys.Count; i++)
                        {
                            Enemy  VARIABLE= gc.enemys[i];
                            if (VARIABLE)
                            {
                                // Integer halving: HP 7 loses 3, HP 1 loses 0. HP <= BloodLoss
                                // holds only when HP is 0 or less; then i-- makes the next pass
                                // re-read index i, which is what is needed if that entry has
                                // dropped out of the list.
                                int BloodLoss = gc.enemys[i].HP / 2;
                                if (gc.enemys[i].HP <= BloodLoss)
                                {
                                    VARIABLE.BloodLoss( BloodLoss);
                                    i--;
                                }
                                else
                                {
                                    VARIABLE.BloodLoss(BloodLoss);
                                }
                                
                            }
                        }
                        break;
                    case EffectType.吸收:
                        foreach (var VARIABLE in gc.exps)
                        {
                            if (VARIABLE!=null)
                            {
                                // The radius is Value times GameController.RangeScale; gems at or
                                // inside it are collected with 0 as the second argument.
                                if (Vector3.Distance(VARIABLE.transform.position, gc.player.transform.position) <= UR.UD.ED.Value*GameController.RangeScale)
                                {
                                    VARIABLE.Collect(gc.player, 0);
                                }
                            }
                          
                        }
                        break;
                }
                break;
            case UpgradeType.超级武器:
                // Super weapons replace the player's entry wholesale, LevelMax included; the cape
                // also adds 20 Speed and shows effA.
                for (int i = 0; i < gc.player.userData.UADS.Count; i++)
                {
                    if (gc.player.userData.UADS[i].AT == UR.UD.UAD.AT)
                    {
                        gc.player.userData.UADS[i] = UR.UD.UAD;
                        if (UR.UD.UAD.AT == ArmsType.奥里格元素披风)
                        {
                            gc.player.userData.Speed += 20;
                            gc.player.effA.SetActive(true);
                        }
                    }
                }

                break;
        }

        // Marks the chosen card as claimed.
        UR.imageb.gameObject.SetActive(false);
        UR.imageC.gameObject.SetActive(true);

        int num = 0;
        // UAD is non-null only for weapon and super-weapon rewards, since GetRewards fills one
        // sub-object per UpgradeData.
        if (UR.UD.UAD!=null)
        {
            // Each card offering the same weapon type is marked like UR and counted. If the count
            // reaches urs.Count, the panel closes and GameTime returns to 1; for example, this
            // happens when all three cards offered the same weapon.
            foreach (var VARIABLE in urs)
            {
                if (VARIABLE.UD.UAD!=null)
                {
                    if (VARIABLE.UD.UAD.AT == UR.UD.UAD.AT)
                    {
                        VARIABLE.imageb.gameObject.SetActive(false);
                        VARIABLE.imageC.gameObject.SetActive(true);
                        num++;
                    }
                }
              
            }

            if (num >= urs.Count)
            {
                this.gameObject.SetActive(false);
                GlobalManager.GameTime = 1;
            }
        }

     

    }

}

/// <summary>
/// Only the field matching UT is set by GetRewards; the other reference fields stay null.
/// </summary>
public class UpgradeData
{
    public UpgradeType UT;
    public UserArmsData UAD;
    public EffectData ED;
    public AttributeData AD;
}
public class EffectData
{
    public EffectType ET;
    /// <summary>
    /// Amount whose meaning depends on ET; Reward decides how it is used.
    /// </summary>
    public float Value;
    public string Desc;
}
public class AttributeData
{
    public AttributeType AT;
    /// <summary>
    /// Amount Reward adds to the chosen stat; Attack and Defense receive it truncated to int.
    /// </summary>
    public float Value;
    public string Desc;
}
