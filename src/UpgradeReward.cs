/*
 * One selectable reward card on the upgrade panel. Clicking it marks this card as the only
 * selected one and stores it as upgrPanel.UR. It then shows just the confirm button that fits:
 * buttons 2 and 3 when textB is visible, button 1 for a 超级武器 reward, otherwise button 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeReward : MonoBehaviour
{
    public Image icon;
    public Image imagea;
    public Text texta;
    public Text textb;
    public Text textc;
    public UpgradeData UD;
    public UpgrPanel upgrPanel;

    public Image imageb;
    public Image imageC;
    void Start()
    {

    }

    void Update()
    {

    }

    public void ClickPanel()
    {
        AudioController.Instance.PlaySoundEffect(SEType.按钮, 1);
        // Clears the selection marker on every card before showing this one's, so only one card
        // looks selected.
        foreach (var item in upgrPanel.urs)
        {
            item.imageb.gameObject.SetActive(false);
        }
        imageb.gameObject.SetActive(true);

        upgrPanel.UR = this;

        // All buttons are hidden first, so only the chosen set stays visible; upgrPanel.buttons
        // needs at least four entries.
        foreach (var item in upgrPanel.buttons)
        {
            item.gameObject.SetActive(false);
        }
        if (upgrPanel.textB.gameObject.activeInHierarchy)
        {
            upgrPanel.buttons[2].gameObject.SetActive(true);
            upgrPanel.buttons[3].gameObject.SetActive(true);
        }
        else if (UD.UT == UpgradeType.超级武器)
        {
            upgrPanel.buttons[1].gameObject.SetActive(true);

        }
        else
        {
            upgrPanel.buttons[0].gameObject.SetActive(true);
        }
    }
}
