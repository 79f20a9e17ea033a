/*
 * A timed effect lasting 5 game-time seconds that copies Value from the player's ArmsType.寒冰铠甲
 * entry and removes itself on expiry.
 */
using UnityEngine;

public class Cold : Arms
{
    public float Value;
    public void OpenPanel()
    {
        //gc.player.userData.UADS 拿玩家防具数据逻辑
        this.closeTime = 5f;
        gameObject.SetActive(true);

        foreach (var aa in gc.player.userData.UADS)
        {
            if (aa.AT == ArmsType.寒冰铠甲)
            {
                this.attack = 0;
                this.Value = aa.Value;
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

    /// <summary>
    /// Left empty, so touching an enemy does nothing here, not even the base damage.
    /// </summary>
    public override void Hurt(Enemy em)
    {

    }
}
