/*
 * A projectile that homes on its enemy each frame and removes itself when that target is gone. On
 * its first hit it deals base damage and removes itself.
 */
using UnityEngine;

public class Fireball : Arms
{
    public float speed;
    public Enemy enemy;
    public void OpenPanel()
    {
        //gc.player.userData.UADS 拿玩家防具数据逻辑
        this.closeTime = 0.5f;
        gameObject.SetActive(true);
        foreach (var aa in gc.player.userData.UADS)
        {
            if (aa.AT == ArmsType.火球魔杖)
            {
                attack = aa.Attack;
                break;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Unity's null check also matches a destroyed Enemy, so a killed target ends the fireball.
        if (enemy != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, enemy.transform.position, speed * Time.deltaTime * GlobalManager.GameTime);
        }
        else
        {
            Remove();
        }
    }

    public override void Hurt(Enemy em)
    {
        base.Hurt(em);
        Remove();
    }
}
