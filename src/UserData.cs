using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用户属性
/// </summary>
public class UserData
{
    /// <summary>
    /// 武器和装备
    /// </summary>
    public List<UserArmsData> UADS;

    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; set; }
    /// <summary>
    /// 生命值
    /// </summary>
    public int HP { get; set; }
    /// <summary>
    /// 生命总值
    /// </summary>
    public int HPMax { get; set; }
    /// <summary>
    /// 移动速度
    /// </summary>
    public float Speed { get; set; }
    /// <summary>
    /// 护甲
    /// </summary>
    public int Defense { get; set; }
    /// <summary>
    /// 攻击
    /// </summary>
    public int Attack { get; set; }
    /// <summary>
    /// 当前经验值
    /// </summary>
    public int CurrentExp { get; set; }
    /// <summary>
    /// 升级需求经验
    /// </summary>
    public int RequiredExp { get; set; }

    public UserData()
    {
        UADS = new List<UserArmsData>();
        UADS.Add(new UserArmsData() { AT = ArmsType.皮鞭, LevelMax = 10, Level = 1, Attack = 5, Cooling = 2, Number = 1, Value = 0, Range = 0, Desc = "" });
        UADS.Add(new UserArmsData() { AT = ArmsType.飞刀, LevelMax = 10, Level = 0, Attack = 0, Cooling = 0, Number = 0, Value = 0, Range = 0, Desc = "" });
        UADS.Add(new UserArmsData() { AT = ArmsType.飞星权杖, LevelMax = 12, Level = 0, Attack = 0, Cooling = 0, Number = 0, Value = 0, Range = 0, Desc = "" });
        UADS.Add(new UserArmsData() { AT = ArmsType.火球魔杖, LevelMax = 8, Level = 0, Attack = 0, Cooling = 0, Number = 0, Value = 0, Range = 0, Desc = "" });
        UADS.Add(new UserArmsData() { AT = ArmsType.鬼书, LevelMax = 10, Level = 0, Attack = 0, Cooling = 0, Number = 0, Value = 0, Range = 0, Desc = "" });
        UADS.Add(new UserArmsData() { AT = ArmsType.闪电法杖, LevelMax = 10, Level = 0, Attack = 0, Cooling = 0, Number = 0, Value = 0, Range = 0, Desc = "" });
        UADS.Add(new UserArmsData() { AT = ArmsType.寒冰铠甲, LevelMax = 7, Level = 0, Attack = 0, Cooling = 0, Number = 0, Value = 0, Range = 0, Desc = "" });
        UADS.Add(new UserArmsData() { AT = ArmsType.火焰头盔, LevelMax = 5, Level = 0, Attack = 0, Cooling = 0, Number = 0, Value = 0, Range = 0, Desc = "" });
        UADS.Add(new UserArmsData() { AT = ArmsType.比盖的嗜血战斧, LevelMax = 1, Level = 0, Attack = 0, Cooling = 0, Number = 0, Value = 0, Range = 0, Desc = "" });
        UADS.Add(new UserArmsData() { AT = ArmsType.奥里格元素披风, LevelMax = 1, Level = 0, Attack = 0, Cooling = 0, Number = 0, Value = 0, Range = 0, Desc = "" });

        Level = 1;
        HP = 100;
        HPMax = 100;
        Speed = 100;
        Defense = 0;
        Attack = 10;
        CurrentExp = 0;
        RequiredExp = 5;

    }

    public void GetRequiredExp()
    {
        int e = (Level - 2) * 15 + 5;
        if (e >= 500)
        {
            e = 500;
        }
        RequiredExp = e;
    }
}

/// <summary>
/// 用户武器数据
/// </summary>
public class UserArmsData
{
    /// <summary>
    /// 名称
    /// </summary>
    public ArmsType AT;//名称
    /// <summary>
    /// 最高等级
    /// </summary>
    public int LevelMax;//最高等级
    /// <summary>
    /// 当前等级
    /// </summary>
    public int Level;//当前等级
    /// <summary>
    /// 攻击力
    /// </summary>
    public int Attack;//攻击力
    /// <summary>
    /// 护甲
    /// </summary>
    public int Defense;//护甲
    /// <summary>
    /// 武器冷却时间
    /// </summary>
    public float Cooling;//武器冷却时间
    /// <summary>
    /// 单次施放武器数量
    /// </summary>
    public int Number;//武器数量
    /// <summary>
    /// 数值
    /// </summary>
    public float Value;//数值
    /// <summary>
    /// 范围
    /// </summary>
    public float Range;//范围
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc;
    /// <summary>
    /// 释放计时
    /// </summary>
    public float Rele;//释放计时
}
