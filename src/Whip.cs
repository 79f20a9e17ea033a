/*
 * A brief lash active for 0.1 game-time seconds, with its attack taken from the player's
 * ArmsType.皮鞭 entry and hits handled by the base trigger.
 */
using UnityEngine;
/// <summary>
/// 鞭子
/// </summary>
public class Whip : Arms
{
    public void OpenPanel()
    {
        //gc.player.userData.UADS 拿玩家防具数据逻辑
        this.closeTime = 0.1f;
        gameObject.SetActive(true);
        foreach (var aa in gc.player.userData.UADS)
        {
            if (aa.AT == ArmsType.皮鞭)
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
            // Deactivating rather than removing keeps the object in gc.arms for reuse.
            gameObject.SetActive(false);
        }
    }
}
