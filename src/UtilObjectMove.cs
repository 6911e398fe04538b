/*
 * Runs UI tweens on its own GameObject. Each public method sets m_isPlay and starts a wrapper
 * coroutine. The wrapper starts a TweenCoroutines tween whose lambda writes alpha, position, scale
 * or rotation, records that inner coroutine in m_nowCol, waits for it, then invokes the caller's
 * callback. StopMove stops the recorded tweens, resets the list and runs any pending shake-end
 * action. m_RectTra is assigned only in Start, so MoveObj and UpDown need Start to have run first,
 * while the CanvasGroup is fetched on demand.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
#pragma warning disable 0618
/// <summary>
/// UI用オブジェクト動作に関するスクリプト
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour
{
	/// <summary>
	/// Fetches the CanvasGroup on the first read when the field is null. RequireComponent ensures
	/// one exists, so reads also work before Start.
	/// </summary>
	CanvasGroup m_CanvasGroup
	{
		get
		{
			if (canvasGroup == null)
			{
				canvasGroup = GetComponent<CanvasGroup>();
			}
			return canvasGroup;
		}
		set
		{
			canvasGroup = value;
		}
	}

	CanvasGroup canvasGroup;
	RectTransform m_RectTra;
	bool m_isPlay;
	bool isShake;
	private System.Action m_EndCall;
	/// <summary>この演出と一緒に扱うオブジェクト(呼び出し側が設定する).</summary>
	public GameObject m_Obj;
	/// <summary>
	/// Holds only the inner tween coroutines, not the wrappers that wait on them, so StopMove stops
	/// the tweens themselves.
	/// </summary>
	List<Coroutine> m_nowCol = new List<Coroutine>();
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		m_CanvasGroup = GetComponent<CanvasGroup>();
		m_RectTra = GetComponent<RectTransform>();

		m_isPlay = true;
	}

	public void FadeIn(float _speed, System.Action _callback = null)
	{
		m_isPlay = true;
		StartCoroutine(FadeCoroutine(_speed, false, _callback));
	}

	public void FadeOut(float _speed, System.Action _callback = null)
	{
		m_isPlay = true;
		StartCoroutine(FadeCoroutine(_speed, true, _callback));
	}

	public void MoveObj(Vector3 _start, Vector3 _end, float _speed, System.Action _callback = null)
	{
		m_isPlay = true;
		StartCoroutine(MoveObjCoroutine(_speed, _start, _end, _callback));
	}

	public void Flash(float _speed, System.Action _call = null,bool _loop = false)
	{
		m_isPlay = true;

		// Alpha is reset to 0 so the flash tween begins from fully transparent.
		var alpha = m_CanvasGroup.alpha;
		alpha = 0;
		m_CanvasGroup.alpha = alpha;
		StartCoroutine(FlashCor(_speed, _call, _loop));
	}

	public void ScaleObj(float _speen, Vector3 _size, System.Action _call = null)
	{
		m_isPlay = true;
		StartCoroutine(ScaleObjCoroutine(_speen, _size, _call));
	}

	public void ScaleRotateMoveObj(float _speed, Vector3 _size, Vector3 _angle, Vector3 _startPos, Vector3 _endPos , System.Action _call = null)
	{
		m_isPlay = true;
		StartCoroutine(ScaleRotateMoveObjCoroutine(_speed,_size,_angle,_startPos,_endPos,_call));
	}


	public void ShakeObj(float _x, float _y, float _time , System.Action _call = null)
	{
		m_isPlay = true;
		// The position is captured now so the end action can put the object back where it was
		// before the random offsets.
		var nowPos = transform.localPosition;
		// m_EndCall is invoked only by StopMove, so both the position restore and _call run when
		// the shake is stopped that way.
		m_EndCall =()=>
		{
			transform.localPosition = nowPos;

			if (_call != null)
			{
				_call();
			}
		};
		// first = true makes the shake run a second pass after the first one completes.
		StartCoroutine(Shake(_x,_y,_time,true));
	}

	public void Blink(float _speed,System.Action _call = null)
	{
		m_isPlay = true;
		StartCoroutine(BlinkCoroutine(_speed,_call,true));
	}

	public void SetAlpha(float _alpha)
	{
		var alpha = m_CanvasGroup.alpha;
		alpha = _alpha;
		m_CanvasGroup.alpha = alpha;
	}

	public void UpDown(Vector3 _start, Vector3 _end, float _speed)
	{
		m_isPlay = true;
		m_CanvasGroup.alpha = 1;
		StartCoroutine(UpDownCoroutine(_start, _end, _speed));
	}


	/// <summary>
	/// Fades the coroutine.
	/// </summary>
	/// <returns>The coroutine.</returns>
	/// <param name="_speed">フェード速度</param>
	/// <param name="_isIn">IN:false OUT:true</param>
	/// <param name="_callback">終了後コールバック</param>
	IEnumerator FadeCoroutine(float _speed, bool _isIn, System.Action _callback)
	{
		// The getter re-fetches the component while the field is null, so this loop ends as soon
		// as a CanvasGroup is present.
		while (m_CanvasGroup == null)
		{
			yield return null;
		}

		// Activates the object so a fade can reveal an object that had been deactivated.
		m_CanvasGroup.gameObject.SetActive(true);
		var nowCol = StartCoroutine(TweenCoroutines.Tween(_speed, (_value) =>
		{
			if (m_CanvasGroup != null)
			{
				// FadeOut passes _isIn = true, which maps progress v to 1 - v (v = 0.25 gives
				// alpha 0.75). FadeIn passes false and uses v directly.
				m_CanvasGroup.alpha = _isIn ? 1 - _value : _value;
			}

		}, null));

		m_nowCol.Add(nowCol);
		// Yielding the Coroutine handle suspends this wrapper until the tween finishes, so the
		// callback sees the final value.
		yield return nowCol;
		if (_callback != null)
		{
			_callback();
		}
	}

	/// <summary>
	/// Moves the object coroutine.
	/// </summary>
	/// <returns>The object coroutine.</returns>
	/// <param name="_speed">移動速度</param>
	/// <param name="_start">開始位置</param>
	/// <param name="_end">終了位置</param>
	/// <param name="_callback">終了後コールバック</param>
	IEnumerator MoveObjCoroutine(float _speed, Vector3 _start, Vector3 _end, System.Action _callback)
	{
		var nowCol = StartCoroutine(TweenCoroutines.Move(_speed, (_value) =>
		{
			// Vector3.Lerp clamps its factor to 0..1, so the position stays on the segment between
			// _start and _end.
			m_RectTra.localPosition = Vector3.Lerp(_start, _end, _value);
		}, null));
		m_nowCol.Add(nowCol);
		yield return nowCol;
		if (_callback != null)
		{
			_callback();
		}
	}

	IEnumerator FlashCor(float _speed, System.Action _call = null,bool _loop = false)
	{
		var nowCol = StartCoroutine(TweenCoroutines.Alpha(_speed, (_value) =>
		{
			if (m_CanvasGroup != null)
			{
				m_CanvasGroup.gameObject.SetActive(true);
				m_CanvasGroup.alpha = _value;
			}

		}, null));
		m_nowCol.Add(nowCol);
		yield return nowCol;
		if (_call != null)
		{
			_call();
		}
	}

	IEnumerator BlinkCoroutine(float _speed,System.Action _call = null,bool isFade = true)
	{
		Coroutine nowCol;
		// Blink always passes true, which gives InQuart easing with PingPong looping. The false
		// branch runs the default tween once.
		if (isFade)
		{
			nowCol = StartCoroutine(TweenCoroutines.Alpha(_speed,(_value)=>
			{
				if (m_CanvasGroup != null)
				{
					m_CanvasGroup.gameObject.SetActive(true);
					m_CanvasGroup.alpha = _value;
				}
			}, null , TweenCoroutines.EaseType.InQuart , TweenCoroutines.LoopTypeEnum.PingPong));
		}
		else
		{
			nowCol = StartCoroutine(TweenCoroutines.Alpha(_speed, (_value) =>
			{
				if (m_CanvasGroup != null)
				{
					m_CanvasGroup.gameObject.SetActive(true);
					m_CanvasGroup.alpha = _value;
				}
			}, null));
		}

		m_nowCol.Add(nowCol);
		yield return nowCol;
		if (_call != null)
		{
			_call();
		}
	}


	IEnumerator ScaleObjCoroutine(float _speed ,Vector3 _size  , System.Action _call = null)
	{
		// The current scale is captured when the coroutine starts, so the tween runs from whatever
		// scale the object has at that moment to _size.
		var defSize = transform.localScale;
		var nowCol = StartCoroutine(TweenCoroutines.Move(_speed,(_value)=>
		{
			transform.localScale = Vector3.Lerp(defSize, _size, _value);
		} , null,TweenCoroutines.EaseType.OutCirc));
		m_nowCol.Add(nowCol);
		yield return nowCol;
		if (_call != null)
		{
			_call();
		}
	}

	IEnumerator ScaleRotateMoveObjCoroutine(float _speed, Vector3 _size,Vector3 _angle, Vector3 _startPos,Vector3 _endPos , System.Action _call = null)
	{
		var defSize = transform.localScale;
		// Rotation snaps to _angle first and then eases back to zero. Scale and position ease on
		// the same progress value, so all three arrive together.
		transform.eulerAngles = _angle;
		var nowCol = StartCoroutine(TweenCoroutines.Move(_speed, (_value) =>
		{
			transform.localScale = Vector3.Lerp(defSize, _size, _value);
			transform.localPosition = Vector3.Lerp(_startPos, _endPos, _value);
			transform.eulerAngles = Vector3.Lerp(_angle,Vector3.zero,_value);
		}, null, TweenCoroutines.EaseType.OutCirc));
		m_nowCol.Add(nowCol);
		yield return nowCol;
		if (_call != null)
		{
			_call();
		}
	}

	IEnumerator Shake(float _x ,float _y, float _time , bool first)
	{
		var nowPos = transform.localPosition;
		// The offsets come from Utility.Random with bounds -_x.._x and -_y.._y, and are applied at
		// once before easing back.
		var xvalue = Utility.Random(-_x, _x, 2);
		var yvalue = Utility.Random(-_y, _y, 2);
		transform.localPosition = nowPos + new Vector3(xvalue,yvalue,0);

		// Each pass eases from the offset position back to nowPos over _time / 2 with a PingPong
		// loop.
		var nowCol = StartCoroutine(TweenCoroutines.Delay(_time/2 , (_value)=>
		{
			transform.localPosition = Vector3.Lerp(nowPos + new Vector3(xvalue, yvalue, 0), nowPos, _value);
		} , () =>
		{
			// The first pass's completion starts a second pass with first = false. That second
			// pass sets isShake false and snaps back to its own start position.
			if (first)
			{
				isShake = true;
				StartCoroutine(Shake(_x,_y, _time,false));
			}else 
			{
				isShake = false;
				transform.localPosition = nowPos;
			}

		} , TweenCoroutines.LoopTypeEnum.PingPong , 1));

		yield return nowCol;

	}

	IEnumerator UpDownCoroutine(Vector3 _start, Vector3 _end, float _speed)
	{
		var nowCol = StartCoroutine(TweenCoroutines.Move(_speed, (_value) =>
		{
			m_RectTra.localPosition = Vector3.Lerp(_start, _end, _value);
		}, null, TweenCoroutines.EaseType.InOutQuart));
		m_nowCol.Add(nowCol);
		yield return nowCol;
	}

	/// <summary>
	/// Stops the move.
	/// </summary>
	public void StopMove()
	{
		for (int i = 0;i < m_nowCol.Count;i ++)
		{
			if (m_nowCol[i] == null)
			{
				continue;
			}
			StopCoroutine(m_nowCol[i]);
		}
		// The list is replaced after stopping, so later effects start tracking from an empty list.
		m_nowCol = new List<Coroutine>();
		m_isPlay = false;
		isShake = false;

		if (m_EndCall != null)
		{
			m_EndCall();
			// The end action is cleared after it runs, so a second StopMove neither restores the
			// position again nor repeats the callback.
			m_EndCall = null;
		}
	}

}
#pragma warning restore 0618
