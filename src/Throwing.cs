/*
 * A projectile that travels along v3 for up to 3 game-time seconds, like Flying, but is removed on
 * its first enemy hit after dealing base damage.
 */
using UnityEngine;

public class Throwing : Arms
{
    public Vector3 v3;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void OpenPanel()
    {
        //gc.player.userData.UADS 拿玩家防具数据逻辑
        this.closeTime = 3f;
        gameObject.SetActive(true);
        foreach (var aa in gc.player.userData.UADS)
        {
            if (aa.AT == ArmsType.飞刀)
            {
                attack = aa.Attack;
                break;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        closeTime -= Time.deltaTime * GlobalManager.GameTime;
        if (closeTime <= 0)
        {
            // Destroy is deferred to the end of the frame, so the Translate below still runs this
            // frame.
            Remove();
        }
        transform.Translate(v3.normalized * speed * Time.deltaTime * GlobalManager.GameTime, Space.World);
    }

    public override void Hurt(Enemy em)
    {
        base.Hurt(em);
        Remove();
    }
}
