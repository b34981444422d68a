using UnityEngine;

/// <summary>
/// Server message on the login screen. It is the scene object "PopUI/Panel_ui_serverPopup",
/// found by name each time, so OK only hides it.
/// </summary>
public class Panel_ui_serverErrorPopup : MonoBehaviour
{
    public UILabel label_info;
    public UIButton btn_ok;

    void Start()
    {
        EventDelegate eDelegate;
        eDelegate = new EventDelegate(this, "ClickBtn_ok");
        btn_ok.onClick.Add(eDelegate);
    }

    public void SetInfo(string info)
    {
        label_info.text = info;
    }

    void ClickBtn_ok()
    {
        GameSoundManager.playBtn();
        gameObject.SetActive(false);
    }
}
