/*
 * Moves an enemy and tracks its health and its knockback, slow and burn effects. Each frame, while
 * a player is assigned, Update either pushes the enemy away during a knockback timer or moves it:
 * 喽啰C travels along a fixed direction until its lifetime runs out, and every other category chases
 * the player. BloodLoss applies damage and shows it, and on death updates GameController's
 * per-category counters and may drop experience. Repel, SlowDown and BurnDown only set the timers
 * and values that Update counts down.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    public Player player;

    public GameObject hpa;
    public Image hpb;
    public EnemyCategory ec;

    public Vector3 vector3;
    public float DesTime;
    public int HP;
    public int HpMax;
    public float speed;
    public int Attack;
    public int EXP;
    public SpriteRenderer sr;

    public GameController gc;

    public float RepelTime;

    public float SlowTime;
    public float SLowValue = 1f;
    public float BurnTime;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (player != null)
        {
            if (RepelTime > 0)
            {
                RepelTime -= Time.deltaTime * GlobalManager.GameTime;
                // A negative max distance makes MoveTowards move away from the player, here at 10
                // units per second scaled by game time.
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, -10 * Time.deltaTime * GlobalManager.GameTime); 
            }
            else
            {
                if (ec == EnemyCategory.喽啰C)
                {
                    // Travels along vector3 in local space rather than homing. Speed is scaled by
                    // game time, the current slow multiplier and the global enemy speed scale.
                    transform.Translate(vector3.normalized * speed * Time.deltaTime*GlobalManager.GameTime*SLowValue*GameController.EnemySpeedScale, Space.Self);
                    DesTime -= Time.deltaTime * GlobalManager.GameTime;
                    if(DesTime <= 0)
                    {
                        // Removes the enemy from the controller's list before destroying it, so
                        // the list holds no destroyed enemy.
                        gc.enemys.Remove(this);
                        Destroy(this.gameObject);
                    }
                }
                else
                {
                    // Flips the sprite when the enemy is level with or to the right of the player.
                    sr.flipX =(transform.position.x >= player.transform.position.x);
                    transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime * GlobalManager.GameTime*SLowValue*GameController.EnemySpeedScale);
                }
            }

            if(SlowTime > 0)
            {
                SlowTime -= Time.deltaTime * GlobalManager.GameTime;
                if (SlowTime <= 0)
                {
                    // When the slow ends, the tint and the speed multiplier both return to normal.
                    sr.color = Color.white;
                    SLowValue = 1;
                }
            }


            if (BurnTime > 0)
            {
                BurnTime -= Time.deltaTime * GlobalManager.GameTime;
                if (BurnTime <= 0)
                {
                    sr.color = Color.white;
                }
            }
        }
    }

    public void BloodLoss(int force)
    {
        if (HP > 0)
        {
            HP -= force;
            gc.CreateTips(transform.position, force, Color.red);
            hpa.gameObject.SetActive(true);
            // Example: HP 30 of HpMax 120 gives a fill of 0.25. Integers are cast to float so the
            // division keeps its fraction.
            hpb.fillAmount = (float)HP / HpMax;
            if (HP <= 0)
            {
                // The int overload excludes its maximum, so sj is 0 to 99, and sj < 40 is a 40%
                // drop chance.
                int sj = Random.Range(0, 100);
                switch (ec)
                {
                    case EnemyCategory.喽啰A:
                        gc.enemyACount--;
                        if(sj < 40)
                        {
                            gc.CreateExp(ec, transform.position, EXP);
                        }
                    break;
                    case EnemyCategory.喽啰B:
                        gc.enemyBCount--;
                        if (sj < 60)
                        {
                            gc.CreateExp(ec, transform.position, EXP);
                        }
                        break;
                    // 喽啰C has no counter to decrement and drops experience 50% of the time. 首领
                    // always drops it.
                    case EnemyCategory.喽啰C:
                        if (sj < 50)
                        {
                            gc.CreateExp(ec, transform.position, EXP);
                        }
                        break;
                    case EnemyCategory.首领:
                        gc.enemyBossCount--;
                        gc.CreateExp(ec, transform.position, EXP);
                        break;
                }
                gc.enemys.Remove(this);
                Destroy(this.gameObject);
            }
        }
        else
        {
            // A hit on an enemy whose HP is already zero or below only removes and destroys it.
            gc.enemys.Remove(this);
            Destroy(this.gameObject);
        }
    }
    public void Repel(float time)
    {
        RepelTime = time;
    }
    /// <summary>
    /// Keeps the longer duration and the stronger, smaller multiplier. Example: a current value of
    /// 0.5 stays 0.5 when 0.8 is applied. The blue tint is reapplied on every call.
    /// </summary>
    public void SlowDown(float time,float value)
    {
        sr.color = Color.blue;
        if(SlowTime < time)
        {
            SlowTime = time;
        }
        if (SLowValue > value)
        {
            SLowValue = value;
        }
    }
    /// <summary>
    /// Only tints the enemy and extends the timer. No damage is dealt here.
    /// </summary>
    public void BurnDown(float time)
    {
        sr.color = Color.red;
        if (BurnTime < time)
        {
            BurnTime = time;
        }
    }
}
