/*
 * Battle helpers for per-frame value tweens, easing curves, UI alpha and parenting, scaled waits,
 * asset loading and voice playback, all as static methods. Tweens come in two forms: coroutines
 * that advance their own clock by BattleManager.masterDeltaTime, and one-shot overloads that the
 * caller drives with its own elapsed time. Each loader starts a coroutine on the given
 * BattleManager. When the asset arrives it records the resource key, stores the asset at listIndex
 * and signals completion, so callers can preallocate arrays and count callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class UtilBattle
{
    /// <summary>
    /// Each frame adds masterDeltaTime, clamps the progress ratio to 1 and reports the lerped value
    /// before yielding. The last update therefore always reports endValue exactly, and endCallback
    /// runs after it. If endTime is 0 or less the loop never runs, so only endCallback fires. While
    /// masterDeltaTime is 0 the tween stalls.
    /// </summary>
    public static IEnumerator ChangeValue( float startValue, float endValue, float endTime, System.Action<float> updateCallback, System.Action endCallback = null )
    {
        float gameTime = 0;

        while ( gameTime < endTime )
        {
            gameTime += BattleManager.masterDeltaTime;

            // Example: endTime 0.5 and accumulated time 0.6 give 1.2, which the clamp below lowers
            // to 1 so the value cannot overshoot.
            float lerpRate       = ( gameTime / endTime );
            float maxLimitedTime = 1f;
            lerpRate = Mathf.Min( lerpRate, maxLimitedTime );

            float value = Mathf.Lerp( startValue, endValue, lerpRate );

            if ( updateCallback != null )
            {
                updateCallback( value );
            }

            yield return null;
        }

        if ( endCallback != null )
        {
            endCallback();
        }

        yield break;
    }

    //変化させたい時間、初期値　、最終値　、経過時間、換えたい変数へのポインタ、終了時呼ぶメソッド
    public static void ChangeValue( float time, float startValue, float endValue, float endTime, System.Action<float> updateCallback, System.Action endCallback = null )
    {
        // The caller owns the clock and passes the elapsed time. Example: time 0.25 and endTime 1
        // report a quarter of the way from startValue to endValue.
        float lerpRate = ( time / endTime );

        float maxLimitedTime = 1f;

        lerpRate = Mathf.Min( lerpRate, maxLimitedTime );

        float value = Mathf.Lerp( startValue, endValue, lerpRate );

        if ( updateCallback != null )
        {
            updateCallback( value );
        }

        // endCallback fires on every call whose time has reached endTime, not just the first, so
        // callers that keep calling must stop themselves.
        if ( time >= endTime )
        {
            if ( endCallback != null )
            {
                endCallback();
            }
        }

    }

    /// <summary>
    /// Vector3 twin of the float coroutine, with the same clamping, final exact endValue, and
    /// endCallback after the loop.
    /// </summary>
    public static IEnumerator ChangeValue( Vector3 startValue, Vector3 endValue, float endTime, System.Action<Vector3> updateCallback, System.Action endCallback = null )
    {
        float gameTime = 0;

        while ( gameTime < endTime )
        {
            gameTime += BattleManager.masterDeltaTime;

            float lerpRate = ( gameTime / endTime );
            float maxLimitedTime = 1f;
            lerpRate = Mathf.Min( lerpRate, maxLimitedTime );

            Vector3 value = Vector3.Lerp( startValue, endValue, lerpRate );

            if ( updateCallback != null )
            {
                updateCallback( value );
            }

            yield return null;
        }

        if ( endCallback != null )
        {
            endCallback();
        }

        yield break;
    }

    //変化させたい時間、初期値　、最終値　、経過時間、換えたい変数へのポインタ、終了時呼ぶメソッド
    public static void ChangeValue( float time, Vector3 startValue, Vector3 endValue, float endTime, System.Action<Vector3> updateCallback, System.Action endCallback = null )
    {
        // Same one-shot logic as the float overload. endCallback repeats on every call made at or
        // past endTime.
        float lerpRate = ( time / endTime );

        float maxLimitedTime = 1f;

        lerpRate = Mathf.Min( lerpRate, maxLimitedTime );

        Vector3 value = Vector3.Lerp( startValue, endValue, lerpRate );

        if ( updateCallback != null )
        {
            updateCallback( value );
        }

        if ( time >= endTime )
        {
            if ( endCallback != null )
            {
                endCallback();
            }
        }
    }


    //アルファを変えられる物たち
    public static void ChangeAlpha( Image img, float alpha )
    {
        // Color is a struct, so the alpha is changed on a copy that is then assigned back. Setting
        // img.color.a directly would not compile.
        Color col  = img.color;
        col.a    = alpha;
        img.color = col;
    }

    public static void ChangeAlpha( Text text, float alpha )
    {
        Color col  = text.color;
        col.a    = alpha;
        text.color = col;
    }

    //RectTransformで発生するスケール系の問題の対処
    //　canvasの子に述べておいて子に対してこのメソッドを行うとうまくいく
    public static void AttachObject( GameObject target, Transform parentTrans )
    {
        Transform targetTrans = target.transform;
        // SetParent keeps world position here, so the local position and scale are reset next to
        // put the object at the parent's origin.
        targetTrans.SetParent( parentTrans );
        targetTrans.localPosition = new Vector3( 0f, 0f, 0f );
        targetTrans.localScale    = new Vector3( 1f, 1f, 1f );
    }

    public static void AttachStoryCharaObject( GameObject target, Transform parentTrans )
    {
        Transform targetTrans = target.transform;
        targetTrans.SetParent( parentTrans );
        targetTrans.localPosition = new Vector3( 0f, 0f, 0f );
        // Same as AttachObject, but uses the configured battle character scale instead of unit
        // scale.
        targetTrans.localScale    = BattleConfig.s_READONLY_BATTLE_CHARA_SCALE;
    }

    public static float Ease_Cubic_Out( float time, float startVal, float endVal, float maxTime )
    {
        // Normalises time to 0..1 and shifts it to -1..0, so the cubic term runs from 0 to 1. The
        // result is startVal + endVal * curve: time 0 gives startVal and time maxTime gives
        // startVal + endVal, so endVal acts as the amount added.
        time /= maxTime;
        time--;
        float tmep      = ( ( time * time * time ) + 1 );
        float lerpValue = endVal * tmep + startVal;
        return lerpValue;
    }

    public static Vector3 Ease_Quintic_Out( float time, Vector3 startVal, Vector3 endVal, float maxTime )
    {
        time /= maxTime;
        time--;
        float    tmep      = ( ( time * time * time * time * time ) + 1 );
        // Vector3.Lerp clamps its factor to 0..1, so times past maxTime hold at endVal.
        Vector3 lerpValue = Vector3.Lerp( startVal, endVal, tmep );
        return lerpValue;
    }

    public static float Ease_Quintic_Out( float time, float startVal, float endVal, float maxTime )
    {
        time /= maxTime;
        time--;
        float tmep      = ( ( time * time * time * time * time ) + 1 );
        // Unlike the Vector3 overload this is not clamped. As in the cubic version, time maxTime
        // yields startVal + endVal.
        float lerpValue = endVal * tmep + startVal;
        return lerpValue;
    }

    public static Vector3 Ease_Quintic_InOut( float time, Vector3 startVal, Vector3 endVal, float maxTime )
    {
        // Time is measured in half-durations, so the first half uses the rising t^5 branch and the
        // second half the mirrored one. Example: at maxTime/2, t is 1 and takes the else branch,
        // giving (-1 + 2) / 2 = 0.5. At maxTime, t is 0 after the shift, giving 2 / 2 = 1.
        time /= maxTime / 2;
        float tmep = 0;

        if ( time < 1 )
        {
            tmep = ( time * time * time * time * time );
        }
        else
        {
            time -= 2;
            tmep =  ( time * time * time * time * time + 2 );
        }

        Vector3 lerpValue = Vector3.Lerp( startVal, endVal, tmep / 2 );
        return lerpValue;
    }

    public static Vector3 Ease_Expo_Out( float time, Vector3 startVal, Vector3 endVal, float maxTime )
    {
        // The factor is 0 at time 0 and 1 - 2^-10 (about 0.999) at maxTime, so the result stops
        // just short of endVal.
        float tmep      = ( -Mathf.Pow( 2, -10 * time / maxTime ) + 1 );
        Vector3 lerpValue = Vector3.Lerp( startVal, endVal, tmep );
        return lerpValue;
    }

    /// <summary>
    /// Converts a frame count of the 60 fps animation timeline to seconds, e.g. 30 gives 0.5.
    /// </summary>
    public static float JSToSec( int frames )
    {
        return frames / 60f;
    }

    public static WaitForSeconds CreateWaitForSeconds( float seconds )
    {
        // WaitForSeconds runs on Unity's scaled time. Dividing by the battle's own time scale
        // shortens waits when battle speed is raised: 1 second at scale 2 waits 0.5. A scale of 0
        // would divide by zero, so the raw duration is used then.
        if ( BattleManager.masterTimeScale != 0f )
        {
            return new WaitForSeconds( seconds / BattleManager.masterTimeScale );
        }
        else
        {
            return new WaitForSeconds( seconds );
        }
    }

    public static void LoadCharaThum( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaThumList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        // The completion lambda adds the key, fills the slot and then calls endcallback without a
        // null check, so callers must pass a non-null action. Keys are appended in completion
        // order, which may differ from listIndex order. The remaining sprite and object loaders
        // below follow this same pattern.
        corutineObj.StartCoroutine( SpriteLoader.LoadSpriteFromSet( id, ( key, keyRank, charaThum ) =>
        {
            resourceKeyList.Add( key );
            charaThumList[listIndex] = charaThum;
            endcallback();
        } ) );
    }

    public static void LoadCharaCard( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaCardList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        corutineObj.StartCoroutine( SpriteLoader.LoadSpriteByIndex( id, ( key, keyRank, charaCard ) =>
        {
            resourceKeyList.Add( key );
            charaCardList[listIndex] = charaCard;
            endcallback();
        } ) );
    }

    public static void LoadCardStand( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaCardList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        corutineObj.StartCoroutine( SpriteLoader.LoadSpriteByAddress( id, ( key, keyRank, charaCard ) =>
        {
            resourceKeyList.Add( key );
            charaCardList[listIndex] = charaCard;
            endcallback();
        } ) );
    }

    public static void LoadAttackEffect( BattleManager corutineObj, BattleConfig.UnitKind unitType, uint attackType, bool criticalType, int listIndex, GameObject[] atkEffList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        string battleConfig = string.Empty;
        var iUnitType = (int)unitType;
        var atkEffectName = string.Empty;
        if ( !criticalType )
        {
            // The asset id is the digits "1", attackType padded to two digits, the unit kind's
            // integer value, then "0" for a normal hit or "1" for a critical. Example: attackType
            // 3, kind value 2, critical gives "10321", which parses to 10321. An attackType of 100
            // or more widens the string to three digits.
            battleConfig = string.Format( "{0}{1}{2}{3}", 1, attackType.ToString( "00" ), iUnitType, "0" );
        }
        else
        {
            battleConfig = string.Format( "{0}{1}{2}{3}", 1, attackType.ToString( "00" ), iUnitType, "1" );
            atkEffectName = "_cri";
        }
        uint id = uint.Parse( battleConfig );
        string prefabName = string.Empty;
        // The prefab name template depends on the unit kind, and "_cri" is appended only for
        // critical hits. For an unknown kind, an error is logged and prefabName stays empty, but
        // the load below still starts.
        switch ( unitType )
        {
        case BattleConfig.UnitKind.Player:
            prefabName = string.Format( BattleConfig.s_READONLY_ATK_EFFECT_NAME, attackType.ToString( "00" ), atkEffectName );
            break;
        case BattleConfig.UnitKind.Enemy:
            prefabName = string.Format( BattleConfig.s_READONLY_ATK_EFFECT_ENEMY_NAME, attackType.ToString( "00" ), atkEffectName );
            break;
        case BattleConfig.UnitKind.PvPEnemy:
            prefabName = string.Format( BattleConfig.s_READONLY_ATK_EFFECT_PVPENEMY_NAME, attackType.ToString( "00" ), atkEffectName );
            break;
        default:
            Debug.LogError( "No Unit Type" );
            break;

        }

        corutineObj.StartCoroutine( SpriteLoader.LoadObjectWithKey( id, prefabName, ( key, atkEff ) =>
        {
            resourceKeyList.Add( key );
            // The loaded object is cast with as, so a non-GameObject asset stores null in the slot
            // while still adding its key and signalling completion.
            atkEffList[listIndex] = atkEff as GameObject;
            endcallback();
        } ) );
    }

    public static void LoadCardSkillEffect( BattleManager corutineObj, uint id, int listIndex, GameObject[] effectList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        corutineObj.StartCoroutine( SpriteLoader.LoadObjectFromBundle( id, ( key, effect ) =>
        {
            resourceKeyList.Add( key );
            effectList[listIndex] = effect as GameObject;
            endcallback();
        } ) );
    }

    public static void LoadPvPEnemyCardSkillEffect( BattleManager corutineObj, uint id, int listIndex, GameObject[] effectList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        // Same flow as LoadCardSkillEffect, but fetched through the pack loader for PvP opponents.
        corutineObj.StartCoroutine( SpriteLoader.LoadObjectFromPack( id, ( key, effect ) =>
        {
            resourceKeyList.Add( key );
            effectList[listIndex] = effect as GameObject;
            endcallback();
        } ) );
    }

    public static void LoadEnemyAttackEffect( BattleManager corutineObj, uint attackType, int criticalType, int listIndex, GameObject[] atkEffList, List<ulong> resourceKeyList, System.Action endcallback )
    {
    }

    public static void LoadEnemyChara( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        // Enemy, raid boss and background loaders differ only in the SpriteLoader call used and in
        // which array slot they fill.
        corutineObj.StartCoroutine( SpriteLoader.LoadSpriteFromCollection( id, ( key, keyRank, enemyChara ) =>
        {
            resourceKeyList.Add( key );
            charaList[listIndex] = enemyChara;
            endcallback();
        } ) );
    }

    public static void LoadEnemyCharaThum( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaThumList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        corutineObj.StartCoroutine( SpriteLoader.LoadSpriteFromGroup( id, ( key, keyRank, charaThum ) =>
        {
            resourceKeyList.Add( key );
            charaThumList[listIndex] = charaThum;
            endcallback();
        } ) );
    }

    public static void LoadRaidBossChara( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        corutineObj.StartCoroutine( SpriteLoader.LoadSpriteFromLibrary( id, ( key, keyRank, enemyChara ) =>
        {
            resourceKeyList.Add( key );
            charaList[listIndex] = enemyChara;
            endcallback();
        } ) );

    }

    public static void LoadRaidBossThum( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaThumList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        corutineObj.StartCoroutine( SpriteLoader.LoadSpriteFromCatalog( id, ( key, keyRank, charaThum ) =>
        {
            resourceKeyList.Add( key );
            charaThumList[listIndex] = charaThum;
            endcallback();
        } ) );
    }

    public static void LoadBG( BattleManager corutineObj, uint id, int listIndex, Sprite[] bgList, List<ulong> resourceKeyList, System.Action endcallback )
    {
        corutineObj.StartCoroutine( SpriteLoader.LoadSpriteByOrdinal( id, ( key, keyRank, enemyBG ) =>
        {
            resourceKeyList.Add( key );
            bgList[listIndex] = enemyBG;
            endcallback();
        } ) );
    }
    public static void PlayVoice( BattleConfig.VoiceId voiceType, uint charaID, System.Action endCallback = null )
    {
        // The voice key is "V", the character id padded to four digits, "_VA_", then the voice
        // id's integer value padded to four digits. Example: charaID 12 and voice value 3 give
        // "V0012_VA_0003".
        string id = string.Format( "V{0}_VA_{1}", charaID.ToString( "0000" ), ( (int)voiceType).ToString( "0000" ) );
        // The null check inside the wrapper lets callers omit endCallback while the sound system
        // still receives a callback.
        SoundManager.PlayBattleVoice( id, new SoundManager.VoiceCallback( () =>
        {
            if ( endCallback != null )
            {
                endCallback();
            }
        }) );
    }
}
