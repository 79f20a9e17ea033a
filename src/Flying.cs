/*
 * A straight-line projectile moving along v3 at a speed scaled by game time. It deals base damage
 * to every enemy it passes and is removed after 3 game-time seconds.
 */
using UnityEngine;

public class Flying : Arms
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
            if (aa.AT == ArmsType.飞星权杖)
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
            Remove();
        }
        // Normalizing makes each step independent of v3's length; a zero v3 leaves the projectile
        // still.
        transform.Translate(v3.normalized * speed * Time.deltaTime * GlobalManager.GameTime, Space.World);
    }
}
