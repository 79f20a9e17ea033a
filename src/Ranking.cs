/*
 * UI references for one leaderboard row, filled by RankingPanel.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 排行榜
/// </summary>
public class Ranking : MonoBehaviour
{
    public Image image;
    public Text textA, textB, textC;
}
