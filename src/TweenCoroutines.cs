/*
 * Turns a duration and an easing choice into coroutine enumerators that, frame by frame, pass
 * eased progress to an onUpdate callback and then call onComplete. The ease functions map progress
 * in 0..1 to a shaped value. GetEaseFunction picks one from EaseType, and Tween wraps it around
 * RunTween, which advances time from GameClock.UnscaledDeltaTime. Repeat chains RunTween legs for
 * looping and ping-pong, and the RectTransform helpers build on Tween with OutCubic to slide a
 * rect along x. The nested Easing class offers two curves in begin/change/duration form.
 */
using System.Collections;
using UnityEngine;

public static class TweenCoroutines {

    /// <summary>
    /// Punch has no case in GetEaseFunction, so asking for it yields Linear2 through the default
    /// branch.
    /// </summary>
    public enum EaseType {
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InSine,
        OutSine,
        InOutSine,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        Linear,
        Spring,
        InBounce,
        OutBounce,
        InOutBounce,
        InBack,
        OutBack,
        InOutBack,
        InElastic,
        OutElastic,
        InOutElastic,
        Punch
    }

    /// <summary>
    /// Returns a method group as a delegate; any value without a case, including Punch or an
    /// integer cast outside the enum, falls back to Linear2.
    /// </summary>
    public static System.Func<float, float> GetEaseFunction( TweenCoroutines.EaseType ease ) {
        switch ( ease ) {
            case TweenCoroutines.EaseType.InQuad: return InQuad2;
            case TweenCoroutines.EaseType.OutQuad: return OutQuad2;
            case TweenCoroutines.EaseType.InOutQuad: return InOutQuad2;
            case TweenCoroutines.EaseType.InCubic: return InCubic2;
            case TweenCoroutines.EaseType.OutCubic: return OutCubic2;
            case TweenCoroutines.EaseType.InOutCubic: return InOutCubic2;
            case TweenCoroutines.EaseType.InQuart: return InQuart2;
            case TweenCoroutines.EaseType.OutQuart: return OutQuart2;
            case TweenCoroutines.EaseType.InOutQuart: return InOutQuart2;
            case TweenCoroutines.EaseType.InQuint: return InQuint2;
            case TweenCoroutines.EaseType.OutQuint: return OutQuint2;
            case TweenCoroutines.EaseType.InOutQuint: return InOutQuint2;
            case TweenCoroutines.EaseType.InSine: return InSine2;
            case TweenCoroutines.EaseType.OutSine: return OutSine2;
            case TweenCoroutines.EaseType.InOutSine: return InOutSine2;
            case TweenCoroutines.EaseType.InExpo: return InExpo2;
            case TweenCoroutines.EaseType.OutExpo: return OutExpo2;
            case TweenCoroutines.EaseType.InOutExpo: return InOutExpo2;
            case TweenCoroutines.EaseType.InCirc: return InCirc2;
            case TweenCoroutines.EaseType.OutCirc: return OutCirc2;
            case TweenCoroutines.EaseType.InOutCirc: return InOutCirc2;
            case TweenCoroutines.EaseType.Linear: return Linear2;
            case TweenCoroutines.EaseType.Spring: return Spring2;
            case TweenCoroutines.EaseType.InBounce: return InBounce2;
            case TweenCoroutines.EaseType.OutBounce: return OutBounce2;
            case TweenCoroutines.EaseType.InOutBounce: return InOutBounce2;
            case TweenCoroutines.EaseType.InBack: return InBack2;
            case TweenCoroutines.EaseType.OutBack: return OutBack2;
            case TweenCoroutines.EaseType.InOutBack: return InOutBack2;
            case TweenCoroutines.EaseType.InElastic: return InElastic2;
            case TweenCoroutines.EaseType.OutElastic: return OutElastic2;
            case TweenCoroutines.EaseType.InOutElastic: return InOutElastic2;
            default: return Linear2;
        }
    }
    /// <summary>
    /// Mathf.Lerp clamps t to 0..1, so the output stays inside that range even when t does not;
    /// within it the result equals t.
    /// </summary>
    public static float Linear2( float t ) {
        return Mathf.Lerp( 0, 1, t );
    }
    public static float WrappedLinear( float t ) {
        float min = 0;
        float max = 360;
        // With min 0 and max 360 the threshold is 180; the constant 1 is neither below -180 nor
        // above 180, so only the final branch runs and t comes back unchanged.
        float valueThreshold = Mathf.Abs( ( max - min ) / 2f );
        float num = 0f;
        float num2 = 0f;
        if ( 1f < -valueThreshold ) {
            num2 = ( max + 1f ) * t;
            num = num2;
        } else if ( 1f > valueThreshold ) {
            num2 = -( max - 1f ) * t;
            num = num2;
        } else {
            num = t;
        }
        return num;
    }
    public static float Spring2( float t ) {
        // Clamping first keeps the decay term Pow(1 - t, 2.2) off a negative base. Trace: t = 0
        // gives 0 * 2.2 = 0, t = 1 gives (sin(2.7π) * 0 + 1) * 1 = 1, and t = 0.5 gives about
        // (0.72 * 0.22 + 0.5) * 1.6 ≈ 1.05, so mid-way values can exceed 1.
        t = Mathf.Clamp01( t );
        t = ( Mathf.Sin( t * Mathf.PI * ( 0.2f + 2.5f * t * t * t ) ) * Mathf.Pow( 1f - t, 2.2f ) + t ) * ( 1f + ( 1.2f * ( 1f - t ) ) );
        return t;
    }
    public static float InQuad2( float t ) {
        return t * t;
    }
    public static float OutQuad2( float t ) {
        // Expanded this is 2t - t², so t = 0.5 gives 0.75 and the slope reaches zero at t = 1.
        return -t * ( t - 2 );
    }
    public static float InOutQuad2( float t ) {
        // Dividing by one half doubles t, so the first branch covers input 0..0.5 and the second
        // the rest. Trace: 0.25 becomes 0.5 and returns 0.125; 0.75 becomes 1.5, then 0.5 after
        // the decrement, and returns -0.5 * (0.5 * -1.5 - 1) = 0.875, mirroring the first half.
        t /= 1f / 2f;
        if ( t < 1f ) {
            return 1f / 2f * t * t;
        }
        t--;
        return -1f / 2f * ( t * ( t - 2f ) - 1f );
    }
    public static float InCubic2( float t ) {
        return t * t * t;
    }
    public static float OutCubic2( float t ) {
        // Shifting t to -1..0 makes t³ + 1 run from 0 to 1, the InCubic curve turned upside down
        // and backwards.
        t--;
        return t * t * t + 1f;
    }
    public static float InOutCubic2( float t ) {
        t /= 1f / 2f;
        if ( t < 1f ) {
            return 1f / 2f * t * t * t;
        }
        // In the second half t runs 1..2 and becomes -1..0, so t³ + 2 goes from 1 to 2 and the
        // half scale maps it to 0.5..1.
        t -= 2;
        return 1f / 2f * ( t * t * t + 2f );
    }
    public static float InQuart2( float t ) {
        return t * t * t * t;
    }
    public static float OutQuart2( float t ) {
        t--;
        // The fourth power is even, so the sign is flipped instead of adding 1 as the odd powers
        // do: t = 0 becomes -1 and gives -(1 - 1) = 0.
        return -( t * t * t * t - 1f );
    }
    public static float InOutQuart2( float t ) {
        t /= 1f / 2f;
        if ( t < 1f ) {
            return 1f / 2f * t * t * t * t;
        }
        t -= 2;
        // Here t lies in -1..0, so t⁴ - 2 runs from -1 to -2 and times -0.5 gives 0.5..1.
        return -1f / 2f * ( t * t * t * t - 2f );
    }
    public static float InQuint2( float t ) {
        return t * t * t * t * t;
    }
    public static float OutQuint2( float t ) {
        t--;
        return t * t * t * t * t + 1f;
    }
    public static float InOutQuint2( float t ) {
        t /= 1f / 2f;
        if ( t < 1f ) {
            return 1f / 2f * t * t * t * t * t;
        }
        t -= 2f;
        return 1f / 2f * ( t * t * t * t * t + 2f );
    }
    public static float InSine2( float t ) {
        return -1f * Mathf.Cos( t * ( Mathf.PI / 2f ) ) + 1f;
    }
    public static float OutSine2( float t ) {
        return Mathf.Sin( t * ( Mathf.PI / 2f ) );
    }
    /// <summary>
    /// The cosine runs from 1 to -1 over t 0..1, so the value goes from 0 to 1 and is 0.5 at t =
    /// 0.5.
    /// </summary>
    public static float InOutSine2( float t ) {
        return ( -1f / 2f ) * ( Mathf.Cos( Mathf.PI * t ) - 1f );
    }
    public static float InExpo2( float t ) {
        // The exponential never reaches zero: t = 0 gives 2^-10 ≈ 0.000977, so this curve starts
        // slightly above 0.
        return Mathf.Pow( 2f, 10f * ( t - 1f ) );
    }
    public static float OutExpo2( float t ) {
        // At t = 1 this gives 1 - 2^-10 ≈ 0.99902, so even a final progress of 1 leaves the value
        // just short of 1.
        return -Mathf.Pow( 2f, -10f * t ) + 1f;
    }
    public static float InOutExpo2( float t ) {
        // The same offsets appear halved: about 0.000488 at t = 0 and 0.99951 at t = 1.
        t /= 1f / 2f;
        if ( t < 1f ) {
            return 1f / 2f * Mathf.Pow( 2f, 10f * ( t - 1f ) );
        }
        t--;
        return 1f / 2f * ( -Mathf.Pow( 2f, -10f * t ) + 2f );
    }
    public static float InCirc2( float t ) {
        // t must stay within -1..1, or 1 - t² goes negative and Mathf.Sqrt returns NaN.
        return -1f * ( Mathf.Sqrt( 1f - t * t ) - 1f );
    }
    public static float OutCirc2( float t ) {
        t--;
        return Mathf.Sqrt( 1f - t * t );
    }
    public static float InOutCirc2( float t ) {
        t /= 1f / 2f;
        if ( t < 1f ) {
            return -1f / 2f * ( Mathf.Sqrt( 1f - t * t ) - 1f );
        }
        t -= 2;
        return 1f / 2f * ( Mathf.Sqrt( 1f - t * t ) + 1f );
    }
    public static float InBounce2( float t ) {
        // Plays OutBounce reversed and flipped, so the bounces happen near the start and the curve
        // still ends at 1.
        return 1 - OutBounce2( 1 - t );
    }
    public static float OutBounce2( float t ) {
        // Four parabolas, each 7.5625 (2.75²) times the squared distance from its vertex. The
        // first reaches exactly 1 at t ≈ 0.364; the others bottom out at 0.75, 0.9375 and 0.984375
        // and return to 1 at their ends. Trace t = 1: subtracting 2.625/2.75 leaves 0.125/2.75,
        // whose square times 7.5625 is 0.015625, plus 0.984375 gives 1.
        if ( t < ( 1f / 2.75f ) ) {
            return ( 7.5625f * t * t );
        } else if ( t < ( 2f / 2.75f ) ) {
            t -= ( 1.5f / 2.75f );
            return ( 7.5625f * t * t + .75f );
        } else if ( t < ( 2.5 / 2.75 ) ) {
            t -= ( 2.25f / 2.75f );
            return ( 7.5625f * t * t + .9375f );
        } else {
            t -= ( 2.625f / 2.75f );
            return ( 7.5625f * t * t + .984375f );
        }
    }
    public static float InOutBounce2( float t ) {
        // Each half doubles t to run a full bounce curve and scales it into 0..0.5 or 0.5..1.
        if ( t < 1f / 2f ) {
            return InBounce2( t * 2f ) * 1f / 2f;
        } else {
            return OutBounce2( t * 2f - 1f ) * 1f / 2f + 1f / 2f;
        }
    }
    public static float InBack2( float t ) {
        // The overshoot makes the curve dip below 0 before rising: t = 0.5 gives 0.25 * (2.70158 *
        // 0.5 - 1.70158) ≈ -0.088.
        float overshoot = 1.70158f;
        return t * t * ( ( overshoot + 1f ) * t - overshoot );
    }
    public static float OutBack2( float t ) {
        float overshoot = 1.70158f;
        t--;
        // With t shifted to -1..0 the value passes above 1 before settling: t = 0.5 gives about
        // 1.088.
        return t * t * ( ( overshoot + 1f ) * t + overshoot ) + 1f;
    }
    public static float InOutBack2( float t ) {
        float overshoot = 1.70158f;
        t /= 1f / 2f;
        if ( t < 1f ) {
            // Both halves scale the overshoot by 1.525 to about 2.595, giving a deeper dip and
            // higher peak than InBack and OutBack.
            overshoot *= ( 1.525f );
            return 1f / 2f * ( t * t * ( ( overshoot + 1f ) * t - overshoot ) );
        }
        t -= 2;
        overshoot *= ( 1.525f );
        return 1f / 2f * ( t * t * ( ( overshoot + 1f ) * t + overshoot ) + 2f );
    }
    /// <summary>
    /// Returns exactly 0 at t = 0 and t = 1; otherwise a sine with a 0.3 period whose size decays
    /// by 2^(-10t) from amplitude. Asin(0) is 0, so shift ends up 0.
    /// </summary>
    private static float PunchOffset( float amplitude, float t ) {
        float shift = 9f;
        if ( t == 0 ) {
            return 0f;
        }
        if ( t == 1 ) {
            return 0f;
        }
        float period = .3f;
        shift = period / ( 2 * Mathf.PI ) * Mathf.Asin( 0 );
        return ( amplitude * Mathf.Pow( 2, -10 * t ) * Mathf.Sin( ( t * ( 1f ) - shift ) * ( 2 * Mathf.PI ) / period ) );
    }
    public static float InElastic2( float t ) {
        float duration = 1f;
        float period = duration * 0.3f;
        float shift = 0f;
        float amplitude = 0f;
        // The exact checks pin the ends at 0 and 1; every other t follows the formula.
        if ( t == 0 ) return 0f;
        if ( ( t = t / duration ) == 1 ) return 1;
        // amplitude starts at 0, so the first branch always runs: amplitude becomes 1 and shift
        // becomes period / 4 = 0.075.
        if ( amplitude < 1 ) { amplitude = 1; shift = period / 4; } else shift = period / ( 2 * Mathf.PI ) * Mathf.Asin( 1 / amplitude );
        // C# evaluates operands left to right, so t -= 1 takes effect before the Sin argument
        // reads t, and both factors see t in -1..0.
        return -( amplitude * Mathf.Pow( 2, 10 * ( t -= 1 ) ) * Mathf.Sin( ( t * duration - shift ) * ( 2 * Mathf.PI ) / period ) );
    }
    public static float OutElastic2( float t ) {
        float duration = 1f;
        float period = duration * 0.3f;
        float shift = 0f;
        float amplitude = 0f;
        if ( t == 0 ) return 0f;
        if ( ( t = t / duration ) == 1 ) return 1f;
        if ( amplitude < 1 ) { amplitude = 1; shift = period / 4; } else shift = period / ( 2 * Mathf.PI ) * Mathf.Asin( 1 / amplitude );
        // The 2^(-10t) decay shrinks a sine riding on 1, so the value swings past 1 early and
        // settles toward it.
        return ( amplitude * Mathf.Pow( 2, -10 * t ) * Mathf.Sin( ( t * duration - shift ) * ( 2 * Mathf.PI ) / period ) + 1 );
    }
    public static float InOutElastic2( float t ) {
        float duration = 1f;
        float period = duration * 0.3f;
        float shift = 0f;
        float amplitude = 0f;
        if ( t == 0 ) return 0f;
        // Time is scaled against half the duration to run 0..2, so the exact end test compares
        // with 2.
        if ( ( t = t / (duration / 2) ) == 2 ) return 1f;
        if ( amplitude < 1 ) { amplitude = 1; shift = period / 4; } else shift = period / ( 2 * Mathf.PI ) * Mathf.Asin( 1 / amplitude );
        // Below 1 this is the InElastic shape scaled by -0.5; past it, t -= 1 moves the second
        // half to 0..1 for a decaying swing that is halved and lifted by 1.
        if ( t < 1 ) return -.5f * ( amplitude * Mathf.Pow( 2, 10 * ( t -= 1 ) ) * Mathf.Sin( ( t * duration - shift ) * ( 2 * Mathf.PI ) / period ) );
        return amplitude * Mathf.Pow( 2, -10 * ( t -= 1 ) ) * Mathf.Sin( ( t * duration - shift ) * ( 2 * Mathf.PI ) / period ) * .5f + 1;
    }
    /// <summary>
    /// Each frame adds GameClock.UnscaledDeltaTime to elapsed and reports progress capped at 1, so the
    /// last onUpdate call always gets exactly 1. onComplete runs one frame after that, once the
    /// loop sees elapsed &gt;= duration. If duration is zero or negative, onUpdate is never called
    /// and onComplete fires on the first step. onUpdate must be non-null; only onComplete is
    /// checked.
    /// </summary>
    private static IEnumerator RunTween( float duration, System.Action<float> onUpdate, System.Action onComplete ) {
        float elapsed = 0f;
        while ( elapsed < duration ) {
            // Time is added before the report, so the first progress is never 0. Trace: duration
            // 0.5 with 0.2-second frames reports 0.4, 0.8, then 1 (elapsed 0.6, capped).
            elapsed += GameClock.UnscaledDeltaTime;
            onUpdate( Mathf.Min( elapsed / duration, 1f ) );
            yield return null;
        }
        if ( onComplete != null ) onComplete();
    }
    public static IEnumerator Tween( float duration, TweenCoroutines.EaseType ease, System.Action<float> onUpdate, System.Action onComplete = null ) {
        // The ease lookup sits inside the lambda, so it repeats on every onUpdate call; onUpdate
        // receives the eased value, which Back, Elastic and Spring curves can push outside 0..1.
        return RunTween( duration, ( progress ) => onUpdate( TweenCoroutines.GetEaseFunction( ease )( progress ) ), onComplete );
    }
    public static IEnumerator Tween( float duration, System.Action<float> onUpdate, System.Action onComplete = null ) {
        return Tween( duration, TweenCoroutines.EaseType.Linear, onUpdate, onComplete );
    }
    public static IEnumerator TweenOutQuart( float duration, System.Action<float> onUpdate, System.Action onComplete = null ) {
        // A decelerating curve: at half the duration OutQuart gives 1 - 0.5⁴ = 0.9375.
        return Tween( duration, TweenCoroutines.EaseType.OutQuart, onUpdate, onComplete );
    }

    /// <summary>
    /// How a tween repeats: None runs once, Loop restarts from 0 each leg, PingPong runs every
    /// other leg backwards (1 to 0).
    /// </summary>
    public enum LoopTypeEnum {
        None,
        Loop,
        PingPong
    }

    /// <summary>
    /// Runs the eased tween leg by leg. count is the number of legs; with a loop type other than
    /// None and a count of 0 or less it repeats until the coroutine is stopped. onComplete runs
    /// after the last leg.
    /// </summary>
    public static IEnumerator Repeat( float duration, TweenCoroutines.EaseType ease, System.Action<float> onUpdate, System.Action onComplete, TweenCoroutines.LoopTypeEnum loopType, int count ) {
        // Fetched once here, unlike Tween, and shared by every leg's callback.
        System.Func<float, float> easeFunction = TweenCoroutines.GetEaseFunction( ease );
        int leg = 0;
        do {
            // With PingPong, leg 0 runs forward, leg 1 backward, leg 2 forward and so on; Loop and
            // None never run backwards.
            bool backwards = loopType == TweenCoroutines.LoopTypeEnum.PingPong && leg % 2 == 1;
            // Progress is reversed before easing, so a backward leg replays the same curve in
            // reverse time. Passing null as onComplete keeps each leg silent, so only the call
            // after the loop fires.
            yield return RunTween( duration, ( progress ) => onUpdate( easeFunction( backwards ? 1f - progress : progress ) ), null );
            leg++;
        } while ( loopType != TweenCoroutines.LoopTypeEnum.None && ( count <= 0 || leg < count ) );
        if ( onComplete != null ) onComplete();
    }

    /// <summary>Moves by the eased progress once.</summary>
    public static IEnumerator Move( float duration, System.Action<float> onUpdate, System.Action onComplete, TweenCoroutines.EaseType ease = TweenCoroutines.EaseType.Linear ) {
        return Tween( duration, ease, onUpdate, onComplete );
    }

    /// <summary>Alpha fade; with PingPong it blinks until stopped.</summary>
    public static IEnumerator Alpha( float duration, System.Action<float> onUpdate, System.Action onComplete, TweenCoroutines.EaseType ease = TweenCoroutines.EaseType.Linear, TweenCoroutines.LoopTypeEnum loopType = TweenCoroutines.LoopTypeEnum.None ) {
        // count is fixed at 0, so with Loop as well as PingPong the legs never end and onComplete
        // is reached only with None.
        return Repeat( duration, ease, onUpdate, onComplete, loopType, 0 );
    }

    /// <summary>Linear progress for count legs, then onComplete.</summary>
    public static IEnumerator Delay( float duration, System.Action<float> onUpdate, System.Action onComplete, TweenCoroutines.LoopTypeEnum loopType, int count ) {
        // With None, count is ignored and one leg runs.
        return Repeat( duration, TweenCoroutines.EaseType.Linear, onUpdate, onComplete, loopType, count );
    }

    /// <summary>Slides the rect out to the left by its width, then calls onComplete.</summary>
    public static IEnumerator LeftEaseOut( RectTransform rect, float duration, System.Action onComplete ) {
        // The start and end x are read when this method is called, not when the coroutine first
        // steps, so moving the rect in between does not change the path.
        return SlideX( rect, rect.anchoredPosition.x, rect.anchoredPosition.x - rect.rect.width, duration, onComplete );
    }

    /// <summary>Slides the rect out to the right by its width, then calls onComplete.</summary>
    public static IEnumerator RightEaseOut( RectTransform rect, float duration, System.Action onComplete ) {
        return SlideX( rect, rect.anchoredPosition.x, rect.anchoredPosition.x + rect.rect.width, duration, onComplete );
    }

    /// <summary>Slides the rect in from its width to the left of targetX.</summary>
    public static IEnumerator LeftEaseIn( RectTransform rect, float duration, float targetX, System.Action onComplete ) {
        return SlideX( rect, targetX - rect.rect.width, targetX, duration, onComplete );
    }

    /// <summary>Slides the rect in from its width to the right of targetX.</summary>
    public static IEnumerator RightEaseIn( RectTransform rect, float duration, float targetX, System.Action onComplete ) {
        return SlideX( rect, targetX + rect.rect.width, targetX, duration, onComplete );
    }

    /// <summary>
    /// Only x is interpolated; y is read back from the rect each frame. With OutCubic, half the
    /// duration puts the rect 87.5% of the way, since (-0.5)³ + 1 = 0.875.
    /// </summary>
    private static IEnumerator SlideX( RectTransform rect, float fromX, float toX, float duration, System.Action onComplete ) {
        return Tween( duration, TweenCoroutines.EaseType.OutCubic, ( value ) => {
            rect.anchoredPosition = new Vector2( fromX + ( toX - fromX ) * value, rect.anchoredPosition.y );
        }, onComplete );
    }

    /// <summary>
    /// Easing in the (time, begin, change, duration) form: the value goes from begin to
    /// begin + change as time goes from 0 to duration.
    /// </summary>
    public static class Easing {
        public static float EaseOutCirc( float t, float b, float c, float d ) {
            // Dividing by d and subtracting 1 maps time 0..d to -1..0, where the square root rises
            // from 0 to 1; d must be nonzero.
            t = t / d - 1f;
            return c * Mathf.Sqrt( 1f - t * t ) + b;
        }
        public static float EaseOutCubic( float t, float b, float c, float d ) {
            // Same mapping: t = d / 2 becomes -0.5 and returns b + 0.875c.
            t = t / d - 1f;
            return c * ( t * t * t + 1f ) + b;
        }
    }
}
