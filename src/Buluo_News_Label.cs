/*
 * Uses one static UILabel, found by its scene object name in Start or later in AddText, as a
 * shared text log that any code can read, append to or blank. AddText blanks the log instead of
 * appending whenever none of the five battle panels has its isShowBattleNews flag set.
 */
using UnityEngine;

public class Buluo_News_Label : MonoBehaviour
{
    private static UILabel newsLabel;

    // Use this for initialization
    void Start()
    {
        newsLabel = GameObject.Find("Buluo_News_Label").GetComponent<UILabel>();
    }

    public static string GetText()
    {
        return newsLabel.text;
    }

    public static void ClearText()
    {
        newsLabel.text = "";
    }

    public static void AddText(string text)
    {
        if (newsLabel == null)
        {
            newsLabel = GameObject.Find("Buluo_News_Label").GetComponent<UILabel>();
        }

        if (newsLabel == null)
        {
            return;
        }

        if (Panel_ui_2_Battle.isShowBattleNews == false && Panel_ui_11_PVP.isShowBattleNews == false && Panel_ui_14_kuangBattle.isShowBattleNews == false && Panel_ui_18_bossBattle.isShowBattleNews == false && Panel_ui_19_kuaquBattle.isShowBattleNews == false)
        {
            ClearText();
            return;
        }
            

        int maxLength = 6000;
        // Once the log passes 6000 characters it is emptied, not trimmed, so the new line starts a
        // fresh log.
        if (newsLabel.text.Length > maxLength)
        {
            ClearText();
        }

        // Replace turns a literal backslash-n pair inside the incoming text into a real line
        // break.
        newsLabel.text = (newsLabel.text + "\n" + text).Replace(@"\n", "\n");
    }

    public static void ResetText()
    {
        newsLabel.text = "";
    }
}
