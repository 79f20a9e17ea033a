/*
 * Runs the player during play. FixedUpdate moves and turns the sprite from the floating joystick,
 * and Update drives the timers. These timers cover invincibility, contact damage every 0.1 s, the
 * once-a-second aura, weapon cooldowns and staggered knife throws. Nothing in Update runs until
 * userData is assigned, and every timer and movement step is multiplied by GlobalManager.GameTime,
 * so setting it to 0 freezes them all. Damage, healing, revival and experience all go through
 * userData and refresh HPImage or the experience bar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    [SerializeField]
    public UserData userData;

    public SpriteRenderer sr;
    public Transform rt;

    public GameController gc;

    public Image HPImage;

    /// <summary>
    /// Last joystick direction, kept while the stick is idle; knives and flying stars are launched
    /// along it.
    /// </summary>
    public float tiemHP;
    /// <summary>
    /// 方向
    /// </summary>
    public Vector2 mdr = new Vector2(0, 1);

    public List<AudioSource> audios = new List<AudioSource>();

    /// <summary>
    /// Picks the clip by the weapon's enum index in soundEffectAE. Only 皮鞭, 鬼书 and 比盖的嗜血战斧 have an
    /// AudioSource (audios[0..2]), so other types play nothing here.
    /// </summary>
    public void CreateSound(ArmsType at)
    {
        AudioClip clip = AudioController.Instance.soundEffectAE[(int)at];
        AudioSource audio = null;
        switch (at)
        {
            case ArmsType.皮鞭:
                audio = audios[0];
                break;
            case ArmsType.鬼书:
                audio = audios[1];
                break;
            case ArmsType.比盖的嗜血战斧:
                audio = audios[2];
                break;
        }
        if (clip != null && audio != null)
        {
            audio.clip = clip;
            audio.Play();
        }
    }

    void Start()
    {
        // effD is the invincibility marker; Invincible shows it and the countdown in Update hides
        // it.
        effA.SetActive(false);
        effB.SetActive(false);
        effC.SetActive(false);
        effD.SetActive(false);
    }

    /// <summary>
    /// 特效
    /// </summary>
    public GameObject effA, effB, effC, effD;

    /// <summary>
    /// 攻击计时
    /// </summary>
    float createTime;
    /// <summary>
    /// 角色自身烧伤计时
    /// </summary>
    float createTimeA;

    public FloatingJoystick variableJoystick;

    void Update()
    {
        if (userData is not null)
        {
            // Invincibility counts down only while positive; effD is hidden on the frame it
            // reaches zero or below.
            if (InvincibleTime > 0)
            {
                InvincibleTime -= Time.deltaTime * GlobalManager.GameTime;
                if (InvincibleTime <= 0)
                {
                    effD.SetActive(false);
                }
            }

            ReleaseSkills();

            createTime += Time.deltaTime * GlobalManager.GameTime;
            createTimeA += Time.deltaTime * GlobalManager.GameTime;
            // Contact damage is checked every 0.1 s rather than every frame. Each enemy within
            // 0.45 units deals its full Attack, and none is taken while invincible.
            if (createTimeA > 0.1f)
            {
                createTimeA = 0;
                if (InvincibleTime<=0)
                {
                    foreach (var item in gc.enemys)
                    {
                        if (Vector3.Distance(transform.position,item.transform.position) <=0.45f)
                        {
                            print("1111");
                            if (item != null)
                            {
                                BloodLoss(item.Attack);
                            }
                        }
                    }
                }
            }

            if (createTime > 1.0f)
            {
                createTime = 0;

                // UADS[9] is 奥里格元素披风 in the UserData constructor order. Once a second at level 1
                // it slows every enemy in range and deals the cloak's Attack plus the player's
                // Attack.
                if (userData.UADS[9].Level == 1)
                {
                    for (int i = 0; i < gc.enemys.Count; i++)
                    {
                        Enemy a = gc.enemys[i];
                        if (a != null)
                        {
                            if (Vector3.Distance(transform.position, a.transform.position) <= userData.UADS[9].Range * GameController.RangeScale)
                            {
                                a.SlowDown(1, userData.UADS[9].Value);
                                int b = userData.UADS[9].Attack + userData.Attack;
                                if (gc.enemys[i].HP <= b)
                                {
                                    a.BloodLoss(b);
                                    // On a lethal hit the index steps back, so the loop does not
                                    // skip an entry if the kill takes the enemy out of gc.enemys.
                                    i--;
                                }
                                else
                                {
                                    a.BloodLoss(b);
                                }
                            }
                        }
                    }
                }
            }

            // Runs every frame to throw any knives queued by the 飞刀 cooldown.
            KnifeCreation();
        }
    }

    /// <summary>
    /// 武器释放
    /// </summary>
    public void ReleaseSkills()
    {
        // Each owned weapon (Level > 0) adds scaled frame time to Rele and fires once Rele reaches
        // Cooling; setting Rele back to 0 starts the next cooldown.
        foreach (var item in userData.UADS)
        {
            if (item.Level > 0)
            {
                item.Rele += Time.deltaTime * GlobalManager.GameTime;//l冷却时间
                // count limits targeted weapons to Number enemies per firing, taken in gc.enemys
                // order; with Number 2 and three enemies in range, the first two are hit.
                int count = item.Number;
                if (item.Rele >= item.Cooling)
                {
                    CreateSound(item.AT);
                    switch (item.AT)
                    {
                        case ArmsType.皮鞭:
                            skillA.OpenPanel();
                            item.Rele = 0;
                            break;
                        case ArmsType.飞刀:
                            // Only queues the knives; KnifeCreation throws them one every 0.2 s.
                            knifeCount = item.Number;
                            item.Rele = 0;
                            break;
                        case ArmsType.飞星权杖:
                            for (int i = 0; i < item.Number; i++)
                            {
                                // Each star gets its index i, along with the last movement
                                // direction.
                                gc.CreateFlying(mdr, i);
                            }
                            item.Rele = 0;
                            break;
                        case ArmsType.火球魔杖:
                            foreach (var E in gc.enemys)
                            {
                                if (E != null)
                                {
                                    if (Vector3.Distance(transform.position, E.transform.position) <= item.Range * GameController.RangeScale)
                                    {
                                        gc.CreateFireball(E);
                                        // Rele resets only when an enemy was in range, so with no
                                        // target the wand stays ready and fires as soon as one
                                        // comes close.
                                        item.Rele = 0;
                                        count--;
                                        if (count <= 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        case ArmsType.鬼书:
                            skillB.OpenPanel();
                            item.Rele = 0;
                            break;
                        case ArmsType.闪电法杖:
                            foreach (var E in gc.enemys)
                            {
                                if (E != null)
                                {
                                    if (Vector3.Distance(transform.position, E.transform.position) <= item.Range * GameController.RangeScale)
                                    {
                                        gc.CreateLigh(E);
                                        item.Rele = 0;
                                        count--;
                                        if (count <= 0)
                                        {
                                            break;
                                        }

                                    }
                                }
                            }
                            break;
                        case ArmsType.寒冰铠甲:

                            foreach (var E in gc.enemys)
                            {
                                if (E != null)
                                {
                                    if (Vector3.Distance(transform.position, E.transform.position) <= item.Range * GameController.RangeScale)
                                    {
                                        // The armour only slows and deals no damage, and its
                                        // cooldown resets even if no enemy was in range.
                                        E.SlowDown(1, item.Value);
                                    }
                                }
                            }
                            item.Rele = 0;
                            break;
                        case ArmsType.火焰头盔:
                            for (int i = 0; i < gc.enemys.Count; i++)
                            {
                                Enemy E = gc.enemys[i];
                                if (E != null)
                                {
                                    if (Vector3.Distance(transform.position, E.transform.position) <= item.Range * GameController.RangeScale)
                                    {
                                        E.BurnDown(1);
                                        int a = item.Attack + userData.Attack;
                                        if (gc.enemys[i].HP <= a)
                                        {
                                            E.BloodLoss(a);
                                            // Same step-back as the aura: it avoids skipping the
                                            // next enemy if a lethal hit removes this one from the
                                            // list.
                                            i--;
                                        }
                                        else
                                        {
                                            E.BloodLoss(a);
                                        }
                                    }
                                }
                            }
                            item.Rele = 0;
                            break;
                        case ArmsType.比盖的嗜血战斧:
                            skillC.OpenPanel();
                            item.Rele = 0;

                            break;
                        case ArmsType.奥里格元素披风:
                            foreach (var E in gc.enemys)
                            {
                                if (E != null)
                                {
                                    if (Vector3.Distance(transform.position, E.transform.position) <= item.Range * GameController.RangeScale)
                                    {
                                        gc.CreateBlock(E, 2);
                                    }
                                }
                            }
                            item.Rele = 0;
                            break;
                        default:
                            break;
                    }
                }

            }
        }
    }

    public float InvincibleTime;
    /// <summary>
    /// 皮鞭技能
    /// </summary>
    public Whip skillA;
    /// <summary>
    /// 鬼书技能
    /// </summary>
    public MagicBook skillB;
    /// <summary>
    /// 比盖战斧技能
    /// </summary>
    public Axe skillC;
    /// <summary>
    /// 经验获得
    /// </summary>
    /// <param name="count"></param>
    public void ExpGrowth(int count)
    {
        userData.CurrentExp += count;
        // At most one level per call; the surplus carries over. With 4/5 and a gain of 3, the
        // level goes up and 2 remains, and GetRequiredExp sets the next threshold.
        if (userData.CurrentExp >= userData.RequiredExp)
        {
            userData.Level++;
            userData.CurrentExp -= userData.RequiredExp;
            userData.GetRequiredExp();
            gc.upgrPanel.OpenPanel();
        }
        // The bar shows progress toward the current threshold.
        gc.gamePanel.expImage.fillAmount = (float)userData.CurrentExp / userData.RequiredExp;
    }

    /// <summary>
    /// 扣血
    /// </summary>
    public void BloodLoss(int force)
    {
        if (userData is not null)
        {
            // Total defence is the base value plus the Defense of every owned item.
            float defense = userData.Defense;

            foreach (var item in userData.UADS)
            {
                if (item.Level >= 1)
                {
                    defense += item.Defense;
                }
            }
            // Damage is cut by defence/(defence+40) and truncated. Defence 10 and force 20 give (1
            // - 10/50) * 20 = 16; defence 0 takes the full hit.
            int hp = (int)((1 - (defense / (defense + 40))) * force);
            userData.HP -= hp;
            // HP can drop below zero; the first check at or below zero opens the game-over screen.
            if (userData.HP <= 0)
            {
                gc.failurePanel.OpenPanel();
            }
            HPImage.fillAmount = (float)userData.HP / userData.HPMax;
        }
    }

    /// <summary>
    /// 复活
    /// </summary>
    public void Revival()
    {
        userData.HP = userData.HPMax;
        HPImage.fillAmount = (float)userData.HP / userData.HPMax;
    }

    /// <summary>
    /// 碰撞检测
    /// </summary>
    /// <param name="collision"></param>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        //碰撞经验
        if (collision.tag == "EXP")
        {
            Experience exp = collision.GetComponent<Experience>();//经验对象
            if (exp != null)
            {
                if (!exp.isColl)
                {
                    // isColl stops a pickup that is already being collected from being collected
                    // again.
                    exp.Collect(this, 0.2f);
                }
            }
        }
    }

    /// <summary>
    /// 移动方向
    /// </summary>
    void MoveRotation()
    {
        Vector3 A = Vector3.forward;//上
        Vector3 B = new Vector3(variableJoystick.Horizontal, 0, variableJoystick.Vertical);//变化方向
        // Vector3.Angle gives 0–180°, so the sign comes from the horizontal axis. Stick right
        // gives an angle of 90 and a z rotation of -90; stick left gives +90.
        float v = Vector3.Angle(A, B);//方向角度值
        if (variableJoystick.Horizontal >= 0)
        {
            rt.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -v));
        }
        else
        {
            rt.transform.rotation = Quaternion.Euler(new Vector3(0, 0, v));
        }
    }

    public void FixedUpdate()
    {
        if (variableJoystick.Horizontal == 0 && variableJoystick.Vertical == 0)
        {
            // An idle stick returns early, so mdr and the rotation keep their last values.
            return;
        }
        MoveRotation();
        if (variableJoystick.Direction != Vector2.zero)
        {
            mdr = variableJoystick.Direction;
        }
        // The step is per fixed update, not multiplied by deltaTime, and scaled by GameTime so
        // pausing stops movement.
        transform.position += new Vector3(variableJoystick.Horizontal * userData.Speed * GameController.PlayerSpeedScale * GlobalManager.GameTime, variableJoystick.Vertical * userData.Speed * GameController.PlayerSpeedScale * GlobalManager.GameTime);
        sr.flipX = variableJoystick.Horizontal >= 0 ? true : false;
    }

    /// <summary>
    /// 无敌
    /// </summary>
    public void Invincible(float time)
    {
        InvincibleTime = time;
        effD.SetActive(true);
    }

    /// <summary>
    /// 飞刀剩余数量
    /// </summary>
    int knifeCount;
    float KnifeTime;
    /// <summary>
    /// 飞刀创建
    /// </summary>
    public void KnifeCreation()
    {
        // One knife every 0.2 s until the queue empties; with Number 3 they leave about 0.2, 0.4
        // and 0.6 s after firing. A new cooldown overwrites any knives still queued.
        if (knifeCount > 0)
        {
            KnifeTime += Time.deltaTime * GlobalManager.GameTime;
            if (KnifeTime > 0.2f)
            {
                KnifeTime = 0;
                gc.CreateThrowing(mdr);
                knifeCount -= 1;
            }
        }
    }

    /// <summary>
    /// 食物加血
    /// </summary>
    /// <param name="id"></param>
    public void AddHp(int id)
    {
        // The argument is an amount of HP; the result is capped at HPMax.
        userData.HP += id;
        if (userData.HP > userData.HPMax)
        {
            userData.HP = userData.HPMax;
        }
        HPImage.fillAmount = (float)userData.HP / userData.HPMax;
    }
}
