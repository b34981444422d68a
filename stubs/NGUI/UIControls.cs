// Stand-in for NGUI's input widgets UIButton, UIInput and UIPopupList: their event lists are List<EventDelegate>.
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
    [SerializeField] string mValue = "";

    // Changing the value runs onChange.
    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }

    public string text
    {
        get { return value; }
        set { this.value = value; }
    }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mValue = "";

    // Changing the value runs onChange with current set to this list.
    public string value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            UIPopupList before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }
}
