/*
 * Returns hard-coded UI strings in the device's system language. Each method reads
 * Application.systemLanguage on every call, tests it in a fixed order, and falls back to English.
 * The set of translated languages differs per method: some cover German, Korean, French and
 * Japanese, a few also cover Russian, and others cover only the Chinese variants or Chinese plus
 * Japanese.
 */
using UnityEngine;

public static class langChange
{
    /// <summary>
    /// Returns the message stating that the previous level must be cleared first.
    /// </summary>
    public static string text1()
    {
        SystemLanguage language = Application.systemLanguage;
        // Generic and Simplified Chinese share one string, and Traditional Chinese has its own;
        // German, Korean, French and Japanese follow, and any other language gets English.
        if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified)
        {
            return "必须先打通上一关";
        }
        else if (language == SystemLanguage.ChineseTraditional)
        {
            return "必須先打通上一關";
        }
        else if (language == SystemLanguage.German)
        {
            return "Wir müssen über die Hürde";
        }
        else if (language == SystemLanguage.Korean)
        {
            return "우리는 장애물을 통과해야한다";
        }
        else if (language == SystemLanguage.French)
        {
            return "Nous devons franchir l'obstacle";
        }
        else if (language == SystemLanguage.Japanese)
        {
            return "私たちは、ハードルを乗り越える必要があります";
        }
        else
        {
            return "You have to get through the last level";
        }
    }

    //text2
    public static string text2()
    {
        // Uses the same language order and fallback as text1, for the unlock-in-advance label.
        SystemLanguage language = Application.systemLanguage;
        if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified)
        {
            return "提前解锁";
        }
        else if (language == SystemLanguage.ChineseTraditional)
        {
            return "提前解鎖";
        }
        else if (language == SystemLanguage.German)
        {
            return "Schalte Voraus";
        }
        else if (language == SystemLanguage.Korean)
        {
            return "미리 잠금 해제";
        }
        else if (language == SystemLanguage.French)
        {
            return "Déverrouillez avance";
        }
        else if (language == SystemLanguage.Japanese)
        {
            return "事前のロックを解除";
        }
        else
        {
            return "Unlock in advance";
        }
    }

    //GetEachTipsText
    public static string GetEachTipsText()
    {
        SystemLanguage language = Application.systemLanguage;
        // Chinese and ChineseSimplified are tested separately but return the same text; this
        // method also adds a Russian branch.
        if (language == SystemLanguage.Chinese)
        {
            return "五个金币可以解锁一页提示";
        }
        else  if (language == SystemLanguage.ChineseSimplified)
        {
            return "五个金币可以解锁一页提示";
        }
        else if (language == SystemLanguage.ChineseTraditional)
        {
            return "五個金幣可以解鎖一頁提示";
        }
        else if (language == SystemLanguage.German)
        {
            return "Die Freischaltung jeder Seite erfordert 5 Goldmünzen";
        }
        else if (language == SystemLanguage.Korean)
        {
            return  "각 페이지의 잠금을 해제하려면 5 개의 금화가 필요합니다.";
        }
        else if (language == SystemLanguage.French)
        {
            return "Débloquer chaque page nécessite 5 pièces d'or";
        }
        else if (language == SystemLanguage.Japanese)
        {
            return "各ページのロックを解除するには5個の金貨が必要です";
        }
        else if (language == SystemLanguage.Russian)
        {
            return "5 золото отпереть один подсказка";
        }
        else
        {
            return "Each tips can be unlocked with 5 gold coins";
        }
    }

    public static string PJToGetCoins()
    {
        SystemLanguage language = Application.systemLanguage;
        // Only the three Chinese variants are translated; every other language, including
        // Japanese, gets English.
        if (language == SystemLanguage.Chinese)
        {
            return "如果您喜欢我们的游戏，可以点击此处去评价";
        }
        else if (language == SystemLanguage.ChineseSimplified)
        {
            return "如果您喜欢我们的游戏，可以点击此处去评价";
        }
        else if (language == SystemLanguage.ChineseTraditional)
        {
            return "如果您喜歡我們的遊戲，可以點擊此處去評價";
        }
        else
        {
            return "Click here to evaluate if you like this game";
        }
    }

    public static string GetFreeGoldPJText()
    {
        SystemLanguage language = Application.systemLanguage;
        // Uses the same order as text1 with an added Russian branch before the English fallback.
        if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified)
        {
            return "好评送5个金币";
        }
        else if (language == SystemLanguage.ChineseTraditional)
        {
            return "好評送5個金幣";
        }
        else if (language == SystemLanguage.German)
        {
            return "Lob senden 5 Goldmünzen";
        }
        else if (language == SystemLanguage.Korean)
        {
            return "찬양은 5 개 금화를 보내";
        }
        else if (language == SystemLanguage.French)
        {
            return "Louange envoyer 5 pièces d'or";
        }
        else if (language == SystemLanguage.Japanese)
        {
            return "賛美は5枚の金貨を送信します";
        }
        else if (language == SystemLanguage.Russian)
        {
            return "Хвала отправить 5 золотых монет";
        }
        else
        {
            return "Good to send five gold coins";
        }
    }

    //GetstoreDetil1()

    public static string GetstoreDetil1()
    {
        SystemLanguage language = Application.systemLanguage;
        // All three Chinese variants return the simplified text, and Japanese is the only other
        // translation.
        if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
        {
            return "解锁当前关卡提示";
        }
        else if (language == SystemLanguage.Japanese)
        {
            return "現在のレベルのヒントのロックを解除";
        }
        else
        {
            return "Unlock the current level tip";
        }
    }

    public static string GetstoreDetil2()
    {
        SystemLanguage language = Application.systemLanguage;
        // Uses the same three-way split as GetstoreDetil1, for the label that unlocks every
        // level's tip.
        if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
        {
            return "解锁所有关卡提示";
        }
        else if (language == SystemLanguage.Japanese)
        {
            return "プロンプトすべてのレベルのロックを解除する";
        }
        else
        {
            return "Unlock all tips";
        }
    }

}
