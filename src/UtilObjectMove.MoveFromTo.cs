/*
 * Two coroutine overloads animate this object's local scale, Euler rotation and position together
 * by passing a per-step callback to TweenCoroutines.Tween, then run an optional callback. Each
 * property is set to source plus delta times t, so t of 0 gives the start and t of 1 the end;
 * scale 1 to 3 at t 0.5 gives 2. One overload takes explicit start values; the other starts from
 * the transform's current values.
 */
using UnityEngine;
using System;
using System.Collections;

[RequireComponent(typeof(CanvasGroup))] 

public partial class UtilObjectMove : MonoBehaviour {

    /// <summary>
    /// The iterator body runs lazily, so the transform is first touched on the coroutine's first step,
    /// not when this method is called.
    /// </summary>
    public IEnumerator MoveFromTo(float Seconds, Vector3 StartScale, Vector3 EndScale, Vector3 StartLocalRotationEuler, Vector3 EndLocalRotationEuler, Vector3 StartLocalPosition, Vector3 EndLocalPosition, Action EndAction)
    {
        Vector3 DeltaScale = EndScale - StartScale;
        Vector3 SourceScale = StartScale;
        // Euler angles blend per component, so 350 to 10 turns back 340
        // degrees.
        Vector3 DeltaLocalRotationEuler = EndLocalRotationEuler - StartLocalRotationEuler;
        Vector3 SourceLocalRotationEuler = StartLocalRotationEuler;
        Vector3 DeltaLocalPosition = EndLocalPosition - StartLocalPosition;

        // Yielding on the nested coroutine makes this one wait until the tween ends, so EndAction
        // runs only after the last update.
        yield return StartCoroutine(TweenCoroutines.Tween(Seconds, (t) =>
        {
            transform.localScale = SourceScale + DeltaScale * t;
            transform.localEulerAngles = SourceLocalRotationEuler + DeltaLocalRotationEuler * t;
            transform.localPosition = StartLocalPosition + DeltaLocalPosition * t;
        }));
        
        if (EndAction != null)
        {
            EndAction();
        }
    }


    public IEnumerator MoveFromTo(float Seconds, Vector3 EndScale, Vector3 EndLocalRotationEuler, Vector3 EndLocalPosition, Action EndAction)
    {
        // Start values are read when the iterator first steps, so changes made to the transform
        // before that step set where this move begins.
        Vector3 DeltaScale = EndScale - transform.localScale;
        Vector3 SourceScale = transform.localScale;
        // Unity reports localEulerAngles in the 0 to 360 range, so a rotation set to -30 reads
        // back as 330, and a target of 0 then sweeps back 330 degrees.
        Vector3 DeltaLocalRotationEuler = EndLocalRotationEuler - transform.localEulerAngles;
        Vector3 SourceLocalRotationEuler = transform.localEulerAngles;
        Vector3 DeltaLocalPosition = EndLocalPosition - transform.localPosition;
        Vector3 SourceLocalPosition = transform.localPosition;

        yield return StartCoroutine(TweenCoroutines.Tween(Seconds,(t) => 
        {
            transform.localScale = SourceScale + DeltaScale * t;
            transform.localEulerAngles = SourceLocalRotationEuler + DeltaLocalRotationEuler * t;
            transform.localPosition = SourceLocalPosition + DeltaLocalPosition * t;
        }));
        
        if (EndAction != null)
        {
            EndAction();
        }
    }

}
