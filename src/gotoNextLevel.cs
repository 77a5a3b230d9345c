/*
 * Loads the level after GameManager.cur_level as soon as this object starts.
 */
using UnityEngine;

public class gotoNextLevel : MonoBehaviour
{
    void Start()
    {
        GameManager.GetInstance().loadLevel(GameManager.cur_level + 1);
    }
	void Update () {	
	}
}
