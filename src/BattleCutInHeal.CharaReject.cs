/*
 * Plays the refused-heal cut-in: rejects the heal, waits for the character back to hide, then
 * ends.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// バトルカットイン回復クラスあります
/// </summary>
public partial class BattleCutInHeal : BattleCutInBase 
{
    /// <summary>
    /// 回復を断られます
    /// </summary>
    public IEnumerator CharaReject()
    {
        RejectHeal();
        // Waiting here keeps End from running before hiding finishes.
        yield return StartCoroutine(CharaBackHide());
        End();
    }
}
