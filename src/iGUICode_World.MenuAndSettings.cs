/*
 * Click handlers for the iGUI menus, which move between screens by rewriting the dotted menu path
 * in g_str_Menu_Cur (for example "3.4" to "3.4.3"). The back handlers map each child path to its
 * parent by exact string match. Most handlers first check a guard: the press-block flag, a device
 * warning level or a lock on the selected car or track. They then play sound effect 0, refresh
 * labels and widgets, and set the new path. Settings toggles cycle an XML_DB counter through a
 * fixed range. Coin buttons pass a product id from the base-value list to cdo_iap_work. Ad buttons
 * record g_n_InterAdType before opening the ad dialog.
 */
using System;
using iGUI;
using UnityEngine;

public partial class iGUICode_World : MonoBehaviour
{
    /// <summary>
    /// Opens menu "4" and fills its counts and weapon icons for the car at XML_DB.g_nCarSel. Each
    /// icon path is "weap/weap_&lt;a&gt;_&lt;b&gt;_" plus that car's level for the weapon; a car
    /// whose nWD_L_Mine is 2 loads "weap/weap_3_0_2". Resources.Load returns null when no asset
    /// matches, which leaves the image null.
    /// </summary>
    public void button4_ClickUp(iGUIButton caller)
    {
        // While g_b_SV3_NotAllow_Press is set, the click is dropped before any sound, label or
        // menu change; several handlers below start with the same check.
        if (g_b_SV3_NotAllow_Press)
        {
            return;
        }
        // Other handlers compare this path by exact text, so it must match their strings character
        // for character.
        g_str_Menu_Cur = "4";
        XML_DB.SndEffect_Play(0);
        Update_Label_moeny_now();
        label8.label.text = XML_DB.g_nRec_Item_Speed.ToString();
        label9.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();
        label10.label.text = XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
        label11.label.text = XML_DB.g_nRec_Item_Mine.ToString();
        // Only the gun path carries a trailing "_B"; the other icon names end at the level number.
        image6.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun + "_B") as Texture;
        image7.image = Resources.Load("weap/weap_1_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground) as Texture;
        image8.image = Resources.Load("weap/weap_3_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine) as Texture;
        image245.image = Resources.Load("weap/weap_1_1_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky) as Texture;
        image246.image = Resources.Load("weap/weap_1_2_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground) as Texture;
        image247.image = Resources.Load("weap/weap_1_3_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky) as Texture;
        image248.image = Resources.Load("weap/weap_1_4_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground) as Texture;
        image249.image = Resources.Load("weap/weap_1_5_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky) as Texture;
        label173.label.text = XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();
        label174.label.text = XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
        label175.label.text = XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
        label176.label.text = XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
        label177.label.text = XML_DB.g_nRec_Item_Missile_AMM_S.ToString();
    }

    /// <summary>
    /// Opens menu "5" for the selected car: runs the car actions, sets up the interstitial button
    /// and the car slider, and makes container15 active again.
    /// </summary>
    public void button5_ClickUp(iGUIButton caller)
    {
        if (g_b_SV3_NotAllow_Press)
        {
            return;
        }
        g_str_Menu_Cur = "5";
        XML_DB.SndEffect_Play(0);
        // Both calls pass base value 79 first and differ only in the second argument (80, then
        // 81); they run in this order before sel_car.
        g_wd_Cardetail.Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
        g_wd_Cardetail.Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
        g_wd_Cardetail.sel_car();
        // Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds; 75,000,000 ticks
        // becomes 7. The stored g_l_interstitalAdv is compared in the same unit.
        long num = DateTime.Now.Ticks / 10000000L;
        if (!g_b_Disable_Admob)
        {
            // With an ad received, button83 gets its text and is clickable only in stage 1; any
            // other stage shows it but leaves it passive.
            if (cdo_adv_work.g_n_InterReceive == 1)
            {
                button83.label.text = g_xml_Text.XML_Get_ITEM_Text("button83", 0);
                button83.setEnabled(true);
                if (g_n_InterAdv_Stage == 1)
                {
                    button83.passive = false;
                }
                else
                {
                    button83.passive = true;
                }
            }
            else
            {
                // Fewer than g_n_GetGoldTime seconds since the stored time sets the stage to 2; in
                // both outcomes of this branch the button is shown but passive.
                if (num - XML_DB.g_l_interstitalAdv < XML_DB.g_n_GetGoldTime)
                {
                    g_n_InterAdv_Stage = 2;
                }
                button83.setEnabled(true);
                button83.passive = true;
            }
        }
        g_wd_Cardetail.CarDetail_Display_FULL();
        // The slider counts cars from 1 while g_nCarSel counts from 0, so car index 0 shows as 1.
        // With a maximum of 1 there is nothing to choose, so the slider is disabled.
        intHorizontalSlider2.max = MaxCar_BaseScene();
        intHorizontalSlider2.allowedMax = MaxCar_BaseScene();
        intHorizontalSlider2.setValueSilent(XML_DB.g_nCarSel + 1);
        if (intHorizontalSlider2.max == 1)
        {
            intHorizontalSlider2.setEnabled(false);
        }
        else
        {
            intHorizontalSlider2.setEnabled(true);
        }
        // button31 and button142 make container15 passive, so opening this menu makes it active
        // again.
        container15.passive = false;
    }

    public void button6_ClickUp(iGUIButton caller)
    {
        if (g_b_SV3_NotAllow_Press)
        {
            return;
        }
        XML_DB.SndEffect_Play(0);
        string text = g_xml_Text.XML_Get_ITEM_Text("LB_T_56", 0);
        label56.label.text = XML_DB.g_str_Dispname;
        g_wd_Rank.Update_RankShow_Total_Daily_Remain_Text();
        // The casts to int drop any fraction. The "c0" format writes money as currency with no
        // decimals in the current culture, e.g. 1234 becomes "$1,234" under en-US.
        int num = (int)XML_DB.g_obs_nMoney;
        int num2 = (int)XML_DB.g_obs_Now_nAdvClick;
        int num3 = XML_DB.g_obs_Now_nFBShare;
        string text2 = g_xml_Text.XML_Get_ITEM_Text("LB_T_18", 5) + num2;
        string text3 = g_xml_Text.XML_Get_ITEM_Text("LB_T_18", 4) + num3;
        string text4 = g_xml_Text.XML_Get_ITEM_Text("LB_T_18", 6) + num.ToString("c0");
        string text5 = g_xml_Text.XML_Get_ITEM_Text("LB_T_46", 1);
        // The banner begins and ends with the same text5, and its parts are separated by three
        // spaces: money, then ad clicks, then shares.
        label46.label.text = string.Concat(new string[]
        {
            text5,
            "   ",
            text4,
            "   ",
            text2,
            "   ",
            text3,
            "   ",
            text5
        });
        // The rank type list is filled before its trigger action runs; the menu path is set only
        // after the rank views are prepared.
        g_wd_Rank.RankSelType_2_DropDownList();
        g_wd_Rank.DropDownList_TriggerAction();
        scrollView2.setEnabled(false);
        RankSel_RangeType_Update();
        g_str_Menu_Cur = "6";
    }

    public void button7_ClickUp(iGUIButton caller)
    {
        if (g_b_SV3_NotAllow_Press)
        {
            return;
        }
        g_str_Menu_Cur = "7";
        XML_DB.SndEffect_Play(0);
        // The achievement type must be set before Achieve_SelData, which runs with whatever
        // g_Achieve_nType holds.
        g_wd_Ach.g_Achieve_nType = 0;
        g_wd_Ach.Achieve_SelData();
    }

    public void button182_ClickUp(iGUIButton caller)
    {
        if (g_b_SV3_NotAllow_Press)
        {
            return;
        }
        // Records base value 129 as the page settings came from; button16 stores "track" in the
        // same field.
        g_str_last_page = (string)XML_DB.g_lis_BaseValue_S[129].sValue;
        XML_DB.SndEffect_Play(0);
        setup_message_update();
        g_str_Menu_Cur = "10";
    }

    public void button8_ClickUp(iGUIButton caller)
    {
        if (g_b_SV3_NotAllow_Press)
        {
            return;
        }
        g_str_Menu_Cur = "11";
        XML_DB.SndEffect_Play(0);
    }

    public void button9_ClickUp(iGUIButton caller)
    {
        if (g_b_SV3_NotAllow_Press)
        {
            return;
        }
        XML_DB.SndEffect_Play(0);
        g_str_Menu_Cur = "12";
        // The id label is filled and shown only for ids longer than 3 characters; a shorter id
        // leaves label276 as it was. The print runs either way.
        if (XML_DB.g_sRec_GID.Length > 3)
        {
            label276.label.text = "PID: " + XML_DB.g_sRec_GID;
            label276.setEnabled(true);
        }
        print("GID " + XML_DB.g_sRec_GID);
    }

    public void button10_ClickUp(iGUIButton caller)
    {
        if (g_b_SV3_NotAllow_Press)
        {
            return;
        }
        XML_DB.SndEffect_Play(0);
        // Every container is made passive first, so that call cannot undo the following lines that
        // activate container26.
        Set_All_Container_Passive(true);
        container26.setEnabled(true);
        container26.passive = false;
        g_str_Menu_Cur = "13";
    }

    public void button11_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        g_str_Menu_Cur = "2";
    }

    public void button12_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        // Each mode button pairs a game mode with a track menu: mode 1 with "3.5", 2 with "3.4", 3
        // with "3.3". The mode is saved after the track map is shown.
        XML_DB.g_GV_GameMode = 1;
        g_str_Menu_Cur = "3.5";
        g_wd_Scetrack.sel_track_show_map();
        XML_DB.Q_DataSave();
    }

    public void button13_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        XML_DB.g_GV_GameMode = 2;
        g_str_Menu_Cur = "3.4";
        g_wd_Scetrack.sel_track_show_map();
        XML_DB.Q_DataSave();
    }

    public void button14_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        XML_DB.g_GV_GameMode = 3;
        g_str_Menu_Cur = "3.3";
        g_wd_Scetrack.sel_track_show_map();
        XML_DB.Q_DataSave();
    }

    public void button15_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        g_str_Menu_Cur = "3";
    }

    public void button16_ClickUp(iGUIButton caller)
    {
        // Locked tracks (nLock 1) ignore the click entirely.
        if (XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nLock == 1)
        {
            return;
        }
        XML_DB.SndEffect_Play(0);
        g_str_last_page = "track";
        // Appends ".3" to the current mode menu. From any other path the menu stays as it was, but
        // button29 is still enabled.
        if (g_str_Menu_Cur == "3.3")
        {
            g_str_Menu_Cur = "3.3.3";
        }
        if (g_str_Menu_Cur == "3.4")
        {
            g_str_Menu_Cur = "3.4.3";
        }
        if (g_str_Menu_Cur == "3.5")
        {
            g_str_Menu_Cur = "3.5.3";
        }
        button29.setEnabled(true);
    }

    public void button18_ClickUp(iGUIButton caller)
    {
        // Coin screens are blocked from warning level 2 upward.
        if (XML_DB.g_nRec_Device_Warn_Level >= 2)
        {
            return;
        }
        XML_DB.SndEffect_Play(0);
        Update_Label_moeny_now();
        // Base value 122 is stored as the menu to return to from the coin screen.
        g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[122].sValue;
        container11.passive = true;
        container21.setEnabled(true);
        // All five purchase buttons are enabled first and then all made passive again if billing
        // is not ready; label125 is shown only in that case.
        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;
        label125.setEnabled(false);
        if (!g_b_BillReady)
        {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }
        // Appends ".4" to the current mode menu; any other path is left unchanged.
        if (g_str_Menu_Cur == "3.3")
        {
            g_str_Menu_Cur = "3.3.4";
        }
        if (g_str_Menu_Cur == "3.4")
        {
            g_str_Menu_Cur = "3.4.4";
        }
        if (g_str_Menu_Cur == "3.5")
        {
            g_str_Menu_Cur = "3.5.4";
        }
    }

    /// <summary>
    /// Loads the text table named g_lang_table_name plus the language code, then relabels each
    /// registered button and label.
    /// </summary>
    private void Language_Update()
    {
        print("lang " + g_lang_table_name + XML_DB.g_str_Lang);
        g_xml_Text.Load(g_lang_table_name + XML_DB.g_str_Lang);
        int i = 0;
        while (i < g_lis_igui_btn.Count)
        {
            // Unity's bool test on an Object is false for null or destroyed widgets, so those
            // entries are skipped. Widgets without an entry under their variableName keep their
            // current text and font size.
            if (g_lis_igui_btn[i])
            {
                if (g_xml_Text.CHK_VAR_Exist((string)g_lis_igui_btn[i].variableName, 0))
                {
                    g_lis_igui_btn[i].label.text = g_xml_Text.Get_VAR_Text((string)g_lis_igui_btn[i].variableName, 0);
                    float num = g_xml_Text.Get_VAR_DFS((string)g_lis_igui_btn[i].variableName, 0);
                    g_lis_igui_btn[i].setDynamicFontSize(num);
                }
            }
            i++;
        }
        i = 0;
        while (i < g_lis_igui_lbl.Count)
        {
            if (g_lis_igui_lbl[i])
            {
                if (g_xml_Text.CHK_VAR_Exist((string)g_lis_igui_lbl[i].variableName, 0))
                {
                    g_lis_igui_lbl[i].label.text = g_xml_Text.Get_VAR_Text((string)g_lis_igui_lbl[i].variableName, 0);
                    float num = g_xml_Text.Get_VAR_DFS((string)g_lis_igui_lbl[i].variableName, 0);
                    g_lis_igui_lbl[i].setDynamicFontSize(num);
                }
            }
            i++;
        }
        // Cached strings and the rank drop-down are refreshed after the table load, so they read
        // the new language.
        g_str_dailyTime_0 = g_xml_Text.XML_Get_ITEM_Text("DailyTime", 0);
        g_str_dailyTime_1 = g_xml_Text.XML_Get_ITEM_Text("DailyTime", 1);
        g_str_LB_T_17_0 = g_xml_Text.XML_Get_ITEM_Text("LB_T_17", 0);
        g_str_LB_T_17_1 = g_xml_Text.XML_Get_ITEM_Text("LB_T_17", 1);
        g_str_LB_T_17_2 = g_xml_Text.XML_Get_ITEM_Text("LB_T_17", 2);
        g_wd_Rank.Change_Drop_Down_List_Text();
    }

    public void button19_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        g_str_Menu_Cur = "2";
        image14.setEnabled(true);
        label62.setEnabled(true);
    }

    public void button20_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        // The visible state of label62 decides the direction: if shown, it and image14 are hidden
        // and container23 is shown; otherwise the reverse.
        if (label62.enabled)
        {
            label62.setEnabled(false);
            image14.setEnabled(false);
            container23.setEnabled(true);
            return;
        }
        image14.setEnabled(true);
        label62.setEnabled(true);
        container23.setEnabled(false);
    }

    public void button21_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        g_str_Menu_Cur = "2";
    }

    public void button22_ClickUp(iGUIButton caller)
    {
        // The sound switch cycles 0, 1, 0. Here the click sound plays after the new value is
        // applied; the neighbouring toggles play it first.
        XML_DB.g_nSet_SW_Snd++;
        if (XML_DB.g_nSet_SW_Snd > 1)
        {
            XML_DB.g_nSet_SW_Snd = 0;
        }
        setup_message_sound_update();
        XML_DB.SndEffect_Play(0);
    }

    public void button23_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        XML_DB.g_nSet_SW_Vibra++;
        if (XML_DB.g_nSet_SW_Vibra > 1)
        {
            XML_DB.g_nSet_SW_Vibra = 0;
        }
        setup_message_sound_update();
    }

    public void button24_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        // The view setting cycles through 0, 1, 2 and then back to 0.
        XML_DB.g_nSet_View++;
        if (XML_DB.g_nSet_View > 2)
        {
            XML_DB.g_nSet_View = 0;
        }
        setup_message_sound_update();
    }

    public void button25_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        XML_DB.g_nSet_SW_Music++;
        if (XML_DB.g_nSet_SW_Music > 1)
        {
            XML_DB.g_nSet_SW_Music = 0;
        }
        setup_message_sound_update();
    }

    public void button26_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        XML_DB.g_nSet_Ctrl++;
        if (XML_DB.g_nSet_Ctrl > 1)
        {
            XML_DB.g_nSet_Ctrl = 0;
        }
        setup_message_sound_update();
    }

    public void button27_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        // Quality steps downward and wraps from 0 to 2, giving 2, 1, 0, 2.
        XML_DB.g_nSet_3D_Quality--;
        if (XML_DB.g_nSet_3D_Quality < 0)
        {
            XML_DB.g_nSet_3D_Quality = 2;
        }
        setup_message_sound_update();
    }

    public void button80_ClickUp(iGUIButton caller)
    {
        // The view range cycles through 0 to 2. The new value doubles as the text index for the
        // button label. This toggle and the fog toggle save immediately, unlike those that call
        // setup_message_sound_update.
        XML_DB.g_nSet_viewrange++;
        if (XML_DB.g_nSet_viewrange > 2)
        {
            XML_DB.g_nSet_viewrange = 0;
        }
        button80.label.text = g_xml_Text.XML_Get_ITEM_Text("button80", XML_DB.g_nSet_viewrange);
        XML_DB.SndEffect_Play(0);
        XML_DB.Q_DataSave();
    }

    public void button81_ClickUp(iGUIButton caller)
    {
        XML_DB.g_nSet_SW_fog++;
        if (XML_DB.g_nSet_SW_fog > 1)
        {
            XML_DB.g_nSet_SW_fog = 0;
        }
        button81.label.text = g_xml_Text.XML_Get_ITEM_Text("button81", XML_DB.g_nSet_SW_fog);
        XML_DB.SndEffect_Play(0);
        XML_DB.Q_DataSave();
    }

    public void button28_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        // Back from settings "10" goes to "2", and each track confirm path ("3.x.3") goes to its
        // mode menu. Other paths stay, but button29 and button89 are hidden in all cases.
        if (g_str_Menu_Cur == "10")
        {
            g_str_Menu_Cur = "2";
        }
        else if (g_str_Menu_Cur == "3.3.3")
        {
            g_str_Menu_Cur = "3.3";
        }
        else if (g_str_Menu_Cur == "3.4.3")
        {
            g_str_Menu_Cur = "3.4";
        }
        else if (g_str_Menu_Cur == "3.5.3")
        {
            g_str_Menu_Cur = "3.5";
        }
        button29.setEnabled(false);
        button89.setEnabled(false);
    }

    /// <summary>
    /// Clears the restart flag and the battle score, forces view 0, then saves, so the saved data
    /// holds these values before the coroutine loads the scene named for the selected track.
    /// </summary>
    private void Fight_Now()
    {
        container23.setEnabled(true);
        XML_DB.g_RT_n_Disable_Restart = 0;
        XML_DB.g_n_tmp_Acc_Score_Battle_New = 0;
        XML_DB.g_nSet_View = 0;
        XML_DB.Q_DataSave();
        string text = XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].strLoadScene;
        StartCoroutine(g_wd_Core.NewLevel(text));
    }

    public void button29_ClickUp(iGUIButton caller)
    {
        // Hides the banner and container7 before the load starts. container23 is enabled here and
        // again inside Fight_Now.
        cdo_adv_work.Act_Hide_Banner();
        XML_DB.SndEffect_Play(0);
        container7.setEnabled(false);
        container23.setEnabled(true);
        Fight_Now();
    }

    public void button30_ClickUp(iGUIButton caller)
    {
        // A locked car (nLock 1) cannot be confirmed; otherwise the choice is saved and the menu
        // returns to "2".
        if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock == 1)
        {
            return;
        }
        XML_DB.SndEffect_Play(0);
        XML_DB.Q_DataSave();
        g_str_Menu_Cur = "2";
    }

    public void button31_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        // g_n_InterAdType records which screen asked for the ad (2 here, 6, 3 and 5 below). Each
        // opens container38 with button140; the containers made passive differ per caller, and
        // button141 makes both active again.
        g_n_InterAdType = 2;
        label277.label.text = g_xml_Text.XML_Get_ITEM_Text("label277", 0);
        button140.setEnabled(true);
        container15.passive = true;
        container11.passive = true;
        container38.setEnabled(true);
    }

    public void button143_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        g_n_InterAdType = 6;
        // This caller also clears g_b_WeaponEnBDone before opening the dialog.
        g_b_WeaponEnBDone = false;
        label277.label.text = g_xml_Text.XML_Get_ITEM_Text("label277", 0);
        button140.setEnabled(true);
        container15.passive = true;
        container11.passive = true;
        container38.setEnabled(true);
    }

    public void button17_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        label277.label.text = g_xml_Text.XML_Get_ITEM_Text("label277", 0);
        g_n_InterAdType = 3;
        button140.setEnabled(true);
        container11.passive = true;
        container38.setEnabled(true);
    }

    public void button142_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        label277.label.text = g_xml_Text.XML_Get_ITEM_Text("label277", 0);
        g_n_InterAdType = 5;
        button140.setEnabled(true);
        container15.passive = true;
        container38.setEnabled(true);
    }

    public void button140_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        // g_b_Adv_Click_Done is cleared before the ad is started and then shown, in that order.
        g_b_Adv_Click_Done = false;
        cdo_adv_work.Act_Start_InterAd();
        cdo_adv_work.Act_Show_InterAd();
    }

    public void button141_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        container15.passive = false;
        container11.passive = false;
        container38.setEnabled(false);
    }

    /// <summary>
    /// Shared preparation for the coin screen: all five purchase buttons are enabled, then made
    /// passive again with label125 shown when billing is not ready.
    /// </summary>
    private void PreWork_AddCoins()
    {
        Update_Label_moeny_now();
        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;
        label125.setEnabled(false);
        if (!g_b_BillReady)
        {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }
    }

    public void button32_ClickUp(iGUIButton caller)
    {
        if (XML_DB.g_nRec_Device_Warn_Level >= 2)
        {
            return;
        }
        XML_DB.SndEffect_Play(0);
        PreWork_AddCoins();
        // When g_n_disable_addcoins is nonzero, the buttons are still prepared but the menu does
        // not change.
        if (XML_DB.g_n_disable_addcoins == 0)
        {
            g_str_Menu_Cur = "5.3";
        }
    }

    public void button33_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        g_str_Menu_Cur = "2";
    }

    public void button34_ClickUp(iGUIButton caller)
    {
        if (XML_DB.g_nRec_Device_Warn_Level >= 2)
        {
            return;
        }
        XML_DB.SndEffect_Play(0);
        Update_Label_moeny_now();
        // Unlike PreWork_AddCoins, this sets the buttons only when billing is not ready; when it
        // is ready, they keep the state earlier code left.
        if (!g_b_BillReady)
        {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }
        if (XML_DB.g_n_disable_addcoins == 0)
        {
            g_str_Menu_Cur = "4.3";
        }
    }

    private void GoogleIAB_Purchase(string _strProductID)
    {
    }

    private void IOS_IAP_Purchase(string _strProductID)
    {
    }

    public void button35_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        // Purchases are skipped only at warning level exactly 2, while the screen buttons block at
        // 2 and above. The buttons map to base values 128, 127, 126, 125 and 124 in order.
        if (XML_DB.g_nRec_Device_Warn_Level != 2)
        {
            // g_b_AddValueNow is set before the purchase request, so it is already true when the
            // purchase call runs.
            g_b_AddValueNow = true;
            cdo_iap_work.Act_Purchase((string)XML_DB.g_lis_BaseValue_S[128].sValue);
        }
    }

    public void button36_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        if (XML_DB.g_nRec_Device_Warn_Level != 2)
        {
            g_b_AddValueNow = true;
            cdo_iap_work.Act_Purchase((string)XML_DB.g_lis_BaseValue_S[127].sValue);
        }
    }

    public void button37_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        if (XML_DB.g_nRec_Device_Warn_Level != 2)
        {
            g_b_AddValueNow = true;
            cdo_iap_work.Act_Purchase((string)XML_DB.g_lis_BaseValue_S[126].sValue);
        }
    }

    public void button38_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        if (XML_DB.g_nRec_Device_Warn_Level != 2)
        {
            g_b_AddValueNow = true;
            cdo_iap_work.Act_Purchase((string)XML_DB.g_lis_BaseValue_S[125].sValue);
        }
    }

    public void button39_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        if (XML_DB.g_nRec_Device_Warn_Level != 2)
        {
            g_b_AddValueNow = true;
            cdo_iap_work.Act_Purchase((string)XML_DB.g_lis_BaseValue_S[124].sValue);
        }
    }

    /// <summary>
    /// Generic back: 4.1 and 4.3 go to 4, 4.2 to 4.1, 5.1 and 5.3 to 5, each 5.6.N.0 to 5.6.N, and
    /// 3.x.0 or 3.x.4 to 3.x. Any other path is left unchanged, though the click sound still plays.
    /// </summary>
    public void button40_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        if (g_str_Menu_Cur == "4.1")
        {
            g_str_Menu_Cur = "4";
        }
        else if (g_str_Menu_Cur == "4.2")
        {
            g_str_Menu_Cur = "4.1";
        }
        else if (g_str_Menu_Cur == "4.3")
        {
            g_str_Menu_Cur = "4";
        }
        else if (g_str_Menu_Cur == "5.1")
        {
            g_str_Menu_Cur = "5";
        }
        else if (g_str_Menu_Cur == "5.3")
        {
            g_str_Menu_Cur = "5";
        }
        else if (g_str_Menu_Cur == "5.6.1.0")
        {
            g_str_Menu_Cur = "5.6.1";
        }
        else if (g_str_Menu_Cur == "5.6.2.0")
        {
            g_str_Menu_Cur = "5.6.2";
        }
        else if (g_str_Menu_Cur == "5.6.3.0")
        {
            g_str_Menu_Cur = "5.6.3";
        }
        else if (g_str_Menu_Cur == "5.6.4.0")
        {
            g_str_Menu_Cur = "5.6.4";
        }
        else if (g_str_Menu_Cur == "5.6.5.0")
        {
            g_str_Menu_Cur = "5.6.5";
        }
        else if (g_str_Menu_Cur == "5.6.6.0")
        {
            g_str_Menu_Cur = "5.6.6";
        }
        else if (g_str_Menu_Cur == "5.6.7.0")
        {
            g_str_Menu_Cur = "5.6.7";
        }
        else if (g_str_Menu_Cur == "5.6.8.0")
        {
            g_str_Menu_Cur = "5.6.8";
        }
        else if (g_str_Menu_Cur == "3.3.0")
        {
            g_str_Menu_Cur = "3.3";
        }
        else if (g_str_Menu_Cur == "3.3.4")
        {
            g_str_Menu_Cur = "3.3";
        }
        else if (g_str_Menu_Cur == "3.4.0")
        {
            g_str_Menu_Cur = "3.4";
        }
        else if (g_str_Menu_Cur == "3.4.4")
        {
            g_str_Menu_Cur = "3.4";
        }
        else if (g_str_Menu_Cur == "3.5.0")
        {
            g_str_Menu_Cur = "3.5";
        }
        else if (g_str_Menu_Cur == "3.5.4")
        {
            g_str_Menu_Cur = "3.5";
        }
    }

    private void Test_Function()
    {
    }
}
