/*
 * An empty class with no members.
 */
using UnityEngine;

public class Consts
{
}

/// <summary>
/// 怪物类别
/// </summary>
public enum EnemyCategory
{
    /// <summary>
    /// 喽啰A
    /// </summary>
    喽啰A,
    /// <summary>
    /// 喽啰B
    /// </summary>
    喽啰B,
    /// <summary>
    /// 喽啰C（群落）
    /// </summary>
    喽啰C,
    /// <summary>
    /// 首领
    /// </summary>
    首领,
}

/// <summary>
/// 升级奖励类别
/// </summary>
public enum UpgradeType
{
    /// <summary>
    /// 武器
    /// </summary>
    武器,
    /// <summary>
    /// 属性
    /// </summary>
    属性,
    /// <summary>
    /// 效果
    /// </summary>
    效果,
    /// <summary>
    /// 超级武器
    /// </summary>
    超级武器,
}

/// <summary>
/// 属性类别
/// </summary>
public enum AttributeType
{
    /// <summary>
    /// 攻击
    /// </summary>
    攻击,
    /// <summary>
    /// 防御
    /// </summary>
    防御,
    /// <summary>
    /// 移速
    /// </summary>
    移速,
}

/// <summary>
/// 效果类别
/// </summary>
public enum EffectType
{
    /// <summary>
    /// 无敌
    /// </summary>
    无敌,
    /// <summary>
    /// 冰冻
    /// </summary>
    冰冻,
    /// <summary>
    /// 回血
    /// </summary>
    回血,
    /// <summary>
    /// 制裁
    /// </summary>
    制裁,
    /// <summary>
    /// 吸收
    /// </summary>
    吸收,
}

/// <summary>
/// 游戏音效
/// </summary>
public enum SEType
{
    /// <summary>
    /// 按钮
    /// </summary>
    按钮,
}

/// <summary>
/// 背景音乐
/// </summary>
public enum MUType
{
    /// <summary>
    /// 背景音乐
    /// </summary>
    背景音乐,
}
