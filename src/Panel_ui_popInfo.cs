using UnityEngine;

/// <summary>
/// Short message under "PopUI"; also the floating damage number, whose TweenPosition (aimed by the
/// caller after SetInfo) plays on its own. Destroys itself after lifeTime seconds.
/// </summary>
public class Panel_ui_popInfo : MonoBehaviour
{
    public UILabel label_info;
    //显示时间（秒）
    public float lifeTime = 2.0f;

    public void SetInfo(string info)
    {
        label_info.text = info;
        Destroy(gameObject, lifeTime);
    }

    //多行奖励信息，每行多显示半秒
    public void SetInfo(string info, int lineNum)
    {
        label_info.text = info;
        Destroy(gameObject, lifeTime + 0.5f * lineNum);
    }
}
