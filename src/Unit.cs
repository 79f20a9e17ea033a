using UnityEngine;

/// <summary>
/// 敌方对象
/// </summary>
public class Unit : MonoBehaviour
{
    public SpriteRenderer sr;
    /// <summary>
    /// 体力
    /// </summary>
    public int HP { get; set; }
    /// <summary>
    /// 速度
    /// </summary>
    public int Speed { get; set; }
    /// <summary>
    /// 防御
    /// </summary>
    public int Defense { get; set; }
    /// <summary>
    /// 攻击
    /// </summary>
    public int Attack { get; set; }
}
