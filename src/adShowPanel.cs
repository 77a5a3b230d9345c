/*
 * Drives a pop-up panel that offers gold for rating the game or for watching a Unity Ads rewarded
 * video. Start animates the panel in, wires the buttons to Click and sets the texts. It then
 * starts the initAD coroutine, which keeps both video buttons waiting until an ad is ready. Click
 * records which video button was pressed in btn2Click. HandleShowResult later reads that flag to
 * award 4 or 2 gold, then closes the panel. Time values are stored in PlayerPrefs as whole seconds
 * from ConvertDateTimeInt.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class adShowPanel : MonoBehaviour {

	public static adShowPanel instance=null;

	public Text myGold;
	public Transform gotuPJ, lookVedio ,lookVedioByDownload;
	public Transform mask,close;

	//广告文字
	public Text tx;//显示时间等文有关
	public Text freeGoldText;//领取免费金币按钮文字
	public Text netWorkIsBad;//广告加载文字

	public Text lookVedioText,lookVedioByDownloadText;//看视频广告时的按钮文字

	public Text tiptext;
	public Text pjText;
	/// <summary>
	/// instance is set here rather than in Awake, so it is null until this panel's first frame.
	/// </summary>
	void Start () {
		
	
		instance = this;
		transform.Find ("root").DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase (Ease.OutBack);

		tx = transform.Find ("root/info").gameObject.GetComponent<Text> ();
		tiptext.text = langChange.GetEachTipsText ();

		EventInterface.AddOnEvent (gotuPJ.gameObject, this.gameObject, "Click", "onClick");
		EventInterface.AddOnEvent (lookVedio.gameObject, this.gameObject, "Click", "onClick");
		EventInterface.AddOnEvent (close.gameObject, this.gameObject, "Click", "onClick");
		EventInterface.AddOnEvent (lookVedioByDownload.gameObject, this.gameObject, "Click", "onClick");



		myGold.text = "X" + GameManager.GetInstance ().getGoldCount ();

		initPJFreeGold ();

		// A missing "timeC" defaults to "0", which makes canC the full current seconds count and
		// so always resets "LookCount". Otherwise the count resets only when more than 8640
		// seconds have passed since the stored time.
		string timeC = PlayerPrefs.GetString ("timeC","0");
		int canC = int.Parse(getTimeC()) - int.Parse(timeC);
		if (canC > 8640) {
			PlayerPrefs.SetInt ("LookCount",0);
		}
		lookVedioText.text =VideoText1();
		lookVedioByDownloadText.text=VideoText2();

		StartCoroutine(initAD());
	}
	/// <summary>
	/// Polls every 0.5 seconds and shows the localized not-ready text until Unity Ads is both
	/// initialized and ready. Only then are the video buttons made interactable.
	/// </summary>
	IEnumerator initAD(){

		if (Advertisement.isSupported) {
			if (Application.platform == RuntimePlatform.Android) {
				Advertisement.Initialize ("YOUR_ANDROID_UNITY_ADS_GAME_ID", false);
			} else {
				Advertisement.Initialize ("YOUR_OTHER_UNITY_ADS_GAME_ID", false);
			}
		}
		while (!Advertisement.isInitialized||!Advertisement.IsReady()) {

			netWorkIsBad.text = ADNotReady ();
			yield return new WaitForSeconds (0.5f);
		}

		lookVedio.GetComponent<Button> ().interactable = true;
		lookVedioByDownload.GetComponent<Button> ().interactable = true;
		transform.Find ("root/netWorkIsBad").gameObject.SetActive (false);

		// The download-video button appears only when homePanel.isOpen; when it is hidden, the
		// rating button is moved down to -20.
		lookVedioByDownload.gameObject.SetActive (homePanel.isOpen);
		if (!homePanel.isOpen) {
			gotuPJ.DOLocalMoveY (-20, 0.1f);
		}
	}

	private string getTimeC(){
		
		DateTime currentTime = DateTime.Now;

		return ConvertDateTimeInt(currentTime).ToString();
	}
	/// <summary>
	/// Returns whole seconds between the given time and 1970-01-01 taken as UTC and shifted to
	/// local time; the int cast drops fractions.
	/// </summary>
	private int ConvertDateTimeInt(System.DateTime time){
		System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
		return (int)(time - startTime).TotalSeconds;
	}

	/// <summary>
	/// Outside the home panel, the rating button always shows the coin text. Inside it, the button
	/// is hidden once the game has been rated.
	/// </summary>
	void initPJFreeGold(){

		if (!homePanel.isOpen) {
			pjText.text = langChange.PJToGetCoins ();
			return;
		}

		if (!GameManager.GetPJState ()) {//没有评价过
			pjText.text=langChange.GetFreeGoldPJText();

		} else {

			transform.Find ("root/Root/gotoPJ").gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Sets the rated state before adding gold, so the 5-gold reward is given only once.
	/// </summary>
	void addGoldByPJ(){


		if (homePanel.isOpen) {

			if (!GameManager.GetPJState ()) {//没有评价过

				GameManager.SetPJState ();

				GameManager.GetInstance ().setGoldCount (5);
			}
		}

	}

	void addGoldByLook(int  numb){
		GameManager.GetInstance ().setGoldCount (numb);
	}
	void closePanel(){

		// DOTween kills a finished tween by default, so the panel is destroyed only after the
		// shrink animation ends.
		transform.Find ("root").DOScale (new Vector3 (0f, 0f, 0f), 0.4f).SetEase (Ease.InBack).OnKill(delegate{
			Destroy(this.gameObject);
		});

	}

	/// <summary>
	/// Matches the clicked transform against the button fields; mask and close both just close the
	/// panel.
	/// </summary>
	public void Click(GameObject go){

		Transform tf = go.transform;

		if (tf == gotuPJ) {
			
			GameManager.GetInstance ().goToPJ ();

			addGoldByPJ ();
			closePanel ();
		} else if (tf == mask || tf == close) {
			closePanel ();
		}else if (tf == lookVedio) {
			if (lookVedio.GetComponent<Button> ().interactable) {

				ShowRewardedAd ();
			}
			btn2Click = false;
		}else if (tf == lookVedioByDownload) {
			if (lookVedioByDownload.GetComponent<Button> ().interactable) {

				ShowRewardedAd ();
			}
			btn2Click = true;
		}
	}
	string getDownlodTime(){
		return PlayerPrefs.GetString("timeDownlod","0");
	}
	void setDownlodTime(){
		PlayerPrefs.SetString("timeDownlod",getTimeC());
	}
	/// <summary>
	/// True after the download-video button was pressed; HandleShowResult uses it to choose 4 gold
	/// instead of 2.
	/// </summary>
	bool btn2Click = false;
	/// <summary>
	/// Does nothing when the "rewardedVideo" placement is not ready, so no reward callback follows.
	/// </summary>
	public void ShowRewardedAd()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	/// <summary>
	/// Only a fully finished ad gives gold and closes the panel; a skipped or failed ad leaves the
	/// panel open with no reward.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			if (btn2Click) {
				addGoldByLook (4);
			} else {
				addGoldByLook (2);
			}
			closePanel ();
			Debug.Log("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
	void Update () {
		
		if(timeOver3){
			
			// Seconds left until 600 seconds after the "timeC1" time. For example, with 150
			// seconds left, the integer division 150/60 gives 2, so the text shows 2 minutes.
			int tipVN = int.Parse(PlayerPrefs.GetString ("timeC1","0"))+600- int.Parse(getTimeC ());
			if (Application.systemLanguage == SystemLanguage.Chinese) {
				tx.text = Math.Ceiling((float)(tipVN/60))+"分钟后才能观看视频";
			} else {
				tx.text = " You can watch the video after "+Math.Ceiling((float)(tipVN/60))+" minute";
			}
			// Once the wait runs out, the countdown stops, its text is cleared and both video
			// buttons are enabled again.
			if (tipVN<=0) {
				timeOver3 = false;
				tx.text = "";
				lookVedio.GetComponent<Button> ().interactable = true;
				lookVedioByDownload.GetComponent<Button> ().interactable = true;
			}
		}



	}


	bool timeOver3 = false;


	/// <summary>
	/// Unlike VideoText1 and VideoText2, which give other languages English, this message also has
	/// German, Korean, French and Japanese versions.
	/// </summary>
	public string ADNotReady(){
		SystemLanguage sf = Application.systemLanguage;
		if (sf == SystemLanguage.Chinese||sf==SystemLanguage.ChineseSimplified) {

			return "广告尚未准备好，请稍等片刻，然后再试一次";

		} else if(sf == SystemLanguage.ChineseTraditional){
			
			return "廣告尚未準備好，請稍等片刻，然後再試一次";

		}else if (sf == SystemLanguage.German) {

			return "Werbung ist nicht fertig, bitte versuche es erneut";


		} else if (sf == SystemLanguage.Korean) {

			return "광고 준비가되지 않았습니다. 다시 시도하십시오.";


		} else if (sf == SystemLanguage.French) {

			return "La publicité n'est pas prête, réessayez";


		} else if (sf == SystemLanguage.Japanese) {

			return "広告が準備されていません。もう一度お試しください";


		} else {

			return "Advertisement is not ready,please wait for a while and then try again.";
		}

	}

	//你观看视频次数用完了
	public string TimesOut(){
		SystemLanguage sf = Application.systemLanguage;
		if (sf == SystemLanguage.Chinese) {

			return "观看视频广告的次数已经用完了。";

		} else if(sf == SystemLanguage.ChineseTraditional){
			
			return "觀看視頻廣告的次數已經用完了。";



		}else if (sf == SystemLanguage.German) {

			return "Die Anzahl der Beobachtungsvideos AD wurde ausgelaufen.";


		} else if (sf == SystemLanguage.Korean) {

			return "동영상 시청 횟수가 다되었습니다.";


		} else if (sf == SystemLanguage.French) {

			return "Le nombre de fois de regarder la vidéo AD a été épuisé.";


		} else if (sf == SystemLanguage.Japanese) {

			return "ビデオADの視聴回数がなくなった。";


		} else {

			return "The number of times of watching video AD has been run out.";
		}

	}


	//"看完整的视频广告后可获得两个金币";

	public string VideoText1(){
		SystemLanguage sf = Application.systemLanguage;
		if (sf == SystemLanguage.Chinese	||sf == SystemLanguage.ChineseSimplified) {

			return "看完整的视频广告后可获得两个金币";
		} else{
			
			return "After watch the complete video ad you can be obtained two gold";
		}
	}

	//"看视频广告并下载游戏后可获得四个金币";
	public string VideoText2(){
		SystemLanguage sf = Application.systemLanguage;
		if (sf == SystemLanguage.Chinese	||sf == SystemLanguage.ChineseSimplified) {

			return "看视频广告并下载游戏后可获得四个金币";
		} else{

			return "After watch the video ad and download the game you can be obtained 4 gold";
		}
	}
}
