/*
 * Runs a light puzzle driven by Click1: each call toggles the LightRoot child named like the
 * clicked object. It passes when the lit children match the comma list Answerstr exactly and
 * GetCanOp allows it.
 */
using UnityEngine;
using System;

public class change_color_g5 : baseGuizi {

    Transform LightRoot;
    Transform extinctRoot;

    public string Answerstr;
    string[] st;
    bool isPass;

	// Use this for initialization
	void Start () {
        LightRoot = transform.Find("dianLiangRoot");

        if (Answerstr != string.Empty)
            st = Answerstr.Split(',');

	}
    /// <summary>
    /// Reached by SendMessage from btnClick or btnClick_c on grandchild buttons, which pass their
    /// own GameObject.
    /// </summary>
    public void Click1( GameObject go )
    {
        if( isPass )
            return;

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        changeState(go.name);
        check();
    }
    void changeState( string str )
    {
        Transform dianliang = LightRoot.Find(str);

        dianliang.gameObject.SetActive(!dianliang.gameObject.activeSelf);
    }

    /// <summary>
    /// Example: with Answerstr "2,4", the puzzle passes only when children 2 and 4 are lit and
    /// every other child of LightRoot is dark.
    /// </summary>
    void check()
    {
        //检查不充许的是否点亮
        for( int i = 0; i < LightRoot.childCount; i++ )
        {
            if( LightRoot.GetChild(i).gameObject.activeSelf &&
                Array.IndexOf(st,LightRoot.GetChild(i).name) == -1 )
            {
                return;
            }
        }
        //检查充许的是否全亮
        for( int i = 0; i < st.Length; i++ )
        {
            if( !LightRoot.Find( st[i] ).gameObject.activeSelf )
            {
                return;
            }
        }

        if( GetCanOp() )
        {
            onOpen();
            isPass = true;
        }
           
    }
}
