using UnityEngine;

/// <summary>
/// 音乐控制
/// </summary>
public class Sound : MonoBehaviour
{
    public AudioSource AS;
}
