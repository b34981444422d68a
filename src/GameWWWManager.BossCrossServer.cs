/*
 * Turns three Socket.IO replies into static game state and hands the results to the matching UI
 * panel. Each handler calls HideServerBlock first. It then reads its payload from the "data" entry
 * of the first argument. Res_dabossRes and Res_kuaquRes parse the same battle layout (init,
 * zhandou, g_win, then optional lvup, g_hp_after_fight, note and jiangli) into a fresh
 * GameDataManager object, then either refresh the open battle panel or open it through
 * GamePlay_Panel. Res_getkuaquRes rebuilds GameDataManager.gameData_getkuaqu as a list and
 * refreshes its panel only when that panel is already open.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using BestHTTP.SocketIO;

public partial class GameWWWManager : MonoBehaviour
{
	/// <summary>
	/// dabossRes返回值
	/// </summary>
	public static void Res_dabossRes(Socket socket, Packet packet, params object[] args)
	{
        // HideServerBlock runs before any parsing, so it has already run even if reading the reply
        // later throws. With a null or empty args array the method stops after this call, and
        // GameDataManager.gameData_bossBattle keeps whatever value it held before.
        GameWWWManager.HideServerBlock();//接受到服务器的返回值,遮罩关闭
        if (args != null && args.Length > 0)
		{
			// The first argument is a map whose "data" entry is itself a map; every later lookup
			// in this method reads from that inner map.
			Dictionary<string, object> _data = (args[0] as Dictionary<string, object>)["data"] as Dictionary<string, object>;
			// Convert.ToBoolean accepts a boxed bool, a number (any nonzero value is true) or the
			// strings "True"/"False" in any letter case. The result picks one of the two branches
			// below.
			bool success = Convert.ToBoolean(_data["success"]);   //请求是否成功 true成功 false失败则在error中返回原因
            if (success == false)
			{   // { "success" : false, "err" : "没有找到道具" }
                // On failure a new object replaces the previous battle data, so no values from an
                // earlier fight remain. Only success is set on it, and the err text goes to
                // ShowPopInfo. No panel is refreshed or opened in this branch.
                GameDataManager.gameData_bossBattle = new GameData_bossBattle();
                GameDataManager.gameData_bossBattle.success = false;
                GamePlay_Panel.ShowPopInfo((System.Convert.ToString(_data["err"])));

            }
			else if (success == true)
			{
				// The flag is raised before the reply is parsed, and nothing in this method lowers
				// it again.
				Panel_ui_18_bossBattle.isInBattle = true;

				// init, zhandou and g_win are read without a ContainsKey check, so a successful
				// reply must carry all three. The later fields lvup, g_hp_after_fight, note and
				// jiangli are each checked first and may be absent.
				List<object> init = _data["init"] as List<object>;
				List<object> zhandou = _data["zhandou"] as List<object>;
				// g_win is stored as the int sent, not turned into a bool. When the parser hands
				// over a double, Convert.ToInt32 rounds to the nearest integer with ties to even:
				// 2.5 becomes 2 and 3.5 becomes 4. The same rounding applies to every ToInt32 call
				// below.
				int g_win = System.Convert.ToInt32(_data["g_win"]);        //我是否胜利

				// A new object is built for every successful reply. Fields the reply does not fill
				// keep the values the new object was created with.
				GameDataManager.gameData_bossBattle = new GameData_bossBattle();
				GameDataManager.gameData_bossBattle.g_win = g_win;
				GameDataManager.gameData_bossBattle.success = success;

				// init is read by position. Entry 0 fills the init_me_* fields from hp and mp.
				// Entry 1 fills the init_guai_* fields from hp, mp, exp, map, name and tu. Entries
				// past index 1 are walked but match neither branch, and unknown keys are skipped.
				// For example, init = [{hp:500, mp:80}, {hp:900, name:"x"}] gives init_me_hp 500,
				// init_me_mp 80, init_guai_hp 900 and init_guai_name "x", while init_guai_mp stays
				// unset.
				for (int j = 0; j < init.Count; j++)
				{
					foreach (KeyValuePair<string, object> item in init[j] as Dictionary<string, object>)
					{
						if (j == 0)
						{
							if (item.Key == "hp")
							{
								GameDataManager.gameData_bossBattle.init_me_hp = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "mp")
							{
								GameDataManager.gameData_bossBattle.init_me_mp = System.Convert.ToInt32(item.Value);
							}
						}
						else if (j == 1)
						{
							if (item.Key == "hp")
							{
								GameDataManager.gameData_bossBattle.init_guai_hp = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "mp")
							{
								GameDataManager.gameData_bossBattle.init_guai_mp = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "exp")
							{
								GameDataManager.gameData_bossBattle.init_guai_exp = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "map")
							{
								// init_guai_map is the value passed to ClickBtn_19_bossBattle
								// further down when the battle panel is not open yet.
								GameDataManager.gameData_bossBattle.init_guai_map = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "name")
							{
								GameDataManager.gameData_bossBattle.init_guai_name = System.Convert.ToString(item.Value);
							}
							else if (item.Key == "tu")
							{
								GameDataManager.gameData_bossBattle.init_guai_tu = System.Convert.ToString(item.Value);
							}
						}
					}
				}


				// The list is recreated on every reply and filled in reply order, so zhandou[k] in
				// the data becomes zhandou[k] here.
				GameDataManager.gameData_bossBattle.zhandou = new List<GameData_daguai_zhandou>();

				for (int j = 0; j < zhandou.Count; j++)
				{
					GameData_daguai_zhandou gameData = new GameData_daguai_zhandou();
					// Keys are matched one at a time, so an entry may carry any subset of them,
					// and a missing key leaves that field at its initial value. The nested jineng
					// map is different: all ten of its keys are read by indexer, so when jineng is
					// present every one of them must be present too.
					foreach (KeyValuePair<string, object> item in zhandou[j] as Dictionary<string, object>)
					{
						if (item.Key == "jineng")
						{
							Dictionary<string, object> jineng = item.Value as Dictionary<string, object>;
							gameData.jineng_id = System.Convert.ToString(jineng["id"]);
							gameData.jineng_name = System.Convert.ToString(jineng["name"]);
							gameData.jineng_level = System.Convert.ToString(jineng["level"]);
							gameData.jineng_des = System.Convert.ToString(jineng["des"]);
							gameData.jineng_addAttack = System.Convert.ToString(jineng["addAttack"]);
							gameData.jineng_isBUFF = System.Convert.ToString(jineng["isBUFF"]);
							// The key read here is spelled BuffSum with a capital B, unlike
							// buffTarget next to it.
							gameData.jineng_buffSum = System.Convert.ToString(jineng["BuffSum"]);
							gameData.jineng_buffTarget = System.Convert.ToString(jineng["buffTarget"]);
							gameData.jineng_time = System.Convert.ToString(jineng["time"]);
							// jineng_mp is the only jineng field converted to int; the other nine
							// are kept as strings even when they hold numbers.
							gameData.jineng_mp = System.Convert.ToInt32(jineng["mp"]);
						}
						else if (item.Key == "shanbi")
						{
							// shanbi and baoji go through Convert.ToBoolean, so 0/1 or
							// "true"/"false" are accepted as well as real booleans.
							gameData.shanbi = System.Convert.ToBoolean(item.Value);
						}
						else if (item.Key == "baoji")
						{
							gameData.baoji = System.Convert.ToBoolean(item.Value);
						}
						else if (item.Key == "shanghai")
						{
							gameData.shanghai = System.Convert.ToInt32(item.Value);
						}
						else if (item.Key == "attacker")
						{
							gameData.attacker = System.Convert.ToString(item.Value);
						}
						else if (item.Key == "g_hp")
						{
							gameData.g_hp = System.Convert.ToInt32(item.Value);
						}
						else if (item.Key == "u_hp")
						{
							gameData.u_hp = System.Convert.ToInt32(item.Value);
						}
						else if (item.Key == "g_mp")
						{
							gameData.g_mp = System.Convert.ToInt32(item.Value);
						}
						else if (item.Key == "u_mp")
						{
							gameData.u_mp = System.Convert.ToInt32(item.Value);
						}
					}
					GameDataManager.gameData_bossBattle.zhandou.Add(gameData);
				}


				// The optional values below are assigned only when their keys are present. Without
				// them, lvup and g_hp_after_fight keep the values the new object was created with.
				if (_data.ContainsKey("lvup"))
				{
					GameDataManager.gameData_bossBattle.lvup = System.Convert.ToBoolean(_data["lvup"]);
				}

				if (_data.ContainsKey("g_hp_after_fight"))
				{
					GameDataManager.gameData_bossBattle.g_hp_after_fight = System.Convert.ToInt32(_data["g_hp_after_fight"]);
				}

				// note is set to an empty string before the check, so readers get "" rather than
				// an unset value when the reply carries no note.
				GameDataManager.gameData_bossBattle.note = "";
				if (_data.ContainsKey("note"))
				{
					GameDataManager.gameData_bossBattle.note = System.Convert.ToString(_data["note"]);
				}


				// The reward object and both of its lists are created before jiangli is looked up.
				// Code that walks jiangli.daoju or jiangli.zb can therefore rely on them existing;
				// when the reply has no reward they are simply empty.
				GameDataManager.gameData_bossBattle.jiangli = new GameData_jiangli();
				GameDataManager.gameData_bossBattle.jiangli.daoju = new List<GameData_jiangli_daoju>();
				GameDataManager.gameData_bossBattle.jiangli.zb = new List<GameData_jiangli_zb>();
				if (_data.ContainsKey("jiangli"))
				{
					// Each part of jiangli is optional on its own. earnExp, daoju and zb are each
					// guarded with ContainsKey, so a reward holding only earnExp leaves both lists
					// empty.
					Dictionary<string, object> jiangli = _data["jiangli"] as Dictionary<string, object>;
					if (jiangli.ContainsKey("earnExp"))
					{
						GameDataManager.gameData_bossBattle.jiangli.earnExp = System.Convert.ToInt32(jiangli["earnExp"]);
					}

					if (jiangli.ContainsKey("daoju"))
					{
						List<object> daoju = jiangli["daoju"] as List<object>;
						// Each daoju entry becomes one GameData_jiangli_daoju, appended in reply
						// order. id, price and map are converted to int, while name, des and tu
						// stay strings; any other key is ignored.
						for (int i = 0; i < daoju.Count; i++)
						{
							GameData_jiangli_daoju gameData = new GameData_jiangli_daoju();
							foreach (KeyValuePair<string, object> item in daoju[i] as Dictionary<string, object>)
							{
								if (item.Key == "id")
								{
									gameData.id = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "name")
								{
									gameData.name = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "des")
								{
									gameData.des = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "price")
								{
									gameData.price = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "map")
								{
									gameData.map = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "tu")
								{
									gameData.tu = System.Convert.ToString(item.Value);
								}
							}
							GameDataManager.gameData_bossBattle.jiangli.daoju.Add(gameData);
						}
					}

					if (jiangli.ContainsKey("zb"))
					{
						List<object> zb = jiangli["zb"] as List<object>;
						for (int i = 0; i < zb.Count; i++)
						{
							GameData_jiangli_zb gameData = new GameData_jiangli_zb();
							// skillStr gets 13 slots up front because the keys ss1 to ss13 map to
							// indexes 0 to 12. A slot whose key is absent stays null. For example,
							// an entry with only ss1 and ss3 fills skillStr[0] and skillStr[2] and
							// leaves the other eleven null.
							gameData.skillStr = new string[13];
							foreach (KeyValuePair<string, object> item in zb[i] as Dictionary<string, object>)
							{
								if (item.Key == "id")
								{
									gameData.id = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "name")
								{
									gameData.name = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "buwei")
								{
									gameData.buwei = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "tu")
								{
									gameData.tu = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "map")
								{
									gameData.map = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "rate")
								{
									gameData.rate = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "max")
								{
									gameData.max = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "min")
								{
									gameData.min = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "sellprice")
								{
									gameData.sellprice = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "needlv")
								{
									gameData.needlv = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "lv")
								{
									gameData.lv = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "fumo")
								{
									gameData.fumo = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "s1")
								{
									// s1 and s2 are kept as strings, while their partners s1v and
									// s2v are converted to int.
									gameData.s1 = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "s1v")
								{
									gameData.s1v = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "s2")
								{
									gameData.s2 = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "s2v")
								{
									gameData.s2v = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "zbbagid")
								{
									// zbbagid is read like every other key in this loop: it is set
									// only when the reply carries it.
									gameData.zbbagid = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "ss1")
								{
									gameData.skillStr[0] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss2")
								{
									gameData.skillStr[1] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss3")
								{
									gameData.skillStr[2] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss4")
								{
									gameData.skillStr[3] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss5")
								{
									gameData.skillStr[4] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss6")
								{
									gameData.skillStr[5] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss7")
								{
									gameData.skillStr[6] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss8")
								{
									gameData.skillStr[7] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss9")
								{
									gameData.skillStr[8] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss10")
								{
									gameData.skillStr[9] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss11")
								{
									gameData.skillStr[10] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss12")
								{
									gameData.skillStr[11] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss13")
								{
									gameData.skillStr[12] = System.Convert.ToString(item.Value);
								}
							}
							// Each zb entry is appended after all of its keys are read, so the
							// list keeps the order the reply gave.
							GameDataManager.gameData_bossBattle.jiangli.zb.Add(gameData);
						}
					}
				}

				// Transform.Find with a plain name searches only uiRoot's direct children, by the
				// clone name the instance carries. When the panel is there, RefreshMap redraws it
				// from the data just stored.
				if (uiRoot.transform.Find("Panel_ui_18_bossBattle(Clone)") != null)
				{
					uiRoot.transform.Find("Panel_ui_18_bossBattle(Clone)").GetComponent<Panel_ui_18_bossBattle>().RefreshMap();
				}
				else
				{
					// When the panel is not open, currentIndex is set to -1 before the
					// GamePlay_Panel button handler is called directly. init_guai_map from the
					// init parse is passed to it.
					GamePlay_Panel.currentIndex = -1;
					GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_19_bossBattle(GameDataManager.gameData_bossBattle.init_guai_map);
				}
            }
        }
    }

	/// <summary>
	/// kuaquget返回值
	/// </summary>
	public static void Res_getkuaquRes(Socket socket, Packet packet, params object[] args)
	{
        // The payload here is a list, not a map with a success flag, so there is no failure
        // branch. HideServerBlock again runs first, and with a null or empty args array nothing
        // else happens.
        GameWWWManager.HideServerBlock();
        if (args != null && args.Length > 0)
		{

			List<object> list = (args[0] as Dictionary<string, object>)["data"] as List<object>;
			// The whole list is replaced on every reply, so entries from an earlier reply never
			// mix with new ones. An empty data list leaves it empty.
			GameDataManager.gameData_getkuaqu = new List<GameData_getkuaqu>();
			for (int i = 0; i < list.Count; i++)
			{
				GameData_getkuaqu gameData = new GameData_getkuaqu();
				// Only guaiid, name, leibie and des are read; other keys are ignored, and absent
				// ones keep their initial values. Because guaiid and leibie go through
				// Convert.ToInt32, a numeric string such as "12" converts as well as a number.
				foreach (KeyValuePair<string, object> item in list[i] as Dictionary<string, object>)
				{
					if (item.Key == "guaiid")
					{
						gameData.guaiid = System.Convert.ToInt32(item.Value);
					}
					else if (item.Key == "name")
					{
						gameData.name = System.Convert.ToString(item.Value);
					}
					else if (item.Key == "leibie")
					{
						gameData.leibie = System.Convert.ToInt32(item.Value);
					}
					else if (item.Key == "des")
					{
						gameData.des = System.Convert.ToString(item.Value);
					}
				}
				// Entries are appended in reply order, one per element of data.
				GameDataManager.gameData_getkuaqu.Add(gameData);
			}
			// Only an already open panel is refreshed. When it is closed, the list is still stored
			// in GameDataManager and nothing else happens.
			if(uiRoot.transform.Find("Panel_ui_19_kuaquBattle(Clone)")!=null){
				uiRoot.transform.Find("Panel_ui_19_kuaquBattle(Clone)").GetComponent<Panel_ui_19_kuaquBattle>().RefreshEnemyInfo();
			}
		}
	}

	/// <summary>
	/// kuaquRes返回值
	/// </summary>
	public static void Res_kuaquRes(Socket socket, Packet packet, params object[] args)
	{
        // Parses the same reply layout as Res_dabossRes, but stores the result in
        // GameDataManager.gameData_kuaquBattle and marks Panel_ui_19_kuaquBattle as in battle. If
        // the layout changes, both methods have to change together.
        GameWWWManager.HideServerBlock();
        if (args != null && args.Length > 0)
		{
			Dictionary<string, object> _data = (args[0] as Dictionary<string, object>)["data"] as Dictionary<string, object>;
			// As in the boss handler, this value alone decides between the error popup and the
			// full parse.
			bool success = Convert.ToBoolean(_data["success"]);   //请求是否成功 true成功 false失败则在error中返回原因
            if (success == false)
			{   // { "success" : false, "err" : "没有找到道具" }
                // On failure the previous battle data is replaced by an object with only success
                // set. The err text is shown and no panel is touched.
                GameDataManager.gameData_kuaquBattle = new GameData_kuaquBattle();
                GameDataManager.gameData_kuaquBattle.success = false;
                GamePlay_Panel.ShowPopInfo((System.Convert.ToString(_data["err"])));

            }
			else if (success == true)
			{
				// Raised before parsing, and nothing in this method lowers it again.
				Panel_ui_19_kuaquBattle.isInBattle = true ;

				// init, zhandou and g_win must be present in a successful reply; they are read
				// without a ContainsKey check.
				List<object> init = _data["init"] as List<object>;
				List<object> zhandou = _data["zhandou"] as List<object>;
				int g_win = System.Convert.ToInt32(_data["g_win"]);        //我是否胜利
				
				GameDataManager.gameData_kuaquBattle = new GameData_kuaquBattle();
				GameDataManager.gameData_kuaquBattle.g_win = g_win;
				GameDataManager.gameData_kuaquBattle.success = success;

				// Same positional rule as the boss parse: entry 0 fills the init_me_* fields and
				// entry 1 the init_guai_* fields, and any further entries or unknown keys are
				// skipped.
				for (int j = 0; j < init.Count; j++)
				{
					foreach (KeyValuePair<string, object> item in init[j] as Dictionary<string, object>)
					{
						if (j == 0)
						{
							if (item.Key == "hp")
							{
								GameDataManager.gameData_kuaquBattle.init_me_hp = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "mp")
							{
								GameDataManager.gameData_kuaquBattle.init_me_mp = System.Convert.ToInt32(item.Value);
							}
						}
						else if (j == 1)
						{
							if (item.Key == "hp")
							{
								GameDataManager.gameData_kuaquBattle.init_guai_hp = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "mp")
							{
								GameDataManager.gameData_kuaquBattle.init_guai_mp = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "exp")
							{
								GameDataManager.gameData_kuaquBattle.init_guai_exp = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "map")
							{
								GameDataManager.gameData_kuaquBattle.init_guai_map = System.Convert.ToInt32(item.Value);
							}
							else if (item.Key == "name")
							{
								GameDataManager.gameData_kuaquBattle.init_guai_name = System.Convert.ToString(item.Value);
							}
                            else if (item.Key == "tu")
							{
								GameDataManager.gameData_kuaquBattle.init_guai_tu = System.Convert.ToString(item.Value);
							}
						}
					}
                }


				// Rebuilt on every reply, in reply order, so the list never holds entries from an
				// earlier fight.
				GameDataManager.gameData_kuaquBattle.zhandou = new List<GameData_daguai_zhandou>();

				for (int j = 0; j < zhandou.Count; j++)
				{
					GameData_daguai_zhandou gameData = new GameData_daguai_zhandou();
					// When jineng is present, all ten of its nested keys must be present as well,
					// since they are read by indexer; the other keys here are optional.
					foreach (KeyValuePair<string, object> item in zhandou[j] as Dictionary<string, object>)
					{
						if (item.Key == "jineng")
						{
							Dictionary<string, object> jineng = item.Value as Dictionary<string, object>;
							gameData.jineng_id = System.Convert.ToString(jineng["id"]);
							gameData.jineng_name = System.Convert.ToString(jineng["name"]);
							gameData.jineng_level = System.Convert.ToString(jineng["level"]);
							gameData.jineng_des = System.Convert.ToString(jineng["des"]);
							gameData.jineng_addAttack = System.Convert.ToString(jineng["addAttack"]);
							gameData.jineng_isBUFF = System.Convert.ToString(jineng["isBUFF"]);
							gameData.jineng_buffSum = System.Convert.ToString(jineng["BuffSum"]);
							gameData.jineng_buffTarget = System.Convert.ToString(jineng["buffTarget"]);
							gameData.jineng_time = System.Convert.ToString(jineng["time"]);
                            gameData.jineng_mp = System.Convert.ToInt32(jineng["mp"]);
						}
						else if (item.Key == "shanbi")
						{
							gameData.shanbi = System.Convert.ToBoolean(item.Value);
						}
						else if (item.Key == "baoji")
						{
							gameData.baoji = System.Convert.ToBoolean(item.Value);
						}
						else if (item.Key == "shanghai")
						{
							gameData.shanghai = System.Convert.ToInt32(item.Value);
						}
						else if (item.Key == "attacker")
						{
							gameData.attacker = System.Convert.ToString(item.Value);
						}
						else if (item.Key == "g_hp")
						{
							gameData.g_hp = System.Convert.ToInt32(item.Value);
						}
						else if (item.Key == "u_hp")
						{
							gameData.u_hp = System.Convert.ToInt32(item.Value);
						}
						else if (item.Key == "g_mp")
						{
							gameData.g_mp = System.Convert.ToInt32(item.Value);
						}
						else if (item.Key == "u_mp")
						{
							gameData.u_mp = System.Convert.ToInt32(item.Value);
						}
					}
					GameDataManager.gameData_kuaquBattle.zhandou.Add(gameData);
				}




				// Optional values; when absent they keep the values the new object was created
				// with.
				if (_data.ContainsKey("lvup"))
				{
					GameDataManager.gameData_kuaquBattle.lvup = System.Convert.ToBoolean(_data["lvup"]);
				}

				if (_data.ContainsKey("g_hp_after_fight"))
				{
					GameDataManager.gameData_kuaquBattle.g_hp_after_fight = System.Convert.ToInt32(_data["g_hp_after_fight"]);
				}

                // Reset to an empty string first, so a reply without note still yields "".
                GameDataManager.gameData_kuaquBattle.note = "";
				if (_data.ContainsKey("note"))
				{
					GameDataManager.gameData_kuaquBattle.note = System.Convert.ToString(_data["note"]);
				}



				// Created before jiangli is checked, so the reward lists exist and are empty when
				// the reply has no reward.
				GameDataManager.gameData_kuaquBattle.jiangli = new GameData_jiangli();
				GameDataManager.gameData_kuaquBattle.jiangli.daoju = new List<GameData_jiangli_daoju>();
				GameDataManager.gameData_kuaquBattle.jiangli.zb = new List<GameData_jiangli_zb>();
				if (_data.ContainsKey("jiangli"))
				{
					Dictionary<string, object> jiangli = _data["jiangli"] as Dictionary<string, object>;
					if (jiangli.ContainsKey("earnExp"))
					{
						GameDataManager.gameData_kuaquBattle.jiangli.earnExp = System.Convert.ToInt32(jiangli["earnExp"]);
					}

					if (jiangli.ContainsKey("daoju"))
					{
						List<object> daoju = jiangli["daoju"] as List<object>;
						for (int i = 0; i < daoju.Count; i++)
						{
							GameData_jiangli_daoju gameData = new GameData_jiangli_daoju();
							foreach (KeyValuePair<string, object> item in daoju[i] as Dictionary<string, object>)
							{
								if (item.Key == "id")
								{
									gameData.id = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "name")
								{
									gameData.name = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "des")
								{
									gameData.des = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "price")
								{
									gameData.price = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "map")
								{
									gameData.map = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "tu")
								{
									gameData.tu = System.Convert.ToString(item.Value);
								}
							}
							GameDataManager.gameData_kuaquBattle.jiangli.daoju.Add(gameData);
						}
					}

					if (jiangli.ContainsKey("zb"))
					{
						List<object> zb = jiangli["zb"] as List<object>;
						for (int i = 0; i < zb.Count; i++)
						{
							GameData_jiangli_zb gameData = new GameData_jiangli_zb();
							// Thirteen slots for ss1 to ss13 at indexes 0 to 12; a key that is
							// absent leaves its slot null.
							gameData.skillStr = new string[13];
							foreach (KeyValuePair<string, object> item in zb[i] as Dictionary<string, object>)
							{
								if (item.Key == "id")
								{
									gameData.id = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "name")
								{
									gameData.name = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "buwei")
								{
									gameData.buwei = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "tu")
								{
									gameData.tu = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "map")
								{
									gameData.map = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "rate")
								{
									gameData.rate = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "max")
								{
									gameData.max = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "min")
								{
									gameData.min = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "sellprice")
								{
									gameData.sellprice = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "needlv")
								{
									gameData.needlv = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "lv")
								{
									gameData.lv = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "fumo")
								{
									gameData.fumo = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "s1")
								{
									gameData.s1 = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "s1v")
								{
									gameData.s1v = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "s2")
								{
									gameData.s2 = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "s2v")
								{
									gameData.s2v = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "zbbagid")
								{
									gameData.zbbagid = System.Convert.ToInt32(item.Value);
								}
								else if (item.Key == "ss1")
								{
									gameData.skillStr[0] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss2")
								{
									gameData.skillStr[1] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss3")
								{
									gameData.skillStr[2] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss4")
								{
									gameData.skillStr[3] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss5")
								{
									gameData.skillStr[4] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss6")
								{
									gameData.skillStr[5] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss7")
								{
									gameData.skillStr[6] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss8")
								{
									gameData.skillStr[7] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss9")
								{
									gameData.skillStr[8] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss10")
								{
									gameData.skillStr[9] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss11")
								{
									gameData.skillStr[10] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss12")
								{
									gameData.skillStr[11] = System.Convert.ToString(item.Value);
								}
								else if (item.Key == "ss13")
								{
									gameData.skillStr[12] = System.Convert.ToString(item.Value);
								}
							}
							GameDataManager.gameData_kuaquBattle.jiangli.zb.Add(gameData);
						}
					}
				}

				// The panel is looked up among uiRoot's direct children and, when found, refreshed
				// with RefreshMap. Unlike the boss path, ClickBtn_20_kuafu takes no argument, so
				// init_guai_map is stored but not passed on when the panel has to be opened.
				if (uiRoot.transform.Find("Panel_ui_19_kuaquBattle(Clone)") != null)
				{
					uiRoot.transform.Find("Panel_ui_19_kuaquBattle(Clone)").GetComponent<Panel_ui_19_kuaquBattle>().RefreshMap();
				}
				else
				{
					GamePlay_Panel.currentIndex = -1;
					GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_20_kuafu();
				}
			}
		}
	}

}
