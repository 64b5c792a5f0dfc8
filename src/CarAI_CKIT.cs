/*
 * Drives one race car in a Unity scene, either from player input or as a CPU opponent, and keeps
 * its lap and distance bookkeeping for the scoreboard. Start loads sounds, scene references and
 * the first waypoint target from the static gDat_Battle.lis_WayPoint list. Each Update then
 * advances the shield and nitro timers, pushes speed limits into the CarControllerV1_4 child, and
 * runs CPU steering, player steering, the anti-slip autopilot, boost and camera, and the
 * reposition check in a fixed order. Crossing "SB_" sensor triggers moves the waypoint targets and
 * lap count forward, and collisions apply damage, forces and brake counters. Car_Touch_Ctrl spends
 * the item counters and is called both from outside and by CPU_Run_T2.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CarAI_CKIT : MonoBehaviour {
	/// <summary>
	/// Set by the tuning loaders to wheel level + suspension level + 2. The autopilot multiplies
	/// its steering angle by this value / 10.
	/// </summary>
	float			g_f_ControlRate		=	1.0f;
	/// <summary>
	/// Set by the tuning loaders to gear level + 1. In Boost_Speed_FOV it scales the extra path
	/// force by 0.5 + 0.5 * rate / 4; for example, rate 4 gives a factor of 1.0.
	/// </summary>
	float			g_f_AccelRate		=	1.0f;						//	acceleration. need to edit
	public float	g_f_LerpRate		=	1.0f;						//	addtional

	float			g_f_Force_forwardNow;
	
	
	Vector3         g_v3_Last_Pos       =   Vector3.zero;

	/// <summary>
	/// Multiplies accelerometer steering in Player_Run.
	/// </summary>
	public float	g_f_Sensitive       =	1.0f;						//	steering sensitivity

	/// <summary>
	/// Base value for gcomp_JCtrl.maxSpeed, which Update recomputes every frame as this × road
	/// factor × CPU speed factor, and also × turbo boost while nitro is active. Field 0 of the
	/// engine tuning string overwrites it.
	/// </summary>
	public float	g_f_MaxSpeed        =	180.0f;						//	max speed of car

	/// <summary>
	/// Set to zero whenever a collision snaps a remote car in mode 10 back to g_Net_v3_Pos.
	/// </summary>
	float			g_f_Pos_Lerp        =	0.1f;						//	addtional

	Vector3			g_car_last_pos      =   Vector3.zero;

	public GameObject	Effect_Spark;									//	prefab of spark
	public GameObject	Effect_Smoke_Small;									//	prefab of small smoke
	public GameObject	Effect_Smoke_Big;									//	prefab of big smoke

	AudioSource 	SndEffect_Crash;									//	sound of crash
	/// <summary>
	/// Stays false until the car touches sensor block SB_0. Until then OnTriggerEnter neither
	/// counts progress nor repositions a car that runs backwards.
	/// </summary>
	bool        	g_b_ZeroWPTouch       =   false;

	/// <summary>
	/// Counts calls to Turn_Head_To_WayPoint. Every call after the tenth resets it and forces a
	/// reposition.
	/// </summary>
	int				g_n_TurnHeadCount		=	0;

	bool			g_bShieldUp				=	false;
	/// <summary>
	/// Shield charge fraction. While the shield is down it rises as recovering time / recovery
	/// duration and is clamped to exactly 1.0, which is the value Car_Touch_Ctrl case 8 requires.
	/// While the shield is up it falls from 1 toward 0.
	/// </summary>
	public float	g_fShieldUPTime			=	0.0f;					//	min 1 ~ 0 max
	/// <summary>
	/// Protection and recovery durations come from tuning category 8. The matching _Now fields are
	/// the elapsed times measured against them.
	/// </summary>
	float			g_f_Shield_ProtectionTime=	0.0f;			
	float			g_f_Shield_ProtectionTime_Now=	0.0f;			
	/// <summary>
	/// Example: with a 10 s recovery time, the charge reads 0.4 after 4 s of recovery.
	/// </summary>
	float			g_f_Shield_RecoveringTime=	0.0f;			
	float			g_f_Shield_RecoveringTime_Now=	0.0f;			

	//	current weapon scripts
	Shoot_Gun				g_Script_Now_Gun0;
	/// <summary>
	/// Active weapon scripts, chosen in Update_Inside_Property by model id: Gun0 is the gun whose
	/// side is 0 and Gun1 the gun whose side is 1. Car_Touch_Ctrl skips the shot when the field is
	/// null.
	/// </summary>
	Shoot_Gun				g_Script_Now_Gun1;
	public Shoot_Missile	g_Script_Now_Missile;
	Shoot_Mine				g_Script_Now_Mine;

	public Vector3			g_v3_Start_Pos;
	public Vector3			g_v3_Start_Rot;

	//	next way point position, direction

	Vector3     	g_v3Pos_Next_L2     =   Vector3.zero;
	/// <summary>
	/// Lateral direction vectors and the offset target for the waypoint after the next one.
	/// OnTriggerEnter refreshes them together with the first target.
	/// </summary>
	Vector3     	g_v3Pos_Next_R2     =   Vector3.zero;
	Vector3     	g_v3NexTargetPos2     =   Vector3.zero;

	/// <summary>
	/// Left and right direction vectors of the next waypoint. They are scaled by the track-line
	/// value to push the target sideways.
	/// </summary>
	Vector3     	g_v3Pos_Next_L      =   Vector3.zero;
	Vector3     	g_v3Pos_Next_R      =   Vector3.zero;

	/// <summary>
	/// Centre of the next waypoint plus the lateral offset. Turn_Head_To_WayPoint aims the car at
	/// this point.
	/// </summary>
	Vector3			g_v3NexTargetPos		=	new Vector3();

	//	precise acceleration fov control
	float			g_fFovTarget			=	70.0f;
	/// <summary>
	/// Each hit type resets the count to 0 and sets a level: bullet 10, missile 60, mine 120, trap
	/// 10.
	/// </summary>
	int				g_n_Non_Accel_Count		=	100;
	int				g_n_Non_Accel_Level		=	30;

	//	engine sound
	float         g_f_Max_RPM             =   4000.0f;

	//	boost data
	float			g_turbo_f_boost			=	1.0f;					//	boost speed addtional rate
	/// <summary>
	/// g_turbo_f_boost multiplies max speed, engine RPM and FOV growth during nitro. The lasting
	/// and cooling times are compared with accumulated Time.deltaTime, so they are in seconds, and
	/// tuning category 2 overwrites them.
	/// </summary>
	float			g_turbo_f_lastingTime	=	100.0f;					//	accelarating time
	float			g_turbo_f_coolingTime	=	3.0f;					//	cooling time to next accelration

	/////////////////////////////////////////////////////////////////////////////////////////////////
	//	class function
	//	reset variable
	public void		ResetParam()											//	relocation car position and set next target point
	{
		GameObject	objarr_Next;
		Vector3		v3_tmp;
		Vector3		v3_tmp2;

		// Restarts race bookkeeping: the next sensor index is 1, the lap is 1, no block has been
		// reached (-1), and the lap-wrap flag is cleared.
		nColliderID		=	1;
		g_Race_fAccDistance		=	0.0f;
		g_Race_fRunLength		=	0.0f;
		g_Race_nLastSetBlock	=	-1;
		g_nCircle				=	1;
		g_bNextRoadSet_CircleUp		=	false;
		g_fCircleTime			= 0.0f;
		g_fLastAngleY			=	0.0f;

		// Aims at the object tagged RoadSet_1. FindWithTag returns null when no such object
		// exists, so the following line needs that tag to be present in the scene.
		objarr_Next				=	GameObject.FindWithTag("RoadSet_1");
		v3_tmp2					=	transform.position + transform.forward / 500.0f;
		g_v3pos					=	objarr_Next.transform.position;
		g_v3Diff				=	objarr_Next.transform.position - v3_tmp2;
		g_v3Pos_Next			=	g_v3pos;
		// Negative distance to the first target, so the scoreboard value climbs toward 0 as the
		// car approaches. A car 40 units away starts at -40.
		g_Race_fAccDistance		=	Vector3.Magnitude(g_v3Pos_Next - transform.position) * -1.0f;
		g_fLastAngleY			=	transform.eulerAngles.y;		
	}

	public void		Set_Init_Rot(float	fInitAngle)						//	set initial angle
	{
		g_f_Init_RotY	=	fInitAngle;
	}

	/// <summary>
	/// Fills as_Snd from the SND entries of the xml/CAR_Snd text asset, in the order they are
	/// listed. Each entry's NAME attribute names a clip under snd/, and an AudioSource for it is
	/// added to this object. Slot 0 is later played for nitro and slot 2 for wall hits.
	/// </summary>
	void			SndEffect_Init_T2()									//	load initial sound
	{
		// The array has five slots, so the asset may list at most five SND entries; a sixth would
		// index past the end.
		as_Snd					=	new AudioSource[5];					

		TextAsset				ta_ItemJSON	=(TextAsset)Resources.Load("xml/CAR_Snd", typeof(TextAsset));
																		//	load XML Binary -> ta_ItemJSON string

		int						nAddCount	=	0;
		string					strJSON		=	ta_ItemJSON.ToString();	

		XMLInStream				stream		=	new XMLInStream(strJSON);

		stream.List("SND", delegate(XMLInStream entryStream) {
			string t;
			entryStream.Attribute ("NAME", out t);
			
			as_Snd[nAddCount]				=	(AudioSource)gameObject.AddComponent("AudioSource");
			AudioClip	tmp1				=	(AudioClip)Resources.Load("snd/" + t, typeof(AudioClip));

			as_Snd[nAddCount].clip			=	tmp1 as AudioClip;
			as_Snd[nAddCount].volume		=	1.0f;

			nAddCount++;
		} );

	}

	/// <summary>
	/// Shows or hides the blink components on the children Light_0 and Light_1. Both children must
	/// exist, or Find returns null before GetComponent is called.
	/// </summary>
	void			backLightShow(bool _bShow)							//	toggle brake lights
	{
		blink	blinkComp;

		blinkComp				=	transform.Find("Light_0").GetComponent<blink>();
		blinkComp.VisAllow(_bShow);
		
		blinkComp				=	transform.Find("Light_1").GetComponent<blink>();
		blinkComp.VisAllow(_bShow);		
	}

	/// <summary>
	/// Plays only when the car's sound switch is 1. It sets 3D falloff (5 to 500 units,
	/// logarithmic) and full volume every time it plays.
	/// </summary>
	void			SndEffect_Play(int _ID)								//	play specific sound
	{
		if(g_nSet_SW_Snd==1)
		{
			as_Snd[_ID].maxDistance				=	500.0f;
			as_Snd[_ID].minDistance				=	5.0f;
			as_Snd[_ID].rolloffMode				=	AudioRolloffMode.Logarithmic;
			as_Snd[_ID].volume					=	1.0f;
			as_Snd[_ID].Play();
		}
	}

	/// <summary>
	/// Points the car at waypoint 0, shifted sideways by the track line: a negative
	/// g_fRaceTrackLineID uses the left vector and a positive one the right, scaled by its absolute
	/// value. With the default of 3, the target is the centre + right × 3; with -2 it is the centre
	/// + left × 2.
	/// </summary>
	public void Init_Set_TargetPos()									//	Set start target positions
	{
		Vector3			v3_tmp, v3_tmp2;

		v3_tmp						=	transform.position + transform.forward / 500.0f;

		//	get next way point from gDat_Battle
		g_v3pos						=	gDat_Battle.lis_WayPoint[0].v3Centre;
		g_v3Pos_Next_L				=	gDat_Battle.lis_WayPoint[0].v3Left_Dir;
		g_v3Pos_Next_R				=	gDat_Battle.lis_WayPoint[0].v3Right_Dir;

		int	nTmpLast				=	gDat_Battle.lis_WayPoint.Count - 1;
		// The track loops, so the first segment's direction is measured from the last waypoint to
		// waypoint 0.
		g_v3Pos_Next_Dir			=	gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nTmpLast].v3Centre;
																		//	direction of last way point

		//	apply racetrack line offset
		Vector3 v3_Offset		    =	new Vector3 ();						//	addtional
		v3_Offset					=	Vector3.zero;
		
		if(g_fRaceTrackLineID<0)
		{
			v3_Offset					=	g_v3Pos_Next_L * Mathf.Abs(g_fRaceTrackLineID);
		}		
		else if(g_fRaceTrackLineID>0)
		{
			v3_Offset					=	g_v3Pos_Next_R * Mathf.Abs(g_fRaceTrackLineID);
		}
		else
		{
			v3_Offset					=	Vector3.zero;
		}
		g_v3NexTargetPos			=	g_v3pos + v3_Offset;

		// Both look-ahead targets start at the same point until the first sensor block refreshes
		// them.
		g_v3NexTargetPos2			=	g_v3NexTargetPos;

		//	set temp try targetpos and both direction
		g_v3Pos_Next			=	g_v3pos;
		g_v3pos2				=	g_v3pos;
		g_v3Pos_Next_L2			=	g_v3Pos_Next_L;
		g_v3Pos_Next_R2			=	g_v3Pos_Next_R;
	}
	
	/// <summary>
	/// Sound setup comes first, so as_Snd exists before anything can call SndEffect_Play. The
	/// spline found here is required by CPU_Run_T2 and the autopilot, and gcomp_JCtrl is required
	/// by every steering and speed method.
	/// </summary>
	void			Start()
	{
		Vector3     v3_tmp, v3_tmp2;
		int 		nSndTmp;


		g_n_BodyHealthStatus		=	0;
		g_bReqUIUpdate				=	true;

		SndEffect_Init_T2();
		
		gobj_DatBattle				=	GameObject.FindWithTag("gDatBattle");
		scp_DatBattle				=	gobj_DatBattle.gameObject.GetComponent("gDat_Battle") as gDat_Battle;

		// Shield bubble child, toggled by Car_Touch_Ctrl case 8 and by the timer in Update.
		g_obj_ShieldUp				=	base.GetComponentInChildren<ShieldUp>();

		// The first Spline in the scene. It is used for the closest-point steering target.
		spline						=	(Spline)FindObjectOfType(typeof(Spline));

		v3_tmp						=	transform.position + transform.forward / 500.0f;

		g_v3pos						=	gDat_Battle.lis_WayPoint[0].v3Centre;
		
		g_v3Pos_Next_L				=	gDat_Battle.lis_WayPoint[0].v3Left_Dir;
		g_v3Pos_Next_R				=	gDat_Battle.lis_WayPoint[0].v3Right_Dir;
		
		int	nTmpLast				=	gDat_Battle.lis_WayPoint.Count - 1;

		g_v3Pos_Next_Dir			=	gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nTmpLast].v3Centre;

		g_v3Pos_Next				=	g_v3pos;
		g_v3pos2					=	g_v3pos;

		g_v3Pos_Next_L2				=	g_v3Pos_Next_L;
		g_v3Pos_Next_R2				=	g_v3Pos_Next_R;
		g_v3_Forward				=	g_v3NexTargetPos;

		g_Race_fAccDistance			=	Vector3.Magnitude(g_v3Pos_Next - transform.position) * -1.0f;

		//	wheel rpm variable		
		g_fLastAngleY				=	transform.eulerAngles.y;
		g_fLastPosY					=	transform.position.y;

		g_v3LastPos					=	transform.position;
		// Car physics controller. Steering angles, motor input, max speed and RPM are written to
		// it.
		gcomp_JCtrl					=	base.GetComponentInChildren<CarControllerV1_4>();

		SndEffect_Crash				=	new AudioSource();						//	load crash sound
		SndEffect_Crash				=	(AudioSource)	gameObject.AddComponent("AudioSource");
		// Crash clip snd/cr0, played on hits against objects whose names contain
		// COLLIDER_SIDE_OUT.
		AudioClip	tmp4			=	(AudioClip)		Resources.Load("snd/cr0", typeof(AudioClip));

		SndEffect_Crash.clip		=	tmp4;
		SndEffect_Crash.minDistance	=	5.0f;
		SndEffect_Crash.maxDistance	=	500.0f;
		SndEffect_Crash.rolloffMode	=	AudioRolloffMode.Logarithmic;
		SndEffect_Crash.volume		=	1.0f;

		g_n_Nitro_Stage				=	0;
		g_f_SpeedUpTime				=	0.0f;

		// Helicopter prefab spawned by Car_Touch_Ctrl case 100.
		gobj_Heli_0					=(GameObject)Resources.Load("PreFabWeap/Heli_0", typeof(GameObject)) as GameObject;

		nSndTmp					=	0;
		nSndTmp					=	XML_DB.g_nSet_SW_Snd;
		blink[] blink_Array		=	GetComponentsInChildren<blink>();

		// Children whose names contain BodyNorm or BodyDamg become the body lights that flash on
		// hits. If no child matches, the fields stay null.
		foreach (blink blink_Obj in blink_Array)
		{
			MonoBehaviour.print(blink_Obj.name);

			if(blink_Obj.name.Contains("BodyNorm") == true)			g_blink_body_norm	=	blink_Obj;
			if(blink_Obj.name.Contains("BodyDamg") == true)			g_blink_body_damg	=	blink_Obj;
		}
	}
	
	/////////////////////////////
	
	public bool		mv_Speed_Up(bool	bDirect)					//	speed up function
	{
		// The sound plays before the check, so even a refused request is heard.
		SndEffect_Play(0);

		// Item use (bDirect false) starts nitro only from idle stage 0. Nitro pads (bDirect true)
		// restart it even while it is active or cooling. The return value tells Car_Touch_Ctrl
		// whether to spend the item.
		if(!bDirect && g_n_Nitro_Stage!=0)
			return false;

		// Stage 1 makes Boost_Nitro count the lasting time. The brake-light children blink until
		// the cooling phase ends.
		g_n_Nitro_Stage					=	1;
		g_Speed_Reduce_nCount			=	0;
		g_Speed_Reduce_nTime			=	90;						//	speed up time low
		g_f_SpeedUpTime					=	0.0f;

		blink	blinkComp			=	transform.Find("Light_0").GetComponent<blink>();
		blinkComp.BlinkStart(true);
		blinkComp					=	transform.Find("Light_1").GetComponent<blink>();
		blinkComp.BlinkStart(true);

		return true;
	}

	/// <summary>
	/// Single-argument command dispatcher. Values: -1 release steering, 0/1 left/right, 2 gun, 3
	/// missile, 4 mine, 5 nitro, 6/7 brake on/off, 8 shield. It is ignored unless the race stage is
	/// 1 and g_bRun is true.
	/// </summary>
	public void		Car_Touch_Ctrl(int nType)							//	in this function all registered items follow
	{
		if(g_nRunStage!=1)	return;
		if(!g_bRun)			return;
		
		float	f_sensitive			=	1.0f;

		switch(nType)
		{
		case	-1:																	//	unselected
			if(g_PlayerControlType==0)	gcomp_JCtrl.TouchTurn(0);					//	yellow arrow button
			break;

		case	0:																	//	left turn 
			if(g_PlayerControlType==0)												//	0:handle 1:sensor 2:raller board
			{
				// With the anti-slip autopilot off, turn buttons steer the controller directly.
				// With it on, they move the autopilot's lateral line instead.
				if(g_n_AnitSlipOut==0)	
				{
					gcomp_JCtrl.TouchTurn(-1);										//	-1 : left
				}
				else
				{
					// Each press shifts the line by 0.125, clamped to ±6.5. For example, 6.4 plus
					// one right press gives 6.525, which is clamped to 6.5.
					g_f_AutoSlip_DrivingRange			-=	0.125f;					//	in autopilot mode 

					if(g_f_AutoSlip_DrivingRange<-6.5f)	g_f_AutoSlip_DrivingRange	=	-6.5f;
				}
			}
			break;

		case	1:																	//	right turn
			if(g_PlayerControlType==0)
			{
				if(g_n_AnitSlipOut==0)	gcomp_JCtrl.TouchTurn(1)	;				//	1: right
				else
				{
					g_f_AutoSlip_DrivingRange			+=	0.125f;

					if(g_f_AutoSlip_DrivingRange>6.5f)	g_f_AutoSlip_DrivingRange	=	6.5f;
				}
			}
			break;

		case	2:																	//	gun shot
			// Shots alternate sides: side 0 fires Gun0 and switches to 1, side 1 fires Gun1 and
			// switches back. A round is spent even when that side's gun script is null.
			if((int)g_nItem_Gun > 0)
			{
				g_nItem_Gun--;

				if(g_GunShotSide==0)
				{
					if(g_Script_Now_Gun0)	g_Script_Now_Gun0.Fire_Start(g_GunShotSide, g_nWD_L_Gun);	//	g_nGunPosSide, WD
					g_GunShotSide	=	1;
				}
				else
				{
					if(g_Script_Now_Gun1)	g_Script_Now_Gun1.Fire_Start(g_GunShotSide, g_nWD_L_Gun);	//	g_nGunPosSide, WD
					g_GunShotSide	=	0;
				}
			}
			break;

		case	3:																	//	missile shot
			if((int)g_nItem_Missile > 0)
			{
				g_nItem_Missile--;
			}
			break;

		case	4:																	//	mine generate
			// The mine script is checked before a mine is spent, so a car without one keeps its
			// stock.
			if((int)g_nItem_Mine > 0 && g_Script_Now_Mine)
			{
				g_nItem_Mine--;
				if(g_Script_Now_Mine)	g_Script_Now_Mine	.Fire_Start();		//	declare menber function in mine
			}
			break;

		case	5:																	//	nitro speed up
			// mv_Speed_Up runs only when an item is held, and the item is spent only when it
			// returns true, that is when nitro was idle.
			if((int)g_nItem_Speed > 0 && mv_Speed_Up(false))
			{
				g_nItem_Speed--;
			}
			break;

		case	6:																	//	brake on
			g_bBrake						=	true;
			backLightShow(true);													//	toggle brake lights on
			break;
			
		case	7:																	//	brake off
			g_bBrake						=	false;
			backLightShow(false);													//	toggle brake lights off
			break;

		case	8:																	//	shield trigger
			// Works only at a full charge of exactly 1.0. Update clamps the charge to that value,
			// and the protection timer restarts from 0.
			if(g_fShieldUPTime == 1.0f)
			{
				g_bShieldUp					=	true;
				g_obj_ShieldUp.SetVisible(true);									//	shield bubble on
				
				print("shield trigger");
				
				g_f_Shield_ProtectionTime_Now			=	0.0f;
			}					
			break;
		}
		
		// Set after every accepted command, even one that changed nothing, so the UI refreshes
		// item counts.
		g_bReqUIUpdate						=	true;
	}

	/// <summary>
	/// Detailed dispatcher used for weapon variants and helicopters. nPara0 and nPara1 select the
	/// variant, and _Dir is passed to the missile launcher.
	/// </summary>
	public void		Car_Touch_Ctrl(int nType, int _Dir, int nPara0, int nPara1)	//	in this function all registered items follow in detail
	{
		if(g_nRunStage!=1)	return;
		if(!g_bRun)			return;

		bool		bShotMissile;
		GameObject	obj_Heli;
		Vector3		v3_tmp;
		Heli		scp_Heli;

		switch(nType)
		{
		case	-1:																	//	unselected
			if(g_PlayerControlType==0)	gcomp_JCtrl.TouchTurn(0);					//	yellow arrow button
			break;

		case	0:																	//	left turn 
			if(g_PlayerControlType==0)												//	0:handle 1:sensor 2:raller board
			{
				if(g_n_AnitSlipOut==0)	
				{
					gcomp_JCtrl.TouchTurn(-1);										//	-1 : left
				}
				else
				{
					g_f_AutoSlip_DrivingRange			-=	0.125f;					//	in autopilot mode 

					if(g_f_AutoSlip_DrivingRange<-6.5f)	g_f_AutoSlip_DrivingRange	=	-6.5f;
				}
			}
			break;

		case	1:																	//	right turn
			if(g_PlayerControlType==0)
			{
				if(g_n_AnitSlipOut==0)	gcomp_JCtrl.TouchTurn(1)	;				//	1: right
				else
				{
					g_f_AutoSlip_DrivingRange			+=	0.125f;

					if(g_f_AutoSlip_DrivingRange>6.5f)	g_f_AutoSlip_DrivingRange	=	6.5f;
				}
			}
			break;

		case	2:																	//	gun shot
			if((int)g_nItem_Gun > 0)
			{
				g_nItem_Gun--;

				if(g_GunShotSide==0)
				{
					// The gun side is passed explicitly (0 or 1), together with nPara0 and the gun
					// model id.
					if(g_Script_Now_Gun0)	g_Script_Now_Gun0.Fire_Start(0, nPara0, g_nWD_L_Gun);	//	g_nGunPosSide, WD
					g_GunShotSide	=	1;
				}
				else
				{
					if(g_Script_Now_Gun1)	g_Script_Now_Gun1.Fire_Start(1, nPara0, g_nWD_L_Gun);	//	g_nGunPosSide, WD
					g_GunShotSide	=	0;
				}
			}
			break;

		case	3:																	//	missile shot
			bShotMissile	=	false;

			// nPara1 picks the missile family (0, 1 or 2) and nPara0 the variant (0 or 1). Each
			// pair draws from its own counter; for example, nPara1=1 with nPara0=1 spends one
			// LRCM_S. Any other pair, or an empty counter, fires nothing.
			if((int)g_nItem_Missile > 0 && nPara1==0 && nPara0==0)
			{
				g_nItem_Missile--;
				bShotMissile		=	true;
			}
			else if((int)g_nItem_Missile_SRAM_S > 0 && nPara1==0 && nPara0==1)
			{
				g_nItem_Missile_SRAM_S--;
				bShotMissile		=	true;
			}
			else if((int)g_nItem_Missile_LRCM_G > 0 && nPara1==1 && nPara0==0)
			{
				g_nItem_Missile_LRCM_G--;
				bShotMissile		=	true;
			}
			else if((int)g_nItem_Missile_LRCM_S > 0 && nPara1==1 && nPara0==1)
			{
				g_nItem_Missile_LRCM_S--;
				bShotMissile		=	true;
			}
			else if((int)g_nItem_Missile_AMM_G > 0 && nPara1==2 && nPara0==0)
			{
				g_nItem_Missile_AMM_G--;
				bShotMissile		=	true;
			}
			else if((int)g_nItem_Missile_AMM_S > 0 && nPara1==2 && nPara0==1)
			{
				g_nItem_Missile_AMM_S--;
				bShotMissile		=	true;
			}


			// Fire_Start receives the launcher model, direction, both selectors and this car's
			// line number.
			if(bShotMissile && g_Script_Now_Missile)
			{
				g_Script_Now_Missile.Fire_Start(g_nWD_L_Launcher, _Dir, nPara0, nPara1, nLine);	//	nLaunchWd, nDir, nMissileWd, 
			}
			break;

		case	4:																	//	mine generate
			if((int)g_nItem_Mine > 0 && g_Script_Now_Mine)
			{
				g_nItem_Mine--;
				if(g_Script_Now_Mine) g_Script_Now_Mine.Fire_Start();			//	declare menber function in mine
			}
			break;

		case	5:																	//	nitro speed up
			if((int)g_nItem_Speed > 0 && mv_Speed_Up(false))
			{
				g_nItem_Speed--;
			}
			break;

		case	6:																	//	brake on
			g_bBrake						=	true;
			backLightShow(true);
			break;
			
		case	7:																	//	brake off
			g_bBrake						=	false;
			backLightShow(false);
			break;

		case	8:																	//	shield trigger
			if(g_fShieldUPTime == 1.0f)
			{
				g_bShieldUp					=	true;
				g_obj_ShieldUp.SetVisible(true);
				
				print("shield trigger");
				
				g_f_Shield_ProtectionTime_Now			=	0.0f;
			}					
			break;

		case	100:															//	heli construct
			// Case 100 spawns a helicopter without spending any item. Its height is based on the
			// centre of the last reached waypoint, or on waypoint 0 before any block is reached.
			v3_tmp							=	gDat_Battle.lis_WayPoint[0].v3Centre;
		
			if(g_Race_nLastSetBlock>=0 && g_Race_nLastSetBlock<gDat_Battle.lis_WayPoint.Count)
				v3_tmp						=	gDat_Battle.lis_WayPoint[g_Race_nLastSetBlock].v3Centre;

			// The car's own x and z are used, 20 units above the chosen waypoint height.
			v3_tmp.x						=	transform.position.x;
			v3_tmp.z						=	transform.position.z;
			v3_tmp.y					   +=	20.0f;
	
			obj_Heli						=	(GameObject) Instantiate(gobj_Heli_0, v3_tmp, transform.rotation);
			obj_Heli.name					+=	"ID" + nLine.ToString() + "_";

			scp_Heli						=	obj_Heli.GetComponent<Heli>();
			// Receives nPara0 as its type, the last reached block as its starting waypoint, and
			// the owner's line number. The name suffix "ID<nLine>_" also marks the owner.
			scp_Heli.Create(nPara0, g_Race_nLastSetBlock, nLine);			//	nType, nStartWayPoint / _Race_nLastSetBlock

			break;
		}
		
		g_bReqUIUpdate						=	true;
	}
	
	/// <summary>
	/// Stage 0 is the pre-start light phase, and Update does no driving logic while in it. Stage 1
	/// is racing.
	/// </summary>
	public void		RunStart(int _stage)						//	car stage set
	{
		g_nRunStage			=	_stage;

		// Update freezes the body as kinematic on its 90th frame, so entering stage 1 releases it
		// again for physics driving.
		if(_stage == 1)			base.rigidbody.isKinematic		=	false;
	}
	
	///////////////////////////////////////////////////////////////
	//	special game function

	void			Rand_LineID()							//	randomize track line
	{
		// CPU cars only. The lane changes at most once per 31 Updates, because g_nChangeLineCount
		// rises by one per Update after the start.
		if(g_nChangeLineCount>30 && !g_bPlayerControl)
		{
			// New lateral line in [-5, 5]. It is used as the sideways offset in spline steering
			// and waypoint targets.
			g_fRaceTrackLineID			=	UnityEngine.Random.Range(-5.0f, 5.0f);
			g_nChangeLineCount			=	0;
		}
	}


	void			Rand_GetItem()
	{
		int	a	=	0;

		// The integer Range excludes its upper bound. Tracks below 16 draw 0 to 4, so they never
		// give the SRAM_S, LRCM_S or AMM kinds; later tracks draw 0 to 8.
		if(XML_DB.g_nTrackSel<16)
			a		=	UnityEngine.Random.Range(0,5);
		else
			a		=	UnityEngine.Random.Range(0,9);
		
		// A gun pickup adds 10 rounds; every other pickup adds one.
		switch(a)
		{
		case 0:		g_nItem_Speed			++;			break;				//	Speed
		case 1:		g_nItem_Gun				+=	10;		break;				//	Gun
		case 2:		g_nItem_Missile			++;			break;				//	Missile
		case 3:		g_nItem_Mine			++;			break;				//	Mine

		case 4:		g_nItem_Missile_LRCM_G	++;			break;				//	Missile
		case 5:		g_nItem_Missile_SRAM_S	++;			break;				//	Missile
		case 6:		g_nItem_Missile_LRCM_S	++;			break;				//	Missile
		case 7:		g_nItem_Missile_AMM_G	++;			break;				//	Missile
		case 8:		g_nItem_Missile_AMM_S	++;			break;				//	Missile
		}
		g_bReqUIUpdate				=	true;
	}

	/// <summary>
	/// Frames since the CPU last rolled for an action.
	/// </summary>
	int				g_n_CPU_Shot_Count		=	0;
	//	remote controlled car missile shooting algorithm
	private void		CPU_Run_T2()
	{
		int		a;

		//	control weapon shot
		if(!g_bPlayerControl && g_nGameMode<10)
		{	
			// Counts Updates; a roll happens only after more than 15 have passed while g_bRun is
			// true.
			g_n_CPU_Shot_Count++;										//	delay by counter
			if(g_n_CPU_Shot_Count>15 && g_bRun)
			{
	
				// The range shrinks as g_nTrackSel approaches the scene count, which makes hits on
				// the action values more likely. Example: 5 scenes, track 2 gives Range(0, 120).
				if(XML_DB.g_nTrackSel<16)
					a			=	UnityEngine.Random.Range(0, 40 * XML_DB.g_lis_Scene.Count - XML_DB.g_nTrackSel * 40);
				else
					a			=	UnityEngine.Random.Range(0, 90 * XML_DB.g_lis_Scene.Count - XML_DB.g_nTrackSel * 90);

				// On early tracks, rolls from 40 to 80 move down by 50, clamped at 0. Then 40
				// becomes 0 (bullet), 50 becomes 0, 60 becomes 10, 70 becomes 20 and 80 becomes
				// 30, so missile variants and helicopters never trigger there.
				if(a>=40 && a<=80 && XML_DB.g_nTrackSel<16)
				{
					a			-=	50;
					if(a<0)		a	=	0;
				}

				// Only exact multiples of 10 from 0 to 80 act; every other roll does nothing, but
				// the counter still resets.
				switch(a)
				{
				case	0:		Car_Touch_Ctrl(2);				break;		//	bullet
				case	10:		Car_Touch_Ctrl(3, 0, 0, 0);		break;		//	missile sronger
				case	20:		Car_Touch_Ctrl(4);				break;		//	mine
				case	30:		Car_Touch_Ctrl(5);				break;		//	accel

				case	40:		Car_Touch_Ctrl(3, 3, 0, 0);		break;		//	missile weaker
				case	50:		Car_Touch_Ctrl(3, 0, 0, 1);		break;
				case	60:		Car_Touch_Ctrl(3, 3, 0, 1);		break;

				case	70:		Car_Touch_Ctrl(100, 0, 0, 0);	break;		//	heli ground sronger

				case	80:		Car_Touch_Ctrl(100, 0, 10, 0);	break;		//	heli sky
				}

				g_n_CPU_Shot_Count			=	0;
			}
			
			
			//	adjust remote car head to target point
			//	don't need calculate every frame


			g_n_Runcount++;

			if(g_n_Runcount > 3)	return;
			g_n_Runcount						=	0;

			Vector3 v3_tmp				=	(g_v3NexTargetPos + g_v3NexTargetPos2) / 2.0f;

			
			//	-------------------------
			//	find closest point on spline
			//	-------------------------

			Vector3	v3_ImCarPos			=	transform.position + transform.forward * 25.0f;

			Vector3	v3_lastpoint		=	Vector3.zero;
			Quaternion	quat_lastpoint;

			// Looks 25 units ahead of the car, finds the nearest spline parameter, adds offset and
			// wraps the result into [0, 1] using wMode. This gives a track point ahead of the car
			// rather than beside it.
			float	f_clastestparam				=	SplineUtilities.SplineUtils.WrapValue(spline.GetClosestPointParam(v3_ImCarPos, iterations) + offset, 0f, 1f, wMode);
			v3_lastpoint				=	spline.GetPositionOnSpline(f_clastestparam);
			quat_lastpoint				=	spline.GetOrientationOnSpline(f_clastestparam);

			// Shifts the point along the spline's local right axis by the lane value ×
			// g_nAntiSODir, so lane 3 aims 3 units right of the centre line.
			v3_lastpoint				=	v3_lastpoint + quat_lastpoint * Vector3.up * 0.0f + quat_lastpoint * Vector3.right * g_fRaceTrackLineID * g_nAntiSODir;

			v3_tmp						=	v3_lastpoint;
			// Stored for Check_Need_Repos and the side-wall check, which use its height as the
			// ground reference.
			g_v3_LastSplinePos			=	v3_tmp;


			// The direction to the target is flattened to the horizontal plane, as are forward and
			// right, so hills do not affect steering.
			Vector3     v3_VectTargetPoint		=	Vector3.Normalize(v3_tmp - transform.position);	
			v3_VectTargetPoint.y			=	0;
			
			Vector3				v3_tmp1, v3_tmp2;

			
			v3_tmp1							=	transform.forward;
			v3_tmp2							=	transform.right;
			
			v3_tmp1.y						=	0.0f;
			v3_tmp2.y						=	0.0f;

			float				fAngleOfForward, fAngleOfRight;

			// The angle to forward gives the steering size, and the angle to right gives the side.
			// A target 20° to the left gives forward 20° and right 110°, so both front wheels get
			// -20°.
			fAngleOfForward					=	Vector3.Angle(v3_tmp1, v3_VectTargetPoint);
			fAngleOfRight					=	Vector3.Angle(v3_tmp2, v3_VectTargetPoint);
			
			float		f_a_f		=	1.0f;
			float		f_a_b		=	0.0f;
			float		f_angle		=	fAngleOfForward;
			
			g_car_last_pos						=	transform.position;

			// Targets 90° or more behind leave the previous steer angle unchanged.
			if(fAngleOfForward < 90.0f)
			{
				if(fAngleOfRight > 90.0f)
				{
					gcomp_JCtrl.Wheel_FL.steerAngle			=	-f_angle;
					gcomp_JCtrl.Wheel_FR.steerAngle			=	-f_angle;
				}
				else
				{
					gcomp_JCtrl.Wheel_FL.steerAngle			=	f_angle;
					gcomp_JCtrl.Wheel_FR.steerAngle			=	f_angle;
				}
			}

			g_f_Local_Speed						=	1.0f;									//	drive forward standard speed
		}
	}
	
	//	in that case that, player car keep the angle of arrow and crash wall, control is impossible and need to reset.
	private void		Player_AntiSlipOut_Run_T2()
	{
		//	free run if Player control not allowed
		if(g_n_AnitSlipOut == 0)									return;
		// Runs only for the player car with the autopilot active; g_bRun false at race end turns
		// it on.
		if(g_bPlayerControl == false)								return;
		
		
		//	delay calc by count to reduce calculate volume
		g_n_Runcount++;
		
		// Shares g_n_Runcount with CPU_Run_T2; only one of the two proceeds for a given car.
		if(g_n_Runcount > 3)										return;
		g_n_Runcount						=	0;
		
		
		//	same algorithm in CPU need just change some constant variables
		//	-------------------------
		//	find closest point on spline
		//	-------------------------
		
		Vector3	v3_ImCarPos			=	transform.position + transform.forward * 30.0f;
		Vector3	v3_lastpoint		=	Vector3.zero;
		Quaternion	quat_lastpoint;
		
		// Same spline lookup as the CPU, but 30 units ahead.
		float	f_clastestparam				=	SplineUtilities.SplineUtils.WrapValue(spline.GetClosestPointParam(v3_ImCarPos, iterations) + offset, 0f, 1f, wMode);
		v3_lastpoint				=	spline.GetPositionOnSpline(f_clastestparam);
		quat_lastpoint				=	spline.GetOrientationOnSpline(f_clastestparam);
		
		// The lateral line comes from player input (g_f_AutoSlip_DrivingRange) instead of a random
		// lane.
		v3_lastpoint				=	v3_lastpoint + quat_lastpoint * Vector3.up * 0.0f + quat_lastpoint * Vector3.right * g_f_AutoSlip_DrivingRange * g_nAntiSODir;
		
		Vector3		v3_tmp			=	v3_lastpoint;
		g_v3_LastSplinePos			=	v3_tmp;
		
		Vector3     v3_VectTargetPoint	=	Vector3.Normalize(v3_tmp - transform.position);	
		v3_VectTargetPoint.y			=	0;
		
		Vector3	v3_tmp1			=	transform.forward;
		Vector3	v3_tmp2			=	transform.right;
		
		v3_tmp1.y				=	0.0f;
		v3_tmp2.y				=	0.0f;
		
		float	fAngleOfForward, fAngleOfRight;
		
		// The steering angle is damped by 0.5 × ControlRate / 10. Example: a 40° error with
		// ControlRate 2 gives 4°; with ControlRate 10 it gives 20°.
		fAngleOfForward			=	Vector3.Angle(v3_tmp1, v3_VectTargetPoint) * 0.5f * g_f_ControlRate / 10.0f;			//	0.5 tuning my need 
		fAngleOfRight			=	Vector3.Angle(v3_tmp2, v3_VectTargetPoint);

		float		f_a_f		=	1.0f;
		float		f_a_b		=	0.0f;
		float		f_angle		=	fAngleOfForward;
		
		g_car_last_pos			=	transform.position;
		
		// The check uses the scaled angle, so with a small ControlRate even targets somewhat
		// behind the car can still steer it.
		if(fAngleOfForward < 90.0f)
		{
			if(fAngleOfRight > 90.0f)
			{
				gcomp_JCtrl.Wheel_FL.steerAngle			=	-f_angle;
				gcomp_JCtrl.Wheel_FR.steerAngle			=	-f_angle;
			}
			else
			{
				gcomp_JCtrl.Wheel_FL.steerAngle			=	f_angle;
				gcomp_JCtrl.Wheel_FR.steerAngle			=	f_angle;
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Manual steering for the player. Only control type 1 (accelerometer) is handled here; touch
	/// steering goes through Car_Touch_Ctrl.
	/// </summary>
	void			Player_Run()
	{
		if(g_bPlayerControl && g_bRun)
		{
			float		f_sensitive		=	1.0f;
			f_sensitive					=	1.0f;
			
			//	navication controller run
			if(g_PlayerControlType==1)
			{		
				float		nFTmp		=	0.0f;
				
				//	use accelrometer value steering
				if(g_nSet_Accelero_Axis_Swap==0)
				{
					// The tilt is clamped to ±0.4 on the x axis, or on the y axis when the
					// axis-swap setting is on.
					nFTmp					=	Mathf.Clamp(Input.acceleration.x, -0.4f, 0.4f);
				}
				else
				{
					nFTmp					=	Mathf.Clamp(Input.acceleration.y, -0.4f, 0.4f);
				}

				if(g_n_AnitSlipOut==0)
				{
					// Stored steering value equals tilt × 2.5, so ±1.0 at the clamp.
					g_fRT_SteerAngle		=	nFTmp * 2.5f * f_sensitive;				

					// Wheel angle = tilt × 30 × g_f_Sensitive. A 0.2 tilt gives 6°, and the clamp
					// limits it to ±12° at sensitivity 1.
					gcomp_JCtrl.Wheel_FL.steerAngle	=	nFTmp * 2.0f * f_sensitive * 15.0f * g_f_Sensitive;
					gcomp_JCtrl.Wheel_FR.steerAngle	=	nFTmp * 2.0f * f_sensitive * 15.0f * g_f_Sensitive;
				}
				else
				{
					// With the autopilot on, tilt sets the lateral line directly: tilt × 13.125,
					// up to ±5.25.
					g_f_AutoSlip_DrivingRange	=	3.5f * nFTmp * 2.5f * 1.5f;
				}
			}
		}
	
		//	set output vol
		if(g_bPlayerControl)			g_f_Local_Speed			=	1.0f;
	}
	
	/////////////////////////////

	void			Turn_Head_To_WayPoint()
	{
		//	head to the last visited waypoint
		if(g_Race_nLastSetBlock >= 0)
		{				
			// Yaws the car toward the current target; the target's height is replaced by the car's
			// own, so the car does not pitch.
			Vector3			v3Temp;

			v3Temp							=	Vector3.Normalize(g_v3NexTargetPos - transform.position);
			v3Temp							=	Vector3.Lerp(transform.forward, v3Temp, 0.5f);
			v3Temp.y						=	0.0f;
			v3Temp							+=	transform.position;

			Vector3 temp				= g_v3NexTargetPos;
				
			
			//	head to waypoint
			temp.y							=	transform.position.y;
			transform.LookAt(temp);
			
			//	save time while turn the head
			g_n_TurnHeadCount++;
			
			// Every eleventh call also moves the car back to its current waypoint.
			if(g_n_TurnHeadCount > 10)
			{
				g_n_TurnHeadCount			=	0;
				
				Reposition_ClosePoint();
			}
			
			if(g_bPlayerControl)			print("turn head");
		}
		else
		{				
			// Before any sensor block is reached, the car faces waypoint 1. The list must hold at
			// least two waypoints.
			transform.LookAt(gDat_Battle.lis_WayPoint[1].v3Centre);

			if(g_bPlayerControl)			print("reposit negative");
		}
	}
	
	//	accelate when upside down
	void			Avoid_StickWall_Speed_Up_Down()
	{
		// Called on every collision-stay with path colliders. It rights cars that face away from
		// the track or lie on their side, using counters so that brief contacts are ignored.
		Vector3     v3_tmp1, v3_tmp2, v3_tmp3, v3_tmp4;
		Vector3     v3_Dir;
		float       f_Distance;
		float       f_Angle;


		v3_tmp1     =   Vector3.Normalize(g_v3Pos_Curr - transform.position);	//	curr - car
		v3_tmp3     =   transform.forward;
		v3_tmp3.y   =   0;
		v3_tmp4     =   transform.right;
		
		v3_tmp1.y   =   0;
	
		// Angle between the flattened heading and the current segment direction (previous waypoint
		// to next).
		f_Angle               =   Vector3.Angle(v3_tmp3, g_v3Pos_Next_Dir);

		Vector3 v3_tmp			=	g_v3NexTargetPos - transform.position;
	
		//	avoid sticked anti wall
		v3_tmp3		=	transform.forward;
	
		Vector3 v3_tmpSft		=	Vector3.Lerp(transform.forward, g_v3Pos_Next_Dir, 0.3f);

		v3_tmpSft				=	v3_tmpSft + transform.position;
	
		// Above 80° for more than 60 consecutive calls, the car is turned toward its position plus
		// a 30% blend of forward and segment direction.
		if(f_Angle>80)
		{
			g_n_Face2PointCount++;
			
			if(g_n_Face2PointCount > 60)
			{
				transform.LookAt(v3_tmpSft);
				
				UnityEngine.MonoBehaviour.print("Avoid_StickWall_Speed_Up_Down");
			}
		}
		else
		{
			g_n_Face2PointCount				=	0;
		}	

		Vector3	v3_tmp5		=	transform.localRotation.eulerAngles;

		// A roll between 90° and 270° means the car is on its side or roof; a pitch between 60°
		// and 120° means it is nose-down.
		if((v3_tmp5.z > 90 && v3_tmp5.z < 270) || (v3_tmp5.x > 60 && v3_tmp5.x < 120))
		{
			g_nFlipCount++;
			
			
			// After more than 30 calls in such a pose, the roll is zeroed while the other angles
			// stay as they are.
			if(g_nFlipCount > 30)
			{
				v3_tmp5.z							=	0;

				transform.localRotation				=	Quaternion.Euler(v3_tmp5);
			}
		}
		else
		{
			g_nFlipCount							=	0;
		}
	}

	/// <summary>
	/// Counts consecutive upset-pose calls, and resets when the car is upright.
	/// </summary>
	int					g_nFlipCount			=	0;
	/// <summary>
	/// Counts consecutive calls facing more than 80° off the segment.
	/// </summary>
	int					g_n_Face2PointCount		=	0;	//	for CPU unable to track way point
	Vector3				g_v3_Forward			=	Vector3.zero;

	/// <summary>
	/// Set by brake commands 6 and 7; it makes Boost_Speed_FOV send reverse motor input.
	/// </summary>
	bool				g_bBrake				=	false;
	/// <summary>
	/// Counts side-wall stays close to track height; OnCollisionStay never resets it.
	/// </summary>
	int					g_n_StickSideWallCount	=	0;
	bool				g_bYTurnBlock			=	false;

	//	nitro speed, camera fov and brake control
	void			Boost_Speed_FOV()
	{
		// Remote cars in network modes (10 and above) skip all of this; their motion is not driven
		// here.
		if(!g_bPlayerControl && g_nGameMode>=10)	return;

		// Outside the racing stage, nitro is cancelled outright.
		if(g_nRunStage != 1)
		{
			g_n_Nitro_Stage				=	0;							//	speed reduce, turn off nitro bottle
			g_f_SpeedUpTime				=	0.0f;
		}


		// Scaled speed (velocity × 1.8), the unit compared against maxSpeed and the thresholds
		// below.
		float	f_Speed					=	rigidbody.velocity.magnitude * 1.8f;

		
		
		//	car handling
		if(Mathf.Abs(f_Speed - g_last_speed) > 0.5)
		{
			g_last_speed  = f_Speed;
		}
		

		//	camera
		g_fFovTarget			=	45.0f;
		
		if(g_bPlayerControl)
		{
			
			if(g_n_Nitro_Stage == 1)
			{
				// FOV grows from 45 with nitro progress. Example: 4 s lasting, boost 1.2, at 2 s
				// gives 45 + 45 × 0.5 × 1.2 = 72, which is capped to 70 on the camera.
				g_fFovTarget				=	45.0f + 45.0f * g_f_SpeedUpTime / g_turbo_f_lastingTime * g_turbo_f_boost;
				
				if(g_fFovTarget > 70.0f)
				{
					camfollow.CamFOV		=	70.0f;
				}
				else
				{
					camfollow.CamFOV		=	g_fFovTarget;
				}
			}
			else if(g_n_Nitro_Stage == 0)
			{
				camfollow.CamFOV			=	45;
			}
			else
			{
				// While cooling, FOV falls back toward 45. It is applied only once it is at or
				// below 70, so the camera holds at 70 until then.
				g_fFovTarget				=	45.0f + 45.0f * (1.0f - g_f_NitroCoolingTime / g_turbo_f_coolingTime) * g_turbo_f_boost;
				
				if(g_fFovTarget <= 70.0f)
				{
					camfollow.CamFOV		=	g_fFovTarget;
				}
			}


			// The camera pulls back with speed: distance = 12 + min(5, 5 × scaled speed / 100).
			// Scaled speed 90 gives 16.5.
			float	f_distAddtional		=	5.0f * (rigidbody.velocity.magnitude * 1.8f) / 100.0f;
			
			if(f_distAddtional>5.0f)
				f_distAddtional			=	5.0f;
			
			f_Speed					=	12.0f + f_distAddtional;			//	mode zoom frame
			
			camfollow.distance		=	f_Speed;
		}
		
		
		g_f_Local_Speed						=	1.0f;					//	drive forward

		// Braking sends full reverse input, which backs the car away from walls.
		if(g_bBrake)			g_f_Local_Speed			=	-1.0f;			//	small back speed to avoid wall

		// Hit brake frames from collisions count down one per call.
		if(g_n_Hit_Brake_Count>0)
		{
			g_n_Hit_Brake_Count--;										//	hit constraint

			
			
			//	after constraint, breake if do speed up
			if(rigidbody.velocity.magnitude * 1.8f > 30.0f)				
			{
				// During hit brake frames, reverse input is forced only while scaled speed is
				// above 30.
				g_f_Local_Speed					=	-1.0f;
			}
		}

		gcomp_JCtrl.motorInput			=	g_f_Local_Speed;


		
		//	avoid path stick forward to bg wall speed increase
		float	 fMS				    =  rigidbody.velocity.magnitude * 1.8f;
		
		// Extra forward push only at full throttle, below max speed, and after a path
		// collision-stay this physics step.
		if((gcomp_JCtrl.motorInput >= 1.0f) && (fMS < gcomp_JCtrl.maxSpeed) && g_b_TouchPath)
		{
			var	fForceRate				=	fMS / gcomp_JCtrl.maxSpeed;
			// The force grows with the speed ratio. Example: ratio 0.5 and AccelRate 1 give 600000
			// × 0.5 × 0.625 = 187500.
			var	fAddForce				=	600000.0f * fMS / gcomp_JCtrl.maxSpeed * (0.5f + 0.5f * g_f_AccelRate/4);
			
			rigidbody.AddForce(transform.forward * fAddForce);

			// Cleared so that the push needs a new path contact before it is applied again.
			g_b_TouchPath					=	false;
		}
	}

	
	/// <summary>
	/// True until the first Update, which plays the car's first AudioSource once.
	/// </summary>
	bool				g_b_InitG				=	true;
	public	string		g_str_ParticipantId		=	string.Empty;
	public	int			g_n_GGS_id				=	-1;
	public	Vector3		g_v3_init_Pos			=	Vector3.zero;
	/// <summary>
	/// Cleared at race end or at zero life. It stops commands, item pickup and weapon rolls, and
	/// turns on the player autopilot.
	/// </summary>
	public	bool		g_bRun					=	true;
	//	update transform delegation
	void		Update()
	{
		// A remote car whose player left is frozen completely.
		if(!g_bPlayerControl && g_nGameMode == 10 && g_Net_b_PlayerQuit)			return;
		
		//	init game 1 pervasion
		if(g_b_InitG)
		{
			// A one-time start inside Update, not Start, so it happens after every Start has run.
			g_b_InitG			=	false;
			
			AudioSource					aud_Tmp;
			// GetComponentInChildren also searches this object itself, so the first source found
			// may be on the car itself.
			aud_Tmp						=	GetComponentInChildren<AudioSource>();
			if(g_nSet_SW_Snd==1)		aud_Tmp.Play();
		}

		//	ShieldBubble animation control
		if(!g_bShieldUp)
		{
			// Charge at or above 1: clamp it to exactly 1 so that the equality test in case 8
			// passes.
			if(g_fShieldUPTime >= 1.0f)
			{
				g_fShieldUPTime						=	1.0f;
				g_f_Shield_ProtectionTime_Now		=	0.0f;
			}
			else
			{
				// Recovery progress. Its elapsed timer is reset only when a protection phase ends.
				g_f_Shield_RecoveringTime_Now		+=	Time.deltaTime;
				g_fShieldUPTime						=	g_f_Shield_RecoveringTime_Now / g_f_Shield_RecoveringTime;
			}
		}
		else
		{
			// While protected, the charge drains linearly; a 5 s protection time reads 0.6 after 2
			// s.
			g_f_Shield_ProtectionTime_Now			+=	Time.deltaTime;
			
			g_fShieldUPTime							=	1.0f - g_f_Shield_ProtectionTime_Now / g_f_Shield_ProtectionTime;

			// When drained, the shield turns off, hides the bubble and starts recovery from 0.
			if(g_fShieldUPTime <= 0.0f)
			{
				g_f_Shield_RecoveringTime_Now			=	0.0f;

				g_fShieldUPTime							=	0.0f;
				g_bShieldUp								=	false;
				g_obj_ShieldUp.SetVisible(false);
			}
		}
		
		//	velocity manage
		Boost_Nitro();
		
		// Race time counts only while racing and running.
		if(g_bRun && g_nRunStage == 1)		g_faccRaceTime	+=	Time.deltaTime;
		
		
		//	special function flow
		if(g_bPlayerControl || g_nGameMode != 10)
		{
			// Keeps the controller's copy of the control mode in step every frame.
			gcomp_JCtrl.g_b_PlayerControl					=	g_bPlayerControl;
			gcomp_JCtrl.g_nPlayerControlType				=	g_PlayerControlType;
					
			// Nitro raises both the speed cap and the RPM cap by the boost factor. Example: 180 ×
			// 1.3 boost × 0.8 off-path factor × 1 CPU factor = 187.2.
			if(g_n_Nitro_Stage == 1)
			{
				gcomp_JCtrl.maxSpeed					=	g_f_MaxSpeed * g_turbo_f_boost * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
				gcomp_JCtrl.MaxEngineRPM				=	g_f_Max_RPM * g_turbo_f_boost;
			}
			else
			{
				gcomp_JCtrl.maxSpeed					=	g_f_MaxSpeed * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
				gcomp_JCtrl.MaxEngineRPM				=	g_f_Max_RPM;
			}
		}
		
		
		
		// Cooldown clock read by Reposition_ClosePoint, which needs more than 1 s between moves.
		g_f_Time2AllowRepos		+=	Time.deltaTime;
		
		if(g_bPlayerControl || g_nGameMode != 10)
		{
			// On the first frame the body is released so it can settle, and on frame 90 it is
			// frozen as kinematic; RunStart(1) releases it for the race.
			g_nKinectRunCount						++;
			
			if(g_nKinectRunCount == 1)
				base.rigidbody.isKinematic			=	false;
			else if(g_nKinectRunCount == 90)
				base.rigidbody.isKinematic			=	true;
		}
		

		//	car moving related code
		if(g_nRunStage						==	0)	return;				//	blue light state

		// Lets Rand_LineID change lanes only after 30 Updates.
		g_nChangeLineCount						++;						//	racetrackline algorithm parameter
		
		if(g_nGameMode							==	2)					//	mode life
		{
			// In mode 2, the score gains the truncated speed every frame.
			g_nScore								+=	(int)rigidbody.velocity.magnitude;
		}
					
					
		// The order matters: steering writes wheel angles first, then Boost_Speed_FOV sets motor
		// input, then the reposition check may move the car.
		CPU_Run_T2();													//	CPU
		Player_Run();													//	player manual control
		Player_AntiSlipOut_Run_T2();									//	player autopoint
		Boost_Speed_FOV();												//	camera fov


		Check_Need_Repos();

		//	calculate way point length for scoreboard
		if(g_Race_nLastSetBlock==-1)												//	relative coordinate
		{
			// Before the first block, progress is the negative distance to the next waypoint.
			g_Race_fAccDistance			=	Vector3.Magnitude(g_v3Pos_Next - transform.position) * -1.0f;
		}
		else
		{
			// After that, it is the distance from a point 0.54 units ahead of the car back to the
			// last passed waypoint.
			g_Race_fRunLength			=	Vector3.Magnitude((transform.position + transform.forward * 0.54f) - g_v3Pos_Curr);
		}

		g_fCircleTime				+=	Time.deltaTime;												//	stopwatch
	}
	
	
	
	/// <summary>
	/// Runs after all Updates, so the sent state includes this frame's changes.
	/// </summary>
	void		LateUpdate()
	{
		//	send info
		Net_SendInfo();
	}
	
	/////////////////////////////////////////
	void		Net_SendInfo()
	{
		// Only the local player's car in modes 15, 20 and 25 sends its wheel torques, gear,
		// velocity, transform, inputs, turbo, speed cap, steer angle and weapon orientation.
		if(g_bPlayerControl)
		{
			if(g_nGameMode == 15 || g_nGameMode == 20 || g_nGameMode == 25)
			{
				NetCoreWork.Send2O_CarInfo(0,
				                           gcomp_JCtrl.Wheel_FL.motorTorque,
				                           gcomp_JCtrl.Wheel_FR.motorTorque,
				                           gcomp_JCtrl.Wheel_RL.motorTorque,
				                           gcomp_JCtrl.Wheel_RR.motorTorque,
				                           gcomp_JCtrl.CurrentGear,
				                           gcomp_JCtrl.rigidbody.velocity,
				                           transform.position, transform.forward, transform.rotation,
				                           gcomp_JCtrl.motorInput, gcomp_JCtrl.g_f_TurboBoost, gcomp_JCtrl.maxSpeed
				                           , gcomp_JCtrl.Wheel_FL.steerAngle
				                           , g_Script_Now_Missile.g_n_WeaponOritent);
				
			}
		}
	}
	
	
	//	when blocks collide
	void			OnTriggerEnter(Collider other)
	{
		// bResult marks a sensor block that is an acceptable next step, and bWayPoint marks that
		// the trigger was a sensor block.
		bool		bResult					=	false;
		int			n_CurIdx				=	0;
		bool		bWayPoint				=	false;


		if(!other.gameObject)		return;


		// Sensor blocks are named SB_<index>.
		if(other.gameObject.name.Contains("SB_"))				//	sensor block
		{
			// Field 1 after splitting on '_' must be an integer; int.Parse throws otherwise.
			string[] arrstr_sec				=	other.gameObject.name.Split('_');

			n_CurIdx					=	int.Parse(arrstr_sec[1]);
			

			//	distinguish wheather begin or not (for safe)

			if(!g_b_ZeroWPTouch && n_CurIdx == 0)
			{
				// Touching SB_0 arms lap and backward-step tracking.
				g_b_ZeroWPTouch			=	true;
			}
			
			bWayPoint					=	true;
			// Example: SB_3 gives 4, one past the block that was touched.
			n_CurIdx					+=	1;								//	next waypoint	
		}
		else if(other.gameObject.name.Contains("Sensor_Acc"))	//	nitro pad
		{
			// Nitro pads force nitro regardless of the current stage.
			mv_Speed_Up(true);
		}		
		else if(other.gameObject.name.Contains("Sensor_Item") && g_bRun)		//	item pad
		{
			// Item pads give a random item only while the car is still running.
			Rand_GetItem();
		}



		//	check forward is near checkpoint

		if(n_CurIdx < nColliderID + 5 && bWayPoint)				bResult					=	true;				//	near next point
		
		// Going back by two or more blocks repositions the car. Example: with nColliderID 13,
		// touching SB_10 gives 11 < 12, so the car is moved.
		if(n_CurIdx < (nColliderID - 1) && g_b_ZeroWPTouch && bWayPoint)							//	stepped back
		{
			//	reposition now


			Reposition_ClosePoint();
			MonoBehaviour.print("ontrigger repos " + n_CurIdx + "  " + nColliderID);
		}					



		//	when adjacent point is larger then 5, except


		if(other.gameObject.name.Contains("SB_") && bResult && g_b_ZeroWPTouch)							//	ahead a near waypoint
		{
			// The lap flag was set when the previous accepted block wrapped the target to waypoint
			// 0; the next accepted block completes the lap.
			if(g_bNextRoadSet_CircleUp == true)				//	lap +1
			{
				g_bNextRoadSet_CircleUp					=	false;
				
				g_nCircle								=	g_nCircle + 1;
				
				Rand_LineID();															//	race line change job every loop end
				
				// Past the last lap the car stops racing, hands control to the autopilot and keeps
				// the lap count at the total.
				if(g_nCircle > g_nRace_TotalCircle)
				{
					g_bRun								=	false;
					
					g_n_AnitSlipOut						=	1;
					g_nCircle							=	g_nCircle - 1;
				}				
			}


			Vector3			v3_Tmp1, v3_Tmp2, v3_Tmp3;

			v3_Tmp1						=	new Vector3();
			v3_Tmp2						=	new Vector3();
			v3_Tmp3						=	new Vector3();


			//	after car passes each way point, calculate 

			g_Race_fAccDistance			+=	(g_v3Pos_Next - g_v3Pos_Curr).magnitude;
			// Adds the length of the finished segment, then makes its end the new current
			// waypoint.
			g_v3Pos_Curr					=	g_v3Pos_Next;										//	renewal current wp

			// Stores the touched index + 1; Reposition_ClosePoint and helicopter spawning use it.
			g_Race_nLastSetBlock			=	n_CurIdx;

			// The player's block is published to a static field on CreateTraps.
			if(g_bPlayerControl)	CreateTraps.g_n_Player_Rech_Block			=	n_CurIdx;			//	block position is need for traps	


			// Now two past the touched block; the target is waypoint n_CurIdx - 1. Touching SB_3
			// therefore targets waypoint 4 and sets nColliderID to 5.
			n_CurIdx						+=	1;													//	wp array is started with 0
			

			Vector3		v3_tmp;


			//	next waypoint recalculate 
			int			nTmpLast		=	gDat_Battle.lis_WayPoint.Count - 1;

			// When the index lies inside the list, the target is that waypoint and the direction
			// runs from the previous waypoint to it.
			if(n_CurIdx - 1 < gDat_Battle.lis_WayPoint.Count && (n_CurIdx - 1) >= 0)						//	index set : 4 case
			{
				nColliderID				=	n_CurIdx;

				v3_Tmp1					=	gDat_Battle.lis_WayPoint[n_CurIdx - 1].v3Centre;
				v3_Tmp2					=	gDat_Battle.lis_WayPoint[n_CurIdx - 1].v3Left_Dir;
				v3_Tmp3					=	gDat_Battle.lis_WayPoint[n_CurIdx - 1].v3Right_Dir;

				if(n_CurIdx > 1)
				{
					g_v3Pos_Next_Dir			=	gDat_Battle.lis_WayPoint[n_CurIdx - 1].v3Centre - gDat_Battle.lis_WayPoint[n_CurIdx - 2].v3Centre;
				}
				else
				{
					g_v3Pos_Next_Dir			=	gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nTmpLast].v3Centre;
				}
			}
			else
			{
				// Past the end of the list: wrap to waypoint 0, reset the expected index to 1 and
				// arm the lap flag. With 20 waypoints, touching SB_19 wraps.
				v3_Tmp1					=	gDat_Battle.lis_WayPoint[0].v3Centre;
				nColliderID				=	1;
				g_bNextRoadSet_CircleUp	=	true;

				v3_Tmp2					=	gDat_Battle.lis_WayPoint[0].v3Left_Dir;
				v3_Tmp3					=	gDat_Battle.lis_WayPoint[0].v3Right_Dir;


				g_v3Pos_Next_Dir		=	gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nTmpLast].v3Centre;
			}

			// These three feed the lateral offsets below and the next steering pass.
			g_v3Pos_Next				=	v3_Tmp1;
			g_v3Pos_Next_L				=	v3_Tmp2;
			g_v3Pos_Next_R				=	v3_Tmp3;

			v3_tmp						=	transform.position + transform.forward / 500.0f;

			//	way point position target vector apply track line shape
			Vector3		v3_Offset;
			
			v3_Offset					=	new Vector3 ();
			v3_Offset					=	Vector3.zero;		
		
			//	add offset steering
			if(!g_bPlayerControl)
			{
				// CPU cars offset by lane: the sign picks left or right, and the absolute value
				// scales it.
				if(g_fRaceTrackLineID<0)
				{
					v3_Offset				=	g_v3Pos_Next_L * Mathf.Abs(g_fRaceTrackLineID);
				}		
				else if(g_fRaceTrackLineID>0)
				{
					v3_Offset				=	g_v3Pos_Next_R * Mathf.Abs(g_fRaceTrackLineID);
				}
				else
				{
					v3_Offset				=	Vector3.zero;
				}
			}
			else if(g_n_AnitSlipOut == 0)
			{
				// A player car without the autopilot offsets by g_fSteerWheel; when it is 0, the
				// target stays on the centre.
				if(g_fSteerWheel<0)
				{
					v3_Offset				=	g_v3Pos_Next_L * g_fSteerWheel;
				}		
				else if(g_fSteerWheel>0)
				{
					v3_Offset				=	-g_v3Pos_Next_R * g_fSteerWheel;
				}
			}
			

			// Immediate target, also the LookAt point of Turn_Head_To_WayPoint.
			g_v3NexTargetPos				=	v3_Tmp1 + v3_Offset;
			
			g_v3pos							=	v3_Tmp1;
			g_v3Diff						=	v3_Tmp1 - v3_tmp + v3_Offset;



			//	more two waypoints forward
			int		n_CurIdxTmp2			=	n_CurIdx + 1;
			
			// The look-ahead waypoint is one further along and wraps to 0 past the end.
			if(n_CurIdxTmp2 - 1 < gDat_Battle.lis_WayPoint.Count && (n_CurIdxTmp2 - 1) >= 0)
			{
				v3_Tmp1					=	gDat_Battle.lis_WayPoint[n_CurIdxTmp2 - 1].v3Centre;
				v3_Tmp2					=	gDat_Battle.lis_WayPoint[n_CurIdxTmp2 - 1].v3Left_Dir;
				v3_Tmp3					=	gDat_Battle.lis_WayPoint[n_CurIdxTmp2 - 1].v3Right_Dir;
			}
			else
			{
				v3_Tmp1					=	gDat_Battle.lis_WayPoint[0].v3Centre;

				v3_Tmp2					=	gDat_Battle.lis_WayPoint[0].v3Left_Dir;
				v3_Tmp3					=	gDat_Battle.lis_WayPoint[0].v3Right_Dir;
			}

			g_v3Pos_Next_L2				=	v3_Tmp2;
			g_v3Pos_Next_R2				=	v3_Tmp3;
			
			
			
			// The same lateral rules are applied to the look-ahead waypoint's vectors.
			v3_Offset					=	Vector3.zero;
			
			if(!g_bPlayerControl)
			{
				if(g_fRaceTrackLineID<0)
				{
					v3_Offset				=	g_v3Pos_Next_L2 * Mathf.Abs(g_fRaceTrackLineID);
				}		
				else if(g_fRaceTrackLineID>0)
				{
					v3_Offset				=	g_v3Pos_Next_R2 * Mathf.Abs(g_fRaceTrackLineID);
				}
				else
				{
					v3_Offset				=	Vector3.zero;
				}
			}
			else if(g_n_AnitSlipOut == 0)
			{
				if(g_fSteerWheel<0)
				{
					v3_Offset				=	g_v3Pos_Next_L2 * g_fSteerWheel;
				}		
				else if(g_fSteerWheel > 0)
				{
					v3_Offset				=	-g_v3Pos_Next_R2 * g_fSteerWheel;
				}
			}

			// CPU_Run_T2 averages the two targets, and the repositioning code faces the midpoint
			// between the next waypoint and this one.
			g_v3NexTargetPos2			=	v3_Tmp1 + v3_Offset;			
			g_v3pos2					=	v3_Tmp1;
		}
	}
	
	void			Update_Vibration()
	{
		if(nLine==0)
		{
			if(g_nSet_SW_Vibra == 1)
			{
				Handheld.Vibrate();
			}
		}
	}
	
	//	crash handling
	void			OnCollisionEnter(Collision collision) 
	{
		// Both effect prefabs must be assigned; otherwise every hit is ignored. Name checks run in
		// order, so the first substring match decides how the hit is handled.
		if (collision.contacts.Length <=0)			return;		//	free if invalid
		
		if (!collision.gameObject)					return;
		
		if (!Effect_Smoke_Big)						return;
		if (!Effect_Spark)							return;
		
		
		Vector3		v3_ForceDirection;
		
		
		//	bullet davastime is smaller
		if(collision.gameObject.name.Contains("Bullet") == true)
		{
			// Bullet hit: ignored under the shield or without a bullet component.
			bullet			js_Temp;
			
			js_Temp									=	collision.gameObject.GetComponent<bullet>();
			
			if(!js_Temp)							return;
			if(g_bShieldUp)							return;				

			float	f_Power, fDirT;
			
			f_Power									=	(float)js_Temp.g_nDestoryPower - g_nArmorDefend;
			// A random yaw jolt within the integer range [-power, power - 1]; power 5 turns the
			// car by -5 to 4 degrees.
			fDirT									=	(float)UnityEngine.Random.Range(-(js_Temp.g_nDestoryPower), js_Temp.g_nDestoryPower);
			
			//	body durability
			BodyHealth_Value(-js_Temp.g_nDestoryPower);
			
			
			Vector3	v3_Forward						=	transform.eulerAngles;
			v3_Forward.y							+=	fDirT;
			// The jolt replaces the rotation directly, not through physics.
			transform.rotation						=	Quaternion.Euler(v3_Forward);
			
			// Reverse input now, then one hit brake frame per point of power in Boost_Speed_FOV.
			gcomp_JCtrl.motorInput					=	-1.0f;
			
			g_n_Hit_Brake_Count						=	js_Temp.g_nDestoryPower;
			
			//	body led
			if(g_n_BodyHealthStatus					==	0)	g_blink_body_norm		.BlinkStart(30, true);
			else												g_blink_body_damg			.BlinkStart(30, true);
			
			
			g_n_Non_Accel_Count						=	0;
			g_n_Non_Accel_Level						=	10;
			
			
			// Remote cars in mode 10 snap back to their last network position, so local physics
			// cannot push them off it.
			if(!g_bPlayerControl && g_nGameMode == 10)
			{
				this.transform.position				=	g_Net_v3_Pos;
				g_f_Pos_Lerp						=	0.0f;
			}
			
		}	//	bullet end
		
		
		//	missile small case
		else if(collision.gameObject.name.Contains("Missile") == true)
		{
			float	f_Power;
			// Missile hit: ignored under the shield or without a missile component.
			Missile	js_Temp						=	collision.gameObject.GetComponent<Missile>();
			GameObject	gobj_Instance;

			if(!js_Temp || g_bShieldUp)			return;



			// Health drops by power / 10 using integer division, so power 25 costs 2.
			f_Power							=	(float)js_Temp.g_nDestoryPower - g_nArmorDefend;
			
			//	durability
			BodyHealth_Value(-js_Temp.g_nDestoryPower / 10);
			
			
			g_n_Non_Accel_Count				=	0;
			g_n_Non_Accel_Level				=	60;


			// A random offset within ±0.5 on x and z makes the lift tilt the car.
			v3_ForceDirection.x				=	UnityEngine.Random.Range(-0.50f, 0.50f);
			v3_ForceDirection.y				=	0.0f;
			v3_ForceDirection.z				=	UnityEngine.Random.Range(-0.50f, 0.50f);
			
			
			// Upward force = (power - armor) × 1000; armor above power makes it push down.
			f_Power							=	(js_Temp.g_nDestoryPower - g_nArmorDefend) * 1000;
			
			base.rigidbody.AddForceAtPosition(Vector3.up * f_Power, transform.position + v3_ForceDirection);

			if(g_n_BodyHealthStatus			==	0)	g_blink_body_norm		.BlinkStart(30, true);
			else										g_blink_body_damg			.BlinkStart(30, true);
			
			// The CPU may change lanes after the blast.
			Rand_LineID();
			
			//	expolse
			Quaternion quat_Exp				=	Quaternion.FromToRotation(Vector3.up, Vector3.zero);
			Vector3	   v3_tmp;

			
			v3_tmp							=	transform.position;
			
			gobj_Instance					=	(GameObject) Instantiate(Effect_Smoke_Big, v3_tmp, quat_Exp);

			// The smoke follows the car. The prefab must carry followObj, or GetComponent returns
			// null here.
			followObj		scp_follow		=	gobj_Instance.GetComponent<followObj>();

			scp_follow.follow_GObj			=	gameObject;

			
			
			if(!g_bPlayerControl && g_nGameMode == 10)
			{
				this.transform.position					=	g_Net_v3_Pos;
				g_f_Pos_Lerp							=	0.0f;
			}
		}	//	missile end
		
		
		//	circuit crash case
		else if(collision.gameObject.name.Contains("caa") == true)
		{		
				
			//	sparkle
			ContactPoint	contact				=	collision.contacts[0];
			// The spark is oriented along the surface normal at the first contact point.
			Quaternion		quat				=	Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3			pos					=	contact.point;
			
			GameObject		gobj_Explosion		=	(GameObject) Instantiate(Effect_Spark, pos, quat);
			
			
			//	crash sound
			if(g_nSet_SW_Snd == 1)	SndEffect_Play(2);
			
			//	angle toward the hit object
			Vector3			v3_Temp;
			// Only near head-on hits (the object's position within 60° of forward) add 10 brake
			// frames.
			v3_Temp					=	collision.gameObject.transform.position - transform.position;
			
			float	fTmpAngle		=	Vector3.Angle(transform.forward, v3_Temp);
			
			if(fTmpAngle < 60.0f)
			{
				g_n_Hit_Brake_Count			=	10;
			}
			
			
			if(!g_bPlayerControl && g_nGameMode == 10)
			{
				this.transform.position					=	g_Net_v3_Pos;
				g_f_Pos_Lerp							=	0.0f;
			}								
			Rand_LineID();
		}							
		
		else if(collision.gameObject.name.Contains("COLLIDER_SIDE_OUT") == true)
		{		
			
			//	spark effect
			ContactPoint	contact				=	collision.contacts[0];
			// Side-wall hits give a spark and the crash sound, with no damage.
			Quaternion		quat				=	Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3			pos					=	contact.point;
			
			GameObject		gobj_Explosion		=	(GameObject) Instantiate(Effect_Spark, pos, quat);
			
			// The crash sound plays only when the sound switch is 1.
			if(g_nSet_SW_Snd==1)	SndEffect_Crash		.Play();
			
			
			if(!g_bPlayerControl && g_nGameMode == 10)
			{
				this.transform.position					=	g_Net_v3_Pos;
				g_f_Pos_Lerp							=	0.0f;
			}			
		}

		else if(collision.gameObject.name.Contains("Mine") == true)
		{
			// Mine hit: ignored without a mine component or under the shield.
			Mine			js_Temp			=	collision.gameObject.GetComponent<Mine>();

			if(!js_Temp) return;
			if(g_bShieldUp)		return;
						
			// Three brake frames; health and lift follow the same power / 10 and ×1000 rules as
			// missiles.
			g_n_Hit_Brake_Count				=	3;
			
			g_n_Non_Accel_Count				=	0;
			g_n_Non_Accel_Level				=	120;
			
			v3_ForceDirection.x				=	UnityEngine.Random.Range(-0.50f, 0.50f);
			v3_ForceDirection.y				=	0.0f;
			v3_ForceDirection.z				=	UnityEngine.Random.Range(-0.50f, 0.50f);

			//	body durability
			BodyHealth_Value(-js_Temp.g_nDestoryPower / 10);
			
			float		f_Power				=	(js_Temp.g_nDestoryPower - g_nArmorDefend) * 1000;
			
			base.rigidbody.AddForceAtPosition(Vector3.up * f_Power, transform.position + v3_ForceDirection);

			if(g_n_BodyHealthStatus			==	0)	g_blink_body_norm		.BlinkStart(30, true);
			else										g_blink_body_damg			.BlinkStart(30, true);
			
			if(!g_bPlayerControl && g_nGameMode == 10)
			{
				this.transform.position					=	g_Net_v3_Pos;
				g_f_Pos_Lerp							=	0.0f;
			}			
		}

		else if(collision.gameObject.name.Contains("traps") == true)
		{
			// Traps ignore the shield: 10 brake frames and 100 health damage.
			g_n_Hit_Brake_Count				=	10;
			
			g_n_Non_Accel_Count				=	0;
			g_n_Non_Accel_Level				=	10;

			BodyHealth_Value(-100);									//	damage 100

			if(g_nGameMode == 2)
			{
				// In mode 2, life drops by 100 - armor × 10; armor 3 costs 70. At 0 or below, life
				// stays at 0 and the car stops.
				g_nLife							-=	100 - g_nArmor * 10;		//	damage by falling on traps in mode life

				if(g_nLife<=0)
				{
					g_nLife						=	0;
					g_bRun						=	false;
					
				}
			}
			
			if(!g_bPlayerControl && g_nGameMode == 10)
			{
				this.transform.position					=	g_Net_v3_Pos;
				g_f_Pos_Lerp							=	0.0f;
			}
		}
	}
	
	//	crash handling
	void			OnCollisionStay(Collision collision)
	{
		// Runs each physics step while touching something. It keeps the road factor current and
		// runs the stuck checks.
		if (collision.contacts.Length <=0)			return;
		
		if (!collision.gameObject)					return;
		
		
		if(collision.gameObject.name.Contains("PATH_OUT") == true)
		{
			// Off-path surface caps speed at 80% through the maxSpeed product in Update.
			g_f_road_speed_factor				=	0.8f;
			
			Avoid_StickWall_Speed_Up_Down();
			
			g_b_TouchPath						=	true;
		}
		else if(collision.gameObject.name.Contains("PATH_IN") == true)
		{
			// Back on the path restores the full cap; both path kinds arm the extra forward push.
			g_f_road_speed_factor				=	1.0f;
			Avoid_StickWall_Speed_Up_Down();
			g_b_TouchPath						=	true;
		}
		
		else if(collision.gameObject.name.Contains("COLLIDER_SIDE_OUT") == true)
		{
			// Only contacts within 10 units above the last spline point count, so a car far up a
			// wall or in the air is not turned.
			if(transform.position.y < g_v3_LastSplinePos.y + 10.0f)
			{
				g_n_StickSideWallCount++;
				
				// Past 30 counted stays, every further side-wall stay turns the car toward its
				// target.
				if(g_n_StickSideWallCount > 30)
				{
					Turn_Head_To_WayPoint();
				}
			}
			
			// CPU cars may switch lanes while scraping the wall.
			Rand_LineID();
		}
	}
	
	///////////////////////////////
	Vector3	ClosestPoint(Vector3 vA, Vector3 vB, Vector3 vPoint)
	{
		// Projects vPoint onto the infinite line through vA and vB, without clamping to the
		// segment. A=(0,0,0), B=(10,0,0), P=(3,5,0) gives (3,0,0).
		return Vector3.Project(vPoint - vA, vB - vA) + vA;
	}
	
	///////////////////////////////
	
	//	set the sound flag of the car controller
	public	void		SetCarKit_Sound_Flag(int	_Flag)
	{
		// Looks the controller up again, so this works even before Start has run.
		gcomp_JCtrl				=	base.GetComponentInChildren<CarControllerV1_4>();
		
		gcomp_JCtrl.g_n_Sound	=	_Flag;
		gcomp_JCtrl				.CheckAllowSound();
	}
	
	//	reposition when fallen or stuck
	void		Check_Need_Repos()
	{
		// Remote cars in modes above 10 skip this check.
		if(!g_bPlayerControl && g_nGameMode > 10)			return;
		
		// Falling below world height 0 moves the car back, subject to the one-second cooldown.
		if (transform.position.y < 0.0f)
		{
			Reposition_ClosePoint();	
		}
		
		// While more than 10 units above the last spline point, the low-speed counter neither
		// grows nor resets.
		if(transform.position.y > g_v3_LastSplinePos.y + 10.0f)		return;
		
		float	fAccel		=	Mathf.Abs(rigidbody.velocity.magnitude * 1.8f);
		
		// Counts consecutive Updates below scaled speed 15.
		if(fAccel < 15.0f)
		{
			g_n_Repos_Low_Speed_Count++;

			UnityEngine.MonoBehaviour.print("low speed " + g_n_Repos_Low_Speed_Count);
		}
		else
		{
			g_n_Repos_Low_Speed_Count				=	0;
		}
		
		// Past 210 such Updates the car is moved back. The counter resets even if the cooldown
		// blocked the move.
		if(g_n_Repos_Low_Speed_Count > 210)
		{
			Reposition_ClosePoint();
			
			g_n_Repos_Low_Speed_Count				=	0;
		}
	}
	
	
	
	
	/// <summary>
	/// Moves the car back to the track at most once per second, using g_f_Time2AllowRepos. Front
	/// motor torque is cleared so the car does not launch.
	/// </summary>
	public void				Reposition_ClosePoint()
	{
		Vector3 	v3_ClosestPoint;
		
		// After the first block, the car goes 2 units above the last passed waypoint.
		if(g_Race_nLastSetBlock >= 0	&& g_f_Time2AllowRepos>1.0f)
		{	
			g_f_Time2AllowRepos			=	0.0f;
			
			v3_ClosestPoint				=	g_v3Pos_Curr;
			v3_ClosestPoint.y			=	v3_ClosestPoint.y + 2.0f;
			transform.position			=	v3_ClosestPoint;
			
			// The car faces the midpoint of the next two waypoints, at its own height, so it
			// points along the track.
			Vector3 v3_Temp		=	(g_v3Pos_Next + g_v3pos2) / 2.0f;
			
			v3_Temp.y			=	v3_ClosestPoint.y;
			transform.LookAt(v3_Temp);
			
			if(g_bPlayerControl)		print("reposit a");
			
			gcomp_JCtrl.Wheel_FL.motorTorque	=	0.0f;
			gcomp_JCtrl.Wheel_FR.motorTorque	=	0.0f;
		}
		else if(g_Race_nLastSetBlock  < 0	&& g_f_Time2AllowRepos>1.0f)
		{
			g_f_Time2AllowRepos			=	0.0f;
			
			// Before the first block, the car goes to waypoint 0 and faces waypoint 1.
			Vector3 v3_tmp  =   gDat_Battle.lis_WayPoint[0].v3Centre;

			v3_tmp.y		=	v3_tmp.y + 2.0f;
			transform.position			=	v3_tmp;
			
			Vector3 temp  = gDat_Battle.lis_WayPoint[1].v3Centre;
			
			
			temp.y						=	v3_tmp.y;
			transform.LookAt(temp);


			if(g_bPlayerControl)		print("reposit negative");

			gcomp_JCtrl.Wheel_FL.motorTorque	=	0.0f;
			gcomp_JCtrl.Wheel_FR.motorTorque	=	0.0f;
		}
	}

	/// <summary>
	/// Applies the car's tuning levels from XML_DB.g_lis_cardetail. Each row has a category nT, a
	/// level nLv and an underscore-separated strContent. If several rows match, the last one wins.
	/// Unlike Update_Inside_Property, this version checks field counts and skips weapons, skin and
	/// brakes.
	/// </summary>
	public void				Update_Inside_Property_Indiv()
	{
		int 	i;
		string	str_XML_Temp		=	string.Empty;
		
		string[]			str_Arr;
		
		
		//	engine val
		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			// Category 1 (engine): max speed, engine torque, max RPM.
			if((int)XML_DB.g_lis_cardetail[i].nT==1 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS1_Engine)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				
				// Rows with too few fields are skipped, and the old values remain.
				if(str_Arr.Length >= 3)
				{
					g_f_MaxSpeed			=	(float)(float.Parse(str_Arr[0]));
					gcomp_JCtrl.maxSpeed	=	(float)(float.Parse(str_Arr[0]));
					
					gcomp_JCtrl.EngineTorque=	(float)(float.Parse(str_Arr[1]));
					g_f_Max_RPM				=	(float)(float.Parse(str_Arr[2]));
				}
			}
		}
		
		

		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==2 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS2_Turbo)
			{
				str_XML_Temp					=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr 						=	str_XML_Temp.Split('_');
				
				if(str_Arr.Length >= 4)
				{
					// Category 2 (turbo): field 0 is not read; fields 1, 2 and 3 are boost,
					// lasting time and cooling time. The last two must be integers.
					g_turbo_f_boost				=	(float)(float.Parse(str_Arr[1]));
					g_turbo_f_lastingTime		=	int.Parse(str_Arr[2]);
					g_turbo_f_coolingTime		=	int.Parse(str_Arr[3]);
				}
			}
		}
		
		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==3 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS3_Gear)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				
				// Category 3: five gear ratios. The controller's GearRatio must have at least five
				// entries.
				if(str_Arr.Length >= 5)
				{
					gcomp_JCtrl.GearRatio[0]			=	(float)(float.Parse(str_Arr[0]));
					gcomp_JCtrl.GearRatio[1]			=	(float)(float.Parse(str_Arr[1]));
					gcomp_JCtrl.GearRatio[2]			=	(float)(float.Parse(str_Arr[2]));
					gcomp_JCtrl.GearRatio[3]			=	(float)(float.Parse(str_Arr[3]));
					gcomp_JCtrl.GearRatio[4]			=	(float)(float.Parse(str_Arr[4]));
				}
			}
		}
		

		//	val other
		g_f_AccelRate				=	g_n_CS3_Gear + 1;
		// Example: wheel level 2 and suspension level 1 give 5, so the controller rate becomes 2 -
		// 0.5 = 1.5.
		g_f_ControlRate				=	g_n_CS4_Wheel + g_n_CS6_susp + 2;


		gcomp_JCtrl.g_f_ControlRate	=	2.0f - g_f_ControlRate / 10.0f;




		// Friction, suspension and shield values default to 1.0 when no row matches.
		float				fFrictionStf, fSwayStf;
		fFrictionStf		=	1.0f;
		fSwayStf			=	1.0f;

		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==4 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS4_Wheel)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				
				// Category 4: forward friction stiffness, then sideways stiffness.
				if(str_Arr.Length >= 2)
				{
					fFrictionStf			=	(float)(float.Parse(str_Arr[0]));
					fSwayStf				=	(float)(float.Parse(str_Arr[1]));
				}
			}
		}
		
		float				fDistStf, fSpcStf, fDmpStf;
		fDistStf			=	1.0f;
		fSpcStf				=	1.0f;
		fDmpStf				=	1.0f;
		
		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==6 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS6_susp)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				
				if(str_Arr.Length >= 3)
				{
					// Category 6: suspension distance, spring and damper.
					fDistStf		=	(float)(float.Parse(str_Arr[0]));
					fSpcStf			=	(float)(float.Parse(str_Arr[1]));
					fDmpStf			=	(float)(float.Parse(str_Arr[2]));
				}
			}
		}

		
		float				fShieldTime, fShieldRecoverTime;
		fShieldTime			=	1.0f;
		fShieldRecoverTime	=	1.0f;
		
		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			// Category 8, chosen by the shield level: protection time, then recovery time, both in
			// seconds.
			if((int)XML_DB.g_lis_cardetail[i].nT==8 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS6_shield)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				
				if(str_Arr.Length >= 2)
				{
					fShieldTime											=	(float)(float.Parse(str_Arr[0]));
					fShieldRecoverTime									=	(float)(float.Parse(str_Arr[1]));
					g_f_Shield_ProtectionTime							=	fShieldTime;			
					g_f_Shield_RecoveringTime							=	fShieldRecoverTime;
				}
			}
		}
		
		Component[]				comp_Cull;
		WheelFrictionCurve		side;
		WheelFrictionCurve		forward;
		JointSpring				spring;
		
		// The same friction and suspension values go to every wheel collider under the car.
		comp_Cull				=	GetComponentsInChildren<WheelCollider>();
		
		foreach (WheelCollider	wheelCollider in comp_Cull)
		{
			side				=	wheelCollider.sidewaysFriction;
			side.stiffness		=	fSwayStf;
			wheelCollider.sidewaysFriction								=	side;
			
			forward				=	wheelCollider.forwardFriction;
			forward.stiffness	=	fFrictionStf;
			wheelCollider.forwardFriction								=	forward;
			
			spring				=	wheelCollider.suspensionSpring;
			// Distance is set on the collider; spring and damper go into a copy that is assigned
			// back afterwards.
			wheelCollider.suspensionDistance							=	fDistStf;
			spring.spring		=	fSpcStf;
			spring.damper		=	fDmpStf;
			wheelCollider.suspensionSpring								=	spring;
			
		}
	}
	
	/// <summary>
	/// Full setup for the chosen car: body state, weapon models, skin and every tuning category
	/// including brakes. The string parses here assume each matching row has enough fields.
	/// </summary>
	public void				Update_Inside_Property()
	{
		int 	i;
		string	str_XML_Temp		=	string.Empty;

		//	body state
		g_n_BodyHealthStatus		=	0;
		
		// Shows the normal body on every bodyStatus child.
		Change_BodyStatus();
		
		
		//	missle launcher
		Component[] 			comp_Cull;
		string[]			str_Arr;
		
		// Each launcher child gets every weapon model id. The launcher whose model matches the
		// chosen one becomes the active launcher.
		comp_Cull				=	GetComponentsInChildren<Shoot_Missile>();
		foreach (Shoot_Missile	sc_Tmp in comp_Cull)
		{
			sc_Tmp.BodyShow(g_nWD_L_Launcher,
			                g_nWD_L_Rocket_SRKM_Ground, g_nWD_L_Rocket_SRKM_Sky,
			                g_nWD_L_Rocket_LRKM_Ground, g_nWD_L_Rocket_LRKM_Sky,
			                g_nWD_L_Rocket_AntiM_Ground, g_nWD_L_Rocket_AntiM_Sky);
			
			// If no launcher matches, the previous script remains; Net_SendInfo reads it.
			if(sc_Tmp.g_nModel_ID	==	g_nWD_L_Launcher)	g_Script_Now_Missile	=	sc_Tmp;
		}
		
		
		
		//	gun
		comp_Cull				=	GetComponentsInChildren<Shoot_Gun>();
		foreach (Shoot_Gun		sc_Tmp in comp_Cull)
		{
			sc_Tmp.BodyShow(g_nWD_L_Gun);
			
			// Picks the gun for each side from the models equal to the chosen gun.
			if(sc_Tmp.g_nModel_ID==g_nWD_L_Gun && sc_Tmp.g_nGunPosSide==0)
				g_Script_Now_Gun0		=	sc_Tmp;

			if(sc_Tmp.g_nModel_ID==g_nWD_L_Gun && sc_Tmp.g_nGunPosSide==1)
				g_Script_Now_Gun1		=	sc_Tmp;
		}
		
		
		
		comp_Cull				=	GetComponentsInChildren<Shoot_Mine>();
		foreach (Shoot_Mine		sc_Tmp in comp_Cull)
		{
			sc_Tmp.BodyShow(g_nWD_L_Mine);

			// Every mine thrower is shown, and the last one in the list becomes active, without a
			// model check.
			g_Script_Now_Mine	=	sc_Tmp;
		}
		
		/////////////////////////////////////////////////////////
		//	Body color load
		comp_Cull				=	GetComponentsInChildren<carSkin>();
		
		// Skins change only for colour indices 0 to 3.
		if(g_n_CS0_Color >= 0 && g_n_CS0_Color < 4)
		{
			foreach (carSkin	sc_Tmp in comp_Cull)
			{
				sc_Tmp.Skin_Change(g_n_Car_Sel, g_n_CS0_Color);
			}
		}
		
		
		
		
		//	engine val
		CarControllerV1_4 sc_JCtrl	=	GetComponentInChildren<CarControllerV1_4>();
		
		// Same engine, turbo, gear, friction, suspension and shield categories as
		// Update_Inside_Property_Indiv, plus category 5 (brake torque).
		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==1 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS1_Engine)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				
				g_f_MaxSpeed		=	(float)(float.Parse(str_Arr[0]));
				sc_JCtrl.maxSpeed	=	(float)(float.Parse(str_Arr[0]));
				
				sc_JCtrl.EngineTorque=	(float)(float.Parse(str_Arr[1]));
				g_f_Max_RPM			=	(float)(float.Parse(str_Arr[2]));
				
				UnityEngine.MonoBehaviour.print("1st max speed " + g_f_MaxSpeed);
			}
		}

		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==2 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS2_Turbo)
			{
				str_XML_Temp					=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr 						=	str_XML_Temp.Split('_');

				g_turbo_f_boost					=	(float)(float.Parse(str_Arr[1]));
				g_turbo_f_lastingTime			=	int.Parse(str_Arr[2]);
				g_turbo_f_coolingTime			=	int.Parse(str_Arr[3]);
			}
		}

		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==3 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS3_Gear)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');

				sc_JCtrl.GearRatio[0]			=	(float)(float.Parse(str_Arr[0]));
				sc_JCtrl.GearRatio[1]			=	(float)(float.Parse(str_Arr[1]));
				sc_JCtrl.GearRatio[2]			=	(float)(float.Parse(str_Arr[2]));
				sc_JCtrl.GearRatio[3]			=	(float)(float.Parse(str_Arr[3]));
				sc_JCtrl.GearRatio[4]			=	(float)(float.Parse(str_Arr[4]));
			}
		}
		
		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==5 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS5_brake)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				// Category 5: brake torque from field 0.
				sc_JCtrl.Brake					=	(float)(float.Parse(str_Arr[0]));
			}
		}


		g_f_AccelRate				=	g_n_CS3_Gear + 1;
		g_f_ControlRate				=	g_n_CS4_Wheel + g_n_CS6_susp + 2;
		
		sc_JCtrl.g_f_ControlRate	=	2.0f - g_f_ControlRate / 10.0f;

		float				fFrictionStf, fSwayStf;
		fFrictionStf		=	1.0f;
		fSwayStf			=	1.0f;

		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==4 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS4_Wheel)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				
				fFrictionStf			=	(float)(float.Parse(str_Arr[0]));
				fSwayStf				=	(float)(float.Parse(str_Arr[1]));
			}
		}
		
		float				fDistStf, fSpcStf, fDmpStf;
		fDistStf			=	1.0f;
		fSpcStf				=	1.0f;
		fDmpStf				=	1.0f;
		
		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==6 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS6_susp)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				
				fDistStf		=	(float)(float.Parse(str_Arr[0]));
				fSpcStf			=	(float)(float.Parse(str_Arr[1]));
				fDmpStf			=	(float)(float.Parse(str_Arr[2]));
			}
		}

		
		float				fShieldTime, fShieldRecoverTime;
		fShieldTime			=	1.0f;
		fShieldRecoverTime	=	1.0f;
		
		for(i = 0; i<XML_DB.g_lis_cardetail.Count; ++i)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==8 &&
			   (int)XML_DB.g_lis_cardetail[i].nLv==g_n_CS6_shield)
			{
				str_XML_Temp		=	(string)XML_DB.g_lis_cardetail[i].strContent;					
				
				str_Arr	 			=	str_XML_Temp.Split('_');
				
				fShieldTime											=	(float)(float.Parse(str_Arr[0]));
				fShieldRecoverTime									=	(float)(float.Parse(str_Arr[1]));
				g_f_Shield_ProtectionTime							=	fShieldTime;			
				g_f_Shield_RecoveringTime							=	fShieldRecoverTime;
			}
		}
		
		comp_Cull				=	GetComponentsInChildren<WheelCollider>();
		WheelFrictionCurve		side;
		WheelFrictionCurve		forward;
		JointSpring				spring;
		
		foreach (WheelCollider	wheelCollider in comp_Cull)
		{
			side				=	wheelCollider.sidewaysFriction;
			side.stiffness		=	fSwayStf;
			wheelCollider.sidewaysFriction								=	side;
			
			forward				=	wheelCollider.forwardFriction;
			forward.stiffness	=	fFrictionStf;
			wheelCollider.forwardFriction								=	forward;
			
			
			spring				=	wheelCollider.suspensionSpring;
			wheelCollider.suspensionDistance							=	fDistStf;
			spring.spring		=	fSpcStf;
			spring.damper		=	fDmpStf;

			// Remote cars in mode 10 get zero suspension travel and spring with a very high
			// damper, and their wheel colliders are disabled.
			if(g_nGameMode == 10 && !g_bPlayerControl)
			{
				wheelCollider.suspensionDistance						=	0.0f;
				spring.spring											=	0.0f;
				spring.damper											=	100000.0f;

				wheelCollider.enabled									=	false;
			}

			
			wheelCollider.suspensionSpring								=	spring;
		}
	}

	///////////////////////////////////////
	//	network

	void			SendTransform2Other(float fPx, float fPy, float fPz,
	                                    float fRx, float fRy, float fRz,
	                                    
	                                    float fW_FL, float fW_FR,
	                                    float nMotType,
	                                                   
	                                                   float MaxSpeed,
	                                                   float MaxEngine,
	                                                   float BrakeTorge,
	                                                   
	                                                   float fQua_w,
	                                                   float fQua_x,
	                                                   float fQua_y,
	                                                   float fQua_z)
	{
		string	strResult	=	fPx.ToString() + "_" + fPy.ToString() + "_" + fPz.ToString() +
			"_" + fRx.ToString() + "_" + fRy.ToString() + "_" + fRz.ToString();
		
		strResult		=	strResult + "_" + fW_FL.ToString();
		strResult		=	strResult + "_" + fW_FR.ToString();
		strResult		=	strResult + "_" + nMotType.ToString();
		
		strResult		=	strResult + "_" + MaxSpeed.ToString();
		strResult		=	strResult + "_" + MaxEngine.ToString();
		strResult		=	strResult + "_" + BrakeTorge.ToString();
		
		strResult		=	strResult + "_" + fQua_w.ToString();
		strResult		=	strResult + "_" + fQua_x.ToString();
		strResult		=	strResult + "_" + fQua_y.ToString();
		strResult		=	strResult + "_" + fQua_z.ToString();
		

		strResult		=	strResult + "_" + g_Net_n_SendCount.ToString();
		strResult		=	strResult + "_" + "000";

		g_Net_n_SendCount++;
	}
	
	//	JSON func
	public static string 		Convert2JSON(string _a, string _b, string _c, string _d)
	{
		// Builds a JSON object with keys a, b, c and d in that order and returns its serialized
		// text.
		JSONOutStream	tmp		=	new JSONOutStream();
		
		tmp.Content("a", _a).
			Content("b", _b).
				Content("c", _c).
					Content("d", _d).
						End();	
		
		string	strResult		=	tmp.Serialize();
		
		return strResult;
	}
	
	
	///////////////////////////////////////
	//	set weapon orientation to the view
	public int		g_nWeaponOrient				=	0;
	/// <summary>
	/// Stores the view index and copies it to every missile launcher child; Net_SendInfo sends the
	/// active launcher's value.
	/// </summary>
	public	void		WeaponRot2View(int	_View)
	{
		g_nWeaponOrient			=	_View;
		
		UnityEngine.MonoBehaviour.print("ssset view   aaaa");
		
		Component[] 			comp_Cull;
		
		comp_Cull				=	GetComponentsInChildren<Shoot_Missile>();
		
		foreach (Shoot_Missile	sc_Tmp in comp_Cull)
		{
			sc_Tmp.g_n_WeaponOritent	=	_View;
		}
	}
	
	
	//	body damage handling
	public void			Change_BodyStatus()
	{
		// Pushes g_n_BodyHealthStatus to every bodyStatus child, which swaps the body look between
		// normal and damaged.
		Component[] 			comp_Cull;
		
		comp_Cull				=	GetComponentsInChildren<bodyStatus>();
		
		foreach (bodyStatus			sc_Tmp in comp_Cull)
		{
			sc_Tmp.BodyShow(g_n_BodyHealthStatus);
		}
	}
	
	/// <summary>
	/// Adds a signed change to health, clamps it to [0, g_nArmorDefend], and switches the body look
	/// when health crosses half of the armor value.
	/// </summary>
	private	void			BodyHealth_Value(int	_nValue)
	{
		g_nBodyHealth			+=	_nValue;
		
		if(g_nBodyHealth < 0)		g_nBodyHealth	=	0;
		if(g_nBodyHealth > g_nArmorDefend)
		{
			g_nBodyHealth			=	g_nArmorDefend;
		}
		
		
		//	color change
		if(g_nBodyHealth < g_nArmorDefend / 2 && g_n_BodyHealthStatus !=1)
		{
			// Example with armor 100: health 49 shows the damaged body, 51 the normal one, and
			// exactly 50 keeps whichever was showing.
			g_n_BodyHealthStatus	=	1;
			Change_BodyStatus();
		}		
		
		// Change_BodyStatus is called only on an actual switch, not on every hit.
		if(g_nBodyHealth > g_nArmorDefend / 2 && g_n_BodyHealthStatus !=0)				
		{
			g_n_BodyHealthStatus	=	0;
			Change_BodyStatus();
		}		
	}

	//	nitro lasting and cooling
	void			Boost_Nitro()
	{
		// Nitro states: 0 idle, 1 active (started by mv_Speed_Up), -1 cooling. Only idle lets an
		// item start nitro again.
		if(g_n_Nitro_Stage == 1)
		{
			g_f_Local_Speed				=	1.0f;
			g_f_SpeedUpTime				+=	Time.deltaTime;

			// After the lasting time the car cools down; with 3 s lasting and 5 s cooling, the
			// next item nitro is possible 8 s after the start.
			if(g_f_SpeedUpTime > g_turbo_f_lastingTime)
			{
				g_n_Nitro_Stage			=	-1;
				g_f_NitroCoolingTime	=	0.0f;
				g_f_SpeedUpTime			=	0.0f;
			}
		}
		else if(g_n_Nitro_Stage == -1)
		{
			g_f_NitroCoolingTime		+=	Time.deltaTime;

			// After cooling, the car returns to idle and stops the lights that started blinking
			// with nitro.
			if(g_f_NitroCoolingTime > g_turbo_f_coolingTime)
			{
				g_n_Nitro_Stage			=	0;
				g_f_SpeedUpTime			=	0.0f;
				g_f_NitroCoolingTime	=	0.0f;
				backLightShow(false);
			}
		}
	}

	///////////////////////////////
	float			g_fSteerWheel			=	0.0f;

	
	//	Others available variable
	
	GameObject				gobj_DatBattle;
	gDat_Battle				scp_DatBattle;
	
	/// <summary>
	/// Selects the player path (input, camera, network send) or the CPU path (random weapons, lane
	/// steering).
	/// </summary>
	public bool				g_bPlayerControl		=	false;					//	true:player control
	
	/// <summary>
	/// Centre of the next target waypoint, without any offset.
	/// </summary>
	Vector3     			g_v3pos					=	new Vector3();			//	next way point target position
	/// <summary>
	/// Centre of the waypoint after the target. Reposition_ClosePoint faces the midpoint between it
	/// and the next waypoint.
	/// </summary>
	Vector3     			g_v3pos2				=	new Vector3();			//	next next way point
	Vector3     			g_v3Diff				=	new Vector3();
	
	Vector3					g_v3_LastSplinePos		=	Vector3.zero;

	int						g_n_Repos_Low_Speed_Count=	0;

	/// <summary>
	/// Expected next sensor value (touched index + 1). It is 1 at the start and after each wrap.
	/// </summary>
	public				int			nColliderID				=	1;				//	next waypoint index
	ShieldUp				g_obj_ShieldUp;
	
	int						g_nChangeLineCount		=	0;						//	antichange race track param
	
	
	//	waypoints in battle file
	Vector3     			g_v3Pos_Curr			=	Vector3.zero;
	/// <summary>
	/// Centre of the waypoint being driven to; it becomes g_v3Pos_Curr when the next block is
	/// accepted.
	/// </summary>
	Vector3     			g_v3Pos_Next			=	Vector3.zero;			//	per 1frame
	/// <summary>
	/// Direction of the current segment, used by the stuck-facing check.
	/// </summary>
	Vector3     			g_v3Pos_Next_Dir		=	Vector3.zero;
	
	int				g_n_TurnCount		=	0;
	float			g_last_speed		=	0.0f;
	
	/// <summary>
	/// Sum of finished segment lengths. Before the first block it holds the negative distance to
	/// the first waypoint.
	/// </summary>
	public float	g_Race_fAccDistance	=	0.0f;
	public float	g_Race_fRunLength	=	0.0f;	//	 length from waypoint reach
	int				g_Race_nPos			=	0;
	/// <summary>
	/// -1 until the first sensor block is accepted; repositioning and helicopter spawns branch on
	/// this.
	/// </summary>
	public int		g_Race_nLastSetBlock=	-1;
	public int		g_nCircle			=   1;

	/// <summary>
	/// Armed when the target wraps to waypoint 0; the next accepted block then counts a lap.
	/// </summary>
	bool        	g_bNextRoadSet_CircleUp  =   false;

	private int g_Net_n_SendCount	=	1;
	
	/// <summary>
	/// Laps to run; when g_nCircle passes this, the race ends for this car.
	/// </summary>
	public int		g_nRace_TotalCircle	=	3;

	public int		g_Speed_Reduce_nTime		=		0;
	public int		g_Speed_Reduce_nCount		=		0;
	
	
	public float	g_fCircleTime		=	0.0f;
	public int		g_nKinectRunCount	=	0;
	////////////////////////////////////
	//	Class_CarSet
	
	//	personalized index
	public	int			g_n_Car_Sel						=		0;
	public	int			g_n_CS0_Color					=		0;
	public	int			g_n_CS1_Engine					=		0;
	public	int			g_n_CS2_Turbo					=		0;
	public	int			g_n_CS3_Gear					=		0;
	public	int			g_n_CS4_Wheel					=		0;

	public	int			g_n_CS5_brake					=		0;
	public	int			g_n_CS6_susp					=		0;
	public	int			g_n_CS6_shield					=		0;
	
	
	
	
	/// <summary>
	/// Seconds since the last reposition; a new one needs more than 1.
	/// </summary>
	private float g_f_Time2AllowRepos = 0.0f;
	
	//	weapon index
	public	int				g_nWD_L_Launcher			=		0;
	
	public	int				g_nWD_L_Rocket_SRKM_Ground	=		0;
	public	int				g_nWD_L_Rocket_SRKM_Sky		=		0;
	public	int				g_nWD_L_Rocket_LRKM_Ground	=		0;
	public	int				g_nWD_L_Rocket_LRKM_Sky		=		0;
	public	int				g_nWD_L_Rocket_AntiM_Ground	=		0;
	public	int				g_nWD_L_Rocket_AntiM_Sky	=		0;
	
	public	int				g_nWD_L_Gun					=		0;
	public	int				g_nWD_L_Mine				=		0;
	
	/// <summary>
	/// Also the health cap and the reference for the half-health switch. Weapon lift is reduced by
	/// it.
	/// </summary>
	public	int				g_nArmorDefend				=		0;			//	max body durability
	public	int				g_nBodyHealth				=		0;			//	car body durability
	
	
	
	/// <summary>
	/// 0 before the start lights (no driving logic), 1 racing.
	/// </summary>
	public	int			g_nRunStage			=	0;		//	traffic blue light variable
	
	
	public	int			g_n_DirFlag			=	0;
	
	//	rigidbody rotation turn
	public	float       g_fRT_SteerAngle    =   0.0f;
	
	
	/// <summary>
	/// Non-zero hands player steering to the spline autopilot. Race end sets it to 1.
	/// </summary>
	public	int			g_n_AnitSlipOut		=	0;					//	player wrong handling -> activate auto point
	
	/// <summary>
	/// Lateral line for the autopilot: ±6.5 from buttons, ±5.25 from tilt.
	/// </summary>
	public	float		g_f_AutoSlip_DrivingRange	=	0.0f;
	
	
	Vector3				g_v3_Play_CurAngles			=	Vector3.zero;
	
	
	/// <summary>
	/// Set by path collision-stays and cleared after one extra forward push.
	/// </summary>
	public bool			g_b_TouchPath		=	false;
	private 	float     		g_fLastAngleY    =   0.0f;
	
	public	Component[] spt_shoot_gun;
	/// <summary>
	/// Shared by CPU_Run_T2 and the autopilot before their steering passes.
	/// </summary>
	private int g_n_Runcount = 0;
	


	private int g_nCheckCount                   =   0;
	
	/// <summary>
	/// Only type 0 (buttons) uses touch turning, and only type 1 (tilt) is read in Player_Run.
	/// </summary>
	public int    g_PlayerControlType         =   0;					//	0:key handle  1:accelro kinect
	public int    g_nTouchDown                =   0;
	public int		g_nTurnDir					=	0;
	/// <summary>
	/// Brake frames left from hits; Boost_Speed_FOV reverses the car while it is above scaled speed
	/// 30.
	/// </summary>
	public	int		g_n_Hit_Brake_Count			=	0;
	/// <summary>
	/// Next gun side to fire, 0 or 1; it flips after every shot.
	/// </summary>
	int				g_GunShotSide				=	0;
	
	
	//	2d sound
	AudioSource[]			as_Snd;
	
	
	
	public float    g_faccRaceTime =   0.0f;
	
	
	GameObject	gobj_Heli_0		=	null;

	/// <summary>
	/// Drives the maxSpeed and RPM boost in Update and the FOV curve.
	/// </summary>
	int		g_n_Nitro_Stage					=	0;							//	0:default 1:accel -1:cooling

	/// <summary>
	/// Both timers count seconds and are reset on every stage change.
	/// </summary>
	float	g_f_SpeedUpTime					=	0.0f;						//	nitro bottle lasting time
	float	g_f_NitroCoolingTime			=	0.0f;						//	nitro bottle cooling time

	float             g_f_Local_Speed          =   0.0f;

	private float		g_fLastPosY				=	0.0f;
	
	public int             g_nArmor                =   0;

	public  int        g_nControl         		=   0;						//	-1 : left  1 : right

	int							g_n_InPath_Out_Count		=	0;

	public 		bool		g_Net_b_PlayerQuit				=	false;
	
	public int					g_Net_n_Transform_In		=	0;
	
	public float			g_f_Moving_Magnitude	=	0.0f;
	
	/// <summary>
	/// Raised by commands, pickups and Start; whatever reads it clears it elsewhere.
	/// </summary>
	public	bool				g_bReqUIUpdate				=	false;		//	if required ui update once by function, use this, item number,...
	
	public	Vector3				g_v3LastPos					=	Vector3.zero;
	
	///////////////////////////////////////////

	//	Class_GameFun
	public int				g_nScore					=	0;


	//	spline park
	private		Spline spline;
	
	/// <summary>
	/// Added to the spline parameter before wrapping, which shifts the steering point along the
	/// track.
	/// </summary>
	public			float					offset			=	0.0f;
	
	/// <summary>
	/// Wrap mode for keeping the parameter within [0, 1].
	/// </summary>
	public			WrapMode				wMode			=		WrapMode.Clamp;
	/// <summary>
	/// Passed to the spline's closest-point search.
	/// </summary>
	public			int						iterations		=		1;
	
	public			float					diff			=	0.5f;										//	0~1


	public	Vector3		g_Net_v3_Rot			=	Vector3.zero;
	/// <summary>
	/// Last network position; remote mode-10 cars snap to it on hits.
	/// </summary>
	public	Vector3		g_Net_v3_Pos			=	Vector3.zero;
	
	public	Quaternion	g_NetB_Qua_Rot			=	Quaternion.identity;
	
	public	Vector3		g_NetB_v3_Pos			=	Vector3.zero;
	
	public	Quaternion	g_Net_Qua_Rot			=	Quaternion.identity;					//	Network rotation of the body

	private float g_f_Delta_Move = 1.0f;
	//	car body health status
	public int			g_n_BodyHealthStatus		=	0;		

	/// <summary>
	/// Network targets for remote cars, written from outside this class.
	/// </summary>
	public	Vector3	g_Net_v3_Target_Pos			=	Vector3.zero;
	public	Vector3	g_Net_v3_Target_Pos_delta	=	Vector3.zero;
	public	Quaternion	g_Net_qua_Target_Rot		=	Quaternion.identity;
	
	public	Vector3				g_v3_Moving_delta			=	Vector3.zero;
	
	blink		g_blink_body_norm;
	blink		g_blink_body_damg;

	/////////////////////////////////////////////
	//	class funtion

	public int								g_n_Car_StartID;
	public CarControllerV1_4				gcomp_JCtrl;
	float									g_f_Init_RotY		=	0.0f;

	public	float						g_f_CPU_Car_Speed   =   1.0f;			//	remote cpu car speed
	public	float 					    g_f_CPU_Car_Speed_T2	=   1.0f;			//	remote cpu car speed
	
	public	float					g_f_Dir_Log			=   1.0f;
	
	public	int						g_nSet_SW_Snd		=   1;
	public	int						g_nSet_SW_Vibra		=   1;

	/// <summary>
	/// CPU lane: negative offsets left and positive right by its absolute value. The default of 3
	/// places CPU cars right of the centre line.
	/// </summary>
	public 	float						g_fRaceTrackLineID             = 3.0f;
	
	/// <summary>
	/// Item stock stored as ObscuredInt. It is cast to int for comparisons and changed with ++, --
	/// and +=.
	/// </summary>
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Speed                = 0;
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Gun                  = 0;
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Missile              = 0;
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Mine                 = 0;
	
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Gun_S                = 0;
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Missile_SRAM_S       = 0;
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Missile_LRCM_G       = 0;
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Missile_LRCM_S       = 0;
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Missile_AMM_G        = 0;
	public 	CodeStage.AntiCheat.ObscuredTypes.ObscuredInt				g_nItem_Missile_AMM_S        = 0;
	
	/// <summary>
	/// Set to 0.8 on PATH_OUT and 1.0 on PATH_IN, and multiplied into maxSpeed every Update.
	/// </summary>
	public float			g_f_road_speed_factor = 1.0f;

	/// <summary>
	/// 2 is life mode (score and trap damage), 10 is remote-car mode, and 15, 20 and 25 send
	/// network updates. Several checks also branch on values above or below 10.
	/// </summary>
	public int				g_nGameMode				=	1;
	
	public int				g_nLife					=	500;

	/// <summary>
	/// Multiplies every lateral spline offset for both the CPU and the autopilot.
	/// </summary>
	public	int				g_nAntiSODir			=	1;

	/// <summary>
	/// 0 is the local player car, which is the only one that vibrates; 1 to 4 are CPU cars. The
	/// value is also passed to weapons and helicopters.
	/// </summary>
	public int      		nLine                   =   0;							//	0:player 1-4 cpu_car
	public int      		g_nSet_Accelero_Axis_Swap   =   0;
}
