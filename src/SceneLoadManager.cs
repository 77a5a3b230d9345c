using UnityEngine;
using System.Collections;

/// <summary>
/// loading场景: after the loading text has shown briefly, goes home (cur_level 122) or to the game.
/// </summary>
public class SceneLoadManager : MonoBehaviour
{
    public static SceneLoadManager instance;

    void Start()
    {
        instance = this;
        StartCoroutine(load());
    }

    IEnumerator load()
    {
        yield return new WaitForSeconds(1);
        onLoadeOver();
    }

    public void onLoadeOver()
    {
        if (GameManager.cur_level == 122)
        {
            Application.LoadLevelAsync("home");
        }
        else
        {
            Application.LoadLevelAsync("game");
        }
    }
}
