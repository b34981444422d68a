using UnityEngine;

/// <summary>
/// Server message shown for a given number of seconds. GamePlay_Panel keeps only one, found by
/// its clone name, so it stays active until it is destroyed.
/// </summary>
public class Panel_ui_popInfoInTime : MonoBehaviour
{
    public UILabel label_info;
    //未给出时间时的显示时间（秒）
    public int defaultTime = 3;

    public void SetInfo(string info, int time)
    {
        label_info.text = info;
        if (time <= 0)
        {
            time = defaultTime;
        }
        Destroy(gameObject, time);
    }
}
