using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
// 通关界面
public class OverScene : baseGuizi
{

    // Use this for initialization
    void Start()
    {
        onOpen();
    }
}
