/*
 * Drives the guild panel. It fills the player's own guild labels from
 * GameDataManager.gameData_zongmen_me and builds one scroll row per entry of
 * gameData_zongmen_total. Over that list it opens the create, quit and buff-refresh dialogs. The
 * create, quit and buff requests go out through GameWWWManager, and this class only validates
 * input and toggles which child panels are visible. SetInfo builds the rows, and OnEnable then
 * reloads those rows each time the panel is shown again.
 */
using UnityEngine;

public class Panel_ui_16_zongmen : MonoBehaviour {

    /// <summary>
    /// One script per row, filled in SetScrollViewElements; stays null until SetInfo has run once.
    /// </summary>
    private Panel_ui_16_zongmenElement[] elementScripts;
    private int totalElmentAmount;

    public GameObject scroll_prefab;
    public GameObject scroll_prefab_parent;

    public UIButton btn_close;
    public UIButton btn_createGroup;
    public UIButton btn_quitGroup;

    public UIButton btn_refreshBuff;
    public UIButton btn_refreshBuff_no;
    public UIButton btn_refreshBuff_yes;

    public UILabel label_mygroup_groupName;
    public UILabel label_mygroup_groupCreator;
    public UILabel label_mygroup_groupBuff;
    public UILabel label_refreshBuff_currentBuff;

    public GameObject obj_panel_refreshBuff;
    public GameObject obj_panel_createGroup;
    public GameObject obj_panel_quitGroup;
    

    public UIButton btn_createGroup_close;
    public UIButton btn_createGroup_yes;
    public UIButton btn_createGroup_no;

    public UILabel label_createGroup_currentYuanbao;
    public UILabel label_createGroup_name;
    public UIInput input_createGroup_name;
    /// <summary>
    /// Cached copies of the create-dialog inputs, updated only by the OnInputVauleChanged handlers
    /// and read when the player confirms.
    /// </summary>
    private string string_createGroup_name;
    public UILabel label_createGroup_price;
    public UIInput input_createGroup_price;
    private int int_createGroup_price;
    public UILabel label_createGroup_Totalprice;
    /// <summary>
    /// Entry fee times 10, shown in the total label only; it is not sent with the create request.
    /// </summary>
    private int int_createGroup_totalPrice;

    public UIButton btn_quitGroup_close;
    public UIButton btn_quitGroup_yes;
    public UIButton btn_quitGroup_no;
    

    void Start() {

        EventDelegate eDelegate;
        // EventDelegate binds by method-name string, so each string here must match the name of a
        // Click method below.
        eDelegate = new EventDelegate(this, "ClickBtn_close");
        btn_close.onClick.Add(eDelegate);
        eDelegate = new EventDelegate(this, "ClickBtn_createGroup");
        btn_createGroup.onClick.Add(eDelegate);
        eDelegate = new EventDelegate(this, "ClickBtn_quitGroup");
        btn_quitGroup.onClick.Add(eDelegate);
       
        eDelegate = new EventDelegate(this, "ClickBtn_refreshBuff");
        btn_refreshBuff.onClick.Add(eDelegate);
        eDelegate = new EventDelegate(this, "ClickBtn_refreshBuff_no");
        btn_refreshBuff_no.onClick.Add(eDelegate);
        eDelegate = new EventDelegate(this, "ClickBtn_refreshBuff_yes");
        btn_refreshBuff_yes.onClick.Add(eDelegate);


        eDelegate = new EventDelegate(this, "ClickBtn_createGroup_close");
        btn_createGroup_close.onClick.Add(eDelegate);
        eDelegate = new EventDelegate(this, "ClickBtn_createGroup_yes");
        btn_createGroup_yes.onClick.Add(eDelegate);
        eDelegate = new EventDelegate(this, "ClickBtn_createGroup_no");
        btn_createGroup_no.onClick.Add(eDelegate);

        eDelegate = new EventDelegate(this, "ClickBtn_quitGroup_close");
        btn_quitGroup_close.onClick.Add(eDelegate);
        eDelegate = new EventDelegate(this, "ClickBtn_quitGroup_yes");
        btn_quitGroup_yes.onClick.Add(eDelegate);
        eDelegate = new EventDelegate(this, "ClickBtn_quitGroup_no");
        btn_quitGroup_no.onClick.Add(eDelegate);
        

        // Starting empty and at zero makes a confirm without any typing fail both create checks.
        string_createGroup_name = "";
        int_createGroup_price = 0;
    }

    void OnEnable() {
        // Null before the first SetInfo, so an early enable does nothing; later enables reload
        // each row from the current total list by its index.
        if (elementScripts != null) {
            for (int i = 0; i < elementScripts.Length; i++) {
                elementScripts[i].SetInfo(i);
            }
        }
    }
    

    public void SetInfo() {

        // Each label falls back to the placeholder text when the stored value is an empty string.
        if (GameDataManager.gameData_zongmen_me.name != "") {
            label_mygroup_groupName.text = GameDataManager.gameData_zongmen_me.name;
        }
        else {
            label_mygroup_groupName.text = "无";
        }
        if (GameDataManager.gameData_zongmen_me.creator != "") {
            label_mygroup_groupCreator.text = GameDataManager.gameData_zongmen_me.creator;
        }
        else {
            label_mygroup_groupCreator.text = "无";
        }
        if (GameDataManager.gameData_zongmen_me.buff != "") {
            label_mygroup_groupBuff.text = GameDataManager.gameData_zongmen_me.buff;
        }
        else {
            label_mygroup_groupBuff.text = "无";
        }
        // The same buff text also feeds the refresh dialog, so both places show the current buff.
        if (GameDataManager.gameData_zongmen_me.buff != "") {
            label_refreshBuff_currentBuff.text = GameDataManager.gameData_zongmen_me.buff;
        }
        else {
            label_refreshBuff_currentBuff.text = "无";
        }

        SetScrollViewElements();
    }


    private void SetScrollViewElements()
    {

        // Row count equals the guild list size; with an empty list no rows are built and
        // elementScripts becomes an empty array.
        totalElmentAmount = GameDataManager.gameData_zongmen_total.Count;
        // Height of one row, handed to UIRootManager for laying out the list.
        int elementHeight = 105;

        GameObject[] newObjs = new GameObject[totalElmentAmount];
        newObjs = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, this.gameObject, totalElmentAmount, elementHeight);

        elementScripts = new Panel_ui_16_zongmenElement[totalElmentAmount];
        for (int i = 0; i < totalElmentAmount; i++)
        {
            // Row i is tied to list index i, and Panel_ui_16_zongmenElement reads its data by that
            // index.
            elementScripts[i] = newObjs[i].GetComponent<Panel_ui_16_zongmenElement>();
            elementScripts[i].SetInfo(i);
        }

    }

    public void RefreshRoleStatus() {
        

    }
   

    void ClickBtn_close() {
        GameSoundManager.playClick();
        // Unity destroys the object at the end of the frame, so the lines below still run.
        Destroy(this.gameObject);
        GamePlay_Panel.currentIndex = -1;
        // The main panel is looked up by its scene object name, so renaming that object breaks
        // this lookup.
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }

    void ClickBtn_createGroup() {
        GameSoundManager.playClick();
        obj_panel_createGroup.gameObject.SetActive(true);
        // The guild list is hidden while the dialog is open and shown again by the dialog's close
        // and no buttons.
        scroll_prefab_parent.gameObject.SetActive(false);
    }

    void ClickBtn_quitGroup() {
        GameSoundManager.playClick();
        // A null or empty guild name means the player has no guild, so a popup is shown instead of
        // the quit dialog.
        if (GameDataManager.gameData_zongmen_me.name == null || GameDataManager.gameData_zongmen_me.name == "")
        {
            GamePlay_Panel.ShowPopInfo("尚未加入行会");
            return;
        }
        obj_panel_quitGroup.gameObject.SetActive(true);
        scroll_prefab_parent.gameObject.SetActive(false);
    }

    void ClickBtn_refreshBuff() {
        GameSoundManager.playClick();
        obj_panel_refreshBuff.gameObject.SetActive(true);
    }

    void ClickBtn_refreshBuff_no()
    {
        GameSoundManager.playClick();
        obj_panel_refreshBuff.gameObject.SetActive(false);
    }

    void ClickBtn_refreshBuff_yes()
    {
        GameSoundManager.playClick();

        // only the group creator can research a buff
        if (GameDataManager.GetUserAccount() == GameDataManager.gameData_zongmen_me.creator)
        {
            int zID = 0;
            int itemType; 
            // Searches the full list for the guild this account created under the current guild
            // name; the last match wins, and zID stays 0 if none matches.
            for (int i = 0; i < GameDataManager.gameData_zongmen_total.Count; i++) {
                if (GameDataManager.gameData_zongmen_total[i].creator ==
                    GameDataManager.GetUserAccount() && GameDataManager.gameData_zongmen_total[i].name ==
                    GameDataManager.gameData_zongmen_me.name) {
                    zID = GameDataManager.gameData_zongmen_total[i].zID;
                }
            }
            itemType = 100;

            // Sends the user id, the found zID and itemType 100; the return skips the creator-only
            // popup below.
            GameWWWManager.Order_buffzongmen(GameDataManager.GetUserId(),zID, itemType);
            return;
        }
        GamePlay_Panel.ShowPopInfo("只有行会创始人才可以研究行会增益");
    }



    //------ create group
    void ClickBtn_createGroup_close() {
        GameSoundManager.playClick();
        obj_panel_createGroup.gameObject.SetActive(false);
        scroll_prefab_parent.gameObject.SetActive(true);
    }

    void ClickBtn_createGroup_yes() {
        GameSoundManager.playClick();

        // Name is checked first, then the fee; any fee of 0 or below, including unparsable input,
        // stops here.
        if (string_createGroup_name == "") {
            GamePlay_Panel.ShowPopInfo("行会名称不能为空");
            return;
        }
        if (int_createGroup_price <= 0)
        {
            GamePlay_Panel.ShowPopInfo("入门费不能为0钻石");
            return;
        }

        // The dialog stays open after sending; only its close and no buttons hide it.
        GameWWWManager.Order_createzongmen(GameDataManager.GetUserId(),string_createGroup_name,int_createGroup_price);

    }

    void ClickBtn_createGroup_no() {
        GameSoundManager.playClick();
        obj_panel_createGroup.gameObject.SetActive(false);
        scroll_prefab_parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Not registered in Start; on every change it copies the input text into the cached name and
    /// echoes it to the label.
    /// </summary>
    public void OnInputVauleChanged_name() {
        GameSoundManager.playClick();
        string_createGroup_name = input_createGroup_name.value;
        label_createGroup_name.text = string_createGroup_name;
    }

    public void OnInputVauleChanged_price() {
        GameSoundManager.playClick();

        // Non-numeric or out-of-int-range text leaves the fee at 0. Example: "12" gives fee 12 and
        // total 120 with the diamond suffix; "abc" gives 0 and 0.
        if (!int.TryParse(input_createGroup_price.value, out int_createGroup_price)) {
            int_createGroup_price = 0;
        }
        label_createGroup_price.text = int_createGroup_price.ToString();

        int_createGroup_totalPrice = int_createGroup_price * 10;
        label_createGroup_Totalprice.text = int_createGroup_totalPrice+"钻石";
    }



    /// <summary>
    /// //------ quit Group
    /// </summary>
    void ClickBtn_quitGroup_close() {
        GameSoundManager.playClick();
        obj_panel_quitGroup.gameObject.SetActive(false);
        scroll_prefab_parent.gameObject.SetActive(true);
    }

    void ClickBtn_quitGroup_yes()
    {
        GameSoundManager.playClick();

        // Only the user id is sent, and the quit dialog stays open here.
        GameWWWManager.Order_quitzongmen(GameDataManager.GetUserId());
    }

    void ClickBtn_quitGroup_no() {
        GameSoundManager.playClick();
        obj_panel_quitGroup.gameObject.SetActive(false);
        scroll_prefab_parent.gameObject.SetActive(true);
    }

}
