/*
 * Drives a battle scene. Every physics step it advances four spawn timers and creates enemy
 * prefabs at random points around the player. Other scripts call its Create methods to spawn
 * experience drops, floating numbers, weapon effects and their sounds. Every enemy, drop and
 * weapon object gets a back-reference in its gc field and is added to the enemys, exps or arms
 * list; tips and sounds are not tracked. Enemy strength is fixed at spawn from the player's level
 * and the EnemHPMF multiplier. Per-level weapon stats sit in hard-coded UserArmsData tables, and
 * the longest play time is kept in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using StarkSDKSpace;
using System;


/// <summary>
/// Scene controller that the inspector wires to prefabs, parent transforms and UI panels. The
/// Create methods clone those prefabs with Instantiate, so each referenced prefab and parent must
/// be assigned before the first FixedUpdate, or spawning fails with an exception. In each upgrade
/// table, entries ascend from Level 1, so entry i holds Level i + 1. The numbers inside each Desc
/// string are separate text, so changing Attack, Cooling or Range means editing the Desc as well.
/// </summary>
public class GameController : MonoBehaviour
{
    public const float RangeScale = 0.2f;
    public const float PlayerSpeedScale = 0.00045f;
    public const float EnemySpeedScale = 0.45f;
    /// <summary>
    /// 主角
    /// </summary>
    public Player player;
    /// <summary>
    /// 喽啰A怪
    /// </summary>
    public Enemy enemyA;
    /// <summary>
    /// 喽啰B怪
    /// </summary>
    public Enemy enemyB;
    /// <summary>
    /// 喽啰C怪
    /// </summary>
    public Enemy enemyC;
    /// <summary>
    /// BOSS怪
    /// </summary>
    public Enemy enemyD;
    /// <summary>
    /// 经验值
    /// </summary>
    public Experience exp;
    /// <summary>
    /// 飞刀
    /// </summary>
    public Throwing throwing;
    /// <summary>
    /// 飞星权杖
    /// </summary>
    public Flying flying;
    /// <summary>
    /// 火球魔杖
    /// </summary>
    public Fireball fireball;
    /// <summary>
    /// 闪电法杖
    /// </summary>
    public Ligh ligh;
    /// <summary>
    /// 寒冰铠甲
    /// </summary>
    public Cold cold;
    /// <summary>
    /// 火焰头盔
    /// </summary>
    public Flame flame;
    /// <summary>
    /// 鬼书
    /// </summary>
    public Block block;
    /// <summary>
    /// 声音
    /// </summary>
    public Sound sound;
    /// <summary>
    /// 提示框
    /// </summary>
    public Tips tips;
    /// <summary>
    /// 怪物父物体
    /// </summary>
    public Transform enemytrs;
    /// <summary>
    /// 经验值父物体
    /// </summary>
    public Transform exptrs;
    /// <summary>
    /// 道具父物体
    /// </summary>
    public Transform atts;
    /// <summary>
    /// 创建距离玩家最小距离
    /// </summary>
    [Header("创建距离玩家最小距离")]
    public Vector2 PRMA;
    /// <summary>
    /// 创建距离玩家最大距离
    /// </summary>
    [Header("创建距离玩家最大距离")]
    public Vector2 PRMX;
    /// <summary>
    /// 群落创建距离玩家最小距离
    /// </summary>
    [Header("群落创建距离玩家最小距离")]
    public Vector2 PRMAB;
    /// <summary>
    /// 群落创建距离玩家最大距离
    /// </summary>
    [Header("群落创建距离玩家最大距离")]
    public Vector2 PRMXB;
    /// <summary>
    /// 怪物出现时间
    /// </summary>
    private float createTime;
    /// <summary>
    /// 怪物体力
    /// </summary>
    public int EnemHPMF = 1;
    /// <summary>
    /// 基础面板
    /// </summary>
    public BasePanel basePanel;
    /// <summary>
    /// 游戏面板
    /// </summary>
    public GamePanel gamePanel;
    /// <summary>
    /// 升级面板
    /// </summary>
    public UpgrPanel upgrPanel;
    /// <summary>
    /// 失败面板
    /// </summary>
    public FailurePanel failurePanel;
    /// <summary>
    /// 记录面板
    /// </summary>
    public RecordingPanel recordingPanel;
    /// <summary>
    /// 现有怪物集合
    /// </summary>
    public List<Enemy> enemys = new List<Enemy>();
    /// <summary>
    /// 现有经验值集合
    /// </summary>
    public List<Experience> exps = new List<Experience>();
    /// <summary>
    /// 现有道具集合
    /// </summary>
    public List<Arms> arms = new List<Arms>();
    /// <summary>
    /// Seconds built up toward the next spawn of each kind, scaled by GlobalManager.GameTime. In
    /// CreateEnemy, A drives enemyA and B drives enemyB. C drives the enemyD prefab, capped by
    /// enemyBossCount. D drives the group of 20 enemyC instances.
    /// </summary>
    private float enemyTimeA;
    private float enemyTimeB;
    private float enemyTimeC;
    private float enemyTimeD;
    /// <summary>
    /// 怪物A的数量
    /// </summary>
    public int enemyACount;
    /// <summary>
    /// 怪物B的数量
    /// </summary>
    public int enemyBCount;
    /// <summary>
    /// 怪物Boss的数量
    /// </summary>
    public int enemyBossCount;
    /// <summary>
    /// 物品A的升级内容集合
    /// </summary>
    public List<UserArmsData> ATAS = new List<UserArmsData>()
    {
        new UserArmsData(){ AT= ArmsType.皮鞭,Level = 1,Attack = 7,Cooling = 2,Number = 1,Desc="每2秒朝移动方向攻击一次，造成7点伤害"},
        new UserArmsData(){AT= ArmsType.皮鞭,Level = 2,Attack = 9,Cooling = 1.7f,Number = 1,Desc="每1.7秒朝移动方向攻击一次，造成9点伤害"},
        new UserArmsData(){AT= ArmsType.皮鞭,Level = 3,Attack = 12,Cooling = 1.4f,Number = 1,Desc="每1.4秒朝移动方向攻击一次，造成12点伤害"},
        new UserArmsData(){AT= ArmsType.皮鞭,Level = 4,Attack = 15,Cooling = 1.1f,Number = 1,Desc="每1.1秒朝移动方向攻击一次，造成15点伤害"},
        new UserArmsData(){AT= ArmsType.皮鞭,Level = 5,Attack = 19,Cooling = 0.8f,Number = 1,Desc="每0.8秒朝移动方向攻击一次，造成19点伤害"},
        new UserArmsData(){AT= ArmsType.皮鞭,Level = 6,Attack = 24,Cooling = 0.7f,Number = 1,Desc="每0.7秒朝移动方向攻击一次，造成24点伤害"},
        new UserArmsData(){AT= ArmsType.皮鞭,Level = 7,Attack = 30,Cooling = 0.6f,Number = 1,Desc="每0.6秒朝移动方向攻击一次，造成30点伤害"},
        new UserArmsData(){AT= ArmsType.皮鞭,Level = 8,Attack = 40,Cooling = 0.5f,Number = 1,Desc="每0.5秒朝移动方向攻击一次，造成40点伤害"},
        new UserArmsData(){AT= ArmsType.皮鞭,Level = 9,Attack = 50,Cooling = 0.4f,Number = 1,Desc="每0.4秒朝移动方向攻击一次，造成50点伤害"},
        new UserArmsData(){AT= ArmsType.皮鞭,Level = 10,Attack = 60,Cooling = 0.3f,Number = 1,Desc="每0.3秒朝移动方向攻击一次，造成60点伤害"}
    };
    /// <summary>
    /// 物品B的升级内容集合
    /// </summary>
    public List<UserArmsData> ATBS = new List<UserArmsData>()
    {
        new UserArmsData(){ AT= ArmsType.飞刀,Level = 1,Attack = 10,Cooling = 3f,Number=1,Desc="朝目标移动方向投掷一把飞刀，对碰到的怪物造成10点伤害"},
        new UserArmsData(){AT= ArmsType.飞刀,Level = 2,Attack = 12,Cooling = 3,Number=2,Desc="朝目标移动方向投掷二把飞刀，对碰到的怪物造成12点伤害"},
        new UserArmsData(){AT= ArmsType.飞刀,Level = 3,Attack = 15,Cooling = 3,Number=3,Desc="朝目标移动方向投掷三把飞刀，对碰到的怪物造成15点伤害"},
        new UserArmsData(){AT= ArmsType.飞刀,Level = 4,Attack = 19,Cooling = 3,Number=4,Desc="朝目标移动方向投掷四把飞刀，对碰到的怪物造成19点伤害"},
        new UserArmsData(){AT= ArmsType.飞刀,Level = 5,Attack = 24,Cooling = 3f,Number=5,Desc="朝目标移动方向投掷五把飞刀，对碰到的怪物造成24点伤害"},
        new UserArmsData(){AT= ArmsType.飞刀,Level = 6,Attack = 30,Cooling = 3f,Number=6,Desc="朝目标移动方向投掷六把飞刀，对碰到的怪物造成30点伤害"},
        new UserArmsData(){AT= ArmsType.飞刀,Level = 7,Attack = 40,Cooling = 3f,Number=7,Desc="朝目标移动方向投掷七把飞刀，对碰到的怪物造成40点伤害"},
        new UserArmsData(){AT= ArmsType.飞刀,Level = 8,Attack = 55,Cooling = 3f,Number=8,Desc="朝目标移动方向投掷八把飞刀，对碰到的怪物造成55点伤害"},
        new UserArmsData(){AT= ArmsType.飞刀,Level = 9,Attack = 65,Cooling = 3f,Number=9,Desc="朝目标移动方向投掷九把飞刀，对碰到的怪物造成65点伤害"},
        new UserArmsData(){AT= ArmsType.飞刀,Level = 10,Attack = 80,Cooling = 3f,Number=10,Desc="朝目标移动方向投掷十把飞刀，对碰到的怪物造成80点伤害"}
    };
    /// <summary>
    ///物品C的升级内容集合
    /// </summary>
    public List<UserArmsData> ATCS = new List<UserArmsData>()
    {
        new UserArmsData(){ AT= ArmsType.飞星权杖,Level = 1,Attack = 5,Cooling = 2f,Number=1,Desc="顺时针发射一枚飞星，可穿透怪物，造成5点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 2,Attack = 7,Cooling = 2f,Number=2,Desc="顺时针发射二枚飞星，可穿透怪物，造成7点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 3,Attack = 9,Cooling = 2f,Number=3,Desc="顺时针发射三枚飞星，可穿透怪物，造成9点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 4,Attack = 11,Cooling = 2f,Number=4,Desc="顺时针发射四枚飞星，可穿透怪物，造成11点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 5,Attack = 13,Cooling = 2f,Number=5,Desc="顺时针发射五枚飞星，可穿透怪物，造成13点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 6,Attack = 15,Cooling = 2f,Number=6,Desc="顺时针发射六枚飞星，可穿透怪物，造成15点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 7,Attack = 18,Cooling = 2f,Number=7,Desc="顺时针发射七枚飞星，可穿透怪物，造成18点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 8,Attack = 22,Cooling = 2f,Number=8,Desc="顺时针发射八枚飞星，可穿透怪物，造成22点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 9,Attack = 27,Cooling = 2f,Number=9,Desc="顺时针发射九枚飞星，可穿透怪物，造成27点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 10,Attack = 35,Cooling = 2f,Number=10,Desc="顺时针发射十枚飞星，可穿透怪物，造成35点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 11,Attack = 44,Cooling = 2f,Number=11,Desc="顺时针发射十一枚飞星，可穿透怪物，造成44点伤害"},
        new UserArmsData(){AT= ArmsType.飞星权杖,Level = 12,Attack = 55,Cooling = 2f,Number=12,Desc="顺时针发射十二枚飞星，可穿透怪物，造成55点伤害"}
    };
    /// <summary>
    ///物品D的升级内容集合
    /// </summary>
    public List<UserArmsData> ATDS = new List<UserArmsData>()
    {
        new UserArmsData(){ AT= ArmsType.火球魔杖,Level = 1,Attack = 5,Cooling = 2f,Number=1,Range=30,Desc="朝30码内最近的目标发射一枚火球，造成5点伤害"},
        new UserArmsData(){AT= ArmsType.火球魔杖,Level = 2,Attack = 10,Cooling = 2f,Number=2,Range=30,Desc="朝30码内最近的目标发射二枚火球，造成10点伤害"},
        new UserArmsData(){AT= ArmsType.火球魔杖,Level = 3,Attack = 20,Cooling = 2f,Number=3,Range=30,Desc="朝30码内最近的目标发射三枚火球，造成20点伤害"},
        new UserArmsData(){AT= ArmsType.火球魔杖,Level = 4,Attack = 30,Cooling = 2f,Number=4,Range=30,Desc="朝30码内最近的目标发射四枚火球，造成30点伤害"},
        new UserArmsData(){AT= ArmsType.火球魔杖,Level = 5,Attack = 40,Cooling = 2f,Number=5,Range=30,Desc="朝30码内最近的目标发射五枚火球，造成40点伤害"},
        new UserArmsData(){AT= ArmsType.火球魔杖,Level = 6,Attack = 50,Cooling = 2f,Number=6,Range=30,Desc="朝30码内最近的目标发射六枚火球，造成50点伤害"},
        new UserArmsData(){AT= ArmsType.火球魔杖,Level = 7,Attack = 60,Cooling = 2f,Number=7,Range=30,Desc="朝30码内最近的目标发射七枚火球，造成60点伤害"},
        new UserArmsData(){AT= ArmsType.火球魔杖,Level = 8,Attack = 70,Cooling = 2f,Number=8,Range=30,Desc="朝30码内最近的目标发射八枚火球，造成70点伤害"}
    };
    /// <summary>
    ///物品E的升级内容集合
    /// </summary>
    public List<UserArmsData> ATES = new List<UserArmsData>()
    {
        new UserArmsData(){ AT= ArmsType.鬼书,Level = 1,Attack = 5,Cooling = 2f,Number=1,Value=2,Desc="召唤一本鬼书护体，对触碰到的怪物造成5点伤害，等级越高鬼书速度越快"},
        new UserArmsData(){AT= ArmsType.鬼书,Level = 2,Attack = 10,Cooling = 2f,Number=2,Value=3,Desc="召唤一本鬼书护体，对触碰到的怪物造成10点伤害，等级越高鬼书速度越快"},
        new UserArmsData(){AT= ArmsType.鬼书,Level = 3,Attack = 15,Cooling = 2f,Number=3,Value=4,Desc="召唤一本鬼书护体，对触碰到的怪物造成15点伤害，等级越高鬼书速度越快"},
        new UserArmsData(){AT= ArmsType.鬼书,Level = 4,Attack = 20,Cooling = 2f,Number=4,Value=5,Desc="召唤一本鬼书护体，对触碰到的怪物造成20点伤害，等级越高鬼书速度越快"},
        new UserArmsData(){AT= ArmsType.鬼书,Level = 5,Attack = 25,Cooling = 2f,Number=5,Value=6,Desc="召唤一本鬼书护体，对触碰到的怪物造成25点伤害，等级越高鬼书速度越快"},
        new UserArmsData(){AT= ArmsType.鬼书,Level = 6,Attack = 33,Cooling = 2f,Number=5,Value=7,Desc="召唤一本鬼书护体，对触碰到的怪物造成33点伤害，等级越高鬼书速度越快"},
        new UserArmsData(){AT= ArmsType.鬼书,Level = 7,Attack = 41,Cooling = 2f,Number=5,Value=8,Desc="召唤一本鬼书护体，对触碰到的怪物造成41点伤害，等级越高鬼书速度越快"},
        new UserArmsData(){AT= ArmsType.鬼书,Level = 8,Attack = 49,Cooling = 2f,Number=5,Value=9,Desc="召唤一本鬼书护体，对触碰到的怪物造成49点伤害，等级越高鬼书速度越快"},
        new UserArmsData(){AT= ArmsType.鬼书,Level = 9,Attack = 57,Cooling = 2f,Number=5,Value=10,Desc="召唤一本鬼书护体，对触碰到的怪物造成57点伤害，等级越高鬼书速度越快"},
        new UserArmsData(){AT= ArmsType.鬼书,Level = 10,Attack = 65,Cooling = 2f,Number=5,Value=11,Desc="召唤一本鬼书护体，对触碰到的怪物造成65点伤害，等级越高鬼书速度越快"}
    };
    /// <summary>
    ///物品F的升级内容集合
    /// </summary>
    public List<UserArmsData> ATFS = new List<UserArmsData>()
    {
        new UserArmsData(){ AT= ArmsType.闪电法杖,Level = 1,Attack = 5,Cooling = 2f,Number=1,Range=25,Desc="召唤闪电，对25码范围内的一个目标造成5点伤害"},
        new UserArmsData(){AT= ArmsType.闪电法杖,Level = 2,Attack = 15,Cooling = 2f,Number=2,Range=25,Desc="召唤二道闪电，对25码范围内的两个目标造成15点伤害"},
        new UserArmsData(){AT= ArmsType.闪电法杖,Level = 3,Attack = 20,Cooling = 2f,Number=3,Range=25,Desc="召唤三道闪电，对25码范围内的三个目标造成20点伤害"},
        new UserArmsData(){AT= ArmsType.闪电法杖,Level = 4,Attack = 25,Cooling = 2f,Number=4,Range=25,Desc="召唤四道闪电，对25码范围内的四个目标造成25点伤害"},
        new UserArmsData(){AT= ArmsType.闪电法杖,Level = 5,Attack = 30,Cooling = 2f,Number=5,Range=25,Desc="召唤五道闪电，对25码范围内的五个目标造成30点伤害"},
        new UserArmsData(){AT= ArmsType.闪电法杖,Level = 6,Attack = 35,Cooling = 2f,Number=6,Range=25,Desc="召唤六道闪电，对25码范围内的六个目标造成35点伤害"},
        new UserArmsData(){AT= ArmsType.闪电法杖,Level = 7,Attack = 40,Cooling = 2f,Number=7,Range=25,Desc="召唤七道闪电，对25码范围内的七个目标造成40点伤害"},
        new UserArmsData(){AT= ArmsType.闪电法杖,Level = 8,Attack = 45,Cooling = 2f,Number=8,Range=25,Desc="召唤八道闪电，对25码范围内的八个目标造成45点伤害"},
        new UserArmsData(){AT= ArmsType.闪电法杖,Level = 9,Attack = 50,Cooling = 2f,Number=9,Range=25,Desc="召唤九道闪电，对25码范围内的九个目标造成50点伤害"},
        new UserArmsData(){AT= ArmsType.闪电法杖,Level = 10,Attack = 55,Cooling = 2f,Number=10,Range=25,Desc="召唤十道闪电，对25码范围内的十个目标造成55点伤害"}
    };
    /// <summary>
    ///物品G的升级内容集合
    /// </summary>
    public List<UserArmsData> ATGS = new List<UserArmsData>()
    {
        new UserArmsData(){ AT= ArmsType.寒冰铠甲,Level = 1,Defense = 10,Cooling = 5f,Range=10,Value=0.4f,Desc="增加10点防御，每过5秒，降低10码范围内的怪物移速40%，持续1秒"},
        new UserArmsData(){AT= ArmsType.寒冰铠甲,Level = 2,Defense = 12,Cooling = 4.5f,Range=10,Value=0.45f,Desc="增加12点防御，每过4.5秒，降低10码范围内的怪物移速45%，持续1秒"},
        new UserArmsData(){AT= ArmsType.寒冰铠甲,Level = 3,Defense = 15,Cooling = 4f,Range=10,Value=0.5f,Desc="增加15点防御，每过4秒，降低10码范围内的怪物移速50%，持续1秒"},
        new UserArmsData(){AT= ArmsType.寒冰铠甲,Level = 4,Defense = 18,Cooling = 3.5f,Range=10,Value=0.55f,Desc="增加18点防御，每过3.5秒，降低10码范围内的怪物移速55%，持续1秒"},
        new UserArmsData(){AT= ArmsType.寒冰铠甲,Level = 5,Defense = 22,Cooling = 3f,Range=10,Value=0.6f,Desc="增加22点防御，每过3秒，降低10码范围内的怪物移速60%，持续1秒"},
        new UserArmsData(){AT= ArmsType.寒冰铠甲,Level = 6,Defense = 27,Cooling = 2.5f,Range=10,Value=0.65f,Desc="增加27点防御，每过2.5秒，降低10码范围内的怪物移速65%，持续1秒"},
        new UserArmsData(){AT= ArmsType.寒冰铠甲,Level = 7,Defense = 35,Cooling = 2f,Range=10,Value=0.75f,Desc="增加35点防御，每过2秒，降低10码范围内的怪物移速75%，持续1秒"}
    };
    /// <summary>
    ///物品H的升级内容集合
    /// </summary>
    public List<UserArmsData> ATHS = new List<UserArmsData>()
    {
        new UserArmsData(){ AT= ArmsType.火焰头盔,Level = 1,Attack = 5,Defense = 10,Range=10,Cooling = 1f,Desc="增加10点防御，浑身燃烧，灼烧附近10码范围内的敌人,使其每秒受到5点伤害"},
        new UserArmsData(){AT= ArmsType.火焰头盔,Level = 2,Attack = 10,Defense = 11,Range=10,Cooling = 1f,Desc="增加11点防御，浑身燃烧，灼烧附近10码范围内的敌人,使其每秒受到10点伤害"},
        new UserArmsData(){AT= ArmsType.火焰头盔,Level = 3,Attack = 15,Defense = 12,Range=10,Cooling = 1f,Desc="增加12点防御，浑身燃烧，灼烧附近10码范围内的敌人,使其每秒受到15点伤害"},
        new UserArmsData(){AT= ArmsType.火焰头盔,Level = 4,Attack = 20,Defense = 13,Range=10,Cooling = 1f,Desc="增加13点防御，浑身燃烧，灼烧附近10码范围内的敌人,使其每秒受到20点伤害"},
        new UserArmsData(){AT= ArmsType.火焰头盔,Level = 5,Attack = 30,Defense = 15,Range=10,Cooling = 1f,Desc="增加15点防御，浑身燃烧，灼烧附近10码范围内的敌人,使其每秒受到30点伤害"}
    };

    /// <summary>
    /// 比盖的嗜血战斧
    /// </summary>
    public UserArmsData ATIS = new UserArmsData() { AT = ArmsType.比盖的嗜血战斧, Level = 1, Attack = 500, Cooling = 1.2f, Number = 1, Desc = "增加500点攻击力，击退攻击范围内的所有怪物，并吸取每只怪物2点HP" };
    /// <summary>
    /// 奥里格元素披风
    /// </summary>
    public UserArmsData ATJS = new UserArmsData()
    {
        AT=ArmsType.奥里格元素披风,
        Attack=100,
        Level=1,
        Defense=100,
        Cooling=5,
        Number=1,
        Value=0.8f,
        Range=10,
        Desc="增加100点防御，20点移速，对10码范围内所有怪物减速80%，并使其每秒受到100点伤害，另外每5秒还会冰冻范围内所有敌人2秒"
    };

    /// <summary>
    /// 通关表
    /// </summary>
    private string PT = "PlayTime";
    /// <summary>
    /// Spawning runs on the fixed physics step, so Time.deltaTime read inside CreateEnemy returns
    /// the fixed timestep. The timers therefore advance by the same amount each call, whatever the
    /// frame rate.
    /// </summary>
    void FixedUpdate()
    {

        CreateEnemy();

    }
    void Update()
    {

    }
    /// <summary>
    /// 创建怪物
    /// </summary>
    private void CreateEnemy()
    {

        // Adds the fixed timestep multiplied by GlobalManager.GameTime, so a GameTime of 0 freezes
        // all four spawn timers.
        enemyTimeA += Time.deltaTime * GlobalManager.GameTime;
        // The interval shrinks as the multiplier grows: EnemHPMF 1 gives one enemyA every 2
        // seconds, and EnemHPMF 4 gives one every 0.5 seconds. With EnemHPMF 0 the float division
        // gives infinity and the timer never reaches it. enemyACount is only incremented in this
        // class, so the branch stops once the count reaches 55 unless other code lowers it.
        if (enemyTimeA >= 2f / EnemHPMF && enemyACount < 55)
        {
            // The timer resets to 0 instead of subtracting the interval. Any overshoot from the
            // step that crossed the threshold is lost, so the real interval rounds up to the next
            // fixed step.
            enemyTimeA = 0;

            Enemy enemy = Instantiate(enemyA);
            // The enemy is parented under enemytrs first and then given a world position, so the
            // parent's transform does not move the spawn point.
            enemy.transform.SetParent(enemytrs.transform);
            enemy.transform.position = RandomLocation();
            enemy.player = player;
            // HP is set once at spawn from the current player level: level 4 with EnemHPMF 1 gives
            // 4 × 3 × 1 = 12. Enemies already alive keep their value when the player levels up,
            // and HpMax copies the starting HP.
            enemy.HP = player.userData.Level * 3 * EnemHPMF;
            enemy.HpMax = enemy.HP;
            enemy.Attack = 10 * EnemHPMF;
            enemy.EXP = 8;
            enemy.gc = this;
            enemyACount++;
            enemy.ec = EnemyCategory.喽啰A;
            enemy.speed = 2;
            enemys.Add(enemy);
        }
        enemyTimeB += Time.deltaTime * GlobalManager.GameTime;
        // enemyB spawns every 10 scaled seconds, up to 20 counted by enemyBCount. Unlike enemyA,
        // its interval does not depend on EnemHPMF. HP is level × 2 × EnemHPMF, so a level 5
        // player with EnemHPMF 1 meets 10 HP.
        if (enemyTimeB >= 10 && enemyBCount < 20)
        {
            enemyTimeB = 0;

            Enemy enemy = Instantiate(enemyB);
            enemy.transform.SetParent(enemytrs.transform);
            enemy.transform.position = RandomLocation();
            enemy.player = player;
            enemy.HP = player.userData.Level * 2 * EnemHPMF;
            enemy.HpMax = enemy.HP;
            enemy.Attack = 10 * EnemHPMF;
            enemy.EXP = 8;
            enemy.gc = this;
            enemyBCount++;
            enemy.ec = EnemyCategory.喽啰B;
            enemy.speed = 2.5f;
            enemys.Add(enemy);
        }
        enemyTimeC += Time.deltaTime * GlobalManager.GameTime;
        // This timer spawns the enemyD prefab with category 首领, counted in enemyBossCount: one
        // every 30 scaled seconds, up to 10. A level 3 player with EnemHPMF 2 meets 3 × 100 × 2 =
        // 600 HP, Attack 100 and 200 EXP.
        if (enemyTimeC >= 30 && enemyBossCount < 10)
        {
            enemyTimeC = 0;

            Enemy enemy = Instantiate(enemyD);
            enemy.transform.SetParent(enemytrs.transform);
            enemy.transform.position = RandomLocation();
            enemy.player = player;
            enemy.HP = player.userData.Level * 100 * EnemHPMF;
            enemy.HpMax = enemy.HP;
            enemy.Attack = 50 * EnemHPMF;
            enemy.EXP = 200;
            enemy.gc = this;
            enemyBossCount++;
            enemy.speed = 4;
            enemy.ec = EnemyCategory.首领;
            enemys.Add(enemy);
        }
        enemyTimeD += Time.deltaTime * GlobalManager.GameTime;
        // Group spawn with no count cap: every 20 scaled seconds, 20 enemyC instances appear at
        // once around a single point.
        if (enemyTimeD >= 20)
        {
            enemyTimeD = 0;
            // The centre is picked once, outside the loop, so all 20 enemies share it.
            Vector3 v3 = RandomLocationA();
            for (int i = 0; i < 20; i++)
            {
                Enemy enemy = Instantiate(enemyC);
                enemy.transform.SetParent(enemytrs.transform);
                // The int overload of Random.Range leaves out its maximum, so each offset is a
                // whole number from 0 to 5. The group therefore fills a 6 by 6 grid stretching
                // toward +x and +y from v3. Repeated offsets put several enemies on the same spot.
                enemy.transform.position = v3 + new Vector3(UnityEngine.Random.Range(0, 6), UnityEngine.Random.Range(0, 6));
                enemy.player = player;
                enemy.HP = player.userData.Level * EnemHPMF;
                enemy.HpMax = enemy.HP;
                enemy.Attack = 10 * EnemHPMF;
                enemy.EXP = 8;
                enemy.gc = this;
                // The direction toward the player is taken from the player's position at spawn
                // time and normalised to length 1.
                enemy.vector3 = (player.transform.position - enemy.transform.position).normalized;
                enemy.DesTime = 20;
                enemy.speed = 13;
                enemy.ec = EnemyCategory.喽啰C;
                enemys.Add(enemy);
            }
        }
    }
    /// <summary>
    /// 创建提示框
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="ep"></param>
    /// <param name="co"></param>
    public void CreateTips(Vector3 pos, int ep, Color co)
    {
        // The floating number goes under the experience root exptrs and is not added to any list.
        Tips expr = Instantiate(tips);
        expr.transform.SetParent(exptrs.transform);
        expr.transform.position = pos;
        // The int is turned into its decimal text, so 25 shows as 25, drawn in the given colour.
        expr.text.text = ep + "";
        expr.text.color = co;
    }
    /// <summary>
    /// 创建经验值框
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="ep"></param>
    public void CreateExp(EnemyCategory et, Vector3 pos, int ep)
    {
        // Each drop gets a back-reference, its EXP amount and the category of the enemy that
        // dropped it, and is registered in exps.
        Experience expr = Instantiate(exp);
        expr.gc = this;
        expr.transform.SetParent(exptrs.transform);
        expr.transform.position = pos;
        expr.EXP = ep;
        // OpenPanel is called only after the back-reference, parent, position and EXP have been
        // set.
        expr.OpenPanel(et);
        exps.Add(expr);
    }
    /// <summary>
    /// 创建飞刀
    /// </summary>
    /// <param name="v3"></param>
    public void CreateThrowing(Vector3 v3)
    {
        // The knife starts at the player and copies the rotation of player.rt. Its travel
        // direction comes from v3, with speed 7.
        Throwing expr = Instantiate(throwing);
        expr.gc = this;

        // The sound is parented to the new projectile, so it moves with the projectile once it is
        // placed at the player.
        CreateSound(ArmsType.飞刀, expr.transform);
        expr.transform.SetParent(atts.transform);
        expr.transform.position = player.transform.position;
        expr.transform.rotation = player.rt.rotation;
        expr.v3 = v3;
        expr.speed = 7;
        expr.OpenPanel();
        arms.Add(expr);
    }
    /// <summary>
    /// 创建飞星
    /// </summary>
    /// <param name="v3"></param>
    public void CreateFlying(Vector3 v3, int count)
    {
        Flying expr = Instantiate(flying);
        expr.gc = this;

        CreateSound(ArmsType.飞星权杖, expr.transform);
        expr.transform.SetParent(atts.transform);
        expr.transform.position = player.transform.position;
        // The direction is Vector3.up turned count × 30 degrees about z. Count 0 points up, count
        // 3 gives (-1, 0, 0), and count 12 comes back to straight up, so 12 stars cover the full
        // circle in 30-degree steps.
        expr.v3 = Quaternion.Euler(0, 0, count * 30) * Vector3.up;
        expr.speed = 3;
        expr.OpenPanel();
        arms.Add(expr);
    }
    /// <summary>
    /// 创建火球
    /// </summary>
    /// <param name="enm"></param>
    public void CreateFireball(Enemy enm)
    {
        // The fireball starts at the player and is given its target enemy, with speed 3.
        Fireball expr = Instantiate(fireball);
        expr.gc = this;

        CreateSound(ArmsType.火球魔杖, expr.transform);
        expr.transform.SetParent(atts.transform);
        expr.transform.position = player.transform.position;
        expr.speed = 3;
        expr.enemy = enm;
        expr.OpenPanel();
        arms.Add(expr);
    }
    /// <summary>
    /// 创建闪电
    /// </summary>
    /// <param name="enm"></param>
    public void CreateLigh(Enemy enm)
    {
        Ligh expr = Instantiate(ligh);
        expr.gc = this;

        CreateSound(ArmsType.闪电法杖, expr.transform);
        expr.transform.SetParent(atts.transform);
        // Unlike the flying projectiles, lightning is placed directly at the target enemy's
        // current position.
        expr.transform.position = enm.transform.position;
        expr.OpenPanel();
        arms.Add(expr);
    }
    /// <summary>
    /// 创建寒冰铠甲
    /// </summary>
    /// <param name="enm"></param>
    public void CreateCold(Enemy enm)
    {
        // Plays no sound, unlike the weapon methods above. The effect is placed at the given
        // enemy's position and registered in arms.
        Cold expr = Instantiate(cold);
        expr.gc = this;
        expr.transform.SetParent(atts.transform);
        expr.transform.position = enm.transform.position;
        expr.OpenPanel();
        arms.Add(expr);
    }
    /// <summary>
    /// 创建火焰头盔
    /// </summary>
    /// <param name="enm"></param>
    public void CreateFlame(Enemy enm)
    {
        // Same pattern as CreateCold: no sound, placed at the given enemy's position, and tracked
        // in arms.
        Flame expr = Instantiate(flame);
        expr.gc = this;
        expr.transform.SetParent(atts.transform);
        expr.transform.position = enm.transform.position;
        expr.OpenPanel();
        arms.Add(expr);
    }
    /// <summary>
    /// 创建鬼书
    /// </summary>
    /// <param name="enm"></param>
    public void CreateBlock(Enemy enm, float time = 0.5f)
    {
        Block expr = Instantiate(block);
        expr.gc = this;
        // The book is parented to the enemy's transform rather than atts, so it moves with that
        // enemy and is destroyed with it when the enemy object is destroyed.
        expr.transform.SetParent(enm.transform);
        expr.transform.position = enm.transform.position;
        // OpenPanel receives the enemy's category and the time argument, which defaults to 0.5.
        expr.OpenPanel(enm.ec, time);
        arms.Add(expr);
    }
    /// <summary>
    /// 创建声音
    /// </summary>
    /// <param name="at"></param>
    public void CreateSound(ArmsType at, Transform tr)
    {
        Sound expr = Instantiate(sound);
        expr.transform.SetParent(tr);
        // The clip is looked up by the numeric value of the ArmsType, so the order of
        // soundEffectAE must match the order of the enum.
        AudioClip clip = AudioController.Instance.soundEffectAE[(int)at];
        // If either the clip or the AudioSource is missing, the Sound object is still created and
        // parented but stays silent.
        if (clip != null && expr.AS != null)
        {
            expr.AS.clip = clip;
            expr.AS.Play();
        }
    }
    /// <summary>
    /// 计算创建怪物的位置(框外都可以)
    /// </summary>
    /// <returns></returns>
    private Vector3 RandomLocation()
    {
        // Each axis picks a side on its own, then a distance between that axis's minimum and
        // maximum. The starting values given to x and y are always overwritten.
        int index1 = UnityEngine.Random.Range(0, 2);
        float x = PRMA.x;
        float y = PRMA.y;
        if (index1 == 0)
        {
            x = UnityEngine.Random.Range(PRMA.x, PRMX.x);
        }
        else
        {
            // With negated bounds, x lands between -PRMX.x and -PRMA.x, mirroring the positive
            // side.
            x = UnityEngine.Random.Range(-PRMA.x, -PRMX.x);
        }
        int index2 = UnityEngine.Random.Range(0, 2);
        if (index2 == 0)
        {
            y = UnityEngine.Random.Range(PRMA.y, PRMX.y);
        }
        else
        {
            y = UnityEngine.Random.Range(-PRMA.y, -PRMX.y);
        }

        // Both axes are at least their minimum away from the player. With positive minimums, the
        // point always falls in one of four corner rectangles, never directly beside, above or
        // below the player. For example, PRMA (10, 6) and PRMX (14, 9) give |x| from 10 to 14 and
        // |y| from 6 to 9. The z value comes from the player.
        return new Vector3(x, y) + player.transform.position;
    }
    /// <summary>
    /// 计算创建怪物的位置(框外都可以)
    /// </summary>
    /// <returns></returns>
    private Vector3 RandomLocationA()
    {
        // Follows the same corner-region rule as RandomLocation, but uses the PRMAB and PRMXB
        // bounds for the group centre.
        int index1 = UnityEngine.Random.Range(0, 2);
        float x = PRMAB.x;
        float y = PRMAB.y;
        if (index1 == 0)
        {
            x = UnityEngine.Random.Range(PRMAB.x, PRMXB.x);
        }
        else
        {
            x = UnityEngine.Random.Range(-PRMAB.x, -PRMXB.x);
        }
        int index2 = UnityEngine.Random.Range(0, 2);
        if (index2 == 0)
        {
            y = UnityEngine.Random.Range(PRMAB.y, PRMXB.y);
        }
        else
        {
            y = UnityEngine.Random.Range(-PRMAB.y, -PRMXB.y);
        }

        // Only the group centre comes from here. CreateEnemy adds up to 5 units in +x and +y for
        // each enemy, so members can land slightly beyond PRMXB.
        return new Vector3(x, y) + player.transform.position;
    }

    /// <summary>
    /// 获取通关
    /// </summary>
    /// <returns></returns>
    public int GetPlayTime()
    {
        // Returns the best stored value of gamePanel.gameTime in whole units, read from the
        // PlayTime key, or 0 when nothing has been saved.
        return PlayerPrefs.GetInt(PT, 0);
    }
    /// <summary>
    /// 设置通关
    /// </summary>
    public void SetPlayTime()
    {
        // Writes only when the new value is larger, so the stored number is always the maximum.
        // gameTime is cut to an int first: with 95 stored, a gameTime of 120.7 writes 120, while
        // 94.9 becomes 94 and leaves 95 in place.
        if (GetPlayTime() < (int)gamePanel.gameTime)
        {
            PlayerPrefs.SetInt(PT, (int)gamePanel.gameTime);
        }
    }

}
