/*
 * Leaderboard panel. Each opening destroys the old rows and builds 50 ranked rows plus one
 * transparent spacer from the fixed Names and Times tables, which are sorted by descending
 * seconds. The player's best time from gc.GetPlayTime is inserted once, at the first entry it
 * beats, and playRan shows the player's own time and rank.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankingPanel : MonoBehaviour
{
    public GameController gc;
    public List<Ranking> rankings = new List<Ranking>();
    public Ranking ranking;
    public Transform content;
    public Ranking playRan;
    public Sprite spriteA;
    public Sprite spriteB;

    public void ClosePanel()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        gameObject.SetActive(false);
    }

    string[] Names = { "CHN20220", "USA45121", "CHN16542", "CHN78264", "JAP24631", "KOR12121", "CHN01361", "CHN24693", "CHN77489", "CHN45687", "CHN70012", "CHN73539", "CHN00257", "CHN66322", "CHN47896", "CHN78332", "CHN14132", "CHN21456", "CHN14345", "USA22121", "CHN20255", "CHN21036", "KOR42101", "CHN44155", "CHN32589", "CHN45749", "CHN15152", "CHN74163", "CHN10158", "CHN69278", "CHN98986", "USA99891", "CHN34789", "CHN10145", "CHN00144", "CHN10158", "CHN40410", "CHN37845", "CHN65651", "CHN63625", "CHN24522", "CHN28946", "USA68202", "KOR13289", "CHN36452", "CHN60612", "CHN00478", "CHN43499", "CHN52145", "JAP00241" };
    int[] Times = { 3324, 3131, 3063, 3015, 2941, 2883, 2835, 2461, 2387, 2372, 2335, 2184, 2112, 2087, 2075, 2053, 2042, 2027, 2009, 1965, 1953, 1930, 1917, 1896, 1881, 1839, 1822, 1798, 1791, 1789, 1752, 1741, 1735, 1732, 1724, 1704, 1669, 1639, 1523, 1499, 1496, 1452, 1387, 1365, 1292, 1261, 1247, 1212, 1197, 1142 };

    public void OpenPanel()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        gameObject.SetActive(true);

        // Clears rows from any earlier opening before building new ones.
        foreach (var item in rankings)
        {
            Destroy(item.gameObject);
        }
        rankings.Clear();

        // temA indexes Names and Times; it does not advance on the player's row, so the fixed
        // entries shift down one place and the last one drops off.
        int temA = 0;

        bool IsBlv = false;

        int playTime = gc.GetPlayTime();

        for (int i = 0; i < 51; i++)
        {
            int a = i + 1;
            Ranking r = Instantiate(ranking);
            rankings.Add(r);
            r.transform.SetParent(content);
            r.transform.localScale = Vector3.one;
            // The 51st row is a blank, fully transparent spacer.
            if (i == 50)
            {
                r.image.color = new Color(0, 0, 0, 0f);
                r.textA.text = "";
                r.textB.text = "";
                r.textC.text = "";
                break;
            }
            else
            {
                playRan.textC.text = (playTime / 60).ToString("D2") + "分" + (playTime % 60).ToString("D2") + "秒";

                // Even ranks use spriteA and odd ranks use spriteB, giving alternating row
                // backgrounds.
                if (a % 2 == 0)
                {
                    r.image.sprite = spriteA;
                }
                else
                {
                    r.image.sprite = spriteB;
                }
                r.textA.text = a + "";

                // IsBlv ensures the player appears only once. With 3100 s the player beats 3063
                // but not 3131, so the player takes rank 3. If no entry is beaten, the player gets
                // no row and playRan.textA is left unchanged.
                if (playTime > Times[temA] && !IsBlv)
                {
                    IsBlv = true;
                    r.textB.text = "你";
                    r.textC.text = playRan.textC.text;
                    playRan.textA.text = a + "";
                }
                else
                {
                    r.textB.text = Names[temA];
                    // Times are in seconds, so 3324 shows as "55分24秒".
                    r.textC.text = (Times[temA] / 60).ToString("D2") + "分" + (Times[temA] % 60).ToString("D2") + "秒";
                    temA++;
                }

                a++;
            }
        }
    }
}
