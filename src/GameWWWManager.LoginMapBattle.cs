/*
 * Sends player orders to the game server over a BestHTTP Socket.IO connection and turns the
 * server's replies into shared client state and UI updates. Each Order_ method raises the server
 * block, builds a dictionary holding "userid" plus its own arguments, and emits it under one event
 * name. The Res_ handlers unwrap args[0]["data"], copy its fields into static GameDataManager
 * fields, lower the server block, and then find the matching panel under uiRoot by name to refresh
 * it. Static flags on Panel_ui_2_Battle decide which panel a reply refreshes, so the code that
 * sends an order must set them before calling it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using BestHTTP.SocketIO;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class GameWWWManager : MonoBehaviour {
	
	/// <summary>
	/// Emits "createzongmen" with the user id, name and price. Like every Order_ method here, it
	/// only sends, and the result comes back through a handler.
	/// </summary>
	public static void Order_createzongmen(string str_userid, string name, int price) {
		
		// The block goes up before the emit, so it is already showing when a fast reply arrives.
		// The Res_ handlers below lower it with HideServerBlock.
		ShowServerBlock();	
		
		//we create a custom dictionary called data for our purpose.
		var data = new Dictionary<string, object>();
		// Payload keys must match the server's field names exactly; the values are passed through
		// unconverted.
		data["userid"] = str_userid;
		data["name"] = name;
		data["price"] = price;
		
		// Emit - order 
		Manager.Socket.Emit("createzongmen", data);
	}
	
	/// <summary>
	/// Emits "quitzongmen" with only the user id.
	/// </summary>
	public static void Order_quitzongmen(string str_userid) {
		
		ShowServerBlock ();	
		
		//we create a custom dictionary called data for our purpose.
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		
		// Emit - order 
		Manager.Socket.Emit ("quitzongmen", data);
	}
	
	/// <summary>
	/// Emits "joinzongmen" with the user id, the target zid and a price, in the same payload shape
	/// as Order_buffzongmen.
	/// </summary>
	public static void Order_joinzongmen(string str_userid, int zid, int price) {
		
		ShowServerBlock ();	
		
		//we create a custom dictionary called data for our purpose.
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		data ["zid"] = zid;
		data ["price"] = price;

		
		// Emit - order 
		Manager.Socket.Emit ("joinzongmen", data);
	}
	
	/// <summary>
	/// Emits "buffzongmen" with the same three keys as the join order; only the event name differs.
	/// </summary>
	public static void Order_buffzongmen(string str_userid, int zid, int price) {
		
		ShowServerBlock ();	
		
		//we create a custom dictionary called data for our purpose.
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		data ["zid"] = zid;
		data ["price"] = price;
		
		
		// Emit - order 
		Manager.Socket.Emit ("buffzongmen", data);
	}
	
	/// <summary>
	/// Emits "setzhiye" with the chosen zhiye number. Res_setRegisterOrLogin reads the same key
	/// name back from the login reply.
	/// </summary>
	public static void Order_setzhiye(string str_userid, int zhiye){
		
		ShowServerBlock ();	
		
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		data ["zhiye"] = zhiye;

		// Emit - order 
		Manager.Socket.Emit ("setzhiye", data);
	}
	
	/// <summary>
	/// Emits "getboss" with only the user id.
	/// </summary>
	public static void Order_getboss(string str_userid){
		ShowServerBlock ();	
		
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;

		// Emit - order 
		Manager.Socket.Emit ("getboss", data);
	}
	
	/// <summary>
	/// Emits "getkuaqu" with only the user id.
	/// </summary>
	public static void Order_getkuaqu(string str_userid){
		ShowServerBlock ();	
		
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;

		// Emit - order 
		Manager.Socket.Emit ("getkuaqu", data);
	}
	
	/// <summary>
	/// Emits "coinfumowear" for the item zbid. It carries the same payload as the diamond,
	/// chongzhu, shenqi and qianghua variants, which differ only in their event names.
	/// </summary>
	public static void Order_coinfumowear(string str_userid, int zbid) {
		ShowServerBlock ();	
		
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		data ["zbid"] = zbid;
		
		// Emit - order 
		Manager.Socket.Emit ("coinfumowear", data);
	}
	
	/// <summary>
	/// Emits "diamondfumowear" with the user id and zbid.
	/// </summary>
	public static void Order_diamondfumowear(string str_userid, int zbid) {
		ShowServerBlock ();	
		
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		data ["zbid"] = zbid;
		
		// Emit - order 
		Manager.Socket.Emit ("diamondfumowear", data);
	}
	
	/// <summary>
	/// Emits "chongzhuwear" with the user id and zbid.
	/// </summary>
	public static void Order_chongzhuwear(string str_userid, int zbid) {
		ShowServerBlock ();	
		
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		data ["zbid"] = zbid;
		
		// Emit - order 
		Manager.Socket.Emit ("chongzhuwear", data);
	}
	
	/// <summary>
	/// Emits "shenqiwear" with the user id and zbid.
	/// </summary>
	public static void Order_shenqiwear(string str_userid, int zbid) {
		ShowServerBlock ();	
		
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		data ["zbid"] = zbid;
		
		// Emit - order 
		Manager.Socket.Emit ("shenqiwear", data);
	}
	
	/// <summary>
	/// Emits "qianghuawear" with the user id and zbid.
	/// </summary>
	public static void Order_qianghuawear(string str_userid, int zbid) {
		ShowServerBlock ();	
		
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		data ["zbid"] = zbid;
		
		// Emit - order 
		Manager.Socket.Emit ("qianghuawear", data);
	}
	
	/// <summary>
	/// Emits "xiangqianwear", which is the only wear order with four keys: the item zbid, baoshi
	/// and kong, all sent as ints.
	/// </summary>
	public static void Order_xiangqianwear(string str_userid, int zbid, int baoshi, int kong) {
		ShowServerBlock ();	
		
		var data = new Dictionary<string, object>();
		data ["userid"] = str_userid;
		data ["zbid"] = zbid;
		data ["baoshi"] = baoshi;
		data ["kong"] = kong;
		
		// Emit - order 
		Manager.Socket.Emit ("xiangqianwear", data);
	}
    
    #region public
	/// <summary>
	/// Shows a server message to the player. The handler chooses the popup style by checking which
	/// top-level panel currently exists.
	/// </summary>
	public static void Res_popup(Socket socket, Packet packet, params object[] args){
		
		// The block is lowered before the guard, so it is lifted even when the reply carries no
		// arguments.
		HideServerBlock ();
		
		if (args != null && args.Length > 0) {
			
			// Expects args[0] to be a dictionary whose "data" entry is itself a dictionary. Any
			// other shape yields null, and the next indexer then throws.
			Dictionary<string, object> data = (args [0] as Dictionary<string, object>) ["data"] as Dictionary<string, object>;
			
			string msg = data ["msg"] as string;
			
			// GameObject.Find only finds active objects. While the menu panel is active, the
			// message goes to the server popup; otherwise it goes to the gameplay popup.
			if(GameObject.Find("GameMenu_Panel") != null){
				ShowServerPopup(msg);
			}
			else{
				// "sed" is optional. For example, sed = 5 becomes secs = 5 and calls
				// ShowPopInfo(msg, 0, 5); without it, the one-argument overload is used.
				if(data.ContainsKey("sed")){
					int secs = Convert.ToInt32(data["sed"]);
					GamePlay_Panel.ShowPopInfo(msg, 0, secs);
				}
				else
					GamePlay_Panel.ShowPopInfo(msg);
			}
		}
	}
	#endregion
    
    #region GameMenu_Panel
    /// <summary>
    /// Handles a successful register or login. It stores the player's identity and moves from the
    /// menu to the gameplay panel.
    /// </summary>
    public static void Res_setRegisterOrLogin(Socket socket, Packet packet, params object[] args) {
		
		if (args != null && args.Length > 0) {
			
			// Reads "userid" as a string and "zhiye" as an int role number from the data
			// dictionary.
			Dictionary<string, object> data = (args[0] as Dictionary<string, object>)["data"] as Dictionary<string, object>;
			
			// 账户id
			string userId = data ["userid"] as string;

			// 账户职业
			int roleNumber = Convert.ToInt32(data ["zhiye"]);
			
			// 记录当前玩家的userid、role
			GameDataManager.SetUserId (userId);
			// Account and password are not in the reply. They are copied from GameMenuManager's
			// static fields, so those must still hold what the player typed when this reply
			// arrives.
			GameDataManager.SetUserAccount (GameMenuManager.user_account);
			GameDataManager.SetUserPassword (GameMenuManager.user_password);
			// The role stored here is the "zhiye" value that Order_setzhiye sends.
			GameDataManager.SetUserRole (roleNumber);
			
			// 登陆成功 进入游戏面板
			uiRoot.transform.Find("GameMenu_Panel").GetComponent<GameMenuManager>().EnterGamePlayPanel();
		}

		// Unlike the other handlers, this one lowers the block only after the panel switch. If
		// EnterGamePlayPanel throws, the block stays up.
		HideServerBlock ();
		
		return;
	}
	#endregion
    
    #region GameplayPanel
    /// <summary>
    /// Rebuilds the full map list from the reply. A redraw follows only if the player asked for it.
    /// </summary>
    public static void Res_getmapRes(Socket socket, Packet packet, params object[] args){
		
		HideServerBlock ();

		if (args != null && args.Length > 0) {
			
			// Here "data" is a list of map dictionaries, not a single dictionary.
			List<object> maps = (args [0] as Dictionary<string, object>) ["data"] as List<object>;

            // A new list replaces the old one, so maps from an earlier reply never carry over.
            GameDataManager.gameData_getMap = new List<GameData_getMap>();
			
			for(int i = 0; i < maps.Count; ++i) {
				
				GameData_getMap temp = new GameData_getMap ();
				
				temp.guai = new List<GameData_getMap_guai>();
				
				// Walking the key/value pairs, rather than indexing by key, means a missing map
				// key leaves its default and unknown keys are skipped without error.
				foreach(KeyValuePair<string, object> pair in maps[i] as Dictionary<string, object>){
					
					if(pair.Key == "ID"){
						temp.id = Convert.ToInt32 (pair.Value);
					}
					else if(pair.Key == "name"){
						temp.name = Convert.ToString(pair.Value);
					}
					else if(pair.Key == "lv"){
						temp.level = Convert.ToInt32(pair.Value);
					}
					else if(pair.Key == "tu"){
						temp.tu = Convert.ToString(pair.Value);
					}
					else if(pair.Key == "guai"){
						
						// Each monster entry is read by indexer, so it must contain id, name, tu
						// and map, or a KeyNotFoundException stops the whole parse.
						List<object> _monsters = pair.Value as List<object>;	

						foreach(var monster in _monsters){
							
							GameData_getMap_guai _temp = new GameData_getMap_guai();
							
							Dictionary<string, object> _monster = monster as Dictionary<string, object>;
										
							_temp.id = Convert.ToInt32(_monster["id"]);
							_temp.name = Convert.ToString(_monster["name"]);
							_temp.tu = Convert.ToString(_monster["tu"]);
							_temp.map = Convert.ToInt32(_monster["map"]);
							
							temp.guai.Add(_temp);
						}
					}
				}

                GameDataManager.gameData_getMap.Add(temp);
			}
		}
		
		// This check runs even when args is empty. In that case ShowMap draws whatever
		// gameData_getMap held before.
		if (Panel_ui_2_Battle.isGetmapOrderSendByPlayer == true) {

			// Transform.Find returns null when the battle panel is not open, so the map data is
			// only stored and not shown.
			if (uiRoot.transform.Find("Panel_ui_2_Battle(Clone)") != null) {
                uiRoot.transform.Find("Panel_ui_2_Battle(Clone)").GetComponent<Panel_ui_2_Battle>().ShowMap();
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the fuben list and then shows it on the gameplay panel.
	/// </summary>
	public static void Res_getfubenRes(Socket socket, Packet packet, params object[] args){
		
		HideServerBlock ();
		
		if (args != null && args.Length > 0) {
			
			List<object> fubens = (args [0] as Dictionary<string, object>) ["data"] as List<object>;

            // Like the map list, this list is replaced whole on each reply.
            GameDataManager.gameData_getFuben = new List<GameData_getFuben>();
			
			for(int i = 0; i < fubens.Count; ++i) {
				
				GameData_getFuben temp = new GameData_getFuben ();
				
				// Unlisted keys are ignored, and missing ones leave their default values.
				foreach(KeyValuePair<string, object> pair in fubens[i] as Dictionary<string, object>){
					
					if(pair.Key == "ID"){
						temp.id = Convert.ToInt32 (pair.Value);
					}
					else if(pair.Key == "name"){
						temp.name = Convert.ToString(pair.Value);
					}
					else if(pair.Key == "des"){
						temp.des = Convert.ToString(pair.Value);
					}
					else if(pair.Key == "lv"){
						temp.level = Convert.ToInt32(pair.Value);
					}
					else if(pair.Key == "tu"){
						temp.tu = Convert.ToString(pair.Value);
					}
				}

                GameDataManager.gameData_getFuben.Add(temp);
			}
			
			// 展示副本成功
			uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowFuben();
		}
	}
	
	
	/// <summary>
	/// Parses a battle reply into GameDataManager.gameData_daguai and routes the refresh to the
	/// map, PVP or kuang battle panel.
	/// </summary>
	public static void Res_daguaiRes(Socket socket, Packet packet, params object[] args){
		
		HideServerBlock ();
		
		if (args != null && args.Length > 0) {
			
			Dictionary<string, object> data = (args [0] as Dictionary<string, object>) ["data"] as Dictionary<string, object>;
			
			// Convert.ToBoolean also accepts the strings "true" and "false", so a string-valued
			// flag is handled too.
			bool success = Convert.ToBoolean(data ["success"]);
			
			if(success == false){
                // Resetting to the default first clears the previous battle's rounds and rewards
                // before success is set.
                GameDataManager.gameData_daguai = default(GameData_daguai);
                GameDataManager.gameData_daguai.success = false;
				
				// The flag records whether the player chose the monster. A player-chosen fight
				// refreshes the chooseMapMonster panel; otherwise the main battle panel is
				// refreshed.
				if(Panel_ui_2_Battle.isDaguaiOrderSendByPlayer == true){
					if(uiRoot.transform.Find("Panel_ui_2_Battle_chooseMapMonster(Clone)") != null){
						uiRoot.transform.Find("Panel_ui_2_Battle_chooseMapMonster(Clone)").GetComponent<Panel_ui_2_Battle_chooseMapMonster>().RefreshMap_failToSearchMonster();
					}
				}
				else{
					if(uiRoot.transform.Find("Panel_ui_2_Battle(Clone)") != null){
                        uiRoot.transform.Find("Panel_ui_2_Battle(Clone)").GetComponent<Panel_ui_2_Battle>().RefreshMap_failToSearchMonster();
					}
				}
			}
			else if(success == true){
				
				// isInBattle is set only on success, and nothing in this handler clears it.
				Panel_ui_2_Battle.isInBattle = true;
				
				List<object> _init = data ["init"] as List<object>;
				
				List<object> _zhandou = data ["zhandou"] as List<object>;
				
				int g_win = Convert.ToInt32 (data ["g_win"]);
				
                // The reset means any optional key absent below reads as 0, false or null rather
                // than a stale value.
                GameDataManager.gameData_daguai = default(GameData_daguai);
                GameDataManager.gameData_daguai.g_win = g_win;
                GameDataManager.gameData_daguai.success = success;
				
                // Entry 0 holds the player's starting hp and mp. Entry 1 holds the monster's hp,
                // mp, exp, map, name and tu. Any further entries are walked but match neither
                // index.
                for (int i = 0; i < _init.Count; ++i) {
					foreach(KeyValuePair<string, object> pair in _init [i] as Dictionary<string, object>){
						
						if(i == 0){
							if (pair.Key == "hp") {
                                GameDataManager.gameData_daguai.init_me_hp = Convert.ToInt32(pair.Value);
							}
							else if (pair.Key == "mp") {
                                GameDataManager.gameData_daguai.init_me_mp = Convert.ToInt32(pair.Value);
							}
						}
						else if(i == 1){
							if (pair.Key == "hp") {
                                GameDataManager.gameData_daguai.init_guai_hp = Convert.ToInt32(pair.Value);
							}
							else if (pair.Key == "mp") {
                                GameDataManager.gameData_daguai.init_guai_mp = Convert.ToInt32(pair.Value);
							}
							else if (pair.Key == "exp") {
                                GameDataManager.gameData_daguai.init_guai_exp = Convert.ToInt32(pair.Value);
							}
							else if (pair.Key == "map") {
                                GameDataManager.gameData_daguai.init_guai_map = Convert.ToInt32(pair.Value);
							}
							else if (pair.Key == "name") {
                                GameDataManager.gameData_daguai.init_guai_name = Convert.ToString(pair.Value);
							}
							else if (pair.Key == "tu") {
                                GameDataManager.gameData_daguai.init_guai_tu = Convert.ToString(pair.Value);
							}
						}
					}
				}

                // Each zhandou entry becomes one GameData_daguai_zhandou, and their order in the
                // list follows the server's order.
                GameDataManager.gameData_daguai.zhandou = new List<GameData_daguai_zhandou>();
				
				for(int i = 0; i < _zhandou.Count; ++i){
					
				//	zhandou [0]
					GameData_daguai_zhandou _temp = new GameData_daguai_zhandou();
					
					// Keys other than those listed are ignored, so the server can add fields
					// without breaking this parse.
					foreach(KeyValuePair<string, object> pair in _zhandou[i] as Dictionary<string, object>){
						
						if (pair.Key == "jineng") {

						//	jineng
							Dictionary<string, object> doc = pair.Value as Dictionary<string, object>;

							_temp.jineng_id = Convert.ToString(doc ["id"]);
							
							_temp.jineng_name = Convert.ToString(doc ["name"]);
							
							_temp.jineng_level = Convert.ToString(doc ["level"]);
							
							_temp.jineng_des = Convert.ToString(doc ["des"]);
							
							_temp.jineng_addAttack = Convert.ToString(doc ["addAttack"]);
							
							_temp.jineng_isBUFF = Convert.ToString(doc ["isBUFF"]);
							
							_temp.jineng_buffSum = Convert.ToString(doc ["BuffSum"]);
							
							_temp.jineng_buffTarget = Convert.ToString(doc ["buffTarget"]);
							
							_temp.jineng_time = Convert.ToString(doc ["time"]);

							_temp.jineng_mp = Convert.ToInt32(doc ["mp"]);
							
						} else if (pair.Key == "shanbi") {
							_temp.shanbi = Convert.ToBoolean(pair.Value);
						} else if (pair.Key == "baoji") {
							_temp.baoji = Convert.ToBoolean(pair.Value);
						} else if (pair.Key == "shanghai") {
							_temp.shanghai = Convert.ToInt32(pair.Value);
						} else if (pair.Key == "attacker") {
							_temp.attacker = Convert.ToString(pair.Value);
						} else if (pair.Key == "g_hp") {
							_temp.g_hp = Convert.ToInt32(pair.Value);
						} else if (pair.Key == "u_hp") {
							_temp.u_hp = Convert.ToInt32(pair.Value);
						} else if (pair.Key == "g_mp") {
							_temp.g_mp = Convert.ToInt32(pair.Value);
						} else if (pair.Key == "u_mp") {
							_temp.u_mp = Convert.ToInt32(pair.Value);
						}
					}
					
                    GameDataManager.gameData_daguai.zhandou.Add(_temp);
				}
				
				// lvup and g_hp_after_fight are optional. When absent, they keep the false and 0
				// from the reset.
				if(data.ContainsKey("lvup") == true){
                    GameDataManager.gameData_daguai.lvup = Convert.ToBoolean(data["lvup"]);
				}
				
				if(data.ContainsKey("g_hp_after_fight") == true){
                    GameDataManager.gameData_daguai.g_hp_after_fight = Convert.ToInt32(data["g_hp_after_fight"]);
				}
				
				// 战斗评语
                GameDataManager.gameData_daguai.note = "";

				// note is set to "" first, so readers get an empty string rather than null when
				// the server sends none.
				if(data.ContainsKey("note") == true){
                    GameDataManager.gameData_daguai.note = Convert.ToString(data["note"]);
				}

                // The reward lists are created before checking for "jiangli", so a fight with no
                // reward still leaves two empty lists, never null.
                GameDataManager.gameData_daguai.jiangli = default(GameData_jiangli);
				
				// 实际掉落的奖励
                GameDataManager.gameData_daguai.jiangli.daoju = new List<GameData_jiangli_daoju>();

                GameDataManager.gameData_daguai.jiangli.zb = new List<GameData_jiangli_zb>();
				
				if(data.ContainsKey("jiangli") == true){
					
					Dictionary<string, object> _jiangli = data["jiangli"] as Dictionary<string, object>;
					
					// earnExp stays 0 when the key is missing.
					if(_jiangli.ContainsKey("earnExp") == true){
                        GameDataManager.gameData_daguai.jiangli.earnExp = Convert.ToInt32(_jiangli["earnExp"]);
					}
					
					// daoju
					if(_jiangli.ContainsKey("daoju") == true){
						List<object> _daoju = _jiangli["daoju"] as List<object>;

						for(int i = 0; i < _daoju.Count; ++i){
							
							GameData_jiangli_daoju temp = new GameData_jiangli_daoju();

							// daoju [0]
							foreach(KeyValuePair<string, object> pair in _daoju[i] as Dictionary<string, object>){
								
								if(pair.Key == "id"){
									temp.id = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "name"){
									temp.name = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "des"){
									temp.des = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "price"){
									temp.price = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "map"){
									temp.map = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "tu"){
									temp.tu = Convert.ToString(pair.Value);
								}
							}
							
                            GameDataManager.gameData_daguai.jiangli.daoju.Add(temp);

						}
					}
					
					// zb
					if(_jiangli.ContainsKey("zb") == true){
						List<object> _zb = _jiangli["zb"] as List<object>;
						
						for(int i = 0; i < _zb.Count; ++i){
							
							GameData_jiangli_zb temp = new GameData_jiangli_zb();
                            // Thirteen slots match the keys ss1 to ss13. For example, "ss5" goes
                            // to skillStr[4], and slots with no key stay null.
                            temp.skillStr = new string[13];
							
							foreach(KeyValuePair<string, object> pair in _zb[i] as Dictionary<string, object>){
								
								if(pair.Key == "id"){
									temp.id = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "name"){
									temp.name = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "buwei"){
									temp.buwei = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "tu"){
									temp.tu = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "map"){
									temp.map = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "rate"){
									temp.rate = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "max"){
									temp.max = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "min"){
									temp.min = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "sellprice"){
									temp.sellprice = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "needlv"){
									temp.needlv = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "lv"){
									temp.lv = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "fumo"){
									temp.fumo = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "s1"){
									temp.s1 = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "s1v"){
									temp.s1v = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "s2"){
									temp.s2 = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "s2v"){
									temp.s2v = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "zbbagid"){
									temp.zbbagid = Convert.ToInt32(pair.Value);
								}
								else if(pair.Key == "ss1"){
									temp.skillStr[0] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss2"){
									temp.skillStr[1] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss3"){
									temp.skillStr[2] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss4"){
									temp.skillStr[3] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss5"){
									temp.skillStr[4] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss6"){
									temp.skillStr[5] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss7"){
									temp.skillStr[6] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss8"){
									temp.skillStr[7] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss9"){
									temp.skillStr[8] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss10"){
									temp.skillStr[9] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss11"){
									temp.skillStr[10] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss12"){
									temp.skillStr[11] = Convert.ToString(pair.Value);
								}
								else if(pair.Key == "ss13"){
									temp.skillStr[12] = Convert.ToString(pair.Value);
								}
							}
							
                            GameDataManager.gameData_daguai.jiangli.zb.Add(temp);

						}
					}
				}
				
				// init_guai_map picks the panel. A value of 0 or more refreshes a map battle, -1
				// refreshes the PVP panel, and -2 to -8 refresh the kuang battle panel, so -3
				// would reach kuangBattle. A value below -8 refreshes nothing. If the monster
				// entry lacks "map", the value stays 0 from the reset and takes the map branch.
				if(GameDataManager.gameData_daguai.init_guai_map >= 0){
					if(Panel_ui_2_Battle.isDaguaiOrderSendByPlayer == true){
						if(uiRoot.transform.Find("Panel_ui_2_Battle_chooseMapMonster(Clone)") != null){
							uiRoot.transform.Find("Panel_ui_2_Battle_chooseMapMonster(Clone)").GetComponent<Panel_ui_2_Battle_chooseMapMonster>().RefreshMap_chooseMapMonster();
						}
					}
					else{
						if(uiRoot.transform.Find("Panel_ui_2_Battle(Clone)") != null){
							uiRoot.transform.Find("Panel_ui_2_Battle(Clone)").GetComponent<Panel_ui_2_Battle>().RefreshMap();
						}
					}
				}
				else if(GameDataManager.gameData_daguai.init_guai_map == -1){
					// Each refresh only runs if that panel's clone is currently under uiRoot.
					// Otherwise the parsed data waits in GameDataManager.
					if(uiRoot.transform.Find("Panel_ui_11_PVP(Clone)") != null){
						uiRoot.transform.Find("Panel_ui_11_PVP(Clone)").GetComponent<Panel_ui_11_PVP>().RefreshMap();
					}
				}
				else if(GameDataManager.gameData_daguai.init_guai_map <= -2 && GameDataManager.gameData_daguai.init_guai_map >= -8){
					if(uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)") != null){
						uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)").GetComponent<Panel_ui_14_kuangBattle>().RefreshMap();
					}
				}
			}
		}
	}
	#endregion
}
