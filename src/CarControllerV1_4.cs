using UnityEngine;
using System;

// Drivetrain of a race car: engine rpm, gears, torque, brake, speed cap, steering and engine sound.
// It sets the car's velocity (speed along the heading, turned by the front wheels' steer angle); the body moves by it.
// It must sit on the car root, beside CarAI_CKIT and the Rigidbody.
public class CarControllerV1_4 : MonoBehaviour {
	public WheelCollider	Wheel_FL;
	public WheelCollider	Wheel_FR;
	public WheelCollider	Wheel_RL;
	public WheelCollider	Wheel_RR;

	public float[]		GearRatio				=	new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f };
	public int			CurrentGear				=	0;
	public float		EngineTorque			=	600.0f;
	public float		MaxEngineRPM			=	3000.0f;
	public float		EngineRPM				=	0.0f;		//	computed from speed and gear
	public float		Brake					=	100.0f;		//	brake torque
	public float		maxSpeed				=	180.0f;		//	display speed (velocity * 1.8)
	public float		motorInput				=	0.0f;		//	1 throttle, -1 brake and back

	public bool			g_b_PlayerControl		=	false;
	public int			g_nPlayerControlType	=	0;			//	0:touch buttons 1:accelerometer
	public float		g_f_ControlRate			=	1.0f;		//	steering response time factor
	public float		g_f_TurboBoost			=	1.0f;
	public int			g_n_Sound				=	1;			//	1:engine sound on

	const float			TORQUE_ACCEL			=	0.08f;		//	torque to acceleration
	const float			ROLL_DRAG				=	2.0f;		//	coasting deceleration
	const float			TOUCH_STEER				=	25.0f;		//	touch steer angle
	const float			STEER_SPEED				=	120.0f;		//	degrees per second
	const float			SIDE_GRIP				=	60.0f;		//	max sideways acceleration

	float				g_f_SteerTarget			=	0.0f;
	bool				g_b_TouchSteer			=	false;
	float				g_f_WheelBase			=	2.5f;
	AudioSource			g_as_Engine;

	void Awake()
	{
		g_as_Engine			=	GetComponentInChildren<AudioSource>();				//	before CarAI adds its own sources
	}

	void Start()
	{
		if(Wheel_FL && Wheel_RL)
			g_f_WheelBase	=	Math.Max(1.0f, Vector3.Magnitude(Wheel_FL.transform.position - Wheel_RL.transform.position));
	}

	public void CheckAllowSound()
	{
		if(!g_as_Engine)	return;

		if(g_n_Sound == 1 && XML_DB.g_nSet_SW_Snd == 1)
		{
			g_as_Engine.loop	=	true;
			if(!g_as_Engine.isPlaying)	g_as_Engine.Play();
		}
		else
			g_as_Engine.Stop();
	}

	public void TouchTurn(int nDir)											//	-1 left, 1 right, 0 centre
	{
		g_f_SteerTarget		=	nDir * TOUCH_STEER;
		g_b_TouchSteer		=	true;
	}

	void ShiftGears(float fWheelRPM)
	{
		float	fMinRPM		=	MaxEngineRPM / 3.0f;
		int		i;

		if(EngineRPM >= MaxEngineRPM)
		{
			for(i = 0; i < GearRatio.Length; i++)
				if(fWheelRPM * GearRatio[i] < MaxEngineRPM)	{ CurrentGear = i; break; }
		}
		else if(EngineRPM <= fMinRPM)
		{
			for(i = GearRatio.Length - 1; i >= 0; i--)
				if(fWheelRPM * GearRatio[i] > fMinRPM)		{ CurrentGear = i; break; }
		}
		EngineRPM			=	fWheelRPM * GearRatio[CurrentGear];
	}

	void FixedUpdate()
	{
		float		fDt		=	Time.deltaTime;
		Rigidbody	rb		=	rigidbody;
		Vector3		v3Fwd	=	transform.forward;
		v3Fwd.y				=	0.0f;
		v3Fwd				=	Vector3.Normalize(v3Fwd);

		Vector3		v3Vel	=	rb.velocity;
		float		fSpeed	=	v3Vel.x * v3Fwd.x + v3Vel.z * v3Fwd.z;			//	forward speed

		//	engine rpm and gear
		CurrentGear			=	Math.Clamp(CurrentGear, 0, GearRatio.Length - 1);
		float	fWheelRPM	=	Mathf.Abs(fSpeed) / (2.0f * (float)Math.PI * Wheel_FL.radius) * 60.0f;
		EngineRPM			=	fWheelRPM * GearRatio[CurrentGear];
		ShiftGears(fWheelRPM);

		//	touch steering eases to its target
		if(g_b_PlayerControl && g_nPlayerControlType == 0 && g_b_TouchSteer)
		{
			float	fStep	=	STEER_SPEED / g_f_ControlRate * fDt;
			float	fSteer	=	Wheel_FL.steerAngle;

			fSteer			=	fSteer < g_f_SteerTarget ? Math.Min(fSteer + fStep, g_f_SteerTarget) : Math.Max(fSteer - fStep, g_f_SteerTarget);
			Wheel_FL.steerAngle	=	fSteer;
			Wheel_FR.steerAngle	=	fSteer;

			if(g_f_SteerTarget == 0.0f && fSteer == 0.0f)	g_b_TouchSteer	=	false;
		}

		//	torque and brake
		float	fTorque		=	EngineTorque / GearRatio[CurrentGear] * motorInput;
		float	fBrake		=	(motorInput < 0.0f && fSpeed > 0.5f) ? Brake : 0.0f;

		Wheel_FL.motorTorque	=	fTorque;
		Wheel_FR.motorTorque	=	fTorque;
		Wheel_FL.brakeTorque	=	fBrake;
		Wheel_FR.brakeTorque	=	fBrake;
		Wheel_RL.brakeTorque	=	fBrake;
		Wheel_RR.brakeTorque	=	fBrake;

		if(rb.isKinematic || fDt <= 0.0f)	return;

		//	speed
		float	fAccel		=	(fTorque - fBrake) * TORQUE_ACCEL;
		float	fTop		=	maxSpeed * g_f_TurboBoost / 1.8f;

		if(motorInput == 0.0f)
			fSpeed			=	fSpeed > 0.0f ? Math.Max(0.0f, fSpeed - ROLL_DRAG * fDt) : Math.Min(0.0f, fSpeed + ROLL_DRAG * fDt);
		else
			fSpeed			+=	fAccel * fDt;

		fSpeed				=	Mathf.Clamp(fSpeed, -fTop * 0.2f, fTop);

		//	turn by the front wheels, limited by grip
		float	fSteerRad	=	Mathf.Clamp(Wheel_FL.steerAngle, -45.0f, 45.0f) * (float)Math.PI / 180.0f;
		float	fYawRate	=	fSpeed / g_f_WheelBase * (float)Math.Tan(fSteerRad);
		float	fYawMax		=	SIDE_GRIP / Math.Max(Mathf.Abs(fSpeed), 1.0f);
		fYawRate			=	Mathf.Clamp(fYawRate, -fYawMax, fYawMax);

		Vector3	v3Rot		=	transform.eulerAngles;
		v3Rot.y				+=	fYawRate * fDt * 180.0f / (float)Math.PI;
		transform.rotation	=	Quaternion.Euler(v3Rot);

		v3Fwd				=	transform.forward;
		v3Fwd.y				=	0.0f;
		rb.velocity			=	Vector3.Normalize(v3Fwd) * fSpeed;
	}
}
