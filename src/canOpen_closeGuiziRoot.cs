/*
 * Runs a toggle panel. close_btn hides the "root" child and the guiziPath object under CallObj,
 * and open_btn shows them again. Each press swaps which of the two buttons is visible. Start also
 * triggers the base completion steps once.
 */
using UnityEngine;

public class canOpen_closeGuiziRoot : baseGuizi {

    Transform close_btn;
    Transform open_btn;
    Transform root;
	// Use this for initialization
	void Start () 
    {
        close_btn = transform.Find( "close_btn" );
        open_btn = transform.Find( "open_btn" );
        root = transform.Find( "root" );

        NewEventInterface.AddOnEvent( close_btn, Click, "onClick" );
        NewEventInterface.AddOnEvent( open_btn, Click, "onClick" );
        // Called at start with no GetCanOp check, so OtherCheck runs 0.1 s after the panel first
        // starts.
        onOpen();
	}
    void Click( Transform tr )
    {
        if (tr == close_btn)
        {
            root.gameObject.SetActive( false );
            open_btn.gameObject.SetActive( true );
            close_btn.gameObject.SetActive( false );
            // guiziPath is resolved under CallObj on every press, so CallObj must already be
            // resolved when a button is clicked.
            if (guiziPath != string.Empty)
            {
                Transform tr2 = CallObj.transform.Find(guiziPath);
                if (tr2 != null)
                {
                    tr2.gameObject.SetActive( false );
                }
            }
        }
        else if (tr == open_btn)
        {
            root.gameObject.SetActive( true );
            open_btn.gameObject.SetActive( false );
            close_btn.gameObject.SetActive( true );
            if (guiziPath != string.Empty)
            {
                Transform tr2 = CallObj.transform.Find(guiziPath);
                if (tr2 != null)
                {
                    tr2.gameObject.SetActive(true);
                }
            }
        }
    }
}
