/*
 * Socket.IO response handlers for the GameWWWManager partial class. Each static Res_ method is
 * called with the BestHTTP Socket and Packet and args. It hides the server block, then reads
 * args[0] as a dictionary whose "data" entry holds the payload. The parsed values go into static
 * fields on GameDataManager. After that, the handler does one of three things: refreshes a panel
 * already open under uiRoot (found by its "(Clone)" name), opens one through GamePlay_Panel, or
 * sends a follow-up Order_ request for fresh data. Keys read with the dictionary indexer must be
 * present, or a KeyNotFoundException is thrown. Keys read inside foreach loops may be missing and
 * keep their default values.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

using BestHTTP.JSON;
using BestHTTP.SocketIO;
using System;

public partial class GameWWWManager : MonoBehaviour {
	/// <summary>
	/// Replaces GameDataManager.gameData_kuangBattle with a new object on both outcomes, so no
	/// field from an earlier fight survives. On failure it shows data["err"] and, if
	/// Panel_ui_14_kuangBattle is open, calls its RefreshMap_failToSearchMonster. On success it
	/// fills the record from "init", "zhandou" and the optional keys, then redraws or opens the
	/// panel.
	/// </summary>
	public static void Res_gongcheng(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			// Convert.ToBoolean accepts a bool, a number (any nonzero value is true) or the
			// strings "True"/"False". Any other string throws a FormatException.
			bool isSuccess=System.Convert.ToBoolean( data["success"]);
			if(!isSuccess){
				GameDataManager.gameData_kuangBattle= new GameData_kuangBattle ();
				GameDataManager.gameData_kuangBattle.success  = false ; 
				GamePlay_Panel.ShowPopInfo(System.Convert.ToString( data["err"]));
				if(uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)")!=null)
				{
					uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)").GetComponent<Panel_ui_14_kuangBattle>().RefreshMap_failToSearchMonster();
				}
			}
			else if(isSuccess){
				// This flag is set as soon as success is known, before any battle field is parsed.
				Panel_ui_14_kuangBattle.isInBattle=true;
				List<object>  init = data["init"] as List<object>;
				List<object>  zhandou = data["zhandou"] as List<object>;
				int g_win=System.Convert.ToInt32(data["g_win"]);

				GameDataManager.gameData_kuangBattle= new GameData_kuangBattle ();
				GameDataManager.gameData_kuangBattle.g_win= g_win;
				GameDataManager.gameData_kuangBattle.success  = isSuccess ; 

				// The init list is positional. Index 0 feeds the init_me_ fields (hp, mp) and
				// index 1 feeds the init_guai_ fields (hp, mp, exp, map, name, tu). Entries past
				// index 1 and unknown keys are ignored, and a key that is missing leaves its field
				// at the default.
				for(int i=0;i<init.Count;i++){
					Dictionary<string,object>  init1 =init[i]as Dictionary<string,object> ;
					foreach(KeyValuePair<string, object> kvp in init1)
					{
						if(i==0){
							if(kvp.Key=="hp"){
								GameDataManager.gameData_kuangBattle.init_me_hp=System.Convert.ToInt32(kvp.Value);
							}
							else if(kvp.Key=="mp"){
								GameDataManager.gameData_kuangBattle.init_me_mp=System.Convert.ToInt32(kvp.Value);
							}
						}
						else if(i==1){
							if(kvp.Key=="hp"){
								GameDataManager.gameData_kuangBattle.init_guai_hp=System.Convert.ToInt32(kvp.Value);
							}
							else if(kvp.Key=="mp"){
								GameDataManager.gameData_kuangBattle.init_guai_mp=System.Convert.ToInt32(kvp.Value);
							}
							else if(kvp.Key=="exp"){
								GameDataManager.gameData_kuangBattle.init_guai_exp=System.Convert.ToInt32(kvp.Value);
							}
							else if(kvp.Key=="map"){
								GameDataManager.gameData_kuangBattle.init_guai_map=System.Convert.ToInt32(kvp.Value);
							}
							else if(kvp.Key=="name"){
								GameDataManager.gameData_kuangBattle.init_guai_name=System.Convert.ToString(kvp.Value);
							}
							else if(kvp.Key=="tu"){
								GameDataManager.gameData_kuangBattle.init_guai_tu=System.Convert.ToString(kvp.Value);
							}
						}
					}
				}

				// Each zhandou element becomes one GameData_daguai_zhandou, added in the order the
				// server sent it. Top-level keys are optional. Once "jineng" is present, however,
				// all ten of its sub-keys are read with the indexer and must exist.
				GameDataManager.gameData_kuangBattle.zhandou=new List<GameData_daguai_zhandou>();
				for(int i=0;i<zhandou.Count;i++){
					GameData_daguai_zhandou zhandou_d;
					zhandou_d=new GameData_daguai_zhandou();
					Dictionary<string,object> zhandou1 =zhandou[i]as Dictionary<string,object> ;
					foreach(KeyValuePair<string, object> kvp in zhandou1)
					{
						if(kvp.Key=="jineng"){
							Dictionary<string,object>zhandou1_jineng =kvp.Value as Dictionary<string,object>;

							zhandou_d.jineng_id=System.Convert.ToString(zhandou1_jineng["id"]);
							zhandou_d.jineng_name=System.Convert.ToString(zhandou1_jineng["name"]);
							zhandou_d.jineng_level=System.Convert.ToString(zhandou1_jineng["level"]);
							zhandou_d.jineng_des=System.Convert.ToString(zhandou1_jineng["des"]);
							zhandou_d.jineng_addAttack=System.Convert.ToString(zhandou1_jineng["addAttack"]);
							zhandou_d.jineng_isBUFF=System.Convert.ToString(zhandou1_jineng["isBUFF"]);
							// The lookup key here is "BuffSum" with a capital B, unlike the field
							// name and the neighbouring keys.
							zhandou_d.jineng_buffSum=System.Convert.ToString(zhandou1_jineng["BuffSum"]);
							zhandou_d.jineng_buffTarget=System.Convert.ToString(zhandou1_jineng["buffTarget"]);
							zhandou_d.jineng_time=System.Convert.ToString(zhandou1_jineng["time"]);
							// This is the only jineng value converted to an int. The others are
							// kept as strings, so a non-numeric "mp" throws a FormatException
							// here.
							zhandou_d.jineng_mp=System.Convert.ToInt32(zhandou1_jineng["mp"]);
						}
						else if(kvp.Key=="shanbi"){
							zhandou_d.shanbi=System.Convert.ToBoolean(kvp.Value);
						}
						else if(kvp.Key=="baoji"){
							zhandou_d.baoji=System.Convert.ToBoolean(kvp.Value);
						}
						else if(kvp.Key=="shanghai"){
							zhandou_d.shanghai=System.Convert.ToInt32(kvp.Value);
						}
						else if(kvp.Key=="attacker"){
							zhandou_d.attacker=System.Convert.ToString(kvp.Value);
						}
						else if(kvp.Key=="g_hp"){
							zhandou_d.g_hp=System.Convert.ToInt32(kvp.Value);
						}
						else if(kvp.Key=="u_hp"){
							zhandou_d.u_hp=System.Convert.ToInt32(kvp.Value);
						}
						else if(kvp.Key=="g_mp"){
							zhandou_d.g_mp=System.Convert.ToInt32(kvp.Value);
						}
						else if(kvp.Key=="u_mp"){
							zhandou_d.u_mp=System.Convert.ToInt32(kvp.Value);
						}
					}
					GameDataManager.gameData_kuangBattle.zhandou.Add(zhandou_d);

				}
				// When "lvup" or "g_hp_after_fight" is absent, the field keeps the default of the
				// freshly created object, for example false and 0.
				if(data.ContainsKey("lvup")){
					GameDataManager.gameData_kuangBattle.lvup=Convert.ToBoolean( data["lvup"]);
				}
				if(data.ContainsKey("g_hp_after_fight")){
					GameDataManager.gameData_kuangBattle.g_hp_after_fight=System.Convert.ToInt32(data["g_hp_after_fight"]);
				}
					// The note is reset to an empty string, so it reads "" rather than null when
					// the server sends no "note".
					GameDataManager.gameData_kuangBattle.note="";
				if(data.ContainsKey("note")){
					GameDataManager.gameData_kuangBattle.note=System.Convert.ToString(data["note"]);
				}


				// If the panel is already open, it redraws from the new gameData_kuangBattle.
				// Otherwise GamePlay_Panel opens it with init_guai_map, which is 0 if init index 1
				// carried no "map".
				if(uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)")!=null)
				{
					uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)").GetComponent<Panel_ui_14_kuangBattle>().RefreshMap();
				}
				else{
					// GameObject.Find searches the whole scene for an active object with this
					// name, unlike the uiRoot.transform.Find lookups used elsewhere.
					GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_13_kuangBattle(GameDataManager.gameData_kuangBattle.init_guai_map);
				}

			}
		}

	}

	/// <summary>
	/// gameData_donemission is reset even when args is empty. The gameData_getchengchis list is
	/// rebuilt only when a payload arrives. With a payload, any open battle panel is closed, and
	/// the dig panel is refreshed if open or shown through GamePlay_Panel if not.
	/// </summary>
	public static void Res_getchengchis(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		GameDataManager.gameData_donemission= new GameData_donemission ();

		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			List<object> data = data_all_dic["data"] as List<object>;
			GameDataManager.gameData_getchengchis = new List<GameData_getchengchis> ();
			for(int i=0;i<data.Count;i++){
				GameData_getchengchis chengchi;
				chengchi=new GameData_getchengchis();
				Dictionary<string,object> data1 =data[i]as Dictionary<string,object> ;
				foreach(KeyValuePair<string, object> kvp in data1)
				{
					// Only guaiid, name, ziyuanname and num are copied. Other keys in an entry are
					// skipped.
					if(kvp.Key=="guaiid"){
						chengchi.guaiid=System.Convert.ToInt32(kvp.Value);
					}
					else if(kvp.Key=="name"){
						chengchi.name=System.Convert.ToString(kvp.Value);
					}
					else if(kvp.Key=="ziyuanname"){
						chengchi.ziyuanname=System.Convert.ToString(kvp.Value);
					}
					else if(kvp.Key=="num"){
						chengchi.num=System.Convert.ToInt32(kvp.Value);
					}

				}
				GameDataManager.gameData_getchengchis.Add(chengchi);



			}
			if(uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)")!=null)
			{
				// Unity defers Destroy until the end of the frame, so the battle panel still
				// exists as a child for the rest of this call.
				Destroy(uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)").gameObject);
			}
			if(uiRoot.transform.Find("Panel_ui_13_kuangDig(Clone)")!=null)
			{
				uiRoot.transform.Find("Panel_ui_13_kuangDig(Clone)").GetComponent<Panel_ui_13_kuangDig>().RefreshKuangInfoUI();
			}else{
				GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowKuang();
			}


		}

	}

	/// <summary>
	/// This handler calls DigFinished without a presence check, so Panel_ui_13_kuangDig must be
	/// open under uiRoot when the response arrives.
	/// </summary>
	public static void Res_wakuang(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			GamePlay_Panel.ShowPopInfo(System.Convert.ToString( data["note"]));
			uiRoot.transform.Find("Panel_ui_13_kuangDig(Clone)").GetComponent<Panel_ui_13_kuangDig>().DigFinished();
		}
	}
	/// <summary>
	/// Only the server's note is shown. No local data or panel is updated.
	/// </summary>
	public static void Res_yijianfenjie(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			GamePlay_Panel.ShowPopInfo(System.Convert.ToString( data["note"]));
		}
	}
	/// <summary>
	/// The selection index is set to -1 before the bag is requested again, so the inventory is
	/// reloaded from the server after the item is used.
	/// </summary>
	public static void Res_useitem(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			GamePlay_Panel.ShowPopInfo(System.Convert.ToString( data["note"]));

			GamePlay_Panel.currentIndex=-1;
			GameWWWManager.Order_getbag(GameDataManager.GetUserId());

		}
	}

	/// <summary>
	/// The mail list is cleared before args is checked. An empty response therefore leaves
	/// gameData_getmails empty and triggers no UI update.
	/// </summary>
	public static void Res_getmailsRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		GameDataManager.gameData_getmails = new List<GameData_getmail> ();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			List<object> data = data_all_dic["data"] as List<object>;
			for(int i=0;i<data.Count;i++){
				GameData_getmail mail_d;
				mail_d=new GameData_getmail();
				Dictionary<string,object> data1 =data[i]as Dictionary<string,object> ;
				foreach(KeyValuePair<string, object> kvp in data1)
				{
					// Each mail keeps only ID, des and leibie. Missing keys leave 0 or null.
					if(kvp.Key=="ID"){
						mail_d.ID=System.Convert.ToInt32(kvp.Value);
					}
					else if(kvp.Key=="des"){
						mail_d.des=System.Convert.ToString(kvp.Value);
					}
					else if(kvp.Key=="leibie"){
						mail_d.leibie=System.Convert.ToInt32(kvp.Value);
					}

				}
				GameDataManager.gameData_getmails.Add(mail_d);
			}
			GamePlay_Panel.currentIndex=-1;
			// Transform.Find with a plain name searches only direct children, so GamePlay_Panel
			// must sit directly under uiRoot.
			uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowMail();

		}
	}
	/// <summary>
	/// After showing the note, the handler re-requests the user's mails so the list reflects the
	/// processed mail.
	/// </summary>
	public static void Res_donemailsRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			GamePlay_Panel.ShowPopInfo(System.Convert.ToString( data["note"]));
			GamePlay_Panel.currentIndex=-1;
			GameWWWManager.Order_getmails( GameDataManager.GetUserId() );
		}
	}
	/// <summary>
	/// This handler reads "msg" rather than "note", and then re-requests the mail list in the same
	/// way as Res_donemailsRes.
	/// </summary>
	public static void Res_quitteamRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			GamePlay_Panel.ShowPopInfo(System.Convert.ToString( data["msg"]));
			GamePlay_Panel.currentIndex=-1;
			GameWWWManager.Order_getmails( GameDataManager.GetUserId() );
		}
	}

	/// <summary>
	/// Nothing happens unless "success" converts to 1. "lock" and "msg" are read before that test,
	/// so they must be present even on failure. On success, the equipment bag is re-requested and
	/// the open package panel receives the new lock value.
	/// </summary>
	public static void Res_lockRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			int success=System.Convert.ToInt32(data["success"]);
			int lockValue=System.Convert.ToInt32(data["lock"]);
			string msg=System.Convert.ToString(data["msg"]);
			if(success==1){
				GameWWWManager.Order_getzbbag(GameDataManager.GetUserId());
				uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().RefreshLockUI(lockValue);
				GamePlay_Panel.ShowPopInfo(msg);
			}
		}
	}


	/// <summary>
	/// "msg" must always be present. "kong", "baoshi" and "name" are read only when success is 1,
	/// so failure replies may leave them out. On success, both bags are re-requested and the
	/// package panel, which must be open, shows the inlay result.
	/// </summary>
	public static void Res_xiangqianRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			int success=System.Convert.ToInt32(data["success"]);
			string msg=System.Convert.ToString(data["msg"]);
			if(success==1){
				int kong=System.Convert.ToInt32(data["kong"]);
				int baoshi=System.Convert.ToInt32(data["baoshi"]);
				string name=System.Convert.ToString(data["name"]);
				GameWWWManager.Order_getbag(GameDataManager.GetUserId());
				GameWWWManager.Order_getzbbag(GameDataManager.GetUserId());
				uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().RefreshGemXiangQianResultUI(kong,baoshi,name);
				GamePlay_Panel.ShowPopInfo(msg);
			}
		}
	}








	/// <summary>
	/// Both zongmen statics are reset before args is checked, so an empty response leaves an empty
	/// list and a blank gameData_zongmen_me. The != null tests cover keys that are present with a
	/// null value. A key that is absent still throws from the indexer.
	/// </summary>
	public static void Res_getzongmensRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		GameDataManager.gameData_zongmen_total=new List<GameData_zongmen_total>();
		GameDataManager.gameData_zongmen_me=new GameData_zongmen_me();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			if(data["zongmens"]!=null){

				List<object>  zongmens = data["zongmens"] as List<object>;
				for(int i=0;i<zongmens.Count;i++){
					GameData_zongmen_total zongmen;
					zongmen=new GameData_zongmen_total();
					Dictionary<string,object> data1 =zongmens[i]as Dictionary<string,object> ;
					foreach(KeyValuePair<string, object> kvp in data1)
					{
						if(kvp.Key=="zID"){
							zongmen.zID=System.Convert.ToInt32(kvp.Value);
						}
						else if(kvp.Key=="name"){
							zongmen.name=System.Convert.ToString(kvp.Value);
						}
						else if(kvp.Key=="cname"){
							// The server key "cname" is stored in the creator field.
							zongmen.creator=System.Convert.ToString(kvp.Value);
						}
						else if(kvp.Key=="buff"){
							zongmen.buff=System.Convert.ToString(kvp.Value);
						}
						else if(kvp.Key=="price"){
							zongmen.price=System.Convert.ToInt32(kvp.Value);
						}

					}
					GameDataManager.gameData_zongmen_total.Add(zongmen);



				}


			}
			// name, buff and creator are first set to "". Any of them missing from myzongmen
			// therefore reads as "" instead of null.
			if(data["myzongmen"]!=null){

				Dictionary<string,object>  me =data["myzongmen"] as Dictionary<string,object> ;
				GameDataManager.gameData_zongmen_me.name="";
				GameDataManager.gameData_zongmen_me.buff="";
				GameDataManager.gameData_zongmen_me.creator="";
				if(me.ContainsKey("name")){
					GameDataManager.gameData_zongmen_me.name=System.Convert.ToString( me["name"]);
				}
				if(me.ContainsKey("buff")){
					GameDataManager.gameData_zongmen_me.buff=System.Convert.ToString( me["buff"]);
				}
				if(me.ContainsKey("cname")){
					GameDataManager.gameData_zongmen_me.creator=System.Convert.ToString( me["cname"]);
				}

			}

			// The selection index is cleared before the zongmen view is redrawn from the rebuilt
			// data.
			GamePlay_Panel.currentIndex=-1;
			uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowZongmen();

		}
	}

	/// <summary>
	/// The zongmen statics are reset, and the list is requested again whether or not creation
	/// succeeded. The error is shown only when "success" converts to 0.
	/// </summary>
	public static void Res_createzongmenRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		GameDataManager.gameData_zongmen_total=new List<GameData_zongmen_total>();
		GameDataManager.gameData_zongmen_me=new GameData_zongmen_me();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			// The null test matters because Convert.ToInt32(null) returns 0. Without it, a null
			// success would show "err" as if creation had failed.
			if(data["success"]!=null&&System.Convert.ToInt32( data["success"])==0){
				GamePlay_Panel.ShowPopInfo(System.Convert.ToString(data["err"]));
			}
			GameWWWManager.Order_getzongmens( GameDataManager.GetUserId() );
		}
	}

	/// <summary>
	/// Any non-null "msg" is shown regardless of success, and the zongmen list is then
	/// re-requested.
	/// </summary>
	public static void Res_quitzongmenRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			if(data["msg"]!=null){
				GamePlay_Panel.ShowPopInfo(System.Convert.ToString(data["msg"]));
			}
			GameWWWManager.Order_getzongmens( GameDataManager.GetUserId() );
		}
	}
	/// <summary>
	/// "msg" is shown only when "success" converts to 1. The list is re-requested in every case
	/// that has a payload.
	/// </summary>
	public static void Res_joinzongmenRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {

			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			if(data["success"]!=null&&System.Convert.ToInt32( data["success"])==1){
				GamePlay_Panel.ShowPopInfo(System.Convert.ToString(data["msg"]));
			}
			GameWWWManager.Order_getzongmens( GameDataManager.GetUserId() );
		}
	}
	/// <summary>
	/// This follows the same pattern as joining: show "msg" only when success is 1, then request
	/// the zongmen list again.
	/// </summary>
	public static void Res_buffzongmenRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			if(data["success"]!=null&&System.Convert.ToInt32( data["success"])==1){
				GamePlay_Panel.ShowPopInfo(System.Convert.ToString(data["msg"]));
			}
			GameWWWManager.Order_getzongmens( GameDataManager.GetUserId() );
		}
	}
	/// <summary>
	/// FinishRoleChoose is called whether or not success is 1, so the role-choice panel must be
	/// open under uiRoot whenever this reply arrives.
	/// </summary>
	public static void Res_setzhiyeRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			Dictionary<string,object> data = data_all_dic["data"] as Dictionary<string,object>;
			if(data["success"]!=null&&System.Convert.ToInt32( data["success"])==1){
				GamePlay_Panel.ShowPopInfo(System.Convert.ToString(data["msg"]));
			}
			uiRoot.transform.Find("Panel_ui_17_roleChoose(Clone)").GetComponent<Panel_ui_17_roleChoose>().FinishRoleChoose();


		}
	}


	/// <summary>
	/// This mirrors Res_getchengchis for gameData_getboss. It closes Panel_ui_18_bossBattle if
	/// open, then refreshes Panel_ui_18_bossInfo with SetInfo, or shows the boss view through
	/// GamePlay_Panel when that panel is absent.
	/// </summary>
	public static void Res_getbossRes(Socket socket, Packet packet, params object[] args){
		HideServerBlock();
		GameDataManager.gameData_donemission= new GameData_donemission ();

		if (args != null && args.Length > 0) {
			Dictionary<string,object> data_all_dic =args[0] as Dictionary<string,object>;
			List<object> data = data_all_dic["data"] as List<object>;
			GameDataManager.gameData_getboss = new List<GameData_getboss> ();
			for(int i=0;i<data.Count;i++){
				GameData_getboss boss;
				boss=new GameData_getboss();
				Dictionary<string,object> data1 =data[i]as Dictionary<string,object> ;
				foreach(KeyValuePair<string, object> kvp in data1)
				{
					if(kvp.Key=="guaiid"){
						boss.guaiid=System.Convert.ToInt32(kvp.Value);
					}
					else if(kvp.Key=="name"){
						boss.name=System.Convert.ToString(kvp.Value);
					}
					else if(kvp.Key=="ziyuanname"){
						boss.ziyuanname=System.Convert.ToString(kvp.Value);
					}
					else if(kvp.Key=="num"){
						boss.num=System.Convert.ToInt32(kvp.Value);
					}

				}
				GameDataManager.gameData_getboss.Add(boss);



			}
			if(uiRoot.transform.Find("Panel_ui_18_bossBattle(Clone)")!=null)
			{
				Destroy(uiRoot.transform.Find("Panel_ui_18_bossBattle(Clone)").gameObject);
			}
			if(uiRoot.transform.Find("Panel_ui_18_bossInfo(Clone)")!=null)
			{
				uiRoot.transform.Find("Panel_ui_18_bossInfo(Clone)").GetComponent<Panel_ui_18_bossInfo>().SetInfo();
			}else{
				// The selection index is reset only on the path that opens the boss view fresh,
				// not when an open info panel is refreshed.
				GamePlay_Panel.currentIndex=-1;
				GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowBoss();
			}

		}
	}
}
