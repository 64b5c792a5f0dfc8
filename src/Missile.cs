/*
 * Steers a Unity missile each frame by one of three guidance modes chosen by g_n_MisType, and
 * removes it on collision, on a frame timeout, past a travel limit or after a delete request.
 * Update handles the delete countdown first, then adds up travel distance, then calls every mode
 * routine; each routine returns at once unless its type matches. Mode 0 scans once for named
 * objects in a forward cone, mode 2 scans for "Missile"-tagged objects until it finds one, and
 * mode 1 follows waypoints that OnTriggerEnter sets from SB_ triggers, switching to a nearby car
 * when one appears. All modes steer the same way: blend the current forward with the target
 * direction, look along the blend, and set velocity to the blend times g_nSpeed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Missile : MonoBehaviour {

    /// <summary>
    /// Counts Update frames and is shared by the delete countdown (limit 100) and the timeouts of
    /// modes 0 and 2 (limit 600), so these limits are in frames and depend on frame rate.
    /// </summary>
    private int g_nTimeCount;
    public GameObject gobj_Hit000;
    private GameObject gobj_Target;
    private int nRunCount;
    private bool g_bTargetFound;
    public int g_nSpeed;
    public int g_nDistance;
    public int g_nDestoryPower;
    private float g_fLerpRate = 0.0f;
    private bool g_bDoneJob = false;
    public int g_n_MisType = 0;// 0 ### Search Run Down, 1 ### Position Lock Cruise ,  2 ### AMM

    /// <summary>
    /// Waypoint IDs of the first and second SB_ triggers entered; -1 means not reached yet. Mode 1
    /// steers only after both are set, and their order fixes the direction of travel along the
    /// waypoint list.
    /// </summary>
    private int g_nReachID_Init0 = -1;
    private int g_nReachID_Init1 = -1;
    /// <summary>
    /// Fraction of the way from a waypoint's left point to its right point, measured at the first
    /// SB_ trigger and reused for every later waypoint, so the missile keeps its lateral lane.
    /// </summary>
    private float g_f_RatioFromLeft = 0.5f;
    private Vector3 g_v3_NextTarget;
    private float g_f_Delta_HeightFromL;

    public bool g_b_Sky_Missile = false;

    private bool g_b_SearchDone = false;
    /// <summary>
    /// Vector3.zero means no previous sample, so the first frame adds no distance; a missile
    /// standing exactly at the origin is treated the same way.
    /// </summary>
    private Vector3 g_v3_Last_Pos = Vector3.zero;
    private float g_f_Acc_Distance;

    public bool g_bStart2Del = false;
	
    private List<GameObject> g_lis_cars_in_scene;

    // Use this for initialization

    void Start() {
        g_lis_cars_in_scene = new List<GameObject>();
        GameObject[] arrObj = GameObject.FindGameObjectsWithTag("cars");
        foreach (GameObject obj in arrObj) {
            g_lis_cars_in_scene.Add(obj);
        }
    }

    private void LRCM_G_Run() {
    }

    /// <summary>
    /// After this call Update only counts frames, so the missile stops steering and adding
    /// distance, and is destroyed once the count passes 100.
    /// </summary>
    public void ReqDel() {
        g_nTimeCount = 0;
        g_bStart2Del = true;
    }

    private void SRAM_G_Run() {// 몹을 포착하며 헤매는 녀석...
        if (g_n_MisType != 0)
            return;


        g_nTimeCount++;
        if (g_nTimeCount > 600) {// time out...
            UnityEngine.Object.Destroy(gameObject);
        }
        int tt = 0;
        nRunCount++;        

        // g_b_SearchDone is set on the first pass, so the scan runs once per missile; if nothing
        // lies in the cone at that moment, this mode never homes.
        if (g_bTargetFound == false && g_b_SearchDone == false) {
            g_b_SearchDone = true;
            float fNearestDis = 1000f;
            float fNearestAng = 1000f;
            bool bDetect = false;
            foreach (GameObject obj in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) {
                // UnityEngine.Object converts to false once the object has been destroyed.
                if (obj == true) {
                    bDetect = false;
                    if (g_b_Sky_Missile == true) {
                        if (obj.name.Contains("Heli_") == true) {
                            bDetect = true;
                        }
                    } else {
                        if (obj.name.Contains("caa") == true || obj.name.Contains("ccc") == true || obj.name.Contains("traps") == true || obj.name.Contains("Mine") == true) {
                            bDetect = true;
                        }
                    }
                    if (bDetect == true) {
                        tt++;
                        float fAng = Vector3.Angle(this.transform.forward, obj.transform.position - this.transform.position);
                        float fMag = Vector3.Magnitude(obj.transform.position - this.transform.position);
                        // Candidates must be within 45 degrees of the nose and closer than 300
                        // units; the nearest of them becomes the target.
                        if (fAng < 45.0f && fMag < 300.0f) {
                            if (fMag < fNearestDis) {
                                fNearestAng = fAng;
                                fNearestDis = fMag;
                                g_bTargetFound = true;
                                gobj_Target = obj;
                            }
                        }
                    }
                }
            }
        }

        if (g_bTargetFound == true && gobj_Target == true) {
            // Aims 0.4 units above the target's pivot.
            Vector3 v3Dir = (gobj_Target.transform.position + new Vector3(0, 0.4f, 0)) - this.transform.position;
            float fMag = Vector3.Magnitude(v3Dir);
            Vector3 v3_toDir_Norm_NOY = v3Dir / fMag;            

            g_fLerpRate = 0.5f;
            // The blend is not normalized: forward (0,0,1) and direction (1,0,0) at rate 0.5 give
            // (0.5,0,0.5), length about 0.707, so the speed drops to about 71% of g_nSpeed during
            // a sharp turn.
            Vector3 v3Fwd = Vector3.Lerp(this.transform.forward, v3_toDir_Norm_NOY, g_fLerpRate);
            Vector3 v3LookTar = v3Fwd * 10.0f + this.transform.position;
            this.transform.LookAt(v3LookTar);
            this.rigidbody.velocity = v3Fwd * g_nSpeed;
        } else {

        }
    }

    private void AMM_Run() {
        if (g_n_MisType != 2)
            return;

        if (g_bDoneJob == true) {
            this.renderer.enabled = false;
            this.rigidbody.isKinematic = true;
            Destroy(this.gameObject);
            return;
        }
        g_nTimeCount++;
        if (g_nTimeCount > 600) {// time out...
            UnityEngine.Object.Destroy(gameObject);
        }

        int tt = 0;
        nRunCount++;
        // This search repeats each frame until a target is found and never again after that; if
        // that target is destroyed, the steering block is skipped and the velocity is left as it
        // was.
        if (g_bTargetFound == false) {
            float fNearestDis = 1000f;
            float fNearestAng = 1000f;
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Missile")) {
                tt++;
                float fAng = Vector3.Angle(this.transform.forward, obj.transform.position - this.transform.position);
                float fMag = Vector3.Magnitude(obj.transform.position - this.transform.position);
                // The 2-unit minimum excludes anything at the missile's own position, including
                // this missile if it carries the "Missile" tag.
                if (fAng < 60.0f && fMag < 100.0f && fMag > 2.0f) {
                    if (fMag < fNearestDis) {
                        fNearestAng = fAng;
                        fNearestDis = fMag;
                        g_bTargetFound = true;
                        gobj_Target = obj;
                    }
                }
            }
        }

        if (g_bTargetFound == true && gobj_Target == true) {
            Vector3 v3Dir = (gobj_Target.transform.position + new Vector3(0, 0.4f, 0)) - this.transform.position;
            float fMag = Vector3.Magnitude(v3Dir);
            Vector3 v3_toDir_Norm_NOY = v3Dir / fMag;

            // A higher rate turns harder per frame: forward (0,0,1) and direction (1,0,0) blend to
            // (0.75,0,0.25).
            g_fLerpRate = 0.75f;
            Vector3 v3Fwd = Vector3.Lerp(this.transform.forward, v3_toDir_Norm_NOY, g_fLerpRate);

            Vector3 v3LookTar = v3Fwd * 10.0f + this.transform.position;
            this.transform.LookAt(v3LookTar);
            this.rigidbody.velocity = v3Fwd * g_nSpeed;
        } else {

        }
    }

    private void Travel_Distance() {// prevent missile keep swrling in the sky
        if (g_v3_Last_Pos != Vector3.zero) {
            g_f_Acc_Distance += Vector3.Magnitude(this.transform.position - g_v3_Last_Pos);
            // g_nDistance is the travel budget in world units, summed frame by frame along the
            // actual path, so circling uses it up as well as straight flight.
            if (g_f_Acc_Distance > (float)g_nDistance) {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
        g_v3_Last_Pos = this.transform.position;
    }

    void Update() {
        if (g_bStart2Del == true) {
            g_nTimeCount++;
            if (g_nTimeCount > 100) {// time out...
                UnityEngine.Object.Destroy(gameObject);
            }
            return;
        }
        this.Travel_Distance();

        // OnCollisionEnter sets g_bDoneJob before its early returns, so even a collision that
        // spawns no effect ends here, with the missile hidden, frozen and destroyed.
        if (g_bDoneJob == true) {
            this.renderer.enabled = false;
            this.rigidbody.isKinematic = true;
            Destroy(this.gameObject);
            return;
        }
        this.SRAM_G_Run();// ### Search Run Around: Search And Run Around
        this.LRCM_G_RUN();// ### Lock Run Cruise Missile: Target Locked and Cruising
        this.AMM_Run();// ### AMM: Search And Shoot or 
    }

    void OnCollisionEnter(Collision collision) {
        if (g_bDoneJob == true)
            return;

        // Set first, so later collision callbacks are ignored and Update removes the missile even
        // when a check below returns.
        g_bDoneJob = true;
        if (collision.contacts.Length <= 0)
            return;
        if (!collision.gameObject)
            return;
        if (!gobj_Hit000)
            return;
        if (!gameObject)
            return;

        ContactPoint contact = collision.contacts[0];

        // Turns the effect's up axis onto the surface normal at the first contact point.
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Vector3 position = contact.point;
        GameObject gobj = (GameObject)Instantiate(gobj_Hit000, position, rot);
        // When this setting is 0, the spawned effect's audio is stopped.
        if (XML_DB.g_nSet_SW_Snd == 0) {
            gobj.audio.Stop();
        }
        UnityEngine.Object.Destroy(gameObject);
    }

    private void LRCM_G_RUN() {// ### Waypoint 기반 목표 유도 Waypoint등록 후 Waypoint가 없어지면 현재 Waypoint를 유지하고 ####SB_를 타고 이동하는 Missile
        if (g_n_MisType != 1)
            return;

        if (g_nReachID_Init0 == -1)
            return;
        if (g_nReachID_Init1 == -1)
            return;

        Vector3 v3TarPos = g_v3_NextTarget;
        

        // A car chosen inside the loop steers the missile only from the next frame, because
        // v3TarPos was already taken from g_v3_NextTarget.
        if (gobj_Target) {
            v3TarPos = gobj_Target.transform.position;
        } else {
            // The car list is filled once in Start, so cars created later are never considered,
            // and a car destroyed since then is skipped.
            for (int ii = 0; ii < g_lis_cars_in_scene.Count; ii++) {
                if (!g_lis_cars_in_scene[ii])
                    continue;
                float fMagCarToMis = Vector3.Magnitude(g_lis_cars_in_scene[ii].transform.position - this.transform.position);
                float fAngBet;

                Vector3 v3_Dir_MtoC = g_lis_cars_in_scene[ii].transform.position - this.transform.position;
                fAngBet = Vector3.Angle(this.transform.forward, v3_Dir_MtoC);

                // Cars within 15 units and 60 degrees of the nose are checked in list order, and
                // the first match becomes the target, not the nearest one.
                if (fMagCarToMis < 15.0f && fAngBet < 60.0f) {
                    gobj_Target = g_lis_cars_in_scene[ii];
                    break;
                }
            }
        }
        
        // With no car locked, the aim point is the one set by OnTriggerEnter, which stays fixed
        // until another SB_ trigger is entered.
        Vector3 v3Dir = v3TarPos - this.transform.position;
        float fMag = Vector3.Magnitude(v3Dir);
        Vector3 v3_toDir_Norm_NOY = v3Dir / fMag;

        g_fLerpRate = 0.5f;
        Vector3 v3Fwd = Vector3.Lerp(this.transform.forward, v3_toDir_Norm_NOY, g_fLerpRate);
        Vector3 v3LookTar = v3Fwd * 10.0f + this.transform.position;
        this.transform.LookAt(v3LookTar);
        this.rigidbody.velocity = v3Fwd * g_nSpeed;
    }    

    void OnTriggerEnter(Collider other) {
        if (!other.gameObject)
            return;
        if (other.gameObject.name.Contains("SB_")) {
            string nm = other.gameObject.name;
            string[] token = nm.Split('_');
            // The second underscore-separated token is the waypoint ID, so "SB_12" gives 12.
            int nID = int.Parse(token[1]);

            if (g_nReachID_Init0 == -1) {
                g_nReachID_Init0 = nID;

                float fMagToLeft = Vector3.Magnitude(gDat_Battle.lis_WayPoint[g_nReachID_Init0].v3Left - this.transform.position);
                float fMagToRight = Vector3.Magnitude(gDat_Battle.lis_WayPoint[g_nReachID_Init0].v3Right - this.transform.position);
                // Example: 3 units to the left point and 1 unit to the right point give 3/(3+1) =
                // 0.75, so later targets sit 75% of the way from left to right.
                g_f_RatioFromLeft = fMagToLeft / (fMagToLeft + fMagToRight);

                    // Sky missiles fly 20 units above each waypoint's left point, and the others
                    // fly 2 units above it.
                    if (g_b_Sky_Missile == true) {
                        g_f_Delta_HeightFromL = 20.0f;
                    } else {
                        g_f_Delta_HeightFromL = 2.0f;                        
                    }

                
            } else if(g_nReachID_Init0 != -1 && g_nReachID_Init1 == -1) {
                g_nReachID_Init1 = nID;
            }
            // This also runs on the same entry that sets g_nReachID_Init1, so the second trigger
            // already yields a target.
            if (g_nReachID_Init0 != -1 && g_nReachID_Init1 != -1) {
                int nNewID = nID;
                // Example: first 4 and then 5 means ascending, so entering waypoint 9 aims at 10,
                // and the last index wraps to 0. First 5 and then 4 counts down instead, and 0
                // wraps to the last index.
                if (g_nReachID_Init1 > g_nReachID_Init0) {
                    nNewID++;
                    if (nNewID >= gDat_Battle.lis_WayPoint.Count) {
                        nNewID = 0;
                    }
                } else {
                    nNewID--;
                    if (nNewID < 0) {
                        nNewID = gDat_Battle.lis_WayPoint.Count - 1;
                    }
                }

                float fMagToLeft = Vector3.Magnitude(gDat_Battle.lis_WayPoint[nNewID].v3Left - this.transform.position);
                float fMagToRight = Vector3.Magnitude(gDat_Battle.lis_WayPoint[nNewID].v3Right - this.transform.position);
                // Places the target on the left-to-right span at the stored ratio, then replaces
                // its height with the left point's height plus the offset.
                g_v3_NextTarget = gDat_Battle.lis_WayPoint[nNewID].v3Left + (gDat_Battle.lis_WayPoint[nNewID].v3Right - gDat_Battle.lis_WayPoint[nNewID].v3Left) * g_f_RatioFromLeft;
                g_v3_NextTarget.y = gDat_Battle.lis_WayPoint[nNewID].v3Left.y + g_f_Delta_HeightFromL;
            }
        }
    }
}
