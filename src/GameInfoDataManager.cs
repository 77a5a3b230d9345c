using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameInfoDataManager : MonoBehaviour 
{

	/// <summary>
	/// Created on first GetInstance call rather than placed in a scene; Start marks it
	/// DontDestroyOnLoad so the same instance survives level loads.
	/// </summary>
	private static GameInfoDataManager instance = null;
	/// <summary>
	/// Never read or written by the code shown.
	/// </summary>
	private Dictionary<int, ArrayList> data = new Dictionary<int, ArrayList> ();
	/// <summary>
	/// Master switch for persistence: while false, every Save, Set, add and Change method here
	/// returns without writing, yet the Get methods and the delete and use methods still touch
	/// PlayerPrefs.
	/// </summary>
	public bool isSave = true;

	public GameInfoDataManager()
	{

	}


	public static GameInfoDataManager GetInstance() 
	{
		if(instance == null)
		{
			GameObject obj = new GameObject (); 
			obj.name = "GameInfoDataManager";
			instance = (GameInfoDataManager)obj.AddComponent(typeof(GameInfoDataManager));
		}
		return instance;
	}

	/// <summary>
	/// Inverted flag: a stored 1 means the item was already taken, so this returns false; a missing
	/// key reads as 0 and returns true.
	/// </summary>
	public bool GetItemState(string key)
	{
		int state = (int)GetDataByKey ("L" + GameManager.cur_level + "_GetItem" + GetItemIndex (key));
		if (state == 1) {
			return false;
		} else {
			return true;
		}

	}

	/// <summary>
	/// Takes the text after the first underscore, or the whole string when there is none: "key_7_b"
	/// gives "7", "key7" gives "key7".
	/// </summary>
	public string GetItemIndex(string str)
	{
		string[] x = str.Split ('_');
		string res = string.Empty;
		if (x.Length > 1) {
			res = x [1];
		} else {
			res = x [0];
		}
		return res;
	}

	/// <summary>
	/// Only "int" and "string" are handled; any other type returns null, which the int cast in
	/// GetItemState would fail on.
	/// </summary>
	public object GetDataByKey(string key,string type = "int")
	{
		switch (type)
		{
		case "int":
			return PlayerPrefs.GetInt (key, 0);
		case "string":
			return PlayerPrefs.GetString (key, string.Empty);
		default:
			return null;
		}

	}

	/// <summary>
	/// info must already hold the type named by type, or the cast throws; any other type value
	/// writes nothing.
	/// </summary>
	public void SaveDataByKey(string key, object info, string type = "int")
	{
		if (!isSave) {			
			return;
		}
		switch (type)
		{
		case "int":
			PlayerPrefs.SetInt (key,(int)info);
			break;
		case "string":
			PlayerPrefs.SetString (key, (string)info);
			break;
		}

	}

	/// <summary>
	/// Wipes one level's saved state. The numbered keys are cleared for indexes 1 to 21 only, so a
	/// higher index survives a reset.
	/// </summary>
	public void deleLevelData(int level)
	{
		for(int i = 1; i < 22; i++)
		{
			PlayerPrefs.DeleteKey ("L" + level + "_GetItem" + i);
			PlayerPrefs.DeleteKey ("L" + level + "_OverGuiZi" + i);
			PlayerPrefs.DeleteKey ("L" + level + "_GuiZiOpen" + i);
			PlayerPrefs.DeleteKey ("L" + level + "_OverEvent" + i);
			PlayerPrefs.DeleteKey ("L" + level + "_UseItem" + i);
		}
		PlayerPrefs.DeleteKey ("isPassLevel" + level);

		// The per-level inventory is removed, but the DontDestoryInventory entry for this level is
		// left in place, so carried-over items persist across a reset.
		PlayerPrefs.DeleteKey ("Inventory" + level);

		//guizi
		PlayerPrefs.DeleteKey ("AllCanOpenName" + level);
		// Each per-name key is found through its comma list, so the list must be read before its
		// own key is deleted further down.
		string guiziName = GetAllGuiziName (level);
		string[] strs = guiziName.Split (',');
		for (int i = 0; i < strs.Length; i++) {
			if (strs [i] != string.Empty) {
				PlayerPrefs.DeleteKey ("L" + level + strs [i]);
			}
		}
		PlayerPrefs.DeleteKey ("GuiziState" + level);

		//putItem
		string putItemName = GetAllPutItemName (level);
		string[] puts = putItemName.Split (',');
		for (int i = 0; i < puts.Length; i++) {
			if (puts [i] != string.Empty) {
				PlayerPrefs.DeleteKey ("L" + level + "PutItemState_" + puts [i]);
			}
		}
		PlayerPrefs.DeleteKey ("AllPutItemName" + level);

		//getItem
		string getItemName = GetAllGetItemName (level);
		print (getItemName);
		string[] gets = getItemName.Split (',');
		for (int i = 0; i < gets.Length; i++) {
			if (gets [i] != string.Empty) {
				PlayerPrefs.DeleteKey ("L" + level + "GetItemState_" + gets [i]);
			}
		}
		PlayerPrefs.DeleteKey ("AllGetItemName" + level);

		//dontOpen
		PlayerPrefs.DeleteKey ("AllDontCanOpenName" + level);

		//showObj
		PlayerPrefs.DeleteKey ("AllShowOBJName" + level);

		//OP
		string opName = GetAllOPName (level);
		string[] ops = opName.Split (',');
		for (int i = 0; i < ops.Length; i++) {
			if (ops [i] != string.Empty) {
				PlayerPrefs.DeleteKey ("L" + level + "OP" + ops [i]);
			}
		}
		PlayerPrefs.DeleteKey ("allOPState" + level);
	}
	/// <summary>
	/// Gets all name of the OP.
	/// </summary>
	/// <returns>The all OP name.</returns>
	/// <param name="level">Level.</param>
	public string GetAllOPName(int level)
	{
		// Comma-separated list of every OP name ever changed in a level, used only to find their
		// keys again when the level is reset.
		return PlayerPrefs.GetString ("allOPState" + level, string.Empty);
	}
	/// <summary>
	/// Sets all name of the OP.
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="str">String.</param>
	public void SetAllOPName (int level, string str)
	{
		if (!isSave) {			
			return;
		}
		PlayerPrefs.SetString ("allOPState" + level, str);	
	}
	/// <summary>
	/// Adds the OP.
	/// </summary>
	/// <param name="opName">Op name.</param>
	private void addOpName(string opName)
	{
		if (!isSave) {			
			return;
		}
		string temp = GetAllOPName (GameManager.cur_level);
		if (temp != string.Empty) {
			temp = temp + "," + opName;
		} else {
			temp = opName;
		}
		SetAllOPName (GameManager.cur_level, temp);
	}
	/// <summary>
	/// Changs the OP state.
	/// </summary>
	/// <param name="opName">Op name.</param>
	/// <param name="open">If set to <c>true</c> open.</param>
	public void ChangeOPState(string opName, bool open)
	{
		if (!isSave) {			
			return;
		}

		// Whole entries are compared, so "A" is added after "AB" and deleLevelData finds its key.
		if (System.Array.IndexOf (GetAllOPName (GameManager.cur_level).Split (','), opName) < 0) {
			addOpName (opName);
		}
		if (open) {
			PlayerPrefs.SetInt ("L" + GameManager.cur_level + "OP" + opName, 1);
		} else {
			PlayerPrefs.SetInt ("L" + GameManager.cur_level + "OP" + opName, 0);
		}
	}
	/// <summary>
	/// Gets the OP state.
	/// </summary>
	/// <returns><c>true</c>, if OP state was gotten, <c>false</c> otherwise.</returns>
	/// <param name="opName">Op name.</param>
	/// <param name="Def">If set to <c>true</c> def.</param>
	public bool GetOPState(string opName, bool Def)
	{
		// 3 is a sentinel for "never saved", which lets the caller's default apply; 0 and 1 are
		// the only values this class writes.
		int op = PlayerPrefs.GetInt ("L" + GameManager.cur_level + "OP" + opName, 3);
		if (op == 1) {
			return true;
		} else if(op == 3){
			if (Def) {
				return true;
			} else {
				return false;
			}
		}else if(op == 0) {
			return false;
		}
		return false;
	}
	/// <summary>
	/// Gets all name of the gui zi.
	/// </summary>
	/// <returns>The all gui zi name.</returns>
	/// <param name="level">Level.</param>
	public string GetAllGuiziName(int level)
	{
		return PlayerPrefs.GetString ("GuiziState" + level, string.Empty);
	}
	/// <summary>
	/// Sets all name of the gui zi.
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="str">String.</param>
	public void SetAllGuiziName (int level, string str)
	{
		if (!isSave) {			
			return;
		}
		PlayerPrefs.SetString ("GuiziState" + level, str);	
	}
	/// <summary>
	/// Adds the gui zi.
	/// </summary>
	/// <param name="guiziName">Guizi name.</param>
	private void addGuiziName(string guiziName)
	{
		if (!isSave) {			
			return;
		}
		string temp = GetAllGuiziName (GameManager.cur_level);
		if (temp != string.Empty) {
			temp = temp + "," + guiziName;
		} else {
			temp = guiziName;
		}
		SetAllGuiziName (GameManager.cur_level, temp);
	}
	/// <summary>
	/// Sets the name of the gui zi state.
	/// </summary>
	/// <param name="guiziName">Guizi name.</param>
	/// <param name="open">If set to <c>true</c> open.</param>
	public void ChangeGuiZiState(string guiziName, bool open)
	{
		if (!isSave) {			
			return;
		}

		// Whole entries are compared, as in ChangeOPState.
		if (System.Array.IndexOf (GetAllGuiziName (GameManager.cur_level).Split (','), guiziName) < 0) {
			addGuiziName (guiziName);
		}
		if (open) {
			PlayerPrefs.SetInt ("L" + GameManager.cur_level + guiziName, 1);
		} else {
			PlayerPrefs.SetInt ("L" + GameManager.cur_level + guiziName, 0);
		}
	}
	/// <summary>
	/// Gets the state of the gui zi.
	/// </summary>
	/// <returns><c>true</c>, if gui zi state was gotten, <c>false</c> otherwise.</returns>
	/// <param name="guiziName">Guizi name.</param>
	public bool GetGuiZiState (string guiziName)
	{
		// Unlike OP state there is no default argument: a cabinet never saved reads as closed.
		int gui = PlayerPrefs.GetInt ("L" + GameManager.cur_level + guiziName, 0);
		if (gui == 1) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gets all name of the dont can open.
	/// </summary>
	/// <returns>The all dont CanO pen name.</returns>
	/// <param name="level">Level.</param>
	public string GetAllDontCanOpenName(int level)
	{
		return PlayerPrefs.GetString ("AllDontCanOpenName" + level, string.Empty);
	}
	/// <summary>
	/// Sets all name of the dont can open.
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="str">String.</param>
	public void SetAllDontCanOpenName (int level, string str)
	{
		if (!isSave) {			
			return;
		}
		PlayerPrefs.SetString ("AllDontCanOpenName" + level, str);	
	}
	/// <summary>
	/// Adds the dont can open name.
	/// </summary>
	/// <param name="DontCanOpen">Dont can open.</param>
	public void addDontCanOpenName(string DontCanOpen)
	{
		if (!isSave) {			
			return;
		}
		string temp = GetAllDontCanOpenName (GameManager.cur_level);
		if (temp != string.Empty) {
			temp = temp + "," + DontCanOpen;
		} else {
			temp = DontCanOpen;
		}
		SetAllDontCanOpenName (GameManager.cur_level, temp);
	}

	/// <summary>
	/// Kept for the level under "AllCanOpenName" and removed by deleLevelData, but nothing here
	/// reads it back apart from this getter.
	/// </summary>
	public string GetAllCanOpenName(int level)
	{
		return PlayerPrefs.GetString ("AllCanOpenName" + level, string.Empty);
	}

	public void SetAllCanOpenName (int level, string str)
	{
		if (!isSave) {			
			return;
		}
		PlayerPrefs.SetString ("AllCanOpenName" + level, str);	
	}

	public void addCanOpenName(string DontCanOpen)
	{
		if (!isSave) {			
			return;
		}
		string temp = GetAllCanOpenName (GameManager.cur_level);
		if (temp != string.Empty) {
			temp = temp + "," + DontCanOpen;
		} else {
			temp = DontCanOpen;
		}
		SetAllCanOpenName (GameManager.cur_level, temp);
	}

	/// <summary>
	/// Gets all name of the show OB.
	/// </summary>
	/// <returns>The all show OB name.</returns>
	/// <param name="level">Level.</param>
	public string GetAllShowOBJName(int level)
	{
		return PlayerPrefs.GetString ("AllShowOBJName" + level, string.Empty);
	}
	/// <summary>
	/// Sets all name of the show OB.
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="str">String.</param>
	public void SetAllShowOBJName (int level, string str)
	{
		if (!isSave) {			
			return;
		}
		PlayerPrefs.SetString ("AllShowOBJName" + level, str);	
	}
	/// <summary>
	/// Adds the show OBJ name.
	/// </summary>
	/// <param name="ShowOBJName">Show OBJ name.</param>
	public void addAllShowOBJName(string ShowOBJName)
	{
		if (!isSave) {			
			return;
		}
		string temp = GetAllShowOBJName (GameManager.cur_level);
		if (temp != string.Empty) {
			temp = temp + "," + ShowOBJName;
		} else {
			temp = ShowOBJName;
		}
		SetAllShowOBJName (GameManager.cur_level, temp);
	}

	/// <summary>
	/// Gets all name of the put item.
	/// </summary>
	/// <returns>The all put item name.</returns>
	/// <param name="level">Level.</param>
	public string GetAllPutItemName(int level = 10000)
	{
		if (level == 10000) {
			level = GameManager.cur_level;
		}
		return PlayerPrefs.GetString ("AllPutItemName" + level, string.Empty);
	}
	/// <summary>
	/// Sets all name of the put item.
	/// </summary>
	/// <param name="str">String.</param>
	/// <param name="level">Level.</param>
	public void SetAllPutItemName(string str, int level = 10000)
	{
		if (!isSave) {			
			return;
		}
		if (level == 10000) {
			level = GameManager.cur_level;
		}
		PlayerPrefs.SetString ("AllPutItemName" + level, str);	
	}
	/// <summary>
	/// Adds the name of the put item.
	/// </summary>
	/// <param name="ItemName">Item name.</param>
	private void addPutItemName(string ItemName)
	{
		if (!isSave) {			
			return;
		}
		string temp = GetAllPutItemName();
		if (temp != string.Empty) {
			temp = temp + "," + ItemName;
		} else {
			temp = ItemName;
		}
		SetAllPutItemName (temp);
	}
	/// <summary>
	/// Changs the state of the put item.
	/// </summary>
	/// <param name="ItemName">Item name.</param>
	/// <param name="isPut">If set to <c>true</c> is put.</param>
	public void ChangePutItemState(string ItemName, bool isPut)
	{
		if (!isSave) {			
			return;
		}

		// Whole entries are compared, so an item named inside another is still registered.
		if (System.Array.IndexOf (GetAllPutItemName ().Split (','), ItemName) < 0) {
			addPutItemName (ItemName);
		}
		if (isPut) {
			PlayerPrefs.SetInt ("L" + GameManager.cur_level + "PutItemState_" + ItemName, 1);
		} else {
			PlayerPrefs.SetInt ("L" + GameManager.cur_level + "PutItemState_" + ItemName, 0);
		}
	}

	public bool GetPutItemState(string ItemName)
	{
		// An item missing from the list reads as not placed even when its state key exists.
		if (!GetAllPutItemName ().Contains (ItemName)) {
			return false;
		}
		int get = PlayerPrefs.GetInt ("L" + GameManager.cur_level + "PutItemState_" + ItemName, 0);
		if (get == 1) {
			return true;
		}
		return false;
	}
		
	/// <summary>
	/// Gets all name of the get item.
	/// </summary>
	/// <returns>The all get item name.</returns>
	/// <param name="level">Level.</param>
	public string GetAllGetItemName(int level = 10000)
	{
		if (level == 10000) {
			level = GameManager.cur_level;
		}
		return PlayerPrefs.GetString ("AllGetItemName" + level, string.Empty);
	}
	/// <summary>
	/// Sets all name of the get item.
	/// </summary>
	/// <param name="str">String.</param>
	/// <param name="level">Level.</param>
	public void SetAllGetItemName(string str, int level = 10000)
	{
		if (!isSave) {			
			return;
		}
		if (level == 10000) {
			level = GameManager.cur_level;
		}
		PlayerPrefs.SetString ("AllGetItemName" + level, str);	
	}
	/// <summary>
	/// Adds the name of the get item.
	/// </summary>
	/// <param name="itemName">Item name.</param>
	private void addGetItemName(string itemName)
	{
		if (!isSave) {			
			return;
		}
		string temp = GetAllGetItemName();
		if (temp != string.Empty) {
			temp = temp + "," + itemName;
		} else {
			temp = itemName;
		}
		SetAllGetItemName (temp);
	}
	/// <summary>
	/// Changs the state of the get item.
	/// </summary>
	/// <param name="ItemName">Item name.</param>
	/// <param name="isGet">If set to <c>true</c> is get.</param>
	public void ChangeGetItemState(string ItemName, bool isGet)
	{
		if (!isSave) {			
			return;
		}

		if (System.Array.IndexOf (GetAllGetItemName ().Split (','), ItemName) < 0) {
			addGetItemName (ItemName);
		}
		// Only ever sets 1; passing false neither clears nor lowers the flag once taken.
		if (isGet) {
			PlayerPrefs.SetInt ("L" + GameManager.cur_level + "GetItemState_" + ItemName, 1);
		} 
	}

	public bool GetGetItemState(string ItemName)
	{
		if (!GetAllGetItemName ().Contains (ItemName)) {
			return false;
		}
		int get = PlayerPrefs.GetInt ("L" + GameManager.cur_level + "GetItemState_" + ItemName, 0);
		if (get == 1) {
			return true;
		}
		return false;
	}

	//背包信息
	public void saveInventory(string itemName)
	{
		if (!isSave) {			
			return;
		}
		// Appends without checking for duplicates, so the same item saved twice is held twice.
		string old =  GetInventory();
		if (old != string.Empty) {
			old = old + "," + itemName;
		} else {
			old = itemName;
		}
		PlayerPrefs.SetString ("Inventory" + GameManager.cur_level, old);
	}

	public string GetInventory()
	{
		return PlayerPrefs.GetString ("Inventory" + GameManager.cur_level, string.Empty);
	}


	/// <summary>
	/// Deles the inventory.
	/// </summary>
	/// <returns><c>true</c>, if inventory was deleed, <c>false</c> otherwise.</returns>
	/// <param name="itemName">Item name.</param>
	private bool deleInventory(string itemName)
	{
		
		string oldDate = GetInventory ();
		// Removes every entry equal to itemName, not just one, so duplicate copies go at once; the
		// store is rewritten only when something was removed.
		string newDate = deleData (oldDate,itemName);
		if (oldDate != newDate) {
			PlayerPrefs.SetString ("Inventory" + GameManager.cur_level, newDate);
			return true;
		}
		return false;

	}

	/// <summary>
	/// Like deleInventory, this writes even while isSave is false.
	/// </summary>
	public bool useInventory(string itemName)
	{
		if (deleInventory (itemName)) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Items kept outside normal level state, stored under the current level number; deleLevelData
	/// never clears them.
	/// </summary>
	public void saveDontDestoryInventory(string itemName)
	{
		if (!isSave) {			
			return;
		}
		string old =  GetDontDestoryInventory();
		if (old != string.Empty) {
			old = old + "," + itemName;
		} else {
			old = itemName;
		}
		PlayerPrefs.SetString ("DontDestoryInventory" + GameManager.cur_level, old);
	}

	public bool deleDontDestoryInventory(int level,string itemName)
	{
		string oldDate = GetDontDestoryInventory (level);
		string newDate = deleData (oldDate,itemName);
		print (oldDate +"-----"+newDate);
		if (oldDate != newDate) {
			PlayerPrefs.SetString ("DontDestoryInventory" + level, newDate);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Searches levels 1 to Max_level in order and then the extra slot 122, and removes the item
	/// from the first level that holds it.
	/// </summary>
	public bool useDontDestoryInventory(string itemName)
	{
		for (int i = 0; i < GameManager.Max_level; i++) {
			if (deleDontDestoryInventory (i + 1, itemName)) {
				return true;
			}
		}

		if (deleDontDestoryInventory (122, itemName)) {
			return true;
		} 
		return false;

	}

	/// <summary>
	/// 1000 stands for "current level" here, unlike the 10000 used by the item lists.
	/// </summary>
	public string GetDontDestoryInventory(int level = 1000)
	{
		if (level == 1000) {
			level = GameManager.cur_level;
		}

		return PlayerPrefs.GetString ("DontDestoryInventory" + level, string.Empty);
	}
		
	/// <summary>
	/// Split and rejoin on commas while dropping exact matches: "a,b,a,c" without "a" gives "b,c".
	/// Empty input returns empty.
	/// </summary>
	public string deleData(string oldData,string seleData)
	{
		string[] x = oldData.Split (',');
		string res = string.Empty;
		ArrayList ar = new ArrayList ();
		for (int i = 0; i < x.Length; i++) {
			if (x [i] != seleData) {
				ar.Add (x [i]);
			} 
		}
		for (int i = 0; i < ar.Count; i++) {
			if (i == 0) {
				res = (string)ar [i];
			} else {
				res = res + "," + (string)ar [i];
			}
		}
		return res;

	}
		

	/// <summary>
	/// Joins the carried inventories of levels 1 to Max_level and then slot 122, skipping empty
	/// ones; the result can repeat names.
	/// </summary>
	public string GetAllDontDestoryInventory()
	{
		string res = string.Empty;
		for (int i = 0; i < GameManager.Max_level; i++) {
			string temp = PlayerPrefs.GetString ("DontDestoryInventory" + (i+1), string.Empty);
			if (temp == string.Empty) {
				continue;
			}
			if (res == string.Empty) {
				res = temp;
			} else {
				res = res + "," + temp;
			}
		}
		string inventory = PlayerPrefs.GetString ("DontDestoryInventory" + 122, string.Empty);
		if (inventory != string.Empty) {
			if (res == string.Empty) {
				res = inventory;
			} else {
				res = res + "," + inventory;
			}
		}
		return res;
	}
		
	void Start () 
	{
		DontDestroyOnLoad (this.gameObject);
	}

	void Update () 
	{

	}


}
