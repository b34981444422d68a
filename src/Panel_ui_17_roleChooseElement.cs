/*
 * Renders one role row with its name, description and selection marker. On a click it stores its
 * index as the shared choice and asks the parent panel to redraw every row.
 */
using UnityEngine;


public class Panel_ui_17_roleChooseElement : MonoBehaviour {

    int mIndex;

    public UITexture texture_icon;
    public UILabel label_name;
    public UILabel label_info;
    public UIButton btn_choose;
    public GameObject obj_choosePic;

    private Panel_ui_17_roleChoose panel_ui_17_roleChoose_script;


    void Start() {
        EventDelegate eDelegate;
        eDelegate = new EventDelegate(this, "ClickBtn_choose");
        btn_choose.onClick.Add(eDelegate);

        // Relies on the row being placed two levels below the object that carries
        // Panel_ui_17_roleChoose.
        panel_ui_17_roleChoose_script = transform.parent.parent.gameObject.GetComponent<Panel_ui_17_roleChoose>();

    }

    public void SetInfo(int index) {


        mIndex = index;

        // Row index i reads text entry i+1, matching the one-entry offset the panel uses.
        label_name.text = GameTextManager.roleName[mIndex + 1];
        label_info.text = GameTextManager.roleInfo[mIndex + 1];

        // The stored choice starts marked, also when it is left from an earlier visit.
        if (mIndex == Panel_ui_17_roleChoose.chooseItemIndex) {
            obj_choosePic.gameObject.SetActive(true);
        }
        else {
            obj_choosePic.gameObject.SetActive(false);
        }
    }

    void ClickBtn_choose() {
        GameSoundManager.playBtn();

        Panel_ui_17_roleChoose.chooseItemIndex = mIndex;
        // Redraws all rows, so the previously marked row clears its marker.
        panel_ui_17_roleChoose_script.RefreshInfo();
    }

    public void RefreshInfo(int index) {

        if (mIndex == Panel_ui_17_roleChoose.chooseItemIndex)
        {
            obj_choosePic.gameObject.SetActive(true);
        }
        else {
            obj_choosePic.gameObject.SetActive(false);
        }
    }


}
