/*
 * Produces a fading 2D shake offset from one shared countdown, mShakeTime. The constructor with
 * arguments or SetShakeProfile14 stores the cycles and magnitudes and clears the countdown. The
 * ExtendShakeTime methods start or lengthen it. ComputeShakeOffset5 is then called once per frame
 * to read the offset and run the countdown down.
 */
using UnityEngine;

/// <summary>
/// シェイク用処理を行うユーティリティクラス
/// </summary>
[System.Serializable]
public class UtilShake {

	// シェイクにかかる時間
	private float mShakeTime;
	
	// Xのシェイクにかかる処理
	private float mCycleX;
	
	// Yのシェイクにかかる処理
	private float mCycleY;
	
	// Xのシェイク量
	private float mMagnitudeX;
	
	// Yのシェイク量
	private float mMagnitudeY;

	/// <summary>
	/// Leaves all fields at zero, so offsets stay zero until SetShakeProfile14 and an
	/// ExtendShakeTime call.
	/// </summary>
	public UtilShake () {
	}

	public UtilShake (float cycleX, float cycleY, float magnitudeX, float magnitudeY) {
		SetShakeProfile14(cycleX, cycleY, magnitudeX, magnitudeY);
	}

	/// <summary>
	/// Each ExtendShakeTime method has this same body: it keeps the larger of the request and the
	/// time left, so it never shortens a shake in progress.
	/// </summary>
	public void ExtendShakeTime1 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime2 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime3 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime4 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime5 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	/// <summary>
	/// Each call subtracts Time.deltaTime, so calling it twice in one frame makes the shake end
	/// twice as fast.
	/// </summary>
	public Vector3 ComputeShakeOffset5 () {
		// The countdown can go below zero on the last frame; this check turns any such value into
		// no offset.
		if (mShakeTime <= 0f) {
			return Vector3.zero;
		}
		Vector3 v = new Vector3();
		// Amplitude scales with the time left, so the shake fades out. For example, with 0.5 s
		// left, mCycleX 20 and mMagnitudeX 2, this gives sin(10)·2·0.5 ≈ -0.544.
		v.x = Mathf.Sin(mShakeTime * mCycleX) * mMagnitudeX * mShakeTime;
		v.y = Mathf.Sin(mShakeTime * mCycleY) * mMagnitudeY * mShakeTime;
		mShakeTime -= Time.deltaTime;
		return v;
	}

	public void ExtendShakeTime11 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime6 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime7 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime8 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void SetShakeProfile14 (float cycleX, float cycleY, float magnitudeX, float magnitudeY) {
		mCycleX = cycleX;
		mCycleY = cycleY;
		mMagnitudeX = magnitudeX;
		mMagnitudeY = magnitudeY;
		// Switching profiles cancels any shake in progress, so extend the time only after this
		// call.
		mShakeTime = 0f;
	}

	public void ExtendShakeTime9 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime10 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime13 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime12 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime14 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime15 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime16 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime17 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime18 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime19 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime20 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime21 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime22 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime23 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime24 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime25 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime26 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}

	public void ExtendShakeTime27 (float time) {
		mShakeTime = Mathf.Max(time, mShakeTime);
	}
}
