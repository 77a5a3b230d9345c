/*
 * Help panel for the current level, showing one hint image and text per page with previous and
 * next buttons. Start restores the last shown page from PlayerPrefs, sets the page count from the
 * level, clamps the page and sets which buttons show. Going forward passes through showPage, which
 * opens the page at no cost when hints are unlocked for all games, for this level or for this
 * page, and otherwise charges 5 gold through buyPage or opens the store. Each page change saves
 * the page under "new_showPage" plus the level number.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 帮助
/// </summary>
public class helpPanel : MonoBehaviour {
	public static helpPanel instance;
	public Transform item1;
	public Transform return_btn;
	
	public Transform lastBtn;
	public Transform next_btn;
	public Transform jdRoot;
	public Transform root;
	private int cur_page;
	private int cur_level;
	private int maxPag;
	private Text pageInfoText;
	void Start () {
		instance=this;
		// Page 1 is used when nothing has been saved for this level.
		cur_page=PlayerPrefs.GetInt("new_showPage"+GameManager.cur_level,1);
		root.DOScale(new Vector3(1f,1f,1f),0.4f).SetEase(Ease.OutBack);
		pageInfoText=transform.Find("root/infoText").GetComponent<Text>();
		EventInterface.AddOnEvent(return_btn.gameObject,gameObject,"Click","onClick");
		EventInterface.AddOnEvent(lastBtn.gameObject,gameObject,"Click","onClick");
		EventInterface.AddOnEvent(next_btn.gameObject,gameObject,"Click","onClick");
		cur_level=GameManager.cur_level;
		// Page counts per level: 9, 9, 7, 7, 11 and 11 for levels 1 to 6.
		if(cur_level==1){
			maxPag=9;
		}else if(cur_level==2){
			maxPag=9;
		}else if(cur_level==3){
			maxPag=7;
		}else if(cur_level==4){
			maxPag=7;
		}else if(cur_level==5){
			maxPag=11;
		}else if(cur_level==6){
			maxPag=11;
		}
		
		
		
		initPage(cur_level,cur_page);
		if(cur_page<=1){
			cur_page=1;
			lastBtn.gameObject.SetActive(false);
			next_btn.gameObject.SetActive(true);
		}
	
		if(cur_page>=maxPag){
			cur_page=maxPag;
			lastBtn.gameObject.SetActive(true);
			next_btn.gameObject.SetActive(false);
		}
		// Redraws after clamping; e.g. a saved page 10 on level 3, which has 7 pages, is shown as
		// page 7.
		initPage(cur_level,cur_page);
		
	}

	public void Click (GameObject go) {
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
			Transform btn = go.transform;
			if(btn==return_btn){
				// OnKill runs once the shrink tween ends, and only then hides the image and
				// destroys the panel.
				root.DOScale(new Vector3(0f,0f,1f),0.4f).SetEase(Ease.InBack).OnKill(()=>{
				item1.gameObject.SetActive(false);
				Destroy(gameObject);
			});
		}else if (btn == lastBtn) {
				// Going back never checks unlocks or charges gold.
				cur_page--;
				PlayerPrefs.SetInt("new_showPage"+GameManager.cur_level,cur_page);
				next_btn.gameObject.SetActive(true);
			if(cur_page<=1){
				cur_page=1;
					initPage(cur_level,cur_page);
				lastBtn.gameObject.SetActive(false);
				return;
			}
			initPage(cur_level,cur_page);
			
		}else if(btn==next_btn){
			
			// cur_page only advances when showPage succeeds; on failure the store opens and the
			// page stays.
			if (showPage(cur_page+1)) { 
			cur_page++;
			PlayerPrefs.SetInt("new_showPage"+GameManager.cur_level,cur_page);
			lastBtn.gameObject.SetActive(true);
			
			}
			if(cur_page>=maxPag){
				cur_page=maxPag;
				next_btn.gameObject.SetActive(false);
				return;
			}
			}
			
		}
		
	

	private bool buyPage(int page){
		
		// Needs at least 5 gold; it stores gold minus 5 under "goldCount", passes that value to
		// addGold and marks the page as bought under "Tips" plus page, "_" and level.
		if(GameManager.GetInstance().getGoldCount()>=5){
			int curgold=GameManager.GetInstance().getGoldCount()-5;
			PlayerPrefs.SetInt("goldCount",curgold);
			GameManager.GetInstance().addGold(curgold);
			PlayerPrefs.SetInt("Tips"+page+"_"+cur_level,1);
			return true;
		}else{
			return false;
			
		} 

		
	}
	
	private bool showPage(int page){
		
		// The all-games unlock is checked before the per-page and per-level unlocks.
		if(GameManager.GetInstance().GetAllTip_allGame())
		{
			initPage(cur_level,page);
			return true;
		}

        if (GameManager.GetInstance().GetLevelTips(cur_level, page) || GameManager.GetInstance().GetAllTips(cur_level))
        {
			initPage(cur_level,page);
			return true;
        }
		else  //没有看帮助 需要消耗道具
        {
			if(buyPage(page))
			{
				initPage(cur_level,page);
				return true;
			}else
			{
				//show store wd
				GameManager.GetInstance().showStore();
				return false;
			}
        }
		
	}
	private void initPage(int level,int page){
		
		// The counter reads e.g. "3/7" and is set before the sprite check.
		jdRoot.GetChild(0).GetComponent<Text>().text=page+"/"+maxPag;
		// Loads e.g. "help/3/2"; if the sprite is missing, the old image and text stay and only a
		// message is logged.
		Sprite s=Resources.Load("help/"+level+"/"+page,typeof(Sprite)) as Sprite;
		if(s==null){
			print("没有找到资源");
			return;
		}
		item1.GetComponent<Image>().sprite=s;
		item1.gameObject.SetActive(true);

		pageInfoText.text=readTipData.getInfo(level,page);
	}
}
