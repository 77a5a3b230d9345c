/*
 * Once a second, while cur_level is not 0, shows the child Button only when Unity Ads is
 * initialized and ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class showADMoveImage : MonoBehaviour
{


    private float tick;

    void Start()
    {
        tick = 0;
    }

    // Update is called once per frame
    void Update()
    {
        tick += Time.deltaTime;
        if (tick >= 1)
        {
            check();
            // Resetting to 0 drops any time past one second, so checks run at least a second apart
            // rather than exactly.
            tick = 0;
        }
    }

    private void check()
    {
        // At level 0 the button keeps whatever state it last had.
        if (GameManager.cur_level == 0) return;

        if (Advertisement.isInitialized && Advertisement.IsReady())
        {
            transform.Find("Button").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Button").gameObject.SetActive(false);
        }
    }
}
