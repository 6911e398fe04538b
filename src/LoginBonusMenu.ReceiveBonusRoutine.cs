/*
 * Runs today's login bonus: plays the stamp, then, if the day's letter exists, waits one second.
 * For effect type 1 it also fetches a character name and applies a loaded background, then shows
 * the item. Other types wait for a left click.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// ログインボーナスのメニュークラス
/// </summary>
public partial class LoginBonusMenu : BaseMenu
{
    /// <summary>
    /// 本日のログインボーナス受け取りのコルーチン
    /// </summary>
    /// <returns></returns>
    IEnumerator ReceiveBonusRoutine(BonusData group, BonusContext context)
    {
        // LoginCount is one-based, so a count of 1 reads Letters[0].
        LetterData entry = group.Letters[group.LoginCount - 1];
        yield return currentGroup.PlayStamp();

        // Plays an extra sound once the count reaches or passes the last letter.
        if (group.LoginCount >= group.Letters.Count)
        {
            SoundManager.PlaySE(16u, false);
        }
        if (entry == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(1f);

        string resultText = string.Empty;
        if (entry.EffectType == 1)
        {
            //キャラクター名
            CharacterMaster chara = MasterTable<CharacterMaster>.Find(entry.LetterId.ToString());
            if (chara != null)
            {
                resultText = chara.CharaName;
            }
            //背景
            yield return StartSpriteLoadAlt(entry.LetterId);
            // The background changes only when the load left a sprite in cachedSprite.
            if (cachedSprite != null)
            {
                yield return StartCoroutine(ApplyBackgroundAltRoutine(cachedSprite));
            }
        }

        yield return StartCoroutine(ShowItemRoutine(group.Message, entry, context, resultText));

        // Type 1 skips the click wait.
        if (entry.EffectType != 1)
        {
            yield return new WaitUntil(() => Input.GetMouseButtonDown(0));
            SoundManager.PlaySE(2u, false);
        }
    }
}
