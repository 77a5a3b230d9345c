using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class loadingText : MonoBehaviour
{

    private Text dotsText;

    // Use this for initialization
    void Start()
    {
        dotsText = this.transform.GetComponent<Text>();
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
        dotsText.text = string.Empty;
        dotsText.DOText(".....", 1f).OnKill(over);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
