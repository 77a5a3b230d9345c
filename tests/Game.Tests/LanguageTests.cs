/*
 * Checks, for each device language, that the text getters return that language's strings; the
 * Italian case expects the English ones. Each case sets Application.systemLanguage after the home
 * scene has started. It then reads infos, tips, level hints, an item name, the store text and a
 * label in a newly loaded PJPanel.
 */
using UnityEngine;
using Xunit;

public class LanguageTests : GameTest
{
    [Theory]
    [InlineData(SystemLanguage.ChineseSimplified, "清除", "金币不足。", "第一关：先看看房间四周。", "钥匙", "解锁当前关卡提示", "拒绝")]
    [InlineData(SystemLanguage.Japanese, "リセット", "ゴールドが足りません。", "ステージ1：まず部屋を見回そう。", "鍵", "現在のレベルのヒントのロックを解除", "断ります")]
    [InlineData(SystemLanguage.Italian, "Clear", "Not enough gold.", "Level 1: look around the room first.", "Key", "Unlock the current level tip", "Refuse")]
    public void TextsFollowTheDeviceLanguage(SystemLanguage language, string info5, string tip8, string hint, string item, string store, string refuse)
    {
        Start("home");
        Application.systemLanguage = language;
        Assert.Equal(info5, otherInfo.getInfo(5));
        Assert.Equal(tip8, GameTIshi.getInfo(8));
        Assert.Equal(hint, readTipData.getInfo(1, 1));
        foreach (int id in new[] { 1, 2, 3, 4, 5, 12, 13, 14, 15, 16, 17, 28 })
            Assert.NotEqual("", otherInfo.getInfo(id));
        // pages[level - 1] is the number of hint pages in a level, so level 5 is checked on pages
        // 1 to 11 and level 3 on pages 1 to 7.
        int[] pages = { 9, 9, 7, 7, 11, 11 };
        for (int level = 1; level <= 6; level++)
            for (int page = 1; page <= pages[level - 1]; page++)
                Assert.NotEqual("", readTipData.getInfo(level, page));
        Assert.Equal(item, readItemData.getInfo("g1_key"));
        Assert.Equal(store, langChange.GetstoreDetil1());
        PanelManager.GetInstance().LoadOther("Prefabs/public/PJPanel", Find("Canvas_scene").transform);
        // The label is read only after one frame has run on the loaded panel.
        Host.Frame();
        Assert.Equal(refuse, TextAt("Canvas_scene/PJPanel/bg/jujue/Text"));
    }
}
