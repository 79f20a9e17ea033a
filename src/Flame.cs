/*
 * A timed hitbox that takes its attack from the player's ArmsType.火焰头盔 entry. It hurts enemies
 * through the base trigger and is removed after 0.5 game-time seconds.
 */
using UnityEngine;

public class Flame : Arms
{
    public void OpenPanel()
    {
        //gc.player.userData.UADS 拿玩家防具数据逻辑
        this.closeTime = 0.5f;
        gameObject.SetActive(true);
        foreach (var aa in gc.player.userData.UADS)
        {
            if (aa.AT == ArmsType.火焰头盔)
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
    }
}
