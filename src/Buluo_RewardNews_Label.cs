/*
 * Keeps a second shared text log with the same append pattern but a 40000-character reset limit
 * and no battle-flag check; AddText never looks the label up itself, so text sent before Start has
 * run is dropped.
 */
using UnityEngine;

public class Buluo_RewardNews_Label : MonoBehaviour
{
    private static UILabel newsLabel;

    // Use this for initialization
    void Start()
    {
        newsLabel = GameObject.Find("Buluo_RewardNews_Label").GetComponent<UILabel>();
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
            return;
        }

        int maxLength = 40000;
        if (newsLabel.text.Length > maxLength)
        {
            ClearText();
        }

        newsLabel.text = (newsLabel.text + "\n" + text).Replace(@"\n", "\n");
    }

    public static void ResetText()
    {
        newsLabel.text = "";
    }
}
