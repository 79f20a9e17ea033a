/*
 * Floating text that rises one unit per second and destroys itself after one second of unpaused
 * game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tips : MonoBehaviour
{
    public Text text;
    float time = 1;

    float speed = 1;

    void Update()
    {
        transform.Translate(Vector3.up * speed * Time.deltaTime * GlobalManager.GameTime);
        time -= Time.deltaTime * GlobalManager.GameTime;
        if (time <= 0)
        {
            Destroy(gameObject);
        }
    }
}
