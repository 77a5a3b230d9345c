/*
 * Runs the shared logic of a cabinet-style puzzle panel: a scene object (CallObj) is resolved by
 * name, an action can be gated on flags read from up to four scene panels, and completion side
 * effects run once the subclass calls onOpen. CallObj is state shared by every step: Awake
 * resolves it, Update retries while it is missing, and OtherCheck sends messages to it and
 * searches paths under it. onOpen waits 0.1 s on timerManager and then calls OtherCheck.
 * OtherCheck shows and hides the configured objects and records their keys in GameInfoDataManager.
 * It then messages CallObj, grants and consumes items, updates the scene's open lists, may
 * schedule aotoClose and finally raises OverEvent. Subclasses detect their own win condition,
 * check GetCanOp and then call onOpen.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;
using BelneLia;

public class baseGuizi : MonoBehaviour
{
    [Tooltip("保存柜子打开与否的关键词")]
	public string GuiziName;
    /// <summary>
    /// Name resolved into CallObj by GetOBJ: a PanelManager panel name when customPath is false, a
    /// GameObject.Find name when it is true; empty means no CallObj is looked up.
    /// </summary>
    public string CallObjName;
    /// <summary>
    /// Method name sent to CallObj with SendMessage near the end of OtherCheck; empty skips the
    /// call.
    /// </summary>
    public string CallOverMethod;
    /// <summary>
    /// Non-zero value is passed to CallObj's ChangeValueToFlase; 0 means nothing is sent.
    /// </summary>
    public int CallOverChange_flase_value_index = 0;
    //在scene_common中定义
    public bool customPath = false;
    /// <summary>
    /// Filled by GetOBJ; stays null while the lookup fails, and Update keeps retrying every frame
    /// until it succeeds.
    /// </summary>
    protected GameObject CallObj;

    /// <summary>
    /// When true, OtherCheck deactivates this object and sets this component's saveOpenInfoKey
    /// state to false.
    /// </summary>
    [Tooltip("该操作完成后是否隐藏这个Gameobject")]
    public bool 完成后是否隐藏自己=false;
    /// <summary>
    /// Objects shown on completion; if one carries a baseGuizi, its GuiziName and saveOpenInfoKey
    /// are recorded as true, and its isCanClose and playAudio settings drive a pop-in animation and
    /// a sound.
    /// </summary>
    [Tooltip("该操作完成后需要显示的GameObject")]
    public GameObject 完成后要打开的OBJ;
    [Tooltip("该操作完成后需要显示的GameObject")]
    public GameObject 完成后要打开的OBJ2;
    /// <summary>
    /// Objects hidden on completion; if one carries a baseGuizi, its GuiziName and saveOpenInfoKey
    /// are recorded as false, with no animation or sound.
    /// </summary>
    [Tooltip("该操作完成后需要显示的GameObject")]
    public GameObject 完成后要关闭的OBJ;
    [Tooltip("该操作完成后需要显示的GameObject")]
    public GameObject 完成后要关闭的OBJ2;
    //-----------------

    public bool playAudio;
    //播放声音，可填
    public string openVoice = string.Empty;

    //检查函数
    public bool isCheck;
    //如果填写，检查柜子是否完成一些任务，完成则打开，未完成则不让操作
    public string checkTrans1;
    public string checkTrans2;
    public string checkTrans3;
    public string checkTrans4;
    //响应的isOver值
    public string checkbool1;
    /// <summary>
    /// Each checkboolN must be one of the names getbool recognises ("isOver1" to "isOver21",
    /// "eventOver1" to "eventOver5"); any other value reads as false and blocks GetCanOp.
    /// </summary>
    public string checkbool2;
    public string checkbool3;
    public string checkbool4;
    //----------

    public string overGetItemName = string.Empty;
    /// <summary>
    /// Comma-separated list; every segment is passed to useItem(name, true). overGetItemName, by
    /// contrast, is a single name given to getItem.
    /// </summary>
    public string overDesotryItemName = string.Empty;

    /// <summary>
    /// Paths relative to CallObj's transform: guiziPath is activated and Over_close_guiziPath is
    /// deactivated in OtherCheck.
    /// </summary>
    public string guiziPath;
    public string Over_close_guiziPath;

    /// <summary>
    /// Key passed to ChangeOPState: set to true or false when another baseGuizi opens or closes
    /// this object, and to false when this object hides itself.
    /// </summary>
    [Tooltip("保存操作步骤的打开与否的关键字")]
    public string saveOpenInfoKey;
    //只检查一次的柜子是否打开找开第二个，
    public bool DefaultValue = false;
    //----------
    //完成操作后隐藏  隐藏的柜子
    public string Overed_Dont_Open_guizi;
    //隐藏显示的遮挡物
    public string 需要隐藏的遮挡物;
    //完成操作后显示柜子可操作
    public string Overed_Open_guizi;
    //柜子操作完成后自动关闭
    public bool over_Aoto_close = false;
    //柜子操作完成后自动关闭时间
    public float over_Aoto_time = 0.5f;
    //检查是否隐藏柜子背景
    public bool isCanClose = false;


	//Js fsm event
	public delegate void EventHandler();	
	/// <summary>
	/// Raised as the last step of OtherCheck, after any auto-close timer has been scheduled;
	/// nothing happens when it has no subscribers.
	/// </summary>
	public event EventHandler OverEvent; 
    // Use this for initialization
    void Awake ()
    {
        // Resolving CallObj here makes it available before the first Update and before any
        // subclass Start.
        GetOBJ();

        // Click is registered on this transform and on an optional child named "bg", but only a
        // click whose transform is this object closes the panel.
        if( isCanClose )
        {
            NewEventInterface.AddOnEvent(this.transform,Click,"onClick");
            Transform tr = transform.Find( "bg" );
            if( tr )
            {
                NewEventInterface.AddOnEvent( tr, Click, "onClick" );
            }
        } 
	}
	//===自定义背景的柜子之间====
	void Click(Transform tr)
	{
        // Clicks delivered from the "bg" child fail this test and do nothing.
        if (tr == this.transform)
        {
            // Shrinks to scale 0 over 0.3 s with an InBack ease; the object is deactivated in
            // OnKill, which DOTween runs when the tween is killed, including on completion.
            transform.DOScale(0, 0.3f).SetEase(Ease.InBack).OnKill(() =>
            {
                this.gameObject.SetActive(false);
            });
           // The 0.25 s image fade finishes just before the 0.3 s scale tween.
           GetComponent<Image>().DOFade(0,0.25f);
        }
        
	}
	/// <summary>
	/// Does nothing when CallObjName is empty; when the lookup fails, CallObj keeps its previous
	/// value and a message is printed.
	/// </summary>
	public void GetOBJ()
	{
        if( CallObjName != string.Empty )
        {
            if(customPath)
            {
                  CallObj = GameObject.Find(CallObjName);
            }else
            {
                // GetPanel returns a null Transform here when the panel is not found, so CallObj
                // stays unset.
                Transform ts = PanelManager.GetInstance().GetPanel(CallObjName);
                if (ts != null)
                    CallObj = ts.gameObject;
            }
            

            if (CallObj == null)
                print("没有找到需要调用的物体");
                
        }   
	}
    /// <summary>
    /// Allows panels that load after this component to be picked up later; while the lookup keeps
    /// failing, GetOBJ prints its message every frame.
    /// </summary>
    void Update()
    {
        if( CallObjName != string.Empty && CallObj == null )
        {
            GetOBJ();
        }
    }

    #region 操作前检查
    /// <summary>
    /// Returns true outright when isCheck is off. Otherwise a slot with an empty checkTrans counts
    /// as passed, and a filled slot reads its flag through getbool. Example: checkTrans1 "A" with
    /// checkbool1 "isOver2" and the other slots empty returns A's GetOver2(), or false if panel A
    /// is not found.
    /// </summary>
    public bool GetCanOp()
    {
        if (!isCheck)
            return true;

        bool Is1,Is2,Is3,Is4;

        if (checkTrans1 != string.Empty)
        {
            Transform tr = PanelManager.GetInstance().GetPanel(checkTrans1);
            Is1 = getbool(tr, checkbool1);
        }
        else
            Is1 = true;

        if (checkTrans2 != string.Empty)
        {
            Transform tr = PanelManager.GetInstance().GetPanel(checkTrans2);
            Is2 = getbool(tr, checkbool2);
        } else  Is2 = true;

        if (checkTrans3 != string.Empty)
        {
            Transform tr = PanelManager.GetInstance().GetPanel(checkTrans3);
            Is3 = getbool(tr, checkbool3);
        }
        else Is3 = true;

        if (checkTrans4 != string.Empty)
        {
            Transform tr = PanelManager.GetInstance().GetPanel(checkTrans4);
            Is4 = getbool(tr, checkbool4);
        }else
            Is4 = true;

        if (Is1 && Is2 && Is3 && Is4)
            return true;
        else
            return false;
    }


	/// <summary>
	/// A null tr prints a message and returns false. The flag name is mapped to the matching getter
	/// on the scenePanel_common that tr is expected to carry.
	/// </summary>
	public bool getbool(Transform tr,string value)
	{
        if( tr == null )
        {
            print("未赋值！或还没有打开相应scene");
            return false;
        }
		switch(value)
		{
			case "isOver1":
				return tr.GetComponent<scenePanel_common>().GetOver1();
			case "isOver2":
				return tr.GetComponent<scenePanel_common>().GetOver2();
			case "isOver3":
				return tr.GetComponent<scenePanel_common>().GetOver3();
			case "isOver4":
				return tr.GetComponent<scenePanel_common>().GetOver4();
			case "isOver5":
				return tr.GetComponent<scenePanel_common>().GetOver5();
			case "isOver6":
				return tr.GetComponent<scenePanel_common>().GetOver6();
			case "isOver7":
				return tr.GetComponent<scenePanel_common>().GetOver7();
			case "isOver8":
				return tr.GetComponent<scenePanel_common>().GetOver8();
			case "isOver9":
				return tr.GetComponent<scenePanel_common>().GetOver9();
			case "isOver10":
				return tr.GetComponent<scenePanel_common>().GetOver10();
			case "isOver11":
				return tr.GetComponent<scenePanel_common>().GetOver11();
			case "isOver12":
				return tr.GetComponent<scenePanel_common>().GetOver12();
			case "isOver13":
				return tr.GetComponent<scenePanel_common>().GetOver13();
			case "isOver14":
				return tr.GetComponent<scenePanel_common>().GetOver14();
			case "isOver15":
				return tr.GetComponent<scenePanel_common>().GetOver15();
			case "isOver16":
				return tr.GetComponent<scenePanel_common>().GetOver16();
            case "isOver17":
                return tr.GetComponent<scenePanel_common>().GetOver17();
            case "isOver18":
                return tr.GetComponent<scenePanel_common>().GetOver18();
            case "isOver19":
                return tr.GetComponent<scenePanel_common>().GetOver19();
            case "isOver20":
                return tr.GetComponent<scenePanel_common>().GetOver20();
            case "isOver21":
                return tr.GetComponent<scenePanel_common>().GetOver21();
            //event
            case "eventOver1":
                 return tr.GetComponent<scenePanel_common>().GetOverEvent1();
            case "eventOver2":
                return tr.GetComponent<scenePanel_common>().GetOverEvent2();
            case "eventOver3":
                return tr.GetComponent<scenePanel_common>().GetOverEvent3();
            case "eventOver4":
                return tr.GetComponent<scenePanel_common>().GetOverEvent4();
            case "eventOver5":
                return tr.GetComponent<scenePanel_common>().GetOverEvent5();
			// Any unlisted name, including an empty string, reads as false.
			default:
				return false;

		}
	}

    #endregion

    /// <summary>
    /// Timer callback signature; id and obj are ignored.
    /// </summary>
    void open_(int id, object obj)
    {
        OtherCheck();
    }
    #region 完成操作后显示打开指定scene guizi 隐藏打开指定scene guizi 

    /// <summary>
    /// OtherCheck is deferred by 0.1 s through timerManager and does not run synchronously inside
    /// this call.
    /// </summary>
    public void onOpen()
    {
        //完成操作后显示打开指定scene guizi 隐藏打开指定scene guizi 
        timerManager.GetInstance().addTimer(0.1f, open_);
    }

    //退出脚本时所要打开的物体
    public void OtherCheck()
    {
        //---------------------------------需要打开的物体
        if (完成后要打开的OBJ != null)
        {
            // The object is activated even when it carries no baseGuizi; in that case no state is
            // recorded for it.
            完成后要打开的OBJ.gameObject.SetActive(true);
            string targetName = string.Empty;
            string targetKey = string.Empty;
            // targetName and targetKey stay empty for objects without a baseGuizi, so the state
            // writes below are skipped.
            if( 完成后要打开的OBJ.GetComponent<baseGuizi>() != null )
            {
                if( 完成后要打开的OBJ.GetComponent<baseGuizi>().isCanClose )
                {
                    // Zero-length tweens snap the object to scale 0 and alpha 0. It then fades to
                    // alpha 0.6 over 0.4 s and pops to scale 1 over 0.5 s with OutBack, the
                    // reverse of Click's closing animation.
                    完成后要打开的OBJ.transform.DOScale( 0, 0 );
                    完成后要打开的OBJ.GetComponent<Image>().DOFade( 0, 0 );
                    完成后要打开的OBJ.GetComponent<Image>().DOFade( 0.6f, 0.4f );
                    完成后要打开的OBJ.transform.DOScale( 1, 0.5f ).SetEase( Ease.OutBack );
                }

                targetName = 完成后要打开的OBJ.GetComponent<baseGuizi>().GuiziName;
                targetKey = 完成后要打开的OBJ.GetComponent<baseGuizi>().saveOpenInfoKey;
                // An empty openVoice plays "music/guizi"; otherwise "music/" plus openVoice is
                // played, so openVoice "door" plays "music/door".
                if( 完成后要打开的OBJ.GetComponent<baseGuizi>().playAudio )
                {
                    if( 完成后要打开的OBJ.GetComponent<baseGuizi>().openVoice == string.Empty )
                    {
                        audioManager.GetInstance().PlaySoundEffect( "music/guizi" );
                    }
                    else
                    {
                        audioManager.GetInstance().PlaySoundEffect( "music/" + 完成后要打开的OBJ.GetComponent<baseGuizi>().openVoice );
                    }
                }
            }

            // Each state write happens only for a non-empty key.
            if (targetName != string.Empty)
                GameInfoDataManager.GetInstance().ChangeGuiZiState(targetName, true);
            if(targetKey != string.Empty )
                GameInfoDataManager.GetInstance().ChangeOPState(targetKey, true);
        }
        //---------------------------------需要打开的物体
        if (完成后要打开的OBJ2 != null)
        {
            // Same steps as the first object, applied to the second one.
            完成后要打开的OBJ2.gameObject.SetActive(true);
            string targetName = string.Empty;
            string targetKey = string.Empty;
            if( 完成后要打开的OBJ2.GetComponent<baseGuizi>() != null )
            {
                if( 完成后要打开的OBJ2.GetComponent<baseGuizi>().isCanClose )
                {
                    完成后要打开的OBJ2.transform.DOScale( 0, 0 );
                    完成后要打开的OBJ2.GetComponent<Image>().DOFade( 0, 0 );
                    完成后要打开的OBJ2.GetComponent<Image>().DOFade( 0.6f, 0.4f );
                    完成后要打开的OBJ2.transform.DOScale( 1, 0.5f ).SetEase( Ease.OutBack );
                }

                targetName = 完成后要打开的OBJ2.GetComponent<baseGuizi>().GuiziName;
                targetKey = 完成后要打开的OBJ2.GetComponent<baseGuizi>().saveOpenInfoKey;
                if( 完成后要打开的OBJ2.GetComponent<baseGuizi>().playAudio )
                {
                    if( 完成后要打开的OBJ2.GetComponent<baseGuizi>().openVoice == string.Empty )
                    {
                        audioManager.GetInstance().PlaySoundEffect( "music/guizi" );
                    }
                    else
                    {
                        audioManager.GetInstance().PlaySoundEffect( "music/" + 完成后要打开的OBJ2.GetComponent<baseGuizi>().openVoice );
                    }
                }
            }

            if (targetName != string.Empty)
                GameInfoDataManager.GetInstance().ChangeGuiZiState(targetName, true);
            if (targetKey != string.Empty)
                GameInfoDataManager.GetInstance().ChangeOPState(targetKey, true);
        }
        //---------------------------------需要关闭的物体
        if (完成后要关闭的OBJ != null)
        {
            // Hidden objects get no animation or sound; only their keys are set to false.
            完成后要关闭的OBJ.gameObject.SetActive(false);
            string targetName = string.Empty;
            string targetKey = string.Empty;
            if( 完成后要关闭的OBJ.GetComponent<baseGuizi>() != null )
            {
                targetName = 完成后要关闭的OBJ.GetComponent<baseGuizi>().GuiziName;
                targetKey = 完成后要关闭的OBJ.GetComponent<baseGuizi>().saveOpenInfoKey;
            }

            if (targetName != string.Empty)
                GameInfoDataManager.GetInstance().ChangeGuiZiState(targetName, false);
            if( targetKey != string.Empty )
                GameInfoDataManager.GetInstance().ChangeOPState(targetKey, false);
        }
        //---------------------------------需要关闭的物体
        if (完成后要关闭的OBJ2 != null)
        {
            完成后要关闭的OBJ2.gameObject.SetActive(false);
            string targetName = string.Empty;
            string targetKey = string.Empty;
            if (完成后要关闭的OBJ2.GetComponent<baseGuizi>() != null)
            {
                targetName = 完成后要关闭的OBJ2.GetComponent<baseGuizi>().GuiziName;
                targetKey = 完成后要关闭的OBJ2.GetComponent<baseGuizi>().saveOpenInfoKey;
            }

            if (targetName != string.Empty)
                GameInfoDataManager.GetInstance().ChangeGuiZiState(targetName, false);
            if (targetKey != string.Empty)
                GameInfoDataManager.GetInstance().ChangeOPState(targetKey, false);
        }
        // Hiding self only clears saveOpenInfoKey; this component's GuiziName is left untouched.
        if( 完成后是否隐藏自己 )
        {
            this.gameObject.SetActive(false);
            if (saveOpenInfoKey != string.Empty)
                GameInfoDataManager.GetInstance().ChangeOPState(saveOpenInfoKey, false);
        }
        //===所在场景执行function
        if (CallOverMethod != string.Empty)
        {
            // Requires CallObj to be resolved whenever CallOverMethod is set.
            CallObj.SendMessage(CallOverMethod);
        }
        //给所在场景的Dictionay<string,bool>赋值 flase
        if (CallOverChange_flase_value_index != 0)
        {
            // Sends the int index as the message argument to ChangeValueToFlase on CallObj.
            CallObj.SendMessage("ChangeValueToFlase", CallOverChange_flase_value_index);
        }
        //=================新版添加记录打开的扩展物体
        if (guiziPath != string.Empty)
        {
            // When the path is found, this component's own GuiziName is recorded as true, not a
            // name taken from the target. A missing path only prints a message.
            Transform tr = CallObj.transform.Find(guiziPath);
            if (tr != null)
            {
                tr.gameObject.SetActive(true);
                if (!string.IsNullOrEmpty(GuiziName))
                {
                    GameInfoDataManager.GetInstance().ChangeGuiZiState(GuiziName, true);
                }

            }
            else
            {
                print("请添加柜子物体--" + guiziPath);
            }
        }
        if (Over_close_guiziPath != string.Empty)
        {
            // Runs after the guiziPath step, so when both paths are set and found, the last value
            // written for GuiziName is false.
            Transform tr = CallObj.transform.Find(Over_close_guiziPath);
            if (tr != null)
            {
                tr.gameObject.SetActive(false);
                if (!string.IsNullOrEmpty(GuiziName))
                {
                    GameInfoDataManager.GetInstance().ChangeGuiZiState(GuiziName, false);
                }
            }
            else
            {
                print("请添加柜子物体--" + Over_close_guiziPath);
            }
        }
        //===================
        if (overGetItemName != string.Empty)
        {
            // The item is granted with a null first argument.
            gameSceneManager.instance.getItem(null, overGetItemName);
        }
        //完成所要取消道具
        if (overDesotryItemName != string.Empty)
        {
            // "a,b" becomes useItem("a", true) followed by useItem("b", true); segments are not
            // filtered, so a trailing comma also passes an empty name.
            string[] st = overDesotryItemName.Split(',');
            for (int i = 0; i < st.Length; i++)
                gameSceneManager.instance.useItem(st[i], true);
        }
        if (需要隐藏的遮挡物 != string.Empty)
        {
            // Needs a CallObj that carries scenePanel_common; the name is hidden in the scene and
            // also recorded through addAllShowOBJName.
            if (CallObj != null && CallObj.GetComponent<scenePanel_common>() != null)
            {
                CallObj.GetComponent<scenePanel_common>().heidShowOBJ(需要隐藏的遮挡物);
                GameInfoDataManager.GetInstance().addAllShowOBJName(需要隐藏的遮挡物);
            }else
                print("需要隐藏的遮挡物---CallObj 为空 或 调用的物体不是主场景！！");
        }
        if (Overed_Open_guizi != string.Empty)
        {
            // This branch and the Overed_Dont_Open_guizi branch make one more GetOBJ attempt
            // before giving up with a message.
            if (CallObj == null)
            {
                GetOBJ();
            }

            if (CallObj != null && CallObj.GetComponent<scenePanel_common>() != null)
            {
                // Updates the live scene through changeOpenGuizi and records the name through
                // addCanOpenName.
                CallObj.GetComponent<scenePanel_common>().changeOpenGuizi(Overed_Open_guizi);
                GameInfoDataManager.GetInstance().addCanOpenName(Overed_Open_guizi);
            }
            else
                print("Overed_Open_guizi---CallObj 为空 或 调用的物体不是主场景！！");
        }
        //=================
        if (Overed_Dont_Open_guizi != string.Empty)
        {
            if (CallObj == null)
            {
                GetOBJ();
            }

            if (CallObj != null && CallObj.GetComponent<scenePanel_common>() != null)
            {
                // Mirror of the branch above, using changeDontOpenGuizi and addDontCanOpenName.
                CallObj.GetComponent<scenePanel_common>().changeDontOpenGuizi(Overed_Dont_Open_guizi);
                GameInfoDataManager.GetInstance().addDontCanOpenName(Overed_Dont_Open_guizi);
            }
            else
                print("Overed_Dont_Open_guizi---CallObj 为空 或 调用的物体不是主场景！！");
        }
        //============
        if (over_Aoto_close)
        {
            // Zero is replaced by 0.5 s and written back to the field; other values are used
            // unchanged.
            if (over_Aoto_time == 0)
            {
                over_Aoto_time = 0.5f;
            }
            // With the default 0.5 s, aotoClose runs about 0.6 s after onOpen: the 0.1 s onOpen
            // delay plus this timer.
            timerManager.GetInstance().addTimer(over_Aoto_time, aotoClose);
        }

		if (OverEvent != null)
		{
			OverEvent();
		}
	}
	
	
	/// <summary>
	/// Looks two levels up for a guiziContl or an Event_guiziContl and passes its "return" child to
	/// that component's Click; when neither component exists, nothing happens.
	/// </summary>
	private void aotoClose(int id, object obj)
	{
        if (this.transform == null)
            return;
        guiziContl contl = this.transform.parent.parent.GetComponent<guiziContl>();
        if( contl != null )
        {
            Transform returnBtn = this.transform.parent.parent.Find( "return" );
            contl.Click( returnBtn );
        }else
        {
            Event_guiziContl eventContl = this.transform.parent.parent.GetComponent<Event_guiziContl>();
            if( eventContl != null )
            {
                Transform returnBtn = this.transform.parent.parent.Find( "return" );
                eventContl.Click(returnBtn);
            }
        }
	}
    #endregion
}
