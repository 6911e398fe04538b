/*
 * Turns one Unity touch, picked by its position in Input's touch list, into per-frame trigger,
 * hold, release, double-tap and repeat flags, plus an eight-way flick direction and a unit flick
 * vector. UpdateFireState must run once per frame with that frame's delta time. It rebuilds the
 * flag bits from the touch phase, and the many small query methods only read those bits, the
 * direction and the vector until the next call. The flick start point is taken when the touch
 * begins and is resampled every 0.3 s while the touch is held. A release therefore measures only
 * the last stretch of the drag. Direction is written only by UpdateFireState and is reset to None
 * on frames where the touch is missing or idle.
 */
using UnityEngine;

public class VirtualJoystick
{
	/// <summary>
	/// None means no flick was recognised; the other eight values are 45° compass sectors chosen by
	/// AngleToDirection.
	/// </summary>
	public enum Direction
	{
		None,
		Up,
		RightUp,
		Right,
		RightDown,
		Down,
		LeftDown,
		Left,
		LeftUp
	}

	/// <summary>
	/// Mirrors the literal masks passed to NumberFormatter (2, 4, 8, 16, 32); no value uses bit 1.
	/// </summary>
	private enum TouchFlags
	{
		None = 0,
		Trigger = 2,
		Down = 4,
		Release = 8,
		DoubleTap = 16,
		Repeat = 32
	}

	private VirtualJoystick.Direction direction;

	/// <summary>
	/// Counts down while the touch is held. It is zeroed when the touch begins, so the repeat bit
	/// fires on the first held frame and then once every HoldTime seconds.
	/// </summary>
	private float repeatTimer;

	/// <summary>
	/// Opened to TapInterval on release and counted down to zero; a new touch that begins while it
	/// is still positive is a double tap.
	/// </summary>
	private float doubleTapTimer;

	/// <summary>
	/// Accumulates held time; each 0.3 s it moves startPosition to the current finger position and
	/// keeps the remainder.
	/// </summary>
	private float sampleTimer;

	/// <summary>
	/// Bit set rebuilt on every UpdateFireState call, so each bit describes only the latest frame.
	/// </summary>
	private uint flags;

	/// <summary>
	/// Kept until ClearState and overwritten only by a release whose drag reaches 80 units; a short
	/// tap leaves the previous vector in place.
	/// </summary>
	private Vector2 flickVector;

	private Vector2 startPosition;

	public float HoldTime { get; set; }

	public float TapInterval { get; set; }

	public int TouchIndex { get; private set; }

	public VirtualJoystick.Direction GetDirection()
	{
		return this.direction;
	}

	public bool IsMoving()
	{
		return this.direction != VirtualJoystick.Direction.None;
	}

	public void SetHoldTime(float value)
	{
		this.HoldTime = value;
	}

	public int GetTouchIndex()
	{
		return this.TouchIndex;
	}

	/// <summary>
	/// Returns Vector2.zero instead of throwing when the touch list has no entry at TouchIndex.
	/// </summary>
	public Vector2 GetTouchPosition()
	{
		if (Input.touchCount <= this.TouchIndex)
		{
			return Vector2.zero;
		}
		return Input.GetTouch(this.TouchIndex).position;
	}

	public float GetHoldTime()
	{
		return this.HoldTime;
	}

	public bool IsHeldDown()
	{
		return NumberFormatter.HasBits(this.flags, 4u);
	}

	public bool IsReleasedNow()
	{
		return NumberFormatter.HasBits(this.flags, 8u);
	}

	public Vector2 GetAxisVector()
	{
		return this.flickVector;
	}

	public int GetActiveTouch()
	{
		return this.TouchIndex;
	}

	public bool IsFacingUp()
	{
		return this.direction == VirtualJoystick.Direction.Up;
	}

	public int GetCurrentTouch()
	{
		return this.TouchIndex;
	}

	public float GetHoldDuration()
	{
		return this.HoldTime;
	}

	public void SetTapInterval(float value)
	{
		this.TapInterval = value;
	}

	public float GetHoldLimit()
	{
		return this.HoldTime;
	}

	public bool IsReleaseFlagged()
	{
		return NumberFormatter.HasBits(this.flags, 8u);
	}

	public bool IsDownFlagged()
	{
		return NumberFormatter.HasBits(this.flags, 4u);
	}

	public bool IsCentered()
	{
		return this.direction == VirtualJoystick.Direction.None;
	}

	public Vector2 GetMoveVector()
	{
		return this.flickVector;
	}

	public bool IsDeflected()
	{
		return this.direction != VirtualJoystick.Direction.None;
	}

	public float GetTapInterval()
	{
		return this.TapInterval;
	}

	public Vector2 GetFingerPosition()
	{
		if (Input.touchCount <= this.GetTouchId())
		{
			return Vector2.zero;
		}
		return Input.GetTouch(this.GetCurrentTouch()).position;
	}

	public float GetHoldWindow()
	{
		return this.HoldTime;
	}

	public Vector2 GetDragDirection()
	{
		return this.flickVector;
	}

	public void SetTapPeriod(float value)
	{
		this.TapInterval = value;
	}

	public VirtualJoystick.Direction GetResultDirection()
	{
		return this.direction;
	}

	public bool IsPointInRect(Vector2 min, Vector2 max)
	{
		// Bounds are exclusive, so a start point exactly on min or max counts as outside; this
		// also needs the direction to be None.
		if (this.IsIdleDirection() && min.x < this.startPosition.x && this.startPosition.x < max.x && min.y < this.startPosition.y && this.startPosition.y < max.y)
		{
			return true;
		}
		return false;
	}

	public Vector2 GetSwipeVector()
	{
		return this.flickVector;
	}

	public bool IsDoubleTapReady()
	{
		return NumberFormatter.HasBits(this.flags, 16u);
	}

	public bool IsHoldActive()
	{
		return NumberFormatter.HasBits(this.flags, 4u);
	}

	public float GetHoldThreshold()
	{
		return this.HoldTime;
	}

	public int GetTouchId()
	{
		return this.TouchIndex;
	}

	public bool HasFlag32()
	{
		return NumberFormatter.HasBits(this.flags, 32u);
	}

	public VirtualJoystick.Direction GetOutputDirection()
	{
		return this.direction;
	}

	public void SetHoldDuration(float value)
	{
		this.HoldTime = value;
	}

	public Vector2 GetPointerPosition()
	{
		if (Input.touchCount <= this.GetCurrentTouch())
		{
			return Vector2.zero;
		}
		return Input.GetTouch(this.GetActiveTouch()).position;
	}

	public bool IsPointInZone(Vector2 min, Vector2 max)
	{
		// Same exclusive bounds test as IsPointInRect, but it only passes while a flick direction
		// is set.
		if (this.IsMoving() && min.x < this.startPosition.x && this.startPosition.x < max.x && min.y < this.startPosition.y && this.startPosition.y < max.y)
		{
			return true;
		}
		return false;
	}

	public int GetTouchSlot()
	{
		return this.TouchIndex;
	}

	public Vector2 GetDragVector()
	{
		return this.flickVector;
	}

	public void SetHoldWindow(float value)
	{
		this.HoldTime = value;
	}

	/// <summary>
	/// sampleTimer and startPosition are not reset here; UpdateFireState resets both on the next
	/// touch begin.
	/// </summary>
	public void ClearState()
	{
		this.flags = 0u;
		this.repeatTimer = 0f;
		this.doubleTapTimer = 0f;
		this.flickVector = Vector2.zero;
		this.direction = VirtualJoystick.Direction.None;
	}

	public bool IsNotUp()
	{
		return this.direction != VirtualJoystick.Direction.Up;
	}

	/// <summary>
	/// Defaults are a 1 s repeat period and a 0.3 s double-tap window.
	/// </summary>
	public VirtualJoystick(int touchIndex)
	{
		this.HoldTime = 1f;
		this.TapInterval = 0.3f;
		this.TouchIndex = touchIndex;
		this.ClearState();
	}

	public bool IsDownHeld()
	{
		return NumberFormatter.HasBits(this.flags, 4u);
	}

	public void SetTapLimit(float value)
	{
		this.TapInterval = value;
	}

	private bool IsTouchEnded()
	{
		// An index past the current touch count counts as not ended, so a touch that vanished
		// without an Ended or Canceled phase never sets the release bit.
		if (Input.touchCount <= this.TouchIndex)
		{
			return false;
		}
		TouchPhase phase = Input.GetTouch(this.TouchIndex).phase;
		return phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
	}

	public float GetTapWindow()
	{
		return this.TapInterval;
	}

	public float GetTapDelay()
	{
		return this.TapInterval;
	}

	public float GetTapLimit()
	{
		return this.TapInterval;
	}

	public Vector2 GetCurrentTouchPosition()
	{
		if (Input.touchCount <= this.GetPointerIndex())
		{
			return Vector2.zero;
		}
		return Input.GetTouch(this.GetPointerIndex()).position;
	}

	public void SetHoldThreshold(float value)
	{
		this.HoldTime = value;
	}

	public Vector2 GetFirstTouchPosition()
	{
		if (Input.touchCount <= this.TouchIndex)
		{
			return Vector2.zero;
		}
		return Input.GetTouch(this.TouchIndex).position;
	}

	public void UpdateFireState(float deltaTime)
	{
		// Counts down before the flags are cleared, so a begin in the same frame sees the window
		// already reduced by this frame. For example, with 0.3 s opened and three 0.1 s frames, a
		// touch that begins on the third frame finds 0 and is not a double tap.
		if (this.doubleTapTimer > 0f)
		{
			this.doubleTapTimer -= deltaTime;
			if (this.doubleTapTimer < 0f)
			{
				this.doubleTapTimer = 0f;
			}
		}
		this.flags = 0u;
		// The begin branch returns early, so it leaves direction and flickVector unchanged from
		// the previous release.
		if (this.IsTouchBegan())
		{
			NumberFormatter.SetBits(ref this.flags, 2u);
			if (this.doubleTapTimer > 0f)
			{
				NumberFormatter.SetBits(ref this.flags, 16u);
			}
			this.repeatTimer = 0f;
			this.startPosition = this.GetFirstTouchPosition();
			this.sampleTimer = 0f;
			return;
		}
		if (this.IsTouchHeld())
		{
			NumberFormatter.SetBits(ref this.flags, 4u);
			// Example with HoldTime 1 and 0.016 s frames: the first held frame takes the timer
			// from 0 to -0.016 and fires repeat, then it takes about 63 more frames to fire again.
			this.repeatTimer -= deltaTime;
			if (this.repeatTimer <= 0f)
			{
				this.repeatTimer = this.HoldTime;
				NumberFormatter.SetBits(ref this.flags, 32u);
			}
			this.sampleTimer += deltaTime;
			// Subtracting 0.3 instead of zeroing keeps the overshoot, so sampling stays on a 0.3 s
			// cadence even with uneven frame times.
			if (this.sampleTimer >= 0.3f)
			{
				this.startPosition = this.GetFirstTouchPosition();
				this.sampleTimer -= 0.3f;
				return;
			}
		}
		else if (this.IsTouchEnded())
		{
			// Opening the double-tap window here means the next begin within TapInterval seconds
			// sets bit 16.
			NumberFormatter.SetBits(ref this.flags, 8u);
			this.doubleTapTimer = this.TapInterval;
			// The drag is measured from the last sampled start point, not from where the touch
			// began. A slow 200-unit drag can therefore fall under the 80-unit threshold.
			if (AngleMath.GetDistance(this.startPosition, this.GetFirstTouchPosition()) >= 80f)
			{
				this.flickVector = (this.GetFirstTouchPosition() - this.startPosition).normalized;
				this.direction = this.AngleToDirection(AngleMath.GetAngle(this.startPosition, this.GetFirstTouchPosition()));
				return;
			}
			// A release shorter than 80 units clears the direction but leaves flickVector as it
			// was.
			this.direction = VirtualJoystick.Direction.None;
			return;
		}
		else
		{
			// Reached when the touch is absent or in a phase none of the helpers test. A direction
			// set on release therefore usually lasts one frame.
			this.direction = VirtualJoystick.Direction.None;
		}
	}

	public float GetTapTime()
	{
		return this.TapInterval;
	}

	public void SetHoldInterval(float value)
	{
		this.HoldTime = value;
	}

	public float GetTapCooldown()
	{
		return this.TapInterval;
	}

	public float GetTapGap()
	{
		return this.TapInterval;
	}

	private bool IsTouchBegan()
	{
		if (Input.touchCount <= this.TouchIndex)
		{
			return false;
		}
		TouchPhase phase = Input.GetTouch(this.TouchIndex).phase;
		return phase == TouchPhase.Began;
	}

	public Vector2 GetLatestTouchPosition()
	{
		if (Input.touchCount <= this.GetActiveTouch())
		{
			return Vector2.zero;
		}
		return Input.GetTouch(this.GetCurrentTouch()).position;
	}

	public bool IsNotFacingUp()
	{
		return this.direction != VirtualJoystick.Direction.Up;
	}

	public void SetHoldBuffer(float value)
	{
		this.HoldTime = value;
	}

	public bool HasFlag2()
	{
		return NumberFormatter.HasBits(this.flags, 2u);
	}

	public void SetHoldDelay(float value)
	{
		this.HoldTime = value;
	}

	/// <summary>
	/// Moved and Stationary both count as held, so a finger at rest still advances the repeat and
	/// sample timers.
	/// </summary>
	private bool IsTouchHeld()
	{
		if (Input.touchCount <= this.TouchIndex)
		{
			return false;
		}
		TouchPhase phase = Input.GetTouch(this.TouchIndex).phase;
		return phase == TouchPhase.Moved || phase == TouchPhase.Stationary;
	}

	public float GetHoldBuffer()
	{
		return this.HoldTime;
	}

	public int GetPointerIndex()
	{
		return this.TouchIndex;
	}

	public void SetHoldLimit(float value)
	{
		this.HoldTime = value;
	}

	public float GetTapPeriod()
	{
		return this.TapInterval;
	}

	public VirtualJoystick.Direction GetLastDirection()
	{
		return this.direction;
	}

	public bool IsCenteredState()
	{
		return this.direction == VirtualJoystick.Direction.None;
	}

	public bool IsReleaseActive()
	{
		return NumberFormatter.HasBits(this.flags, 8u);
	}

	/// <summary>
	/// Sectors are 45° wide and centred on multiples of 45°, with 0° as Right and positive angles
	/// toward Up. Examples: 100° gives Up and -30° gives RightDown. Exactly ±22.5° gives Right and
	/// exactly -67.5° gives Down. Anything past +157.5° or at or below -157.5° falls through to
	/// Left.
	/// </summary>
	private VirtualJoystick.Direction AngleToDirection(float angle)
	{
		if (Mathf.Abs(angle) <= 22.5f)
		{
			return VirtualJoystick.Direction.Right;
		}
		if (angle < -22.5f && angle > -67.5f)
		{
			return VirtualJoystick.Direction.RightDown;
		}
		if (angle <= -67.5f && angle > -112.5f)
		{
			return VirtualJoystick.Direction.Down;
		}
		if (angle <= -112.5f && angle > -157.5f)
		{
			return VirtualJoystick.Direction.LeftDown;
		}
		if (angle > 22.5f && angle < 67.5f)
		{
			return VirtualJoystick.Direction.RightUp;
		}
		if (angle >= 67.5f && angle < 112.5f)
		{
			return VirtualJoystick.Direction.Up;
		}
		if (angle >= 112.5f && angle < 157.5f)
		{
			return VirtualJoystick.Direction.LeftUp;
		}
		return VirtualJoystick.Direction.Left;
	}

	public Vector2 GetInputVector()
	{
		return this.flickVector;
	}

	public VirtualJoystick.Direction GetStickDirection()
	{
		return this.direction;
	}

	public bool IsIdleDirection()
	{
		return this.direction == VirtualJoystick.Direction.None;
	}

	public bool IsReleaseCheck()
	{
		return NumberFormatter.HasBits(this.flags, 8u);
	}

	public Vector2 GetActiveTouchPosition()
	{
		if (Input.touchCount <= this.GetFingerIndex())
		{
			return Vector2.zero;
		}
		return Input.GetTouch(this.GetActiveTouch()).position;
	}

	public bool IsOutsideRect(Vector2 min, Vector2 max)
	{
		// Returns false only when the direction is Up and the start point lies strictly inside the
		// rectangle.
		if (this.IsFacingUp() && min.x < this.startPosition.x && this.startPosition.x < max.x && min.y < this.startPosition.y && this.startPosition.y < max.y)
		{
			return false;
		}
		return true;
	}

	public VirtualJoystick.Direction GetFacing()
	{
		return this.direction;
	}

	public bool IsTriggered()
	{
		return NumberFormatter.HasBits(this.flags, 2u);
	}

	public bool IsIdleStick()
	{
		return this.direction == VirtualJoystick.Direction.None;
	}

	public void SetTapDelay(float value)
	{
		this.TapInterval = value;
	}

	public float GetHoldInterval()
	{
		return this.HoldTime;
	}

	public bool HasFlag8()
	{
		return NumberFormatter.HasBits(this.flags, 8u);
	}

	public bool IsCenteredCheck()
	{
		return this.direction == VirtualJoystick.Direction.None;
	}

	public float GetTapSpan()
	{
		return this.TapInterval;
	}

	public bool IsDoubleTapActive()
	{
		return NumberFormatter.HasBits(this.flags, 16u);
	}

	public int GetFingerIndex()
	{
		return this.TouchIndex;
	}

	public float GetTapBreak()
	{
		return this.TapInterval;
	}
}
