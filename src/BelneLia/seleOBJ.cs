/*
 * Shows a two-option choice as a baseGuizi. Start finds both option buttons and the three Text
 * labels, hooks Click onto the buttons, and fills the labels through otherInfo.getInfo. The
 * question uses the fixed id 12, and the options use sele1TextID and sele2TextID. Choosing an
 * option copies that option's object and path into the inherited 完成后要打开的OBJ and guiziPath, hides
 * this object, and calls onOpen.
 */
using UnityEngine;
using UnityEngine.UI;
namespace BelneLia
{
    public class seleOBJ : baseGuizi
    {
        //选项１按钮
        private Transform seleBtn1;
        //选项２按钮
        private Transform seleBtn2;
        //题目文本
        private Text tialText;
        //选项１文本
        private Text btnText1;
        //选项２文本
        private Text btnText2;
        //选项１打开的界面
        public string openStr1;
        //选项２打开的界面
        public string openStr2;
        //选项１要打开的OBJ
        public GameObject open1;
        //选项２要打开的OBJ
        public GameObject open2;

        public int sele1TextID;

        public int sele2TextID;

        void Start()
        {
            seleBtn1 = base.transform.Find("sele1");
            seleBtn2 = base.transform.Find("sele2");
            tialText = base.transform.Find("Text").GetComponent<Text>();
            btnText1 = seleBtn1.Find("Text").GetComponent<Text>();
            btnText2 = seleBtn2.Find("Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(seleBtn1, Click, "onClick");
            NewEventInterface.AddOnEvent(seleBtn2, Click, "onClick");


            // The question id is fixed, so only the two option labels can be changed from the
            // inspector.
            tialText.text = otherInfo.getInfo(12);
            btnText1.text = otherInfo.getInfo(sele1TextID);
            btnText2.text = otherInfo.getInfo(sele2TextID);
        }
        //选项器按键事件
        private void Click(Transform tr)
        {
            // The inherited fields are assigned before onOpen runs. A sender that matches neither
            // button still hides this object and calls onOpen with the previous values.
            if (tr == seleBtn1)
            {
                完成后要打开的OBJ = open1;
                guiziPath = openStr1;

            }
            else if (tr == seleBtn2)
            {
                完成后要打开的OBJ = open2;
                guiziPath = openStr2;
            }
            base.transform.gameObject.SetActive(false);
            onOpen();
        }
    }
}
