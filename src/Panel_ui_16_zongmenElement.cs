/*
 * Shows one guild from GameDataManager.gameData_zongmen_total in a list row and sends a join
 * request for it. The parent panel assigns the row its list index through SetInfo.
 */
using UnityEngine;

public class Panel_ui_16_zongmenElement : MonoBehaviour {


    int mIndex;
    private int zid;
    private int price;

    public UILabel label_group_name;
    public UILabel label_group_creator;
    public UILabel label_group_buff;
    public UILabel label_group_price;

    public UIButton btn_join;


    void Start() {


        EventDelegate eDelegate;

        eDelegate = new EventDelegate(this, "ClickBtn_join");
        btn_join.onClick.Add(eDelegate);


    }

  
   
    public void SetInfo(int index) {
        mIndex = index;
        


        

        // Only the entry whose position equals mIndex is copied; an index past the list end leaves
        // the labels, zid and price unchanged.
        for (int i = 0; i < GameDataManager.gameData_zongmen_total.Count; i++)
        {
            if (i == mIndex)
            {
                zid = GameDataManager.gameData_zongmen_total[i].zID;
                price = GameDataManager.gameData_zongmen_total[i].price;

                label_group_name.text = GameDataManager.gameData_zongmen_total[i].name;
                label_group_creator.text = GameDataManager.gameData_zongmen_total[i].creator;
                label_group_buff.text = GameDataManager.gameData_zongmen_total[i].buff;
                label_group_price.text = GameDataManager.gameData_zongmen_total[i].price+"钻石";
                


            }
        }


    }



    void ClickBtn_join()
    {
        GameSoundManager.playBtn();

        // Uses the zid and price cached at the last SetInfo, not a fresh read of the list.
        GameWWWManager.Order_joinzongmen(GameDataManager.GetUserId(), zid, price);

    }

}
