using UnityEngine;

/// <summary>
/// Drag-race model of a bike: five gears, each with its own top speed and pull; the revs are the
/// speed's share of the gear's top, and the limiter holds them there. Top speed, 0-100 time and
/// grip come from the bike's data and upgrade levels, by the figures the garage shows.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CarController : MonoBehaviour {

	public enum ShiftType {
		UP,
		GOOD,
		PERFECT,
		OVER_REV
	}

	public delegate void ShiftEventHandler(ShiftType type);
	public event ShiftEventHandler ShiftEvent;

	/// <summary>
	/// Revs at which UP is raised; an up-shift from here to the limiter is PERFECT.
	/// </summary>
	public const float SHIFT_POINT = 0.9f;
	/// <summary>
	/// Seconds the rear wheel spins after the start, pulling only by the grip.
	/// </summary>
	public const float SPIN_TIME = 1f;
	public const float BOOST_TIME = 2f;
	const float BOOST_PULL = 1.5f, BOOST_TOP = 1.1f;
	const float BRAKE = 12f, DRAG = 1f, MAX_STEER = 10f;
	/// <summary>
	/// Share of the first gear's pull in each gear.
	/// </summary>
	static readonly float[] GEAR_PULL = { 1f, 0.8f, 0.65f, 0.5f, 0.4f };

	private float maxSpeed;
	private float pull;
	private float grip = 1f;
	private int gear = 0;
	private float speed, revs, throttle, brake, steer;
	private bool released, upRaised, overRevRaised, shiftPending;
	private ShiftType pendingShift;
	private float releasedAt, boostUntil = -1f;

	#region GETTERS_AND_SETTERS
	/// <summary>
	/// Top speed in m/s.
	/// </summary>
	public float MaxSpeed {
		get { return maxSpeed; }
		set { maxSpeed = value; }
	}

	public int NumGears {
		get { return GEAR_PULL.Length; }
	}

	/// <summary>
	/// -1 is neutral, 0 to 4 the gears. An up-shift is rated GOOD or PERFECT on the next frame.
	/// </summary>
	public int GearNum {
		get { return gear; }
		set {
			int next = Mathf.Clamp(value, -1, NumGears - 1);
			if (next == gear) return;
			if (next > gear && gear >= 0 && released) {
				shiftPending = true;
				pendingShift = revs >= SHIFT_POINT && revs < 1f ? ShiftType.PERFECT : ShiftType.GOOD;
			}
			gear = next;
			upRaised = false;
			overRevRaised = false;
		}
	}

	/// <summary>
	/// Speed in m/s.
	/// </summary>
	public float CurrentSpeed { get { return speed; } }
	public float RevsFactor { get { return revs; } }
	public float AccelInput { get { return throttle; } }
	public float BrakeInput { get { return brake; } }
	public float CurrentSteerAngle { get { return steer * MAX_STEER; } }

	/// <summary>
	/// True while the rear wheel spins at the start.
	/// </summary>
	public bool IsSpinning {
		get { return released && throttle > 0f && Time.time - releasedAt < SPIN_TIME; }
	}

	public bool IsBoosting {
		get { return Time.time < boostUntil; }
	}
	#endregion

	#region ENGINE
	void Start() {
		Car car = GetComponent<Car>();
		RepCar rep = new HandlingXML().carReps[car.Index];
		float steps = DataStorage.getInstance().CONST_DIVIDEND;
		maxSpeed = Mathf.RoundToInt((rep.base_top_speed + car.TopSpeedLevel) * 1.7f) / 3.6f;
		float time0to100 = 9.7f + (3.1f - 9.7f) / steps * (car.Index * 3 + car.AccelerationLevel);
		pull = 100f / 3.6f / time0to100;
		grip = (70f + (98f - 70f) / steps * (car.Index * 3 + car.GripLevel)) / 100f;
	}

	/// <summary>
	/// Raises the shift events: a pending GOOD or PERFECT, UP once a gear at the shift point, and
	/// OVER_REV once a gear at the limiter.
	/// </summary>
	void Update() {
		if (shiftPending) {
			shiftPending = false;
			Raise(pendingShift);
		}
		if (!released || gear < 0) return;
		if (!upRaised && revs >= SHIFT_POINT && gear < NumGears - 1) {
			upRaised = true;
			Raise(ShiftType.UP);
		}
		if (!overRevRaised && revs >= 1f) {
			overRevRaised = true;
			Raise(ShiftType.OVER_REV);
		}
	}
	#endregion

	#region METODOS
	/// <summary>
	/// Drives the bike one fixed step along its forward axis: a positive accel is throttle, a
	/// negative one brakes to a stop without reversing. The bike stays put until removeFoot.
	/// </summary>
	public void Move(float steerInput, float accelInput) {
		steer = Mathf.Clamp(steerInput, -1f, 1f);
		throttle = Mathf.Clamp01(accelInput);
		brake = Mathf.Clamp01(-accelInput);
		if (!released) return;
		float dt = Time.deltaTime;
		if (brake > 0f) {
			speed = Mathf.Max(0f, speed - BRAKE * brake * dt);
		} else if (gear >= 0 && throttle > 0f) {
			float top = GearTop(gear) * (IsBoosting ? BOOST_TOP : 1f);
			if (speed > top) {
				speed = Mathf.MoveTowards(speed, top, BRAKE * dt);
			} else {
				float a = pull * GEAR_PULL[gear] * Torque() * throttle;
				if (IsSpinning) a *= grip;
				if (IsBoosting) a *= BOOST_PULL;
				speed = Mathf.Min(top, speed + a * dt);
			}
		} else {
			speed = Mathf.Max(0f, speed - DRAG * dt);
		}
		revs = gear >= 0 ? Mathf.Clamp01(speed / GearTop(gear)) : throttle;
		rigidbody.velocity = transform.forward * speed;
	}

	/// <summary>
	/// The rider lifts the foot he held the bike with: from now on it may go.
	/// </summary>
	public void removeFoot() {
		released = true;
		releasedAt = Time.time;
	}

	/// <summary>
	/// Nitro: for BOOST_TIME the bike pulls harder and may pass the gear's top speed.
	/// </summary>
	public void boost() {
		boostUntil = Time.time + BOOST_TIME;
	}

	/// <summary>
	/// Needle angle of the rev counter, in degrees.
	/// </summary>
	public float getTurProc() {
		return revs * 180f;
	}

	/// <summary>
	/// Revs in percent.
	/// </summary>
	public float getRealTurProc() {
		return revs * 100f;
	}
	#endregion

	#region METODOS_AUXILIARES
	float GearTop(int g) {
		return maxSpeed * (g + 1) / NumGears;
	}

	/// <summary>
	/// Above first gear the engine pulls at half strength at no revs, and fully from half revs.
	/// </summary>
	float Torque() {
		return gear == 0 ? 1f : 0.5f + 0.5f * Mathf.Clamp01(revs / 0.5f);
	}

	void Raise(ShiftType type) {
		if (ShiftEvent != null) {
			ShiftEvent(type);
		}
	}
	#endregion
}
