/*
 * Runs a scene prefab's panel: it hooks up to 21 child buttons that open named panels, step back,
 * or load the next level, and it restores the current level's saved progress when the scene
 * starts. Start registers the object, finds the children, fills in default panel names, hooks
 * Click onto every button, then calls initData and initInventory. Progress is kept under keys
 * built from GameManager.cur_level plus an index, such as "L3_OverGuiZi5" or "L3_OverEvent2",
 * where a stored 1 means done. The Over methods write 1 and raise the matching valueChange event,
 * and ChangeValueToFlase writes 0. The isOverN and eventOverN fields are read and written by
 * reflection using their names, so those names must keep matching the indices that the loops
 * build.
 */
using UnityEngine;

//场景预设身上的Script的OBJ
namespace BelneLia{
    public class scenePanel_common : MonoBehaviour
    {  //关卡对应的场景索引

        /// <summary>
        /// Scene number for this prefab. initStr builds default panel names from it, and
        /// initInventory runs only when it is 1.
        /// </summary>
        public int Cur_scene;

        /// <summary>
        /// btn_1 to btn_21 are found by name in Start, and Click compares the sender against them
        /// by reference. If a child is missing, the field stays null and the AddOnEvent call for it
        /// receives null.
        /// </summary>
        private Transform btn_1;

        private Transform btn_2;

        private Transform btn_3;

        private Transform btn_4;

        private Transform btn_5;

        private Transform btn_6;

        private Transform btn_7;

        private Transform btn_8;

        private Transform btn_9;

        private Transform btn_10;

        private Transform btn_11;

        private Transform btn_12;

        private Transform btn_13;

        private Transform btn_14;

        private Transform btn_15;

        private Transform btn_16;

        private Transform btn_17;

        private Transform btn_18;

        private Transform btn_19;

        private Transform btn_20;

        private Transform btn_21;

        //放置，查看物品的OBJ
        private Transform sceneOBJ1;
        /// <summary>
        /// sceneOBJ1 to sceneOBJ8 are the parents that UseItem1 to UseItem8 switch children on
        /// under, by item name.
        /// </summary>
        private Transform sceneOBJ2;
        private Transform sceneOBJ3;
        private Transform sceneOBJ4;
        private Transform sceneOBJ5;
        private Transform sceneOBJ6;
        private Transform sceneOBJ7;
        private Transform sceneOBJ8;

        /// <summary>
        /// Parent whose children heidShowOBJ hides by name.
        /// </summary>
        private Transform showOBJ;
        /// <summary>
        /// Overlay that openMask switches on and a timer switches off 0.3 s later.
        /// </summary>
        private Transform maskObj;

        //对应的面板路径
        public string str1;
        /// <summary>
        /// str1 to str21 are the panel names that Click passes to showPanel for the matching
        /// button. initStr fills in any left empty in the inspector, so an inspector value takes
        /// precedence. str7 gets no default, and btn_7 steps back instead of opening a panel.
        /// </summary>
        public string str2;
        public string str3;
        public string str4;
        public string str5;
        public string str6;
        public string str7;
        public string str8;
        public string str9;
        public string str10;
        public string str11;
        public string str12;
        public string str13;
        public string str14;
        public string str15;
        public string str16;
        public string str17;
        public string str18;
        public string str19;
        public string str20;
        public string str21;
        //对应柜子是否完成
        public bool isOver1;
        /// <summary>
        /// isOverN mirrors the saved key "L{level}_OverGuiZiN", where 1 means true. Declaration
        /// order does not matter because initData and ChangeValueToFlase find each field through
        /// GetField("isOver" + N), so a renamed field makes GetField return null and the SetValue
        /// call throw.
        /// </summary>
        public bool isOver2;
        public bool isOver3;
        public bool isOver4;
        public bool isOver5;
        public bool isOver6;
        public bool isOver9;
        public bool isOver7;
        public bool isOver8;
        public bool isOver10;
        public bool isOver11;
        public bool isOver12;
        public bool isOver13;
        public bool isOver14;
        public bool isOver15;
        public bool isOver16;
        public bool isOver17;
        public bool isOver18;
        public bool isOver19;
        public bool isOver20;
        public bool isOver21;
        //事件是否完成
        public bool eventOver1;
        /// <summary>
        /// eventOver1 to eventOver5 mirror "L{level}_OverEvent1..5". initData restores them by
        /// reflection, and OverEvent1 to OverEvent5 set them.
        /// </summary>
        public bool eventOver2;
        public bool eventOver3;
        public bool eventOver4;
        public bool eventOver5;

        /// <summary>
        /// Holds the most recently clicked button. Click sets it first, before it dispatches the
        /// click.
        /// </summary>
        public Transform NewClickBtn;

        /// <summary>
        /// Comma-separated button numbers, for example "3,7". After the handlers are hooked, Start
        /// removes the NewEventInterface component from btn_3 and btn_7, so those buttons stop
        /// reacting.
        /// </summary>
        public string noEventList;
        #region  事件
        /// <summary>
        /// Each valueChangeN carries the new flag value and is raised only through
        /// changeValueEvent. initData raises valueChange1 to valueChange5 with the restored event
        /// flags, and Over1 to Over5 raise the same events with cabinet flags, so listeners on
        /// those five receive both kinds. A listener must subscribe before this Start runs to see
        /// the values restored at startup.
        /// </summary>
        public delegate void EventHandler(bool value);
        public event EventHandler valueChange1;
        public event EventHandler valueChange2;
        public event EventHandler valueChange3;
        public event EventHandler valueChange4;
        public event EventHandler valueChange5;
        public event EventHandler valueChange6;
        public event EventHandler valueChange7;
        public event EventHandler valueChange9;
        public event EventHandler valueChange10;
        public event EventHandler valueChange11;
        public event EventHandler valueChange12;
        public event EventHandler valueChange13;
        public event EventHandler valueChange14;
        public event EventHandler valueChange15;
        public event EventHandler valueChange16;
        public event EventHandler valueChange17;
        public event EventHandler valueChange18;
        public event EventHandler valueChange19;
        public event EventHandler valueChange20;
        public event EventHandler valueChange21;
        public event EventHandler valueChange22;
        #endregion
        /// <summary>
        /// The order matters here. Buttons are found before they are hooked, default panel names
        /// are set before any click can use them, and initData runs after hooking, so the buttons
        /// it hides or shows already carry their handlers.
        /// </summary>
        void Start()
        {
            // Registered under the GameObject's name so that other code can reach this panel
            // through gameSceneManager.
            gameSceneManager.instance.registerGlobalOBJ(gameObject.name, gameObject);
            btn_1 = transform.Find("btn_1");
            btn_2 = transform.Find("btn_2");
            btn_3 = transform.Find("btn_3");
            btn_4 = transform.Find("btn_4");
            btn_5 = transform.Find("btn_5");
            btn_6 = transform.Find("btn_6");
            btn_7 = transform.Find("btn_7");
            btn_8 = transform.Find("btn_8");
            btn_9 = transform.Find("btn_9");
            btn_10 = transform.Find("btn_10");
            btn_11 = transform.Find("btn_11");
            btn_12 = transform.Find("btn_12");
            btn_13 = transform.Find("btn_13");
            btn_14 = transform.Find("btn_14");
            btn_15 = transform.Find("btn_15");
            btn_16 = transform.Find("btn_16");
            btn_17 = transform.Find("btn_17");
            btn_18 = transform.Find("btn_18");
            btn_19 = transform.Find("btn_19");
            btn_20 = transform.Find("btn_20");
            btn_21 = transform.Find("btn_21");
            showOBJ = transform.Find("showOBJ");
            maskObj = transform.Find("mask");
            init();
            initStr();
            // Every button shares the single Click handler, which tells them apart by the
            // Transform it receives.
            NewEventInterface.AddOnEvent(btn_1, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_2, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_3, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_4, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_5, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_6, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_7, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_8, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_9, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_10, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_11, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_12, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_13, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_14, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_15, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_16, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_17, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_18, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_19, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_20, Click, "onClick");
            NewEventInterface.AddOnEvent(btn_21, Click, "onClick");
            initData();
            initInventory();


            // Each entry becomes "btn_" plus the entry. A number with no matching child makes Find
            // return null, and the GetComponent call on it throws.
            if (noEventList != string.Empty)
            {
                string[] tempArr = noEventList.Split(',');
                for (int i = 0; i < tempArr.Length; i++)
                {
                    Destroy(transform.Find("btn_" + tempArr[i]).GetComponent<NewEventInterface>());
                }
            }
        }
        //短暂打开遮罩
        public void openMask()
        {
            // Every call schedules its own 0.3 s timer, so after repeated calls the earliest timer
            // hides the mask while later ones hide it again.
            maskObj.gameObject.SetActive(true);
            timerManager.GetInstance().addTimer(0.3f, heidMask);
        }
        /// <summary>
        /// Timer callback. The id and payload it receives are ignored.
        /// </summary>
        private void heidMask(int id, object obj)
        {
            maskObj.gameObject.SetActive(false);
        }
        //获得对应Item在scene obj里的索引
        private string GetItemIndex(string str)
        {
            // Returns the text after the first underscore, so "key_3_b" gives "3". A string with
            // no underscore comes back whole, and "" gives "".
            string[] tempStr = str.Split('_');
            string returnStr = string.Empty;
            if (tempStr.Length > 1)
            {
                returnStr = tempStr[1];
            }
            else
            {
                returnStr = tempStr[0];
            }
            return returnStr;
        }
        //隐藏不能打开的柜子按钮
        public void changeDontOpenGuizi(string Overed_Dont_Open_guizi)
        {
            // Hides btn_N for each listed number; "4,9" hides btn_4 and btn_9. Numbers without a
            // matching button are skipped by the null check, and an empty list does nothing.
            if (Overed_Dont_Open_guizi != string.Empty)
            {
                string[] tempStr = Overed_Dont_Open_guizi.Split(',');
                for (int i = 0; i < tempStr.Length; i++)
                {
                    if (transform.Find("btn_" + tempStr[i]) != null)
                    {
                        transform.Find("btn_" + tempStr[i]).gameObject.SetActive(false);
                    }
                }
            }
        }
        //让Overed_Open_guizi里的柜子按钮显示
        public void changeOpenGuizi(string Overed_Open_guizi)
        {
            // Mirror of changeDontOpenGuizi: it shows each listed btn_N and skips unknown numbers.
            if (Overed_Open_guizi != string.Empty)
            {
                string[] tempStr = Overed_Open_guizi.Split(',');
                for (int i = 0; i < tempStr.Length; i++)
                {
                    if (transform.Find("btn_" + tempStr[i]) != null)
                    {
                        transform.Find("btn_" + tempStr[i]).gameObject.SetActive(true);
                    }
                }
            }
        }
        //关闭显示OBJ
        public void heidShowOBJ(string heidShowOBJName)
        {
            if (heidShowOBJName != string.Empty)
            {
                string[] tempStr = heidShowOBJName.Split(',');
                for (int i = 0; i < tempStr.Length; i++)
                {
                    // Entries are child names under showOBJ, not numbers. There is no null check,
                    // so a name that is not a child makes this line throw.
                    showOBJ.Find(tempStr[i]).gameObject.SetActive(false);
                }
            }
        }
        //Item被使用
        public void ChangeValueToFlase(int index)
        {
            // The save is written before the field lookup, so an index with no isOver field (for
            // example 22) stores 0 and then throws at GetField(...).SetValue.
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi" + index, 0, "int");
            GetType().GetField("isOver" + index).SetValue(this, false);
            changeValueEvent(index, false);
        }

        /// <summary>
        /// Rebuilds this scene's visible state from saved data in a fixed order: cabinet flags,
        /// opened cabinets and their items, event flags, placed items, collected items, then the
        /// button and showOBJ lists.
        /// </summary>
        private void initData()
        {
            //柜子完成进度
            for (int i = 1; i < 22; i++)
            {
                // Runs for indices 1 to 21. Only a stored value of exactly 1 sets the flag, and
                // any other value leaves it false.
                int tempValue = (int)GameInfoDataManager.GetInstance().GetDataByKey("L" + GameManager.cur_level + "_OverGuiZi" + i, "int");

                bool temp1 = false;
                if (tempValue == 1)
                {
                    temp1 = true;
                }
                GetType().GetField("isOver" + i).SetValue(this, temp1);
            }
            //打开的柜子
            Transform temp_openGuiziRoot = transform.Find("openGuiziRoot");
            // openGuiziRoot must exist under this object. Each child is shown only when
            // GetGuiZiState reports its name as open, and hidden otherwise.
            for (int i = 0; i < temp_openGuiziRoot.childCount; i++)
            {
                //柜子状态
                bool tempBool = GameInfoDataManager.GetInstance().GetGuiZiState(temp_openGuiziRoot.GetChild(i).name);

                if (tempBool)
                {
                    temp_openGuiziRoot.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    temp_openGuiziRoot.GetChild(i).gameObject.SetActive(false);
                }

                // Grandchildren are items inside an opened cabinet. Each one is hidden once
                // GetGetItemState reports it collected, and shown otherwise.
                if (temp_openGuiziRoot.GetChild(i).childCount > 0)
                {
                    for (int j = 0; j < temp_openGuiziRoot.GetChild(i).childCount; j++)
                    {
                        //玩家获取到的物品物品
                        bool tempBool1;
                        tempBool1 = GameInfoDataManager.GetInstance().GetGetItemState(temp_openGuiziRoot.GetChild(i).GetChild(j).name);
                        print(tempBool1 + "----" + temp_openGuiziRoot.GetChild(i).GetChild(j).name);
                        if (tempBool1)
                        {

                            temp_openGuiziRoot.GetChild(i).GetChild(j).gameObject.SetActive(false);
                        }
                        else
                        {
                            temp_openGuiziRoot.GetChild(i).GetChild(j).gameObject.SetActive(true);
                        }
                    }
                }
            }
            //事件
            for (int i = 1; i < 6; i++)
            {
                // Runs for events 1 to 5. It restores eventOverN and raises valueChangeN with the
                // same value.
                int tempValue = (int)GameInfoDataManager.GetInstance().GetDataByKey("L" + GameManager.cur_level + "_OverEvent" + i, "int");

                bool temp1 = false;

                if (tempValue == 1)
                {
                    temp1 = true;
                }
                GetType().GetField("eventOver" + i).SetValue(this, temp1);
                changeValueEvent(i, temp1);
            }
            // Covers sceneOBJ1 to sceneOBJ8, and each must exist. Placed items are only switched
            // on, never off, so any item not reported as placed keeps its prefab active state.
            for (int i = 1; i < 9; i++)
            {
                Transform temp_OBJ = transform.Find("sceneOBJ" + i);
                if (temp_OBJ.childCount > 0)
                {
                    for (int j = 0; j < temp_OBJ.childCount; j++)
                    {
                        if (GameInfoDataManager.GetInstance().GetPutItemState(temp_OBJ.GetChild(j).name))
                        {
                            //玩家放置的物品状态
                            temp_OBJ.GetChild(j).gameObject.SetActive(true);
                        }
                    }
                }
            }


            // Loose items under getItemRoot are hidden once collected and shown otherwise.
            // getItemRoot must exist.
            Transform temp_getItemRoot = transform.Find("getItemRoot");
            for (int i = 0; i < temp_getItemRoot.childCount; i++)
            {
                //玩家获取到的物品状态
                print(GameInfoDataManager.GetInstance().GetGetItemState(temp_getItemRoot.GetChild(i).name) + "---" + temp_getItemRoot.GetChild(i).name);

                if (GameInfoDataManager.GetInstance().GetGetItemState(temp_getItemRoot.GetChild(i).name))
                {
                    temp_getItemRoot.GetChild(i).gameObject.SetActive(false);
                }
                else
                {

                    temp_getItemRoot.GetChild(i).gameObject.SetActive(true);
                }
            }
            // The open list is applied before the don't-open list, so a number that appears in
            // both ends hidden. The showOBJ hiding runs last.
            changeOpenGuizi(GameInfoDataManager.GetInstance().GetAllCanOpenName(GameManager.cur_level));
            changeDontOpenGuizi(GameInfoDataManager.GetInstance().GetAllDontCanOpenName(GameManager.cur_level));

            heidShowOBJ(GameInfoDataManager.GetInstance().GetAllShowOBJName(GameManager.cur_level));

        }
        /// <summary>
        /// Refills the inventory UI only for scene 1, first from GetInventory and then from
        /// GetAllDontDestoryInventory. Empty entries, such as the one after a trailing comma in
        /// "a,b,", are skipped.
        /// </summary>
        private void initInventory()
        {
            if (Cur_scene != 1)
                return;
            string tempStr = GameInfoDataManager.GetInstance().GetInventory();
            print(tempStr);
            string[] tempArry = tempStr.Split(',');
            for (int i = 0; i < tempArry.Length; i++)
            {
                if (tempArry[i] != string.Empty)
                {
                    uiManager.instance.initAddItem(tempArry[i]);
                }
            }
            string tempStr1 = GameInfoDataManager.GetInstance().GetAllDontDestoryInventory();
            print(tempStr1);
            string[] tempArry1 = tempStr1.Split(',');
            for (int i = 0; i < tempArry1.Length; i++)
            {
                if (tempArry1[i] != string.Empty)
                {
                    uiManager.instance.initAddItem(tempArry1[i]);
                }
            }
        }
        private void init()
        {
            // Caches the parents that UseItem1 to UseItem8 use. Start calls this before any
            // UseItem call can arrive through a click.
            sceneOBJ1 = transform.Find("sceneOBJ1");
            sceneOBJ2 = transform.Find("sceneOBJ2");
            sceneOBJ3 = transform.Find("sceneOBJ3");
            sceneOBJ4 = transform.Find("sceneOBJ4");
            sceneOBJ5 = transform.Find("sceneOBJ5");
            sceneOBJ6 = transform.Find("sceneOBJ6");
            sceneOBJ7 = transform.Find("sceneOBJ7");
            sceneOBJ8 = transform.Find("sceneOBJ8");
        }
        //初始化没有给值的面板路径
        private void initStr()
        {
            // Default names follow "s{Cur_scene}_guiziN"; with Cur_scene 2, str1 becomes
            // "s2_guizi1".
            if (str1 == string.Empty)
            {
                str1 = "s" + Cur_scene + "_guizi1";
            }
            if (str2 == string.Empty)
            {
                str2 = "s" + Cur_scene + "_guizi2";
            }
            if (str3 == string.Empty)
            {
                str3 = "s" + Cur_scene + "_guizi3";
            }
            if (str4 == string.Empty)
            {
                str4 = "s" + Cur_scene + "_guizi4";
            }
            if (str5 == string.Empty)
            {
                str5 = "s" + Cur_scene + "_guizi5";
            }
            if (str6 == string.Empty)
            {
                str6 = "s" + Cur_scene + "_guizi6";
            }
            // str8 defaults to the next scene's panel instead, so with Cur_scene 2 it becomes
            // "scene3".
            if (str8 == string.Empty)
            {
                str8 = "scene" + (Cur_scene + 1);

            }
            if (str9 == string.Empty)
            {
                str9 = "s" + Cur_scene + "_guizi9";

            }
            if (str10 == string.Empty)
            {
                str10 = "s" + Cur_scene + "_guizi10";
            }
            if (str11 == string.Empty)
            {
                str11 = "s" + Cur_scene + "_guizi11";
            }
            if (str12 == string.Empty)
            {
                str12 = "s" + Cur_scene + "_guizi12";
            }
            if (str13 == string.Empty)
            {
                str13 = "s" + Cur_scene + "_guizi13";
            }
            if (str14 == string.Empty)
            {
                str14 = "s" + Cur_scene + "_guizi14";
            }
            if (str15 == string.Empty)
            {
                str15 = "s" + Cur_scene + "_guizi15";
            }
            if (str16 == string.Empty)
            {
                str16 = "s" + Cur_scene + "_guizi16";
            }
            if (str17 == string.Empty)
            {
                str17 = "s" + Cur_scene + "_guizi17";
            }

            if (str18 == string.Empty)
            {
                str18 = "s" + Cur_scene + "_guizi18";
            }
            if (str19 == string.Empty)
            {
                str19 = "s" + Cur_scene + "_guizi19";
            }
            if (str20 == string.Empty)
            {
                str20 = "s" + Cur_scene + "_guizi20";
            }
            if (str21 == string.Empty)
            {
                str21 = "s" + Cur_scene + "_guizi21";
            }
        }
        /// <summary>
        /// Called from Over20. It closes back through lastPanel(true), marks the level passed,
        /// loads PJPanel under Canvas_scene/PanelRoot, plays the door sound, and swaps btn_20 for
        /// btn_21, whose click loads the next level.
        /// </summary>
        public void openDoor()
        {
            gameSceneManager.instance.lastPanel(true);
            GameManager.SetPassLevel(GameManager.cur_level);
            PanelManager.GetInstance().LoadOther("Prefabs/public/PJPanel", GameObject.Find("Canvas_scene/PanelRoot").transform);
            
            audioManager.GetInstance().PlaySoundEffect("music/openDoor");
            btn_20.gameObject.SetActive(false);
            btn_21.gameObject.SetActive(true);
        }
        //将物品放入关联的SceneOBJ
        public void UseItem1(string str)
        {
            // Activates the child named str under the matching sceneOBJ. There is no null check,
            // so an unknown name throws. On a later Start, the item shows again only if
            // GetPutItemState reports it.
            sceneOBJ1.Find(str).gameObject.SetActive(true);
        }
        public void UseItem2(string str)
        {
            sceneOBJ2.Find(str).gameObject.SetActive(true);
        }
        public void UseItem3(string str)
        {
            sceneOBJ3.Find(str).gameObject.SetActive(true);
        }
        public void UseItem4(string str)
        {
            sceneOBJ4.Find(str).gameObject.SetActive(true);
        }
        public void UseItem5(string str)
        {
            sceneOBJ5.Find(str).gameObject.SetActive(true);
        }
        public void UseItem6(string str)
        {
            sceneOBJ6.Find(str).gameObject.SetActive(true);
        }
        public void UseItem7(string str)
        {
            sceneOBJ7.Find(str).gameObject.SetActive(true);
        }
        public void UseItem8(string str)
        {
            sceneOBJ8.Find(str).gameObject.SetActive(true);
        }


        public void OverEvent2()
        {
            // Unlike Over1 to Over21, the OverEvent methods save and set the flag but raise no
            // valueChange event.
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverEvent2", 1, "int");
            eventOver2 = true;

        }
        public void OverEvent1()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverEvent1", 1, "int");
            eventOver1 = true;
        }
        public void OverEvent3()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverEvent3", 1, "int");
            eventOver3 = true;
        }
        public void OverEvent4()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverEvent4", 1, "int");
            eventOver4 = true;
        }
        public void OverEvent5()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverEvent5", 1, "int");
            eventOver5 = true;
        }
        private void changeValueEvent(int index, bool value)
        {
            // Maps an index to its event. Indices 8, 22 and any others without a case raise
            // nothing, and the null checks skip events that have no subscribers.
            switch (index)
            {
                case 1:
                    if (valueChange1 != null)
                    {
                        valueChange1(value);
                    }
                    break;
                case 2:
                    if (valueChange2 != null)
                    {
                        valueChange2(value);
                    }
                    break;
                case 3:
                    if (valueChange3 != null)
                    {
                        valueChange3(value);
                    }
                    break;
                case 4:
                    if (valueChange4 != null)
                    {
                        valueChange4(value);
                    }
                    break;
                case 5:
                    if (valueChange5 != null)
                    {
                        valueChange5(value);
                    }
                    break;
                case 6:
                    if (valueChange6 != null)
                    {
                        valueChange6(value);
                    }
                    break;
                case 7:
                    if (valueChange7 != null)
                    {
                        valueChange7(value);
                    }
                    break;
                case 9:
                    if (valueChange9 != null)
                    {
                        valueChange9(value);
                    }
                    break;
                case 10:
                    if (valueChange10 != null)
                    {
                        valueChange10(value);
                    }
                    break;
                case 11:
                    if (valueChange11 != null)
                    {
                        valueChange11(value);
                    }
                    break;
                case 12:
                    if (valueChange12 != null)
                    {
                        valueChange12(value);
                    }
                    break;
                case 13:
                    if (valueChange13 != null)
                    {
                        valueChange13(value);
                    }
                    break;
                case 14:
                    if (valueChange14 != null)
                    {
                        valueChange14(value);
                    }
                    break;
                case 15:
                    if (valueChange15 != null)
                    {
                        valueChange15(value);
                    }
                    break;
                case 16:
                    if (valueChange16 != null)
                    {
                        valueChange16(value);
                    }
                    break;
                case 17:
                    if (valueChange17 != null)
                    {
                        valueChange17(value);
                    }
                    break;
                case 18:
                    if (valueChange18 != null)
                    {
                        valueChange18(value);
                    }
                    break;
                case 19:
                    if (valueChange19 != null)
                    {
                        valueChange19(value);
                    }
                    break;
                case 20:
                    if (valueChange20 != null)
                    {
                        valueChange20(value);
                    }
                    break;
                case 21:
                    if (valueChange21 != null)
                    {
                        valueChange21(value);
                    }
                    break;
            }

        }

        public void Over1()
        {
            // The save comes first, then the field, then the event, so listeners see the field
            // already set to true.
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi1", 1, "int");
            isOver1 = true;
            changeValueEvent(1, isOver1);
        }
        public void Over2()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi2", 1, "int");
            isOver2 = true;
            changeValueEvent(2, isOver2);
        }
        public void Over3()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi3", 1, "int");
            isOver3 = true;
            changeValueEvent(3, isOver3);
        }
        public void Over4()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi4", 1, "int");
            isOver4 = true;
            changeValueEvent(4, isOver4);
        }
        public void Over5()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi5", 1, "int");
            isOver5 = true;
            changeValueEvent(5, isOver5);
        }
        public void Over6()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi6", 1, "int");
            isOver6 = true;
            changeValueEvent(6, isOver6);
        }
        public void Over7()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi7", 1, "int");
            isOver7 = true;
            changeValueEvent(7, isOver7);
        }
        public void Over9()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi9", 1, "int");
            isOver9 = true;
            changeValueEvent(9, isOver9);
        }
        public void Over10()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi10", 1, "int");
            isOver10 = true;
            changeValueEvent(10, isOver10);
        }
        public void Over11()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi11", 1, "int");
            isOver11 = true;
            changeValueEvent(11, isOver11);
        }
        public void Over12()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi12", 1, "int");
            isOver12 = true;
            changeValueEvent(12, isOver12);
        }
        public void Over13()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi13", 1, "int");
            isOver13 = true;
            changeValueEvent(13, isOver13);
        }
        public void Over14()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi14", 1, "int");
            isOver14 = true;
            changeValueEvent(14, isOver14);
        }
        public void Over15()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi15", 1, "int");
            isOver15 = true;
            changeValueEvent(15, isOver15);
        }
        public void Over16()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi16", 1, "int");
            isOver16 = true;
            changeValueEvent(16, isOver16);
        }
        public void Over17()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi17", 1, "int");
            isOver17 = true;
            changeValueEvent(17, isOver17);
        }
        public void Over18()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi18", 1, "int");
            isOver18 = true;
            changeValueEvent(18, isOver18);
        }
        public void Over19()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi19", 1, "int");
            isOver19 = true;
            changeValueEvent(19, isOver19);
        }
        public void Over20()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi20", 1, "int");
            isOver20 = true;
            // openDoor runs before valueChange20 is raised, so listeners react after btn_21 is
            // already showing.
            openDoor();
            changeValueEvent(20, isOver20);
        }
        public void Over21()
        {
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + GameManager.cur_level + "_OverGuiZi21", 1, "int");
            isOver21 = true;
            changeValueEvent(21, isOver21);
        }
        /// <summary>
        /// The getters return whatever initData restored or what the later Over and
        /// ChangeValueToFlase calls set.
        /// </summary>
        public bool GetOver1()
        {
            return isOver1;
        }
        public bool GetOver2()
        {
            return isOver2;
        }
        public bool GetOver3()
        {
            return isOver3;
        }
        public bool GetOver4()
        {
            return isOver4;
        }
        public bool GetOver5()
        {
            return isOver5;
        }
        public bool GetOver6()
        {
            return isOver6;
        }
        public bool GetOver7()
        {
            return isOver7;
        }
        /// <summary>
        /// There is no Over8 method here, so isOver8 changes only through initData or
        /// ChangeValueToFlase(8).
        /// </summary>
        public bool GetOver8()
        {
            return isOver8;
        }
        public bool GetOver9()
        {
            return isOver9;
        }

        public bool GetOver10()
        {
            return isOver10;
        }

        public bool GetOver11()
        {
            return isOver11;
        }

        public bool GetOver12()
        {
            return isOver12;
        }

        public bool GetOver13()
        {
            return isOver13;
        }

        public bool GetOver14()
        {
            return isOver14;
        }

        public bool GetOver15()
        {
            return isOver15;
        }

        public bool GetOver16()
        {
            return isOver16;
        }

        public bool GetOver17()
        {
            return isOver17;
        }

        public bool GetOver18()
        {
            return isOver18;
        }

        public bool GetOver19()
        {
            return isOver19;
        }

        public bool GetOver20()
        {
            return isOver20;
        }

        public bool GetOver21()
        {
            return isOver21;
        }
        /// <summary>
        /// These return the eventOver flags restored by initData or set by the OverEvent methods.
        /// </summary>
        public bool GetOverEvent1()
        {
            return eventOver1;
        }

        public bool GetOverEvent2()
        {
            return eventOver2;
        }
        public bool GetOverEvent3()
        {
            return eventOver3;
        }

        public bool GetOverEvent4()
        {
            return eventOver4;
        }

        public bool GetOverEvent5()
        {
            return eventOver5;
        }
        //判断各个按钮指向
        private void Click(Transform tr)
        {
            // The clicked button and its world position are stored before dispatching, so the
            // panel that opens next can read where the click came from.
            NewClickBtn = tr;
            GameManager.GetInstance().NewClickPos = tr.position;
            if (tr == btn_1)
            {
                gameSceneManager.instance.showPanel(str1);
            }
            else if (tr == btn_2)
            {
                gameSceneManager.instance.showPanel(str2);
            }
            else if (tr == btn_3)
            {
                gameSceneManager.instance.showPanel(str3);
            }
            else if (tr == btn_4)
            {
                gameSceneManager.instance.showPanel(str4);

            }
            else if (tr == btn_5)
            {
                gameSceneManager.instance.showPanel(str5);
            }
            else if (tr == btn_6)
            {
                gameSceneManager.instance.showPanel(str6);
            }
            else if (tr == btn_7)
            {
                // btn_7 does not use str7; it steps back through lastPanel(false).
                gameSceneManager.instance.lastPanel(false);
            }
            else if (tr == btn_8)
            {
                gameSceneManager.instance.showPanel(str8);


            }
            else if (tr == btn_9)
            {
                gameSceneManager.instance.showPanel(str9);


            }
            else if (tr == btn_10)
            {
                gameSceneManager.instance.showPanel(str10);
            }
            else if (tr == btn_11)
            {
                gameSceneManager.instance.showPanel(str11);
            }
            else if (tr == btn_12)
            {
                gameSceneManager.instance.showPanel(str12);
            }
            else if (tr == btn_13)
            {
                gameSceneManager.instance.showPanel(str13);
            }
            else if (tr == btn_14)
            {
                gameSceneManager.instance.showPanel(str14);
            }
            else if (tr == btn_15)
            {
                gameSceneManager.instance.showPanel(str15);
            }
            else if (tr == btn_16)
            {
                gameSceneManager.instance.showPanel(str16);
            }
            else if (tr == btn_17)
            {
                gameSceneManager.instance.showPanel(str17);
            }
            else if (tr == btn_18)
            {
                gameSceneManager.instance.showPanel(str18);
            }
            else if (tr == btn_19)
            {
                gameSceneManager.instance.showPanel(str19);
            }
            else if (tr == btn_20)
            {
                gameSceneManager.instance.showPanel(str20);
            }
            else if (tr == btn_21)
            {
                // btn_21 loads the level after the current one, and it is shown only once openDoor
                // has run.
                GameManager.GetInstance().loadLevel(GameManager.cur_level + 1);
            }
        }

    }
}
