/*
 * Handles the Facebook side of a Unity world screen. After a battle it may open a ranking input,
 * and while a login panel is shown it counts calls toward a login, copies the Facebook profile
 * into shared state and posts it to a server. Check_FB_Login is a state machine on
 * cdo_fb_work.g_n_login that moves 1 → 2, counts 2 to 30, then sets 50 and starts Post_FB. Post_FB
 * sends the profile, reads the XML reply and, on a qualifying entry, reloads player data and
 * restores the UI. State is shared through static fields of XML_DB, cdo_fb_work and cdo_tt_work
 * and the g_igui_wd screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using iGUI;
using EvdatixwebPack_iGUI;

using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Start and Update are empty, so nothing here runs each frame on its own; both checks run only
/// when other code calls them.
/// </summary>
public class wd_fb : MonoBehaviour {

    public iGUICode_World g_igui_wd;
    public wd_rank g_wd_Rank;


    void Start()
    {
    }
	
	void Update () {
		
	}

    #region FB_part

    /// <summary>
    /// Hiding the ranking returns before anything else, including the g_nCheck_Run arming at the
    /// end.
    /// </summary>
    public void Check_FB_Input_After_Battle()
    {
        if (g_igui_wd.g_b_Hide_Ranking) return;

        if (XML_DB.g_n_tmp_Acc_Score_Battle_New == 0 &&
            g_igui_wd.container19.enabled == false && 
            g_igui_wd.g_bCheck_FBNew )
        {
            // The flag is cleared whether or not g_nFBNew is positive, so the check fires once per
            // arming of g_bCheck_FBNew.
            g_igui_wd.g_bCheck_FBNew = false;
            if (XML_DB.g_nFBNew > 0)
            {
                g_wd_Rank.RankInputShow(5);
                // Clearing and saving right away keeps the rank input from opening again after a
                // reload.
                XML_DB.g_nFBNew = 0;
                XML_DB.Q_DataSave();
            }
        }

        // Only a zero g_nCheck_Run is set to 10; a run already in progress keeps its value.
        if (g_igui_wd.g_nCheck_Run == 0 ) 
            g_igui_wd.g_nCheck_Run = 10;
    }


    public void Check_FB_Login()
    {
        if (g_igui_wd.container39.enabled == false ) return;
        if (XML_DB.g_n_LogonType != 2) return;

        // Each call in 2..29 adds one and shows the remaining count, e.g. 2 becomes 3 and shows
        // 27; 29 becomes 30 and shows 0.
        if ( cdo_fb_work.g_n_login >= 2 && cdo_fb_work.g_n_login < 30 )
        {
            g_igui_wd.label287.setEnabled(true);
            cdo_fb_work.g_n_login++;
            g_igui_wd.label287.label.text =
                g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287", 2) + "( " + (30 - cdo_fb_work.g_n_login).ToString() + " )";
        }

        // This can run on the same call that reached 30. If the profile id is not yet longer than
        // three characters, the state stays at 30 and is checked again on later calls.
        if (cdo_fb_work.g_n_login == 30 && SA_Singleton<SPFacebook>.instance.userInfo.id.Length > 3)
        {
            g_igui_wd.label287.label.text =
                g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287", 3);

            cdo_fb_work.g_str_User_ID = SA_Singleton<SPFacebook>.instance.userInfo.id;
            cdo_fb_work.g_str_User_Name = SA_Singleton<SPFacebook>.instance.userInfo.name;
            cdo_fb_work.g_str_email = SA_Singleton<SPFacebook>.instance.userInfo.email;
            XML_DB.g_str_Dispname = cdo_fb_work.g_str_User_Name;
            // Moving to 50 leaves both the counting range and the value 30, so Post_FB is started
            // only once per login.
            cdo_fb_work.g_n_login = 50;

            g_igui_wd.button57.setEnabled(true);

            StartCoroutine(Post_FB());
        }


		// Any stored error text replaces the label on every call, overriding the countdown or
		// status text set above.
		if (cdo_fb_work.g_str_Error.Length > 0) {
			g_igui_wd.label287.label.text = cdo_fb_work.g_str_Error;
		}

        // This step comes last, so the move from 1 to 2 starts counting only on the next call.
        if (cdo_fb_work.g_n_login == 1 && g_igui_wd.container39.enabled)
        {
            cdo_fb_work.g_n_login = 2;
            cdo_fb_work.Act_LoadUserData();
        }
    }




    IEnumerator Post_FB()
    {
        string s64T0 = XML_DB.Convert_String2base64(cdo_fb_work.g_str_User_Name);
        string s64T1 = XML_DB.Convert_String2base64(cdo_fb_work.g_str_email);

        // The hash is lowercase SHA-256 of the base64 name, the user id and base value 8, joined
        // in that order.
        string hash =
            XML_DB.Sha256Sum(s64T0 + cdo_fb_work.g_str_User_ID +
            ((string)XML_DB.g_lis_BaseValue_S[8].sValue)).ToLower();

        WWWForm form = new WWWForm();

        // Form field names are looked up by index in g_lis_BaseValue_S rather than written here.
        form.AddField(((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.cs_s.Value149].sValue), s64T0);
        form.AddField(((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.cs_s.Value151].sValue), cdo_fb_work.g_str_User_ID);
        form.AddField(((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.cs_s.Value150].sValue), s64T1);

        form.AddField(((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.cs_s.Value66].sValue), XML_DB.Get_UDID());
        form.AddField(((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.cs_s.Value167].sValue), XML_DB.g_str_PlatformType);
        form.AddField(((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.cs_s.Value69].sValue), XML_DB.g_str_PlatformVer);
        form.AddField(((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.cs_s.Value153].sValue), hash);

        WWW w = new WWW((string)XML_DB.g_lis_BaseValue_S[98].sValue, form);
        // The coroutine resumes only after the request completes or fails.
        yield return w;

        // A reply counts as failed if there is a transport error or it lacks the marker string at
        // index 272. The panel becomes interactive again and shows either the error or localized
        // text 4.
        if (!string.IsNullOrEmpty(w.error) ||
            !w.text.Contains((string)XML_DB.g_lis_BaseValue_S[272].sValue))
        {
            g_igui_wd.container39.passive = false;
            g_igui_wd.label287.label.text = string.IsNullOrEmpty(w.error) ?
                g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287", 4) : w.error;
            g_igui_wd.label287.setEnabled(true);
            yield break;
        }

        print(w.text);
        // Data is reset before parsing, so it stays cleared even if no entry qualifies.
        XML_DB.Data_Reset_BeforeLogin();

        if (w.text.Contains((string)XML_DB.g_lis_BaseValue_S[272].sValue))
        {
            XMLInStream inStream = new XMLInStream(w.text);
            // The callback runs for each list entry named by index 259, so several entries can
            // each apply their own data in turn.
            inStream.List((string)XML_DB.g_lis_BaseValue_S[259].sValue,
                entryStream =>
                {
                    string s0, s1;
                    int i0, i1, i2, i3;
                    string s2, s3, s4, s5;
                    int i5, i6, i7;
                    int i8;
                    string str8;
                    int i9;

                    entryStream.Content("Pxy0", out s0).
                        Content("Pxy1", out s1).
                        Content("Pxy2", out i0).
                        Content("Pxy3", out i1).
                        Content("Pxy4", out i2).
                        Content("Pxy5", out i3).
                        Content("Pxy8", out s2).
                        Content("Pxy10", out s3).
                        Content("Pxy11", out s4).
                        Content("Pxy12", out i5).
                        Content("Pxy13", out i6).
                        Content("Pxy14", out i7).
                        Content("Pxy15", out s5).
                        Content("Pxy16", out i8).
                        Content("Pxy17", out str8).
                        Content("Pxy18", out i9);

                    print("Post indiv " + s0 + "  " + s1 + "  ");
                    // Entries with any other status are ignored without changing the UI.
                    if (s0 == "Done0" || s0 == "Done1")
                    {
                        // An entry is accepted when i6 exceeds i7 by more than 30 or s5 is "Out".
                        // For example 100 and 60 give 40 and are accepted, while 100 and 80 give
                        // 20 and are rejected unless s5 is "Out".
                        if ((i6 - i7) > 30 || s5 == "Out")
                        {
                            // Only a zero value is replaced, so a nonzero disable setting already
                            // present is kept.
                            if (XML_DB.g_n_disable_addcoins == 0)
                            {
                                XML_DB.g_n_disable_addcoins = i8;
                            }

                            XML_DB.g_nYDay = i5;
                            XML_DB.g_str_TodayTime = str8;

                            // The GID, money and counters are assigned after DataReset, so these
                            // are the values left in place.
                            XML_DB.DataReset();
                            XML_DB.g_sRec_GID = s1;
                            XML_DB.g_obs_nMoney = i0;
                            XML_DB.g_nRec_AdvClick = i1;
                            XML_DB.g_nRec_FBShare = i2;
                            string s64T = XML_DB.Convert_base642String(s3);
                            string sHash = XML_DB.Sha256Sum(s64T + (string)XML_DB.g_lis_BaseValue_S[8].sValue).ToLower();
                            XML_DB.g_b_ReqGetFriends = true;
                            // Stored data is applied only if the decoded payload hashes to s4. On
                            // a mismatch the reset data stays and nothing is reported.
                            if (sHash == s4)
                            {
                                print(s64T);
                                print("match hash ");
                                XML_DB.Data_Int_set_To(s64T);
                            }

                            g_igui_wd.Select_Flag_Lange(XML_DB.g_str_Lang);
                            g_igui_wd.Update_Label_moeny_now();

                            // The other login state is cleared so that only the Facebook session
                            // remains.
                            cdo_tt_work.g_str_User_ID = string.Empty;
                            cdo_tt_work.g_lis_friends.Clear();
                            cdo_tt_work.g_n_login = -1;
                            XML_DB.g_nMod = 0;
                            XML_DB.g_str_region = s2;
                            g_igui_wd.image16.image = Resources.Load<Texture>("flags/" + XML_DB.g_str_region);

                            g_igui_wd.image16.setEnabled(true);

                            // The picture is requested at 256x256, and i3 goes with the URL to the
                            // download coroutine.
                            string URL_Img = "http://graph.facebook.com/" + cdo_fb_work.g_str_User_ID + "/picture?width=256&height=256";
                            StartCoroutine(g_igui_wd.g_wd_Core.IE_DownloadFBPicture(URL_Img, i3));

                            SA_Singleton<SPFacebook>.Instance.LoadFrientdsInfo(30);

                            g_igui_wd.button57.label.image = Resources.Load<Texture>("facebook");

                            // When NewVersionCome is true, container16 is shown and the main views
                            // stay passive. Otherwise the login is marked done and the views are
                            // unlocked.
                            if (g_igui_wd.NewVersionCome(XML_DB.g_str_PlatformVer, XML_DB.g_s_SaveVersion))
                            {
                                g_igui_wd.container39.setEnabled(false);
                                g_igui_wd.container39.passive = false;
                                g_igui_wd.container16.setEnabled(true);

                                g_igui_wd.container2.passive = true;
                                g_igui_wd.scrollView3.passive = true;
                            }
                            else
                            {
                                g_igui_wd.container39.setEnabled(false);
                                g_igui_wd.container39.passive = false;
                                XML_DB.g_nLogin_and_getdata_done = 1;
                                g_igui_wd.container2.passive = false;
                                g_igui_wd.scrollView3.passive = false;
                            }

                            g_igui_wd.g_wd_Ach.g_bReq_Get_User_Achieve = true;
                            g_igui_wd.label287.label.text = string.Empty;
                            g_igui_wd.label287.setEnabled(false);
                            g_igui_wd.SetPassive_Containers(false);
                            g_igui_wd.scrollView3.scrollToTop();
                            XML_DB.g_n_Stage_Get_Achieve_User = 1;

                            g_igui_wd.button34.setEnabled(true);
                            g_igui_wd.button18.setEnabled(true);
                            g_igui_wd.button32.setEnabled(true);

                            // The three buttons are enabled first, then turned off again when add
                            // buttons are hidden or the disable flag is exactly 1.
                            if (g_igui_wd.g_b_Hide_Add_Button ||
                                XML_DB.g_n_disable_addcoins == 1)
                            {
                                g_igui_wd.button34.setEnabled(false);
                                g_igui_wd.button18.setEnabled(false);
                                g_igui_wd.button32.setEnabled(false);
                            }

                            // A post is made only when the server level is higher than the stored
                            // one. Storing and saving it keeps the same level from being posted
                            // twice.
                            if (i9 > XML_DB.g_n_Ss_SliencePostLevel)
                            {
                                XML_DB.g_n_Ss_SliencePostLevel = i9;
                                XML_DB.g_n_DisableSSRecord = 1;
                                cdo_fb_work.PostMessage(XML_DB.g_nSel_PlatformID);
                                XML_DB.Q_DataSave();
                            }
                        }
                        else
                        {
                            // A rejected entry leaves the panel interactive and shows localized
                            // text 4.
                            g_igui_wd.container39.passive = false;
                            g_igui_wd.label287.label.text =
                                g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287", 4);
                            g_igui_wd.label287.setEnabled(true);
                        }
                    }
                });
        }
    }

    #endregion FB Part
}
