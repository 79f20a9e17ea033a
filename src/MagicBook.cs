/*
 * Spins rt and this object in opposite directions around Z, with attack and spin speed taken from
 * the player's ArmsType.鬼书 entry. rt is hidden after one game-time second.
 */
using UnityEngine;

public class MagicBook : Arms
{
    public float speed;
    public Transform rt;
    void Start()
    {
    }
    public void OpenPanel()
    {
        //gc.player.userData.UADS 拿玩家防具数据逻辑
        this.closeTime = 1f;
        rt.gameObject.SetActive(true);
        foreach (var aa in gc.player.userData.UADS)
        {
            if (aa.AT == ArmsType.鬼书)
            {
                attack = aa.Attack;
                speed = aa.Value;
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
            rt.gameObject.SetActive(false);
        }
        // Rotation is speed degrees per frame while the game runs (GameTime stops it), not scaled
        // by frame time, and it continues after rt is hidden.
        rt.Rotate(Vector3.forward * speed * GlobalManager.GameTime, Space.World);
        transform.Rotate(-Vector3.forward * speed * GlobalManager.GameTime, Space.World);
    }
}
