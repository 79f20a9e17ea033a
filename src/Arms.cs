/*
 * Base for damaging objects. When a trigger meets an Enemy-tagged collider that has an Enemy
 * component, Hurt is called. Remove unregisters the object from gc.arms and destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Arms : MonoBehaviour
{
    //此公共参数，常驻即可
    public GameController gc;
    public int attack;//伤害值
    public float closeTime;//消失时间

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            Enemy em = collision.GetComponent<Enemy>();
            if (em != null)
            {//对怪物伤害处理
                Hurt(em);
            }
        }
    }
    public virtual void Hurt(Enemy em)
    {
        // Damage is player Attack plus this attack. For example, 10 plus 5 deals 15.
        em.BloodLoss(gc.player.userData.Attack + attack);
    }

    public void Remove()
    {
        gc.arms.Remove(this);//在gc中删除指定防具
        Destroy(gameObject);//删除自己
    }
}
