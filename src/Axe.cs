/*
 * A short-lived axe swing that takes its attack from the player's ArmsType.比盖的嗜血战斧 entry. On each
 * hit it heals the player by 2 and pushes the enemy back.
 */
using UnityEngine;

public class Axe : Arms
{
    public void OpenPanel()
    {
        //gc.player.userData.UADS 拿玩家防具数据逻辑
        this.closeTime = 0.5f;
        gameObject.SetActive(true);
        foreach (var aa in gc.player.userData.UADS)
        {
            if (aa.AT == ArmsType.比盖的嗜血战斧)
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
            // This only deactivates the object, so it stays in gc.arms. OpenPanel can reopen it
            // and reset the timer.
            gameObject.SetActive(false);
        }
    }

    public override void Hurt(Enemy em)
    {
        base.Hurt(em);
        gc.player.AddHp(2);
        gc.CreateTips(gc.player.transform.position, 2, Color.green);
        em.Repel(0.1f);
    }
}
