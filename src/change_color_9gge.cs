/*
 * Runs a nine-button light puzzle: a button named "1" to "9" toggles the child of the same name
 * under both roots, and the pattern is checked after every press. The puzzle is solved when
 * exactly 3, 5, 8 and 9 are lit and GetCanOp allows it; onOpen then runs and later clicks are
 * ignored.
 */
using UnityEngine;

public class change_color_9gge : baseGuizi {

    Transform LightRoot;
    Transform extinctRoot;
    Transform btn1;
    Transform btn2;
    Transform btn3;
    Transform btn4;
    Transform btn5;
    Transform btn6;
    Transform btn7;
    Transform btn8;
    Transform btn9;

    /// <summary>
    /// Set to true only after a successful solve and never reset, so the puzzle solves at most
    /// once.
    /// </summary>
    bool isPass;
	
	void Start () {
        LightRoot = transform.Find("dianLiangRoot");
        extinctRoot = transform.Find("ximieRoot ");

        btn1 = transform.Find("btnRoot/1");
        btn2 = transform.Find("btnRoot/2");
        btn3 = transform.Find("btnRoot/3");
        btn4 = transform.Find("btnRoot/4");
        btn5 = transform.Find("btnRoot/5");
        btn6 = transform.Find("btnRoot/6");
        btn7 = transform.Find("btnRoot/7");
        btn8 = transform.Find("btnRoot/8");
        btn9 = transform.Find("btnRoot/9");

        NewEventInterface.AddOnEvent( btn1, Click, "onClick" );
        NewEventInterface.AddOnEvent( btn2, Click, "onClick" );
        NewEventInterface.AddOnEvent( btn3, Click, "onClick" );
        NewEventInterface.AddOnEvent( btn4, Click, "onClick" );
        NewEventInterface.AddOnEvent( btn5, Click, "onClick" );
        NewEventInterface.AddOnEvent( btn6, Click, "onClick" );
        NewEventInterface.AddOnEvent( btn7, Click, "onClick" );
        NewEventInterface.AddOnEvent( btn8, Click, "onClick" );
        NewEventInterface.AddOnEvent( btn9, Click, "onClick" );


	}
    /// <summary>
    /// The clicked button's name selects which children are toggled.
    /// </summary>
    void Click( Transform tr )
    {
        if (isPass)
            return;

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        changeState(tr.name);
        check();
    }
    void changeState( string str )
    {
        // Both roots must have children named like the buttons; each press flips the lit and dark
        // copies together.
        Transform dianliang = LightRoot.Find(str);
        Transform ximie = extinctRoot.Find(str);

        dianliang.gameObject.SetActive(!dianliang.gameObject.activeSelf);
        ximie.gameObject.SetActive(!ximie.gameObject.activeSelf);
    }

    void check()
    {
        // Only these nine children are tested. If all start dark, pressing 3, 5, 8 and 9 once each
        // solves the puzzle, while pressing 3 a second time turns it off again.
        if (LightRoot.Find("3").gameObject.activeSelf &&
            LightRoot.Find("5").gameObject.activeSelf &&
            LightRoot.Find("8").gameObject.activeSelf &&
            LightRoot.Find("9").gameObject.activeSelf &&
            !LightRoot.Find("1").gameObject.activeSelf &&
            !LightRoot.Find("2").gameObject.activeSelf &&
            !LightRoot.Find("4").gameObject.activeSelf &&
            !LightRoot.Find("6").gameObject.activeSelf &&
            !LightRoot.Find("7").gameObject.activeSelf)
        {
            // If the pattern matches but GetCanOp fails, isPass stays false and the next press
            // checks again.
            if( GetCanOp() )
            {
                onOpen();
                isPass = true;
            }
        }
    }
}
