/*
 * Holds the game's global state and wiring: the current level, tip and gold flags kept in
 * PlayerPrefs, ad timing, purchase requests and the shared panels. It is a lazily created
 * singleton that outlives scene loads, so its static fields and timer id carry across scenes.
 * Level changes go through loadLevel, which records the level before switching to the loading
 * scene; loadOver is then expected once the level is ready, to show the banner and start the
 * repeating interstitial timer. Shared panels are cached in static fields so repeated requests
 * reuse one instance.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour 
{
	public static bool playVideo = false;
	private static GameManager instance;
	public static GameObject helpPanelOBJ = null;
	public static GameObject waitingPanel =  null;
	public static GameObject talkPanelOBJ =  null;

	public static GameObject tipPanelOBJ = null;
	public static GameObject messageShowObj = null;

	/// <summary>
	/// Current level, read by GameInfoDataManager to build its per-level PlayerPrefs keys, so it
	/// must be set before any save or load there.
	/// </summary>
	public static int cur_level = 1;
	/// <summary>
	/// Upper bound used by loadLevel and by GameInfoDataManager's inventory loops over levels 1 to
	/// Max_level.
	/// </summary>
	public static int Max_level = 6;
	public static bool storeInitOk = false;
	public const string UnlockName_head = "";
	public static bool isDbug = false;

	public static float sceneAnimTime = 0.6f;

	/// <summary>
	/// Id of the active interstitial timer; 0 means no timer has been started yet.
	/// </summary>
	private int TimerID;

	public delegate void talkOverCallback();
	public Vector3 NewClickPos;

	public GameManager()
	{

	}

	/// <summary>
	/// Creates a named GameObject carrying this component on first call; Start then marks it
	/// DontDestroyOnLoad so later calls keep finding the same instance.
	/// </summary>
	public static GameManager GetInstance() 
	{
		if (instance == null) {
			
			GameObject obj = new GameObject (); // create 
			obj.name = "GameManager";
			instance = (GameManager)obj.AddComponent (typeof(GameManager));
		}
		return instance;
	}

	void Start () 
	{

		DontDestroyOnLoad (this.gameObject);
		StartCoroutine (initAD());
	}

	IEnumerator initAD()
	{
		if (Advertisement.isSupported) {
			if (Application.platform == RuntimePlatform.Android) {
				Advertisement.Initialize ("YOUR_UNITY_ADS_ANDROID_GAME_ID", false);
			} else {
				Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
			}

		}

		// Polls every half second until the ad service is both initialized and ready; the
		// coroutine does nothing after that.
		while (!Advertisement.isInitialized || !Advertisement.IsReady()) {
			yield return new WaitForSeconds (0.5f);
		}
	}
	void Update () 
	{
		
	}
	/// <summary>
	/// True only when both stored flags are 1; either key missing reads as 0.
	/// </summary>
	public static bool CanShowFirstTip()
	{
		int lookVedio = PlayerPrefs.GetInt ("lookVedio", 0);
		int hasPJ = PlayerPrefs.GetInt ("hasPJ", 0);
		if (lookVedio == 1 && hasPJ == 1) {
			return true;
		}
		return false;
	}

	public int GetCurLevel()
	{
		return PlayerPrefs.GetInt ("curLevel", 1);
	}

	public void SetCurLevel(int level)
	{
		PlayerPrefs.SetInt ("curLevel", level);
	}
		
	public int GetIsPassOver()
	{
		return PlayerPrefs.GetInt ("IsPassOver", 0);
	}

	public void SetIsPassOver()
	{
		PlayerPrefs.SetInt ("IsPassOver", 1);
	}

	public void BuylevelUnlock()
	{
		
	}

	/// <summary>
	/// Passing 1000 always exceeds Max_level, so loadLevel marks the game as passed over, resets to
	/// level 1 and loads the loading scene after the next level is unlocked.
	/// </summary>
	public static void passLevel()
	{
		UnlockLevel (cur_level + 1);
		GameManager.GetInstance ().loadLevel (1000);
		if (ad_script.instance == null) {
			return;
		}
		ad_script.GetInstance ().hiedBanner ();
	}

	/// <summary>
	/// With Max_level 6, loadLevel(7) stores IsPassOver = 1 and then cur_level = 1; the level is
	/// saved to "curLevel" before the async scene load begins.
	/// </summary>
	public void loadLevel(int level)
	{
		if (level > GameManager.Max_level) {
			SetIsPassOver ();
			level = 1;
		}
		cur_level = level;
		SetCurLevel (cur_level);
		Application.LoadLevelAsync ("loading");
	}

	public void loadOver()
	{
		ad_script.GetInstance ().showHiedBanner ();
		ad_script.GetInstance ().RequestInter ();

		// Cancels the previous timer so only one interstitial timer runs at a time.
		if (TimerID != 0) {
			timerManager.GetInstance ().cancelTimer (TimerID);
		}

		// Fires every 120 seconds and routes to showNextAD.
		TimerID = timerManager.GetInstance().addTimer(120, 120, new Timer.TimerCallback(showNextAD));
	}

	void showNextAD(int id,object obj)
	{
		// Ignores callbacks from any timer other than the current one, and shows nothing outside
		// the game scene.
		if (id != TimerID) {
			return;
		}
		if (gameSceneManager.instance == null) {
			return;
		}
		ad_script.GetInstance ().showInter ();

		// Requests the next interstitial 10 seconds after showing one, so one is loaded before the
		// timer fires again.
		StartCoroutine (requestNextAD ());
	}

	IEnumerator requestNextAD()
	{
		yield return new WaitForSeconds (10);
		ad_script.GetInstance ().RequestInter ();
	}

	public void clear()
	{
		if (ad_script.instance != null) {
			ad_script.GetInstance ().hiedBanner ();
		}
		int curPassLevel = PlayerPrefs.GetInt ("curPassLevel", 0);

		// Advances the stored progress only by one step: with curPassLevel 2, finishing level 3
		// stores 3, while replaying level 2 or skipping ahead leaves it unchanged.
		if (curPassLevel + 1 == cur_level) {
			PlayerPrefs.SetInt ("curPassLevel", cur_level);
		}
	}

	public void heidAD()
	{
		ad_script.GetInstance ().hiedBanner ();
	}

	public void showHeidAD()
	{
		ad_script.GetInstance ().showHiedBanner ();
	}

	public Sprite loadUISprite(string path)
	{
		return Resources.Load (path, typeof(Sprite)) as Sprite;
	}

	public Sprite loadUISpriteByCruLevel(string name)
	{
		return Resources.Load (cur_level+"/"+name, typeof(Sprite)) as Sprite;
	}

	public static bool GetPJState()
	{
		int hasPJ = PlayerPrefs.GetInt ("hasPJ", 0);
		if (hasPJ == 1) {
			return true;
		}
		return false;
	}
	public static void BuyAD()
	{
		PurchaseManager.GetInstance().Buyproduct ("school_ad");
		GetInstance ().showWaiting (30);
	}
	public static void SetPJState()
	{
		PlayerPrefs.SetInt ("hasPJ", 1);
	}

	public static int GetLevelState(int level)
	{
		return PlayerPrefs.GetInt ("levelUnlock" + level, 0);
	}

	public static void UnlockLevel(int level)
	{
		PlayerPrefs.SetInt ("levelUnlock" + level, 1);
	}

	public  bool GetAllTips(int level)
	{
		int alltips = PlayerPrefs.GetInt ("allTips" + level, 0);
		if (alltips == 1) {
			return true;
		}
		return false;
	}

	public void RestoreAds()
	{
		PanelManager.GetInstance ().closeWaiting ();
		PlayerPrefs.SetInt ("ads", 1);
		deleADS ();
	}

	public void deleADS()
	{
		PanelManager.GetInstance ().closeWaiting ();
		ad_script.GetInstance().buyDeleAD ();
	}

	public bool GetFristTips(int level)
	{
		int tips1 = 0;
		if (level == 1) {
			tips1 = PlayerPrefs.GetInt ("Tips1_" + level, 1);
		} else {
			tips1 = PlayerPrefs.GetInt ("Tips1_" + level, 0);
		}

		if (tips1 == 1) {
			return true;
		}
		return false;
	}

	public bool GetAllTip_allGame()
	{
		int tips1 = PlayerPrefs.GetInt ("allTip", 0);
		if (tips1 == 1) {
			return true;
		}
		return false;
	}

	public bool GetLevelTips(int level, int page)
	{
		int tips = PlayerPrefs.GetInt ("Tips" + page + "_" + level, 0);
		if (tips == 1) {
			return true;
		}
		return false;
	}
		
	public void reqHelp()
	{
		// Any of the three tip flags opens the help panel; the cached object prevents a second
		// copy.
		if (GetAllTips (cur_level) || GetFristTips(cur_level) || GetAllTip_allGame()) {
			if (helpPanelOBJ == null) {
				helpPanelOBJ = PanelManager.GetInstance ().LoadOther ("help/helpPanel", GameObject.Find ("Canvas_ui/Root").transform);
			} 
		} else {
			// With 7 gold, 5 are spent leaving 2, the first tip for this level is unlocked, and
			// the recursive call then opens the panel because GetFristTips now returns true.
			if (getGoldCount () >= 5) {
				int curgold = getGoldCount () - 5;
				PlayerPrefs.SetInt ("goldCount", curgold);
				// The gold label is refreshed from the stored count, which was written on the line
				// above.
				addGold (curgold);
				PlayerPrefs.SetInt ("Tips1_" + cur_level, 1);
				reqHelp ();
			} else {
				showStore ();
				//Buy help
			}
		}
	}

	/// <summary>
	/// Same as reqHelp but ignores the game-wide tip flag and starts a walkthrough purchase instead
	/// of opening the store when gold is short; after spending gold it continues in reqHelp.
	/// </summary>
	public void reqHelp11()
	{
		if (GetAllTips (cur_level) || GetFristTips(cur_level)) {
			if (helpPanelOBJ == null) {
				helpPanelOBJ = PanelManager.GetInstance ().LoadOther ("help/helpPanel", GameObject.Find ("Canvas_ui/Root").transform);
			} 
		} else {
			if (getGoldCount () >= 5) {
				int curgold = getGoldCount () - 5;
				PlayerPrefs.SetInt ("goldCount", curgold);
				addGold (curgold);
				PlayerPrefs.SetInt ("Tips1_" + cur_level, 1);
				reqHelp ();
			} else {
				buyHelp();
				//Buy help
			}
		}
	}

	public void showStore()
	{
		PanelManager.GetInstance ().LoadOther ("Prefabs/public/storePanel", GameObject.Find ("Canvas_ui/Root").transform);
	}

	public void BuyProduct(string productName)
	{
		PurchaseManager.GetInstance ().Buyproduct (productName);
		GetInstance ().showWaiting (30);
	}

	public void buyHelp()
	{
		// Product id ends with the level number, so level 3 requests "school_walkthrough3".
		PurchaseManager.GetInstance ().Buyproduct ("school_walkthrough"+cur_level);
		GetInstance ().showWaiting (30);
	}

	public void buyAllHelp()
	{
		PurchaseManager.GetInstance ().Buyproduct ("school_allwalkthrough");
		GetInstance ().showWaiting (30);
	}

	public void Failed()
	{
		GetInstance ().closeWaiting ();
		closeWaiting_ ();
	}

	public void Buyhelp()
	{
		GetInstance ().closeWaiting ();
		reqHelp ();
	}
		

	public int getGoldCount()
	{
		// A player with no stored count starts with 3 gold.
		return PlayerPrefs.GetInt ("goldCount", 3);
	}
	/// <summary>
	/// Adds addCount to the stored count, so a negative value spends gold; the label and home panel
	/// are refreshed afterwards.
	/// </summary>
	public void setGoldCount(int addCount)
	{
		int count = PlayerPrefs.GetInt ("goldCount", 3);
		count = addCount + count;
		PlayerPrefs.SetInt ("goldCount", count);
		addGold (getGoldCount());
		if (homePanel.instance != null) {
			homePanel.instance.upDataGold ();
		}
	}
	/// <summary>
	/// Adds the gold.
	/// </summary>
	/// <param name="gold">Gold.</param>
	public void addGold(int gold)
	{
		// The gold label exists only in the game scene, so it is updated only when a level is
		// loaded and the game scene manager is present.
		if (cur_level != 0 && gameSceneManager.instance != null) {
			GameObject.Find ("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text").GetComponent<Text> ().text = "X" + GameManager.GetInstance ().getGoldCount ();
		}
		PanelManager.GetInstance ().closeWaiting ();
	}

	public void closeWaiting()
	{
		PanelManager.GetInstance ().closeWaiting ();
		closeWaiting_ ();
	}

	/// <summary>
	/// Shows the waiting.
	/// </summary>
	/// <param name="second">Second.</param>
	public void showWaiting(int second)
	{
		// In the macOS editor no waiting panel is shown at all.
		if(Application.platform == RuntimePlatform.OSXEditor)
		{
			return;
		}
		// Removes any earlier waiting panel first so only one is ever tracked in waitingPanel.
		closeWaiting_ ();
		GameObject prefab = Resources.Load ("Prefabs/public/waiting") as GameObject;
		prefab = GameObject.Instantiate (prefab);
		// Outside the game scene the panel is parented under the scene canvas, otherwise under the
		// UI root.
		if (gameSceneManager.instance == null) {
			prefab.transform.SetParent (GameObject.Find ("Canvas_scene").transform, false);
		} else {
			prefab.transform.SetParent (GameObject.Find ("Canvas_ui/Root").transform, false);
		}
		prefab.gameObject.SetActive (true);
		waitingPanel = prefab;
			
		// A value of 0 leaves the panel up until closeWaiting or closeWaiting_ is called.
		if (second != 0) {
			StartCoroutine (closeCoro (second));
		}

	}

	/// <summary>
	/// Gets the step.
	/// </summary>
	/// <param name="avatarType">Avatar type.</param>
	public static int GetStep(int avatarType)
	{
		// Steps start at 1 for an avatar type with no stored value.
		return PlayerPrefs.GetInt ("step"+avatarType, 1);
	}

	/// <summary>
	/// Sets the step.
	/// </summary>
	/// <param name="count">Count.</param>
	/// <param name="avatarType">Avatar type.</param>
	public static void SetStep(int count,int avatarType)
	{
		PlayerPrefs.SetInt ("step"+avatarType, count);	
	}

	public void showTip(int id)
	{
		if (tipPanelOBJ == null) {
			tipPanelOBJ = PanelManager.GetInstance ().LoadOther ("Prefabs/public/tipPanel", GameObject.Find ("Canvas_ui/Root").transform);
		} 
		tipPanelOBJ.GetComponent <showTipPanel>().showTalk(id);
	}

	/// <summary>
	/// Shows the message.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	public void showMessage(string title, string message)
	{
		if (messageShowObj == null) {
			messageShowObj = PanelManager.GetInstance ().LoadOther ("Prefabs/public/messageBox", GameObject.Find ("Canvas_ui/Root").transform);
		} 
		messageShowObj.GetComponent <messageShow>().showMessage(title, message);
	}
	/// <summary>
	/// Sets the pass level.
	/// </summary>
	/// <param name="level">Level.</param>
	public static void SetPassLevel(int level)
	{
		// GameInfoDataManager.deleLevelData deletes this same key when a level's data is reset.
		PlayerPrefs.SetInt ("isPassLevel" + level, 1);	
	}
	/// <summary>
	/// Gets the state of the pass level.
	/// </summary>
	/// <returns><c>true</c>, if pass level was gotten, <c>false</c> otherwise.</returns>
	/// <param name="level">Level.</param>
	public static bool GetPassLevel(int level)
	{
		int state = PlayerPrefs.GetInt ("isPassLevel" + level, 0);
		if (state == 1) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows the talk.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="CB">C.</param>
	public void showTalk(int id,readMessagePanel.talkOverCallback CB = null)
	{
		// On the Windows player no talk panel is shown; the callback runs at once so callers still
		// continue.
		if (Application.platform == RuntimePlatform.WindowsPlayer) {
			if (CB != null) {
				CB ();
			}
			return;
		}
		// Closes any open talk panel before loading a new one, so only one talk panel is open.
		if (talkPanelOBJ != null) {
			talkPanelOBJ.GetComponent <readMessagePanel> ().close ();
			talkPanelOBJ = null;
		}

		talkPanelOBJ = PanelManager.GetInstance ().LoadOther ("Prefabs/public/talkPanel", GameObject.Find ("Canvas_scene/PanelRoot").transform);
		talkPanelOBJ.GetComponent <readMessagePanel>().showTalk(id,CB);
	}
	/// <summary>
	/// Closes the coro.
	/// </summary>
	/// <returns>The coro.</returns>
	/// <param name="second">Second.</param>
	IEnumerator closeCoro(int second)
	{
		// Closes whatever panel waitingPanel holds when the delay ends.
		yield return new WaitForSeconds (second);
		closeWaiting_ ();
	}
	/// <summary>
	/// Closes the waiting.
	/// </summary>
	public void closeWaiting_()
	{
		if (waitingPanel != null) {
			GameObject.Destroy (waitingPanel);
			waitingPanel = null;
		}
	}

	public void goToPJ()
	{
		Application.OpenURL("market://details?id=com.rentador.machinemaze");
	}

	public void moGame()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=milanex");
	}
}
