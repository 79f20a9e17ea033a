using UnityEngine;

/// <summary>
/// 武器名称
/// </summary>
public enum ArmsType
{
    /// <summary>
    /// 皮鞭
    /// </summary>
    皮鞭,
    /// <summary>
    /// 小刀
    /// </summary>
    飞刀,
    /// <summary>
    /// 飞星权杖（环绕）
    /// </summary>
    飞星权杖,
    /// <summary>
    /// 火球魔杖
    /// </summary>
    火球魔杖,
    /// <summary>
    /// 鬼书
    /// </summary>
    鬼书,
    /// <summary>
    /// 闪电法杖
    /// </summary>
    闪电法杖,
    /// <summary>
    /// 寒冰铠甲
    /// </summary>
    寒冰铠甲,
    /// <summary>
    /// 火焰头盔
    /// </summary>
    火焰头盔,
    /// <summary>
    /// 比盖的嗜血战斧
    /// </summary>
    比盖的嗜血战斧,
    /// <summary>
    /// 奥里格元素披风
    /// </summary>
    奥里格元素披风,
}

/// <summary>
/// 武器数据
/// </summary>
public class ArmsData : MonoBehaviour
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID { get; set; }
    /// <summary>
    /// 图标
    /// </summary>
    public string Icon { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    public ArmsType AT { get; set; }
    /// <summary>
    /// 最高等级
    /// </summary>
    public int LevelMax { get; set; }
    /// <summary>
    /// 当前等级
    /// </summary>
    public int Level { get; set; }
    /// <summary>
    /// 攻击力
    /// </summary>
    public int Attack { get; set; }
    /// <summary>
    /// 释放冷却
    /// </summary>
    public float Cooling { get; set; }
    /// <summary>
    /// 释放数量
    /// </summary>
    public int Number { get; set; }
    /// <summary>
    /// 移动速度
    /// </summary>
    public float Speed { get; set; }
    /// <summary>
    /// 数值
    /// </summary>
    public float Value { get; set; }
    /// <summary>
    /// 范围
    /// </summary>
    public float Range { get; set; }
}
