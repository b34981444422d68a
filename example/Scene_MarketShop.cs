// The market (panel_ui[6]) and shop (panel_ui[7]) prefabs with their rows: rows in a scroll view that is a
// direct child of the panel (rows look two levels up), the detail and top-up dialogs hidden with their widgets.
using UnityEngine;

public static partial class Scene
{
    static partial void BuildMarketAndShop(GamePlay_Panel play)
    {
        GameObject go = Prefab<Panel_ui_7_auction>("Panel_ui_7_auction");
        Panel_ui_7_auction a = go.GetComponent<Panel_ui_7_auction>();
        a.scroll_prefab = Prefab<Panel_ui_7_auctionElement>("Panel_ui_7_auctionElement");
        a.scroll_prefab_parent = Add<UIPanel>(go, "scrollViewUI").gameObject;
        a.packageElementDetailUI = Hidden(go, "packageElementDetailUI");
        Under(a, a.packageElementDetailUI, "packageElementDetail");
        a.panel_chongzhi = Hidden(go, "panel_chongzhi");
        a.btn_chongzhi_num = new UIButton[4];
        Under(a, a.panel_chongzhi, "chongzhi_");
        play.panel_ui[6] = go;

        go = Prefab<Panel_ui_8_shop>("Panel_ui_8_shop");
        Panel_ui_8_shop s = go.GetComponent<Panel_ui_8_shop>();
        s.scroll_prefab = Prefab<Panel_ui_8_shopElement>("Panel_ui_8_shopElement");
        s.scroll_prefab_parent = Add<UIPanel>(go, "scrollViewUI").gameObject;
        s.panel_chongzhi = Hidden(go, "panel_chongzhi");
        s.btn_chongzhi_num = new UIButton[4];
        Under(s, s.panel_chongzhi, "chongzhi_");
        s.packageElementDetailUI = Hidden(go, "packageElementDetailUI");
        foreach (string key in new[] { "packageElementDetail", "_num", "totalPrice", "numberInput" })
            Under(s, s.packageElementDetailUI, key);
        play.panel_ui[7] = go;
    }
}
