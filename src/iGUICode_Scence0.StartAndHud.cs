/*
 * Prepares the race scene's HUD when the component starts, and holds the helpers that keep it in
 * step with the race. These cover the tachometer needle, minimap markers for local or networked
 * cars, computer-car speed balancing, the screenshot-and-share flow, tutorial arrow fades, the
 * result-screen animation, weapon button availability and the networked start countdown. Start
 * builds the item and result slot lists and sets which containers are visible, so it must run
 * before anything that indexes those lists. The helpers advance by Time.deltaTime or by fixed
 * steps per call, so their timing depends on how often they are called. They share state through
 * class fields and static XML_DB, NetCoreWork and cdo_fb_work members, using integer status codes
 * as small state machines.
 */
using UnityEngine;
using iGUI;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System;

public partial class iGUICode_Scence0 : MonoBehaviour
{
    void Start()
    {
        // Searches the scene for the radial progress bar; the as-cast leaves the field null when
        // no such component exists.
        g_RadialProgressBarBehaviour = FindObjectOfType(typeof(ProgressBar.ProgressRadialBehaviour)) as ProgressBar.ProgressRadialBehaviour;

        // Caps rendering at 30 frames per second and resets timeScale to 1, so the
        // Time.deltaTime-based timers below run at real speed even if time had been scaled
        // earlier.
        Application.targetFrameRate = 30;
        Time.timeScale = 1;

        if (XML_DB.g_b_Hide_Game_FB == true)
        {
            button16.setEnabled(false);
            button18.setEnabled(false);
        }

        image34.image = XML_DB.g_tex2d_profile;

        // button16's final state is decided here by logon type, overriding the earlier hide step.
        // Type 2 enables it. Type 3 enables it but the next check disables it again. Any other
        // type disables it.
        if (XML_DB.g_n_LogonType == 2 || XML_DB.g_n_LogonType == 3)
        {
            button16.setEnabled(true);
        }
        else
        {
            button16.setEnabled(false);
        }

        if (XML_DB.g_n_LogonType == 3)
        {
            button16.setEnabled(false);
        }

        // Both lists are created before Add_LabBtn_To_Bank is called, so that call finds empty
        // lists rather than null references.
        g_lis_igui_lbl = new List<iGUILabel>();
        g_lis_igui_btn = new List<iGUIButton>();

        Add_LabBtn_To_Bank();

        container3.setEnabled(false);
        container7.setEnabled(false);

        g_lis_Lang = new List<clsLang>();

        root1.dynamicFontResizing = true;

        image13.setEnabled(false);
        image14.setEnabled(false);

        // Six item slots are created and then bound in index order to image60 through image65, so
        // slot i always owns the i-th image; all six start hidden.
        g_lis_GGSGUIItems = new List<clsGGSGUIItems>();
        for (int i = 0; i < 6; i++)
        {
            clsGGSGUIItems rs = new clsGGSGUIItems();
            g_lis_GGSGUIItems.Add(rs);
        }

        g_lis_GGSGUIItems[0].img_Pic = image60;
        g_lis_GGSGUIItems[1].img_Pic = image61;
        g_lis_GGSGUIItems[2].img_Pic = image62;
        g_lis_GGSGUIItems[3].img_Pic = image63;
        g_lis_GGSGUIItems[4].img_Pic = image64;
        g_lis_GGSGUIItems[5].img_Pic = image65;

        for (int i = 0; i < g_lis_GGSGUIItems.Count; i++)
        {
            g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
        }

        // Six result rows bind an image (image67 to image72), a name label (label39 to label44)
        // and a score label (label45 to label50) at the same index; every row starts hidden with
        // blank text.
        g_lis_ResultGUIItems = new List<clsResultGUIItems>();
        for (int i = 0; i < 6; i++)
        {
            clsResultGUIItems rs = new clsResultGUIItems();
            g_lis_ResultGUIItems.Add(rs);
        }

        g_lis_ResultGUIItems[0].img_Pic = image67;
        g_lis_ResultGUIItems[1].img_Pic = image68;
        g_lis_ResultGUIItems[2].img_Pic = image69;
        g_lis_ResultGUIItems[3].img_Pic = image70;
        g_lis_ResultGUIItems[4].img_Pic = image71;
        g_lis_ResultGUIItems[5].img_Pic = image72;

        g_lis_ResultGUIItems[0].lblName = label39;
        g_lis_ResultGUIItems[1].lblName = label40;
        g_lis_ResultGUIItems[2].lblName = label41;
        g_lis_ResultGUIItems[3].lblName = label42;
        g_lis_ResultGUIItems[4].lblName = label43;
        g_lis_ResultGUIItems[5].lblName = label44;

        g_lis_ResultGUIItems[0].lblScore = label45;
        g_lis_ResultGUIItems[1].lblScore = label46;
        g_lis_ResultGUIItems[2].lblScore = label47;
        g_lis_ResultGUIItems[3].lblScore = label48;
        g_lis_ResultGUIItems[4].lblScore = label49;
        g_lis_ResultGUIItems[5].lblScore = label50;

        for (int i = 0; i < g_lis_ResultGUIItems.Count; i++)
        {
            g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
            g_lis_ResultGUIItems[i].lblName.label.text = string.Empty;
            g_lis_ResultGUIItems[i].lblScore.label.text = string.Empty;
        }

        // Only container1 and container4 start visible; container3 and container7 were already
        // hidden above and are hidden again here.
        container1.setEnabled(true);
        container2.setEnabled(false);
        container3.setEnabled(false);
        container4.setEnabled(true);
        container5.setEnabled(false);
        container6.setEnabled(false);
        container7.setEnabled(false);
        container8.setEnabled(false);


        // Only the value 1 hides the four add-coins controls; any other value leaves them as the
        // scene set them.
        if (XML_DB.g_n_disable_addcoins == 1)
        {
            image101.setEnabled(false);
            image112.setEnabled(false);
            button29.setEnabled(false);

            button43.setEnabled(false);

        }


    }

    /// <summary>
    /// Turns the needle image41 in proportion to engine RPM, and leaves it untouched while the
    /// player's controller reference is null.
    /// </summary>
    void Meter_update()
    {
        if (g_scpt_PlayerAI.gcomp_JCtrl != null)
        {
            // The needle turns 12.666 degrees per 1000 RPM from a 58-degree base; for example 3000
            // RPM gives 37.998, so the rotation is about 96 degrees.
            float f0 = g_scpt_PlayerAI.gcomp_JCtrl.EngineRPM / 1000.0f * 12.666f;

            image41.setRotation(58 + f0);
        }
    }

    /// <summary>
    /// Places up to seven minimap markers, image15 to image21, from the cars' world positions; game
    /// modes 10 and above return at once.
    /// </summary>
    void MapPos_update()
    {
        if (XML_DB.g_GV_GameMode >= 10)
            return;

        Rect ObjRec;
        float X;
        float Y;
        Vector2 vec;

        vec = new Vector2();

        ObjRec = image15.getAbsoluteRect();

        #region	take over map position
        // For each car, the marker's rect is read only for its width and height, because x and y
        // are replaced by the car's world x and z scaled by the map ratios. Car indices 7 and
        // above have no marker: they reuse the previous rect and are not positioned.
        for (int i = 0; i < g_nTotalCar; i++)
        {
            switch (i)
            {
                case 0:
                    ObjRec = image15.getAbsoluteRect();
                    break;
                case 1:
                    ObjRec = image16.getAbsoluteRect();
                    break;
                case 2:
                    ObjRec = image17.getAbsoluteRect();
                    break;
                case 3:
                    ObjRec = image18.getAbsoluteRect();
                    break;
                case 4:
                    ObjRec = image19.getAbsoluteRect();
                    break;
                case 5:
                    ObjRec = image20.getAbsoluteRect();
                    break;
                case 6:
                    ObjRec = image21.getAbsoluteRect();
                    break;

            }

            X = gobjs_Car[i].transform.position.x * g_fMap_Mid_X_Ratio;
            Y = gobjs_Car[i].transform.position.z * g_fMap_Mid_Y_Ratio;

            ObjRec.x = X;
            ObjRec.y = Y;

            // x is mirrored around the map centre while y is not, and half the marker size is
            // subtracted so the marker centres on the point. For example, world x 100 at ratio 0.5
            // with centre 200 and width 20 gives -50 + 200 - 10 = 140.
            vec.x = ((-ObjRec.x + g_fMap_Mid_X) - (ObjRec.width / 2.0f));
            vec.y = ((ObjRec.y + g_fMap_Mid_Y) - (ObjRec.height / 2.0f));

            switch (i)
            {
                case 0:
                    image15.setPosition(vec);
                    break;
                case 1:
                    image16.setPosition(vec);
                    break;
                case 2:
                    image17.setPosition(vec);
                    break;
                case 3:
                    image18.setPosition(vec);
                    break;
                case 4:
                    image19.setPosition(vec);
                    break;
                case 5:
                    image20.setPosition(vec);
                    break;
                case 6:
                    image21.setPosition(vec);
                    break;

            }
        }
        #endregion
    }

    /// <summary>
    /// Does the same placement as MapPos_update for modes 15, 20 and 25, but reads positions from
    /// the network room member list. A member is drawn only when in use with status 2, and its list
    /// index picks the marker.
    /// </summary>
    void MapPos_update_Multi()
    {
        if (XML_DB.g_GV_GameMode != 15 && XML_DB.g_GV_GameMode != 20 && XML_DB.g_GV_GameMode != 25)
            return;

        Rect ObjRec;
        float X;
        float Y;
        Vector2 vec;
        vec = new Vector2();
        ObjRec = image15.getAbsoluteRect();

        #region	take over map position

        for (int i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
        {
            if (NetCoreWork.g_lis_RoomMemeber[i].bUse == true && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 && NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
            {
                switch (i)
                {
                    case 0:
                        ObjRec = image15.getAbsoluteRect();
                        break;
                    case 1:
                        ObjRec = image16.getAbsoluteRect();
                        break;
                    case 2:
                        ObjRec = image17.getAbsoluteRect();
                        break;
                    case 3:
                        ObjRec = image18.getAbsoluteRect();
                        break;
                    case 4:
                        ObjRec = image19.getAbsoluteRect();
                        break;
                    case 5:
                        ObjRec = image20.getAbsoluteRect();
                        break;
                    case 6:
                        ObjRec = image21.getAbsoluteRect();
                        break;
                }
                X = NetCoreWork.g_lis_RoomMemeber[i].g_obj.transform.position.x * g_fMap_Mid_X_Ratio;
                Y = NetCoreWork.g_lis_RoomMemeber[i].g_obj.transform.position.z * g_fMap_Mid_Y_Ratio;

                ObjRec.x = X;
                ObjRec.y = Y;

                vec.x = ((-ObjRec.x + g_fMap_Mid_X) - (ObjRec.width / 2.0f));
                vec.y = ((ObjRec.y + g_fMap_Mid_Y) - (ObjRec.height / 2.0f));

                switch (i)
                {
                    case 0:
                        image15.setPosition(vec);
                        break;
                    case 1:
                        image16.setPosition(vec);
                        break;
                    case 2:
                        image17.setPosition(vec);
                        break;
                    case 3:
                        image18.setPosition(vec);
                        break;
                    case 4:
                        image19.setPosition(vec);
                        break;
                    case 5:
                        image20.setPosition(vec);
                        break;
                    case 6:
                        image21.setPosition(vec);
                        break;
                }
            }
        }
        #endregion
    }

    void Sim_Keyboard()
    {
    }

    /// <summary>
    /// Changes the computer cars' speed factor by the player's rank, but only after the player
    /// passes the middle of the track. With 40 waypoints, monitoring starts once the last set block
    /// exceeds 20, and the call that starts it returns without changing speed.
    /// </summary>
    void Monitor_CPU_Car_Speed(int _PlayerRank)
    {
        if (g_b_Monitor_Speed_Start == false)
        {
            if (g_scpt_PlayerAI.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count / 2)
            {
                g_b_Monitor_Speed_Start = true;
            }
            return;
        }

        bool _SpeedChange = false;
        float _SpeedVal = 1;

        // g_n_CPU_CAR_Speed switches between -1 and 1, so each change is applied once per switch
        // rather than on every call. Rank below 3 sets the factor to 1.5 and rank above 3 sets it
        // to 0.9. Rank exactly 3 leaves the current setting in place.
        if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 3)
        {
            g_n_CPU_CAR_Speed = 1;
            _SpeedChange = true;
            _SpeedVal = 1.5f;
        }
        else if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 3)
        {
            g_n_CPU_CAR_Speed = -1;
            _SpeedChange = true;
            _SpeedVal = 0.9f;
        }

        if (_SpeedChange == true)
        {
            // The loop starts at index 1, so car 0 never receives the speed factor.
            for (int i = 1; i < g_nTotalCar; i++)
            {
                gobjs_Car[i].GetComponent<CarAI_CKIT>().g_f_CPU_Car_Speed_T2 = _SpeedVal;
            }
        }
    }

    /// <summary>
    /// Runs the screenshot and share sequence as state machines on g_n_Start_Screen_Capture and
    /// g_nFB_Share_Status, updating the button16 and label23 text through XML_Get_ITEM_Text. The
    /// whole method is skipped when the game hides sharing.
    /// </summary>
    void Check_FB_Share()
    {
        if (XML_DB.g_b_Hide_Game_FB == true)
            return;

        // State 999 follows the capture request. After more than 0.1 s it moves to 10, and because
        // the state-10 block comes later in this method, the progress display begins in the same
        // call.
        if (g_n_Start_Screen_Capture == 999)
        {
            g_f_WaitTimeShowPreview = g_f_WaitTimeShowPreview + Time.deltaTime;
            if (g_f_WaitTimeShowPreview > 0.1f)
            {
                g_f_WaitTimeShowPreview = 0;
                g_n_Start_Screen_Capture = 10;
                label23.setEnabled(true);
            }
        }

        // State 1 only moves to 2, adding one call of delay. State 2 resets label23 and hides it
        // before requesting the screenshot, then parks in state 999.
        if (g_n_Start_Screen_Capture == 1)
        {
            g_n_Start_Screen_Capture = 2;
        }
        else if (g_n_Start_Screen_Capture == 2)
        {
            label23.label.text = XML_Get_ITEM_Text("label23", 1);

            label23.setOpacity(1.0f);
            label23.setEnabled(false);
            Application.CaptureScreenshot(screenshotFilename);
            g_n_Start_Screen_Capture = 999;


        }

        if (g_n_Start_Screen_Capture == 10)
        {
            // The percentage uses the time before this call's delta is added, so it reads 0 on the
            // first call and 50 at 0.1 s. Once past 0.2 s, the state returns to 0 and
            // g_n_Facebook_Stage 1 hands the flow to ResultMenu_Anim_Capture, whose counter is
            // reset here.
            int nPer = (int)((g_f_CapturingTime * 100) / 0.2f);
            label23.label.text = XML_Get_ITEM_Text("label23", 1) + " ( " + nPer + " %)";

            g_f_CapturingTime += Time.deltaTime;
            if (g_f_CapturingTime > 0.2f)
            {
                g_f_CapturingTime = 0;
                g_n_Start_Screen_Capture = 0;

                g_n_Facebook_Stage = 1;
                g_nScreenCapture_TimeCount = 0;
            }

        }

        // While a post is pending and not in retry, the button shows a waiting text with zero to
        // five trailing dots that cycle with g_nWaitDot. A login failure replaces that text and
        // clears button16.passive.
        if (g_nFB_Share_Status == 1 && cdo_fb_work.g_n_imagepost != 1 && cdo_fb_work.g_n_imagepostfail != 10)
        {
            g_nWaitDot++;
            int ndot = g_nWaitDot % 6;

            button16.label.text = XML_Get_ITEM_Text("button16", 6);
            for (int i = 0; i < ndot; i++)
            {
                button16.label.text = button16.label.text + ".";
            }

            if (cdo_fb_work.g_n_loginFail == 1)
            {
                button16.label.text = XML_Get_ITEM_Text("button16", 8);
                button16.passive = false;
            }

        }

        // Retry state 10 shows the retry text with the failure count and the same cycling dots.
        if (g_nFB_Share_Status == 1 && cdo_fb_work.g_n_imagepostfail == 10)
        {

            g_nWaitDot++;
            int ndot = g_nWaitDot % 6;
            button16.label.text = XML_Get_ITEM_Text("button16", 7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " )";
            for (int i = 0; i < ndot; i++)
            {
                button16.label.text = button16.label.text + ".";
            }

        }

        // A failure flag of 1 is switched to 10 before reposting, so Publish_Image_On_Facebook
        // runs once per reported failure and the displayed count rises by one each time.
        if (g_nFB_Share_Status == 1 && cdo_fb_work.g_n_imagepostfail == 1)
        {
            cdo_fb_work.g_n_imagepostfail = 10;
            Publish_Image_On_Facebook();
            g_n_FB_Fail_Post_Count++;
            button16.label.text = XML_Get_ITEM_Text("button16", 7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " )";

        }



        // Success is handled once, because the share status moves to 2 and
        // cdo_fb_work.g_n_imagepost moves to 2, so this condition no longer holds. The share
        // counters, achievements and save run only when XML_DB.Value_Change(0, 0, 1) returns true.
        if (g_nFB_Share_Status == 1 && cdo_fb_work.g_n_imagepost == 1)
        {
            button16.passive = true;
            button16.setEnabled(false);
            button18.setEnabled(false);
            g_n_FB_Fail_Post_Count = 0;
            g_nFB_Share_Status = 2;
            cdo_fb_work.g_n_imagepost = 2;
            g_n_Start_Screen_Capture = 0;


            if (XML_DB.Value_Change(0, 0, 1) == true)
            {
                XML_DB.g_nRec_FBShare++;
                XML_DB.g_nRec_Daily_FBShare++;
                XML_DB.g_nFBNew++;
                XML_DB.ACH_Trigger_T2(1, 34, 1);
                XML_DB.ACH_Trigger_ByValue(90, (int)XML_DB.g_nRec_FBShare);
                XML_DB.Q_DataSave();
            }




            g_f_FB_ShareDone_Opacity = 0;
            label23.setOpacity(0);
            label23.setEnabled(true);

        }
        else if (g_nFB_Share_Status == 2)
        {
            // Status 2 raises label23's opacity by 0.1 per call, capped at 1 for display, while
            // the counter keeps climbing toward 2. The button shows n = (2 - value) * 10,
            // truncated to an integer, so a value of 0.5 shows roughly 15. After about twenty
            // calls, status 3 restores the plain button text.
            g_f_FB_ShareDone_Opacity = g_f_FB_ShareDone_Opacity + 0.1f;
            if (g_f_FB_ShareDone_Opacity < 1)
            {
                label23.setOpacity(g_f_FB_ShareDone_Opacity);
            }
            else
                label23.setOpacity(1);

            button16.setEnabled(false);
            button18.setEnabled(false);

            int n = (int)((2 - g_f_FB_ShareDone_Opacity) * 10);
            button16.label.text = XML_Get_ITEM_Text("button16", 0) + "(" + n.ToString() + ")";

            if (g_f_FB_ShareDone_Opacity > 2)
            {
                g_nFB_Share_Status = 3;
                label23.setOpacity(0);
                label23.setEnabled(false);
                button16.passive = false;
                button16.label.text = XML_Get_ITEM_Text("button16", 0);
            }

        }
    }

    void Editor_Input()
    {
    }


    /// <summary>
    /// The body runs once, guarded by g_nInitPlay. It creates the cars, including the mode-15 path,
    /// and places the map images; for modes 2 and 3 it also reads the target distance and award
    /// from the scene's prize string.
    /// </summary>
    void InitPlaySet()
    {

        if (g_nInitPlay == true)
        {
            // The flag is cleared before the work below, so if a parse throws, the setup is not
            // retried on later calls.
            g_nInitPlay = false;

            Create_Cars();
            Create_Cars_Mode15();

            Update_Image_PosMap();


            string[] strData;



            int nSceneID = gDat_Battle.g_s_nSceneID;


            if (XML_DB.g_GV_GameMode == 2)
            {
                // The prize string has the form distance_award: "500_100" gives g_nTg_Dist 500 and
                // g_nTg_Award 100. A non-numeric part makes int.Parse throw, and a string without
                // an underscore throws on strData[1].
                strData = XML_DB.g_lis_Scene[nSceneID].PrizeType1.Split('_');


                g_nTg_Dist = int.Parse(strData[0]);
                g_nTg_Award = int.Parse(strData[1]);

            }
            else if (XML_DB.g_GV_GameMode == 3)
            {
                strData = XML_DB.g_lis_Scene[nSceneID].PrizeType2.Split('_');


                g_nTg_Dist = int.Parse(strData[0]);
                g_nTg_Award = int.Parse(strData[1]);

            }


            if (XML_DB.g_nSet_Ctrl == 1)
                Touch_Disp_Update();




        }

    }

    /// <summary>
    /// While g_fEduOpt is positive, the tutorial images fade by 0.04 per call, so starting from 1
    /// takes about 25 calls. Control setting 0 fades image8 and image9, and any other setting fades
    /// image2; each is disabled once the value reaches zero or below.
    /// </summary>
    void Arrow_Anim()
    {
        if (g_fEduOpt > 0)
        {
            g_fEduOpt = g_fEduOpt - 0.04f;
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                image8.setOpacity(g_fEduOpt);
                image9.setOpacity(g_fEduOpt);
                if (g_fEduOpt <= 0)
                {
                    image8.setEnabled(false);
                    image9.setEnabled(false);
                }

            }
            else
            {
                image2.setOpacity(g_fEduOpt);
                if (g_fEduOpt <= 0)
                {
                    image2.setEnabled(false);
                }
            }
        }
    }

    void AndroidSpecKey()
    {
    }


    /// <summary>
    /// Animates the result screen while container2 is enabled, and finishes the screenshot flow
    /// that Check_FB_Share starts.
    /// </summary>
    void ResultMenu_Anim_Capture()
    {

        if (container2.enabled == true)
        {
            // g_f_Anim_Opacity loops as a scale: it grows by 0.05 per call to 2.5, then restarts
            // at 0.2. The applied scale is capped at 1, so image27 and image22 grow over about 16
            // calls and then hold full size for about 30 calls.
            g_f_Anim_Opacity = g_f_Anim_Opacity + 0.05f;

            if (g_f_Anim_Opacity > (1 + 1.5f))
            {
                g_f_Anim_Opacity = 0.2f;
            }
            if (g_f_Anim_Opacity < 1)
            {
                image27.setScale(g_f_Anim_Opacity);
            }
            else
                image27.setScale(1);


            if (g_f_Anim_Opacity < 1)
            {
                image22.setScale(g_f_Anim_Opacity);
            }
            else
                image22.setScale(1);


            // While a capture is in progress, image27 is held at full size.
            if (g_n_Start_Screen_Capture > 0)
            {
                image27.setScale(1);
            }


            // Check_FB_Share resets this counter to 0 when the capture finishes. At the 15th call
            // label23 appears, and after 60 calls the saved screenshot is loaded into image33.
            g_nScreenCapture_TimeCount++;

            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15)
            {
                label23.label.text = XML_Get_ITEM_Text("label23", 1);
                label23.setOpacity(1.0f);
                label23.setEnabled(true);
            }

            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60)
            {
                label23.setOpacity(0f);
                label23.setEnabled(false);
                g_n_Facebook_Stage = 2;
                button16.passive = false;

                // Reads screenshotFilename from persistentDataPath, and File.ReadAllBytes throws
                // if the file is absent. LoadImage resizes the 4 by 4 texture to the decoded
                // image's dimensions.
                string tmpfile = Application.persistentDataPath + "/" + screenshotFilename;
                byte[] fileData = File.ReadAllBytes(tmpfile);
                image33.setEnabled(true);
                Texture2D tex = new Texture2D(4, 4);
                tex.LoadImage(fileData);
                image33.image = tex;
                g_n_Facebook_logon_status = 1;
                button16.label.text = XML_Get_ITEM_Text("button16", 5);

            }


        }
    }

    /// <summary>
    /// Sets which launcher buttons and icons are shown from the launcher detail string, then loads
    /// the weapon icons for the selected car.
    /// </summary>
    void Check_Missile_Trigger_allow()
    {
        string s = XML_DB.Get_WeaponDetail_Content(0, 0, g_scpt_PlayerAI.g_nWD_L_Launcher);
        string[] sp = s.Split('_');

        // All four button and icon pairs start hidden, and the '_'-separated flags then re-enable
        // them; a string with fewer than four parts leaves them all hidden. A "1" in part 2 shows
        // button24/image76 and button25/image75, and a "1" in part 3 shows button27/image74 and
        // button28/image78.
        button24.setEnabled(false);
        image76.setEnabled(false);

        button25.setEnabled(false);
        image75.setEnabled(false);

        button27.setEnabled(false);
        image74.setEnabled(false);

        button28.setEnabled(false);
        image78.setEnabled(false);

        if (sp.Length >= 4)
        {
            string ss = sp[0];
            if (ss == "1")
            {
            }

            ss = sp[1];
            if (ss == "1")
            {
            }

            ss = sp[2];
            if (ss == "1")
            {
                button24.setEnabled(true);
                image76.setEnabled(true);

                button25.setEnabled(true);
                image75.setEnabled(true);
            }

            ss = sp[3];
            if (ss == "1")
            {
                button27.setEnabled(true);
                image74.setEnabled(true);

                button28.setEnabled(true);
                image78.setEnabled(true);
            }

        }

        // Each icon path appends the selected car's weapon value to a fixed prefix; a value of 3
        // for the first field loads "weap/weap_1_5_3". If the resource is missing, the as-cast
        // yields null for that image.
        image74.image = Resources.Load("weap/weap_1_5_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky) as Texture;
        image78.image = Resources.Load("weap/weap_1_4_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground) as Texture;

        image75.image = Resources.Load("weap/weap_1_3_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky) as Texture;
        image79.image = Resources.Load("weap/weap_1_2_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground) as Texture;

        image76.image = Resources.Load("weap/weap_1_1_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky) as Texture;
        image57.image = Resources.Load("weap/weap_1_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground) as Texture;

        image77.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun) as Texture;
        // image56 uses the same gun path with a "_B" suffix added.
        image56.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun + "_B") as Texture;

        image58.image = Resources.Load("weap/weap_3_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine) as Texture;

        // Scenes with an ID below 16 hide three of the pairs again after the flags are applied;
        // button28 and image78 keep whatever state the flags gave them.
        if (gDat_Battle.g_s_nSceneID < 16)
        {
            button24.setEnabled(false);
            image76.setEnabled(false);

            button25.setEnabled(false);
            image75.setEnabled(false);

            button27.setEnabled(false);
            image74.setEnabled(false);
        }

    }



    /// <summary>
    /// Drives the start countdown for modes 15, 20 and 25. The first part reacts to codes in
    /// NetCoreWork.g_n_CountDown. The second part runs only on the server and sends those codes on
    /// a timer through NetCoreWork.S2A_CountDown.
    /// </summary>
    void CountDown_Bluetooth()
    {

        if (XML_DB.g_GV_GameMode != 15 && XML_DB.g_GV_GameMode != 20 && XML_DB.g_GV_GameMode != 25)
            return;


        // Each handled code is replaced by itself plus 10 (5 to 15, 3 to 13, 2 to 12, 1 to 11, 0
        // to 10, 8 to 18), so its effects run once per received code. Code 5 allows the opening
        // show and camera, codes 3 to 1 show the matching digit with a one-second fade and a
        // sound, and each of these gives every car RunStart(0).
        if (NetCoreWork.g_n_CountDown == 5)
        {

            g_b_OpenShow_Allow = true; camfollow.g_b_RunAllow = true;
            NetCoreWork.g_n_CountDown = 15;
            for (int i = 0; i < g_nTotalCar; i++)
            {
                CarAI_CKIT rCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                rCar.RunStart(0);
            }
        }
        else if (NetCoreWork.g_n_CountDown == 3)
        {
            NetCoreWork.g_n_CountDown = 13;
            image11.setEnabled(true);
            image11.setOpacity(1f);
            image11.image = Resources.Load("game/CoutDown_3") as Texture;
            image11.fadeTo(0f, 1f);
            XML_DB.SndEffect_Play(0);

            for (int i = 0; i < g_nTotalCar; i++)
            {
                CarAI_CKIT rCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                rCar.RunStart(0);
            }
        }
        else if (NetCoreWork.g_n_CountDown == 2)
        {
            NetCoreWork.g_n_CountDown = 12;
            image11.setOpacity(1f);
            image11.image = Resources.Load("game/CoutDown_2") as Texture;
            image11.fadeTo(0f, 1f);
            XML_DB.SndEffect_Play(1);

            for (int i = 0; i < g_nTotalCar; i++)
            {
                CarAI_CKIT rCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                rCar.RunStart(0);
            }
        }
        else if (NetCoreWork.g_n_CountDown == 1)
        {
            NetCoreWork.g_n_CountDown = 11;
            image11.setOpacity(1f);
            image11.image = Resources.Load("game/CoutDown_1") as Texture;
            image11.fadeTo(0f, 1f);
            XML_DB.SndEffect_Play(2);

            for (int i = 0; i < g_nTotalCar; i++)
            {
                CarAI_CKIT rCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                rCar.RunStart(0);
            }
        }
        else if (NetCoreWork.g_n_CountDown == 0)
        {
            // Code 0 starts the race: every car gets RunStart(1), the battle-start flags here and
            // in NetCoreWork and PhotonWork are set, and traps are allowed. image12 then fades out
            // while scaling to 3 over one second.
            NetCoreWork.g_n_CountDown = 10;

            for (int i = 0; i < g_nTotalCar; i++)
            {
                CarAI_CKIT rCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                rCar.RunStart(1);
                g_nBattleStart = 1;
                NetCoreWork.g_n_BattleStart = 1;
                PhotonWork.g_n_BattleStart = 1;
            }

            CreateTraps.g_b_Allow = true;
            image11.setEnabled(false);
            image12.setEnabled(true);
            image12.setOpacity(1f);
            image12.setScale(1f);
            image12.fadeTo(0f, 1f);
            image12.scaleTo(3f, 1f);

            XML_DB.SndEffect_Play(3);

        }
        else if (NetCoreWork.g_n_CountDown == 8)
        {
            image12.setEnabled(false);

            NetCoreWork.g_n_CountDown = 18;
        }

        // The server advances g_nBattleStartCountDownStage through 0, 1, 2, 3, 4, 8 and 9, and
        // each step is allowed only from the previous stage within its time window. It sends 5 at
        // 2 to 3 s, 3 at 4 to 5 s, 2 at 5 to 6 s, 1 at 6 to 7 s, 0 at 7 to 8 s, and 8 after 10 s.
        // Nothing more happens once the battle starts or the stage reaches 9.
        if (NetCoreWork.g_n_Server == 1)
        {
            if (g_nBattleStart == 0 && g_nBattleStartCountDownStage < 9)
            {

                // The player's move direction is held at 0 on every server call before the start.
                g_nPlayerMoveDir = 0;

                g_fBattleStartCountDown = g_fBattleStartCountDown + Time.deltaTime;
                if (g_fBattleStartCountDown >= 2 && g_fBattleStartCountDown < 3)
                {
                    if (g_nBattleStartCountDownStage == 0)
                    {
                        NetCoreWork.S2A_CountDown(5);
                        g_nBattleStartCountDownStage = 1;
                    }
                }
                else if (g_fBattleStartCountDown >= 4 && g_fBattleStartCountDown < 5)
                {

                    if (g_nBattleStartCountDownStage == 1)
                    {
                        NetCoreWork.S2A_CountDown(3);
                        g_nBattleStartCountDownStage = 2;

                    }

                }

                if (g_fBattleStartCountDown > 5 && g_fBattleStartCountDown < 6)
                {

                    if (g_nBattleStartCountDownStage == 2)
                    {
                        NetCoreWork.S2A_CountDown(2);
                        g_nBattleStartCountDownStage = 3;

                    }


                    // image11 is set to the "2" digit on every server call within the 5 to 6 s
                    // window, whatever the stage.
                    image11.image = Resources.Load("game/CoutDown_2") as Texture;


                }
                else if (g_fBattleStartCountDown > 6 && g_fBattleStartCountDown < 7)
                {
                    if (g_nBattleStartCountDownStage == 3)
                    {
                        NetCoreWork.S2A_CountDown(1);
                        g_nBattleStartCountDownStage = 4;

                    }
                }
                else if (g_fBattleStartCountDown > 7 && g_fBattleStartCountDown < 8)
                {
                    if (g_nBattleStartCountDownStage == 4)
                    {
                        NetCoreWork.S2A_CountDown(0);
                        g_nBattleStartCountDownStage = 8;

                    }
                }
                else if (g_fBattleStartCountDown > 10 && g_nBattleStartCountDownStage == 8)
                {
                    NetCoreWork.S2A_CountDown(8);
                    g_nBattleStartCountDownStage = 9;

                }
            }
        }
    }
}
