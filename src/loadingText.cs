using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class loadingText : MonoBehaviour
{

    private Text tt;

    // Use this for initialization
    void Start()
    {
        tt = this.transform.GetComponent<Text>();
        over();
    }

    /// <summary>
    /// Loops while the text lives: five dots type in over 1 s, and OnKill then clears the text and
    /// starts again.
    /// </summary>
    private void over()
    {
        if (!this)
        {
            return;
        }
        tt.text = string.Empty;
        tt.DOText(".....", 1f).OnKill(over);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
