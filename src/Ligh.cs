/*
 * A timed hitbox lasting 0.8 game-time seconds, with its attack taken from the player's
 * ArmsType.闪电法杖 entry. Damage comes from the base trigger handling.
 */
using UnityEngine;

public class Ligh : Arms
{
    public void OpenPanel()
    {
        //gc.player.userData.UADS 拿玩家防具数据逻辑
        this.closeTime = 0.8f;
        gameObject.SetActive(true);
        foreach (var aa in gc.player.userData.UADS)
        {
            if (aa.AT == ArmsType.闪电法杖)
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
