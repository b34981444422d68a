/*
 * Lists the selectable roles from GameTextManager.roleName and tracks the picked row in a static
 * index shared with the row scripts. It sends that choice with Order_setzhiye. When a row is
 * clicked it notifies this panel so every marker is redrawn, and FinishRoleChoose closes the panel
 * and switches the main panel through ClickBtn_1_battle.
 */
using UnityEngine;

public class Panel_ui_17_roleChoose : MonoBehaviour {


    private Panel_ui_17_roleChooseElement[] elementScripts;
    private int totalElmentAmount;

    private GameObject[] newObjs;

    public GameObject scroll_prefab;
    public GameObject scroll_prefab_parent;

    public UIButton btn_choose;

    /// <summary>
    /// Static, so the choice survives closing the panel; it starts at 0, which marks the first row.
    /// </summary>
    public static int chooseItemIndex;

    private static Vector3 scrollView_pos;
    private static Vector2 scrollView_clipOffset;





    void Start() {

        EventDelegate eDelegate;

        eDelegate = new EventDelegate(this, "ClickBtn_choose");
        btn_choose.onClick.Add(eDelegate);
        

    }

    void OnEnable() {
        if (elementScripts != null) {
            for (int i = 0; i < elementScripts.Length; i++) {
                elementScripts[i].SetInfo(i);
            }
        }
    }

    void ClickBtn_choose() {

        // Rows are offset by one from roleName, so row 0 is sent as 1.
        GameWWWManager.Order_setzhiye(GameDataManager.GetUserId(),chooseItemIndex+1);


    }

    public void FinishRoleChoose() {

        Destroy(this.gameObject);
        GamePlay_Panel.currentIndex = -1;
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }


    public void RefreshInfo()
    {

        if (elementScripts != null)
        {
            for (int i = 0; i < elementScripts.Length; i++)
            {
                elementScripts[i].RefreshInfo(i);
            }
        }
    }

    public void SetInfo() {

        string accountID = GameDataManager.GetUserId();


         SetScrollViewElements();

    }

    private void SetScrollViewElements() {


        // Entry 0 of roleName gets no row: with 4 names, 3 rows show names 1 to 3.
        totalElmentAmount = GameTextManager.roleName.Count-1;
        int elementHeight = 85;



        newObjs = new GameObject[totalElmentAmount];
        newObjs = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, this.gameObject, totalElmentAmount, elementHeight);

        elementScripts = new Panel_ui_17_roleChooseElement[totalElmentAmount];
        for (int i = 0; i < totalElmentAmount; i++)
        {
            elementScripts[i] = newObjs[i].GetComponent<Panel_ui_17_roleChooseElement>();
            elementScripts[i].SetInfo(i);
        }

    }   

}
