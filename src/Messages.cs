/*
 * Loads the game's display texts from an XML resource into public string fields, reachable through
 * the static Instance. Awake sets Instance and calls Init, which reads seven groups in turn with
 * HandlingXML.ReadFromResources and hands each list to a matching Get method. Each Get method
 * copies entries into fields purely by position, so the order of entries under a path decides
 * which field gets which text.
 */
using UnityEngine;
using System.Collections.Generic;

public class Messages:MonoBehaviour {

	/// <summary>
	/// Filled from the list at garageTitlePath: entries 0 to 3 go to these four fields in order.
	/// </summary>
	public string garage_TITLE_UP_WHEELS;
	public string garage_TITLE_UP_TURBO;
	public string garage_TITLE_UP_AIR_FILTER;
	public string garage_TITLE_UP_NITRO;
	public string garage_DECRIPTION_UP_WHEELS;
	public string garage_DECRIPTION_UP_TURBO;
	public string garage_DECRIPTION_UP_AIR_FILTER;
	public string garage_DECRIPTION_UP_NITRO;
	public string garage_SKILL_TOP_SPEED;
	public string garage_SKILL_ACCELERATION;
	public string garage_SKILL_GRIP;
	public string garage_SKILL_NITRO;
	public string garage_WALLET_TITLE;
	public string garage_WALLET_MONEY;
	public string garage_WALLET_CREDITS;
	public string garage_WARNING_UP_WHEELS;
	public string garage_WARNING_UP_TURBO;
	public string garage_WARNING_UP_AIR_FILTER;
	public string garage_WARNING_UP_NITRO;
	public string garage_WARNING_NO_MONEY;
	/// <summary>
	/// Filled from mainPath, eight entries at positions 0 to 7.
	/// </summary>
	public string main_NO_ADS_VIDEO;
	public string main_VIDEO_ADD_REWARD;
	public string main_DAILY_REAWARD;
	public string main_FACEBOOK_REAWARD;
	public string main_WALLET;
	public string main_NO_CARS;
	public string main_DELAY_RACES;
	public string main_CAN_NOT_SELL;
	/// <summary>
	/// Filled from ingamePath, three entries at positions 0 to 2.
	/// </summary>
	public string ingame_WARNING_NO_NITRO;
	public string ingame_PRESS;
	public string ingame_OUT_OF_NITRO;
	/// <summary>
	/// Stays empty until Init sets it.
	/// </summary>
	string xmlFileName = string.Empty;
	/// <summary>
	/// Each path is passed with xmlFileName to HandlingXML.ReadFromResources and selects one group
	/// of texts.
	/// </summary>
	string garageTitlePath = "garage/upgrade/title";
	string garageDescriptionPath = "garage/upgrade/description";
	string garageSkillsPath="garage/upgrade/skill";
	string garageWalletPath = "garage/upgrade/wallet";
	string garageWarningPath = "garage/upgrade/warning";
	string mainPath = "main/messages";
	string ingamePath = "ingame/messages";
	/// <summary>
	/// Set in Awake; if more than one Messages object runs Awake, the last one is kept.
	/// </summary>
	public static Messages Instance=null;
	void Awake () {
		Instance=this;
		// Loaded here so that every text is in place before any screen's Start reads one.
		Init();
	}
	public void Init(){
		// The resource name is fixed here, so calling Init again rereads the same file and
		// overwrites every field.
		xmlFileName = "EN_DR";
		List<string> items;
		
		items=HandlingXML.ReadFromResources(xmlFileName,garageTitlePath);
		GetGarageTitles(items);
		// The strings are already held by the fields, so emptying the list leaves them in place.
		items.Clear();
		items=HandlingXML.ReadFromResources(xmlFileName,garageDescriptionPath);
		GetGarageDescriptions(items);
		items.Clear();
		items=HandlingXML.ReadFromResources(xmlFileName,garageSkillsPath);
		GetGarageSkills(items);
		items.Clear();
		items=HandlingXML.ReadFromResources(xmlFileName,garageWalletPath);
		GetGarageWallet(items);
		items.Clear();
		items=HandlingXML.ReadFromResources(xmlFileName,garageWarningPath);
		GetGarageWarning(items);
		items.Clear();

		items=HandlingXML.ReadFromResources(xmlFileName,mainPath);
		GetMainMessages(items);
		items.Clear();
		items=HandlingXML.ReadFromResources(xmlFileName,ingamePath);
		GetInGameMessages(items);
		items.Clear();


	}

	void GetGarageTitles(List<string> _items){
		// A list shorter than four makes the indexer throw ArgumentOutOfRangeException, and Init
		// then stops before reading the later groups.
		garage_TITLE_UP_WHEELS= _items[0];
		garage_TITLE_UP_TURBO =_items[1];
		garage_TITLE_UP_AIR_FILTER =_items[2];
		garage_TITLE_UP_NITRO =_items[3];
	}

	void GetGarageDescriptions(List<string> _items){
		garage_DECRIPTION_UP_WHEELS= _items[0];
		garage_DECRIPTION_UP_TURBO =_items[1];
		garage_DECRIPTION_UP_AIR_FILTER =_items[2];
		garage_DECRIPTION_UP_NITRO =_items[3];
	}

	void GetGarageSkills(List<string> _items){
		garage_SKILL_TOP_SPEED= _items[0];
		garage_SKILL_ACCELERATION =_items[1];
		garage_SKILL_GRIP =_items[2];
		garage_SKILL_NITRO =_items[3];
	}

	void GetGarageWallet(List<string> _items){
		garage_WALLET_TITLE = _items[0];
		garage_WALLET_MONEY = _items[1];
		garage_WALLET_CREDITS = _items[2];
	}

	/// <summary>
	/// Needs five entries: the four upgrade warnings, then the no-money warning at index 4.
	/// </summary>
	void GetGarageWarning(List<string> _items){
		garage_WARNING_UP_WHEELS = _items[0];
		garage_WARNING_UP_TURBO = _items[1];
		garage_WARNING_UP_AIR_FILTER = _items[2];
		garage_WARNING_UP_NITRO = _items[3];
		garage_WARNING_NO_MONEY = _items[4];
	}

	/// <summary>
	/// Needs at least eight entries; any past index 7 are ignored.
	/// </summary>
	void GetMainMessages(List<string> _items){
		main_NO_ADS_VIDEO = _items[0];
		main_VIDEO_ADD_REWARD = _items[1];
		main_DAILY_REAWARD = _items[2];
		main_FACEBOOK_REAWARD = _items[3];
		main_WALLET = _items[4];
		main_NO_CARS = _items[5];
		main_DELAY_RACES = _items[6];
		main_CAN_NOT_SELL = _items[7];
	}

	void GetInGameMessages(List<string> _items){
		ingame_WARNING_NO_NITRO = _items[0];
		ingame_PRESS = _items[1];
		ingame_OUT_OF_NITRO=  _items[2];

	}

}
