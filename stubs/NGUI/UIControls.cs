// Stand-in for NGUI's input widgets UIButton and UIInput (their event lists are List<EventDelegate>) and UIPopupList.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    // A click arrives as gameObject.SendMessage("OnClick").
    void OnClick()
    {
        if (enabled) EventDelegate.Execute(onClick);
    }
}

public class UIInput : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string stored = "";

    // Changing the value runs onChange.
    public string value
    {
        get { return stored; }
        set
        {
            if (value == null) value = "";
            if (stored == value) return;
            stored = value;
            EventDelegate.Execute(onChange);
        }
    }

    public string text { set { this.value = value; } }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;
    public string value;
}
