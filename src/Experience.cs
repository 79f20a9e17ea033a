/*
 * An experience pickup that grows with the boss category. Collect assigns the player and a short
 * retreat time. Update first drifts the pickup away from the player, then homes in on them. Within
 * 0.5 units it grants EXP, leaves GameController's list and is destroyed.
 */
using UnityEngine;

public class Experience : MonoBehaviour
{
    public GameController gc;
    public Transform image;
    public float speed;

    public bool isColl;
    public int EXP;
    public float reTime;
    public Player player;
    // Use this for initialization
    void Start()
    {

    }
    public void OpenPanel(EnemyCategory et)
    {
        if (et == EnemyCategory.首领)
        {
            image.transform.localScale = new Vector3(1.4f,1.4f, 1);
        }
        else
        {
            image.transform.localScale = new Vector3(.7f, .7f, 1);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if(player!= null)
        {
            if (reTime > 0)
            {
                // This timer runs on raw deltaTime, while the movement speed is scaled by game
                // time.
                reTime -= Time.deltaTime;
                // A negative distance moves the pickup away from the player before it homes in.
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, -speed * Time.deltaTime * GlobalManager.GameTime); 
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime * GlobalManager.GameTime);
                if (Vector3.Distance(transform.position, player.transform.position) <= 0.5f)
                {
                    player.ExpGrowth(EXP);
                    gc.exps.Remove(this);
                    Destroy(this.gameObject);
                }
            }
        }
    }
    public void Collect(Player player,float rt=0.2f)
    {
        this.player = player;
        reTime = rt;
        isColl = true;
    }
}
