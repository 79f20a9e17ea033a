/*
 * A timed effect that stops enemies it touches for the time it has left, and is removed when that
 * time runs out. Its image is scaled to 0.8 for EnemyCategory.首领 and 0.3 otherwise.
 */
using UnityEngine;

public class Block : Arms
{
    public Transform image;

    public void OpenPanel(EnemyCategory et, float time)
    {
        //gc.player.userData.UADS 拿玩家防具数据逻辑
        this.closeTime = time;
        gameObject.SetActive(true);

        if (et == EnemyCategory.首领)
        {
            image.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }
        else
        {
            image.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        }

        foreach (var aa in gc.player.userData.UADS)
        {
            if (aa.AT == ArmsType.奥里格元素披风)
            {
                this.attack = 0;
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

    public override void Hurt(Enemy em)
    {
        // The base is never called, so no damage is dealt. For example, opened with 3, an enemy
        // touching it after 1 second gets speed 0 for the remaining 2.
        if (this.closeTime != 20)
        {
            em.SlowDown(closeTime, 0f);//传入持续时间 和 速度
        }
    }
}
