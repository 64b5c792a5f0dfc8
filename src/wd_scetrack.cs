/*
 * Drives the track-selection panel of the world screen. Sel_Track_Prev, Sel_Track_Next and
 * Sel_Track_Slider change the selected index XML_DB.g_nTrackSel, and sel_track_show_map redraws
 * the panel's labels, images and arrows for that index under the current game mode. Scene_Action
 * runs in one of two passes, chosen by comparing its argument with configured strings. The init
 * pass labels the unlock buttons and enables or disables them from lock state and prices. The buy
 * pass deducts the cost through XML_DB.Value_Change, unlocks the track, saves and then reruns the
 * init pass. Shared state lives in XML_DB statics and in the widgets reached through g_igui_wd.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class wd_scetrack : MonoBehaviour {

    /// <summary>
    /// The world UI whose widgets every method here reads or toggles; it must be assigned before
    /// any method runs.
    /// </summary>
    public iGUICode_World g_igui_wd;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// _actType selects the pass: BaseValue_S[79] is init and BaseValue_S[114] is buy, and any
    /// other value does nothing. _PriceType selects the cost: BaseValue_S[80] uses the scene's
    /// Price, and BaseValue_S[81] uses the two-field Price_PLAY string.
    /// </summary>
    public void Scene_Action(string _actType, string _PriceType) {

        string[] words;

        string str;
        string str1;

        int nx;
        int px;

        string Play_prize_str;

        //--init;
        if ((ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[79].sValue) {
        
            // Prefix text shared by both price labels below.
            str = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button68", 0);
        
            if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue) {

                // Only button68 is labelled for the Price cost; button69 keeps its previous text.
                str1 = XML_DB.Money_2_ShortForm((int)XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].Price);
                g_igui_wd.button68.label.text = str + " " + str1;
            
            } else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue) {

                // Price_PLAY must hold at least two '_'-separated fields, or words[1] throws. For
                // "500_3", the label becomes prefix + short form of 500 + " & " + BaseValue_S[70]
                // + "3".
                Play_prize_str = XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].Price_PLAY;
            
                words = Play_prize_str.Split('_');
            
                //--餘額 廣告值..
                px = int.Parse( words[0] );
            
                
                str1 = XML_DB.Money_2_ShortForm(px);
            
                g_igui_wd.button69.label.text = str + " " + str1 + " & " + XML_DB.g_lis_BaseValue_S[70].sValue + words[1];
            
            }
            
            //--買雲.
            if (XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nLock == 0) {
                // nLock 0 is the state the buy pass writes, so an owned track disables every
                // purchase control and leaves only button16 enabled.
                g_igui_wd.button17.setEnabled(false);
                g_igui_wd.button68.setEnabled(false);
                g_igui_wd.button69.setEnabled(false);
                g_igui_wd.label123.setEnabled(false);
                g_igui_wd.button18.setEnabled(false);
                g_igui_wd.button16.setEnabled(true);
            }
            //--解鎖雲.
            bool bTF = true;
            // When the previous track is still locked, this one cannot be bought yet: label347
            // shows and every button is disabled. bTF then blocks both branches below. Index 0 has
            // no previous track and skips this check.
            if (XML_DB.g_nTrackSel-1 >= 0 && XML_DB.lis_SceneData[XML_DB.g_nTrackSel-1].nLock == 1) {
                bTF = false;
                g_igui_wd.label347.setEnabled(true);
                g_igui_wd.button68.setEnabled(false);
                g_igui_wd.button69.setEnabled(false);
                g_igui_wd.label123.setEnabled(false);
                g_igui_wd.button18.setEnabled(false);
                g_igui_wd.button16.setEnabled(false);
                g_igui_wd.button17.setEnabled(false);
            }

            if (bTF) {
                g_igui_wd.label347.setEnabled(false);
            }

            // Locked, EnB 1 and previous track unlocked: button17 is the only enabled control.
            if (XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nLock == 1 && XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].EnB == 1 && bTF) {
                g_igui_wd.button68.setEnabled(false);
                g_igui_wd.button69.setEnabled(false);
                g_igui_wd.label123.setEnabled(false);
                g_igui_wd.button18.setEnabled(false);
                g_igui_wd.button16.setEnabled(false);
                g_igui_wd.button17.setEnabled(true);

            }

            // Locked, EnB 0 and previous track unlocked: this is the purchasable case.
            if (XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nLock == 1 && XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].EnB == 0 && bTF) {
                g_igui_wd.button17.setEnabled(false);

                // button18 is only ever enabled here, never disabled, so when the condition fails
                // it keeps whatever state it already had.
                if (g_igui_wd.g_b_Hide_Add_Button == false && XML_DB.g_n_disable_addcoins == 0) {
                    g_igui_wd.button18.setEnabled(true);
                }

                g_igui_wd.button16.setEnabled(false);
             
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue) {
                    g_igui_wd.button68.setEnabled(true);
                    // Cyan marks the cost as unaffordable by default. White requires enough money
                    // and a positive price, so a zero price always stays cyan.
                    g_igui_wd.button68.labelColor = Color.cyan;

                    if ((int)XML_DB.g_obs_nMoney >= (int)XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].Price && (int)XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].Price > 0) {
                        g_igui_wd.button68.labelColor = Color.white;
                    }
                
                }
                
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue) {
                    
                    g_igui_wd.button69.setEnabled(true);
                    g_igui_wd.label123.setEnabled(true);

                    g_igui_wd.button69.labelColor = Color.cyan;

                    // Parsed again here because this branch also needs the second field as a
                    // number; int.Parse throws on non-numeric text.
                    Play_prize_str = XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].Price_PLAY;
            
                    words = Play_prize_str.Split('_');
            
                    //--餘額 廣告值..
                    nx = int.Parse( words[0] );
                    px = int.Parse( words[1] );

                    // The same test the buy pass uses before deducting, so a white label means a
                    // click will attempt the purchase.
                    if ((int)XML_DB.g_obs_nMoney >= nx && (int)XML_DB.g_obs_Now_nAdvClick >= px && nx > 0) {
                        g_igui_wd.button69.labelColor = Color.white;

						// label123 was enabled just above and now follows button68's current
						// enabled state.
						if (g_igui_wd.button68.enabled) {
							g_igui_wd.label123.setEnabled(true);
						}
						else {
							g_igui_wd.label123.setEnabled(false);
						}


                    }
                    else {
						// Ticks / 10,000,000 converts to whole seconds. While fewer than
						// g_n_GetGoldTime seconds have passed since g_l_interstitalAdv, button69
						// becomes passive and its status is set to 1. This requires
						// g_l_interstitalAdv to be stored in seconds as well.
						if (System.DateTime.Now.Ticks/10000000 - XML_DB.g_l_interstitalAdv < XML_DB.g_n_GetGoldTime) {
							g_igui_wd.button69.passive = true;
							g_igui_wd.g_nBTN_69_Status = 1;
						}
        
                    }
            
                }
                
            }
            
        } //--end init.

        //--BUY
        if ((ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[114].sValue) {
            
            // An already unlocked track makes the buy pass do nothing at all, including the
            // refresh at the end.
            if ( XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nLock == 1 ) {
                
                //--可買.
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue) {
                    
                    if ( (int)XML_DB.g_obs_nMoney >= (int)XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].Price && (int)XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].Price > 0 ) {
                        
                        // The track is unlocked only when Value_Change returns true. The steps
                        // then run in a fixed order: unlock, count, redraw, save, achievement,
                        // rank input.
                        if ( XML_DB.Value_Change( -( (int)XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].Price ), 0, 0 ) ) {
                        
                            XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nLock = 0;

                            XML_DB.g_nRec_Daily_Scene ++;

                            // The redraw runs after nLock changes so the lock overlay and button16
                            // reflect the purchase.
                            sel_track_show_map();

                            XML_DB.Q_DataSave();

                            // The achievement value comes from XML_DB.Get_unlock_scenes, not from
                            // Get_Scenes_unlock in this class.
                            XML_DB.ACH_Trigger_ByValue(10, XML_DB.Get_unlock_scenes() );

                            g_igui_wd.g_wd_Rank.RankInputShow(1);
                        }

                        

                        
                    } else {
                        // On too little money, and only when adding coins is allowed, menu states
                        // 3.3, 3.4 and 3.5 move to their ".0" sub-state. After one rewrite, the
                        // later checks can no longer match, and any other menu state is left
                        // unchanged.
                        if ( XML_DB.g_n_disable_addcoins == 0 ) {
                            if ( g_igui_wd.g_str_Menu_Cur == "3.3" ) { g_igui_wd.g_str_Menu_Cur = "3.3.0"; }
                            if ( g_igui_wd.g_str_Menu_Cur == "3.4" ) { g_igui_wd.g_str_Menu_Cur = "3.4.0"; }
                            if ( g_igui_wd.g_str_Menu_Cur == "3.5" ) { g_igui_wd.g_str_Menu_Cur = "3.5.0"; }
                        }
                    }
                }//--End 可買.
                
                //--PLAY can buy?
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue) {
                    
                    Play_prize_str = XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].Price_PLAY;
                
                   
                    words = Play_prize_str.Split('_');
                    nx = int.Parse( words[0] );
                    px = int.Parse( words[1] );
                    
                    // Both fields are costs: nx is deducted from money and px from the counter
                    // g_obs_Now_nAdvClick.
                    if ( (int)XML_DB.g_obs_nMoney >= nx && (int)XML_DB.g_obs_Now_nAdvClick >= px && nx > 0 ) {
                        
                        if ( XML_DB.Value_Change( ( -nx ), ( -px ), 0 ) ) {
                        
                            XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nLock = 0;

                            XML_DB.g_nRec_Daily_Scene ++;

                            sel_track_show_map();

                            XML_DB.Q_DataSave();

                            XML_DB.ACH_Trigger_ByValue(10, XML_DB.Get_unlock_scenes() );
                        

                            g_igui_wd.g_wd_Rank.RankInputShow(1);

                        }

                    } else {
                        // The ".1" sub-state is set without the add-coins check used for the money
                        // price.
                        if ( g_igui_wd.g_str_Menu_Cur == "3.3" ) { g_igui_wd.g_str_Menu_Cur = "3.3.1"; }
                        if ( g_igui_wd.g_str_Menu_Cur == "3.4" ) { g_igui_wd.g_str_Menu_Cur = "3.4.1"; }
                        if ( g_igui_wd.g_str_Menu_Cur == "3.5" ) { g_igui_wd.g_str_Menu_Cur = "3.5.1"; }
                    }


                }//--End 可PLAY買.
                

                //--button click update init.
                Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, _PriceType );
                
                g_igui_wd.Update_Label_moeny_now();
            }


        }//--End BUY!

    }

    //--算目前可開放的場景.
    public int Get_Scenes_unlock() {

        int nx;
        int nt = 0;

        // The loop starts at 1, so index 0 is never counted. For nLock values {0,0,1,0}, the
        // result is 2. A list with fewer than two entries returns 0.
        for (nx=1; nx<XML_DB.lis_SceneData.Count; nx++) {
            if (XML_DB.lis_SceneData[nx].nLock == 0) {
                nt++;
            }
        }

        return nt;
    }
    //--更新場景數據.
    public void sel_track_show_map() {

        int nx = g_igui_wd.g_nTrackStart;
        // Every lookup below uses the selected track index.
        nx = XML_DB.g_nTrackSel;

        // Both pairs of arrows are shown first, then hidden at either end of the list.
        g_igui_wd.image108.setEnabled(true);
        g_igui_wd.image109.setEnabled(true);

        g_igui_wd.image288.setEnabled(true);
        g_igui_wd.image289.setEnabled(true);
        
        if (nx == 0) {//-- can't show up
            g_igui_wd.image108.setEnabled(false);
            g_igui_wd.image288.setEnabled(false);
        }
			
        if (nx >= XML_DB.lis_SceneData.Count-1) {
            g_igui_wd.image109.setEnabled(false);
            g_igui_wd.image289.setEnabled(false);
        }

        
        // Mode 1 shows rank text: nRank below 4 appends the number, otherwise a second text entry
        // is used.
        if (XML_DB.g_GV_GameMode == 1) {
            if(XML_DB.lis_SceneData[nx].nRank < 4) {
                g_igui_wd.label21.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label21", 0) + " " + XML_DB.lis_SceneData[nx].nRank;
            } else {
                g_igui_wd.label21.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label21", 1);
            }


            // PrizeType0 must have three numeric fields, which fill label23 to label25.
            string[] words = XML_DB.g_lis_Scene[nx].PrizeType0.Split( '_' );

            // The title shows the index as 1-based, so index 4 shows "5".
            g_igui_wd.label20.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label20", 0) + " : " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label20", 1) + " " + (XML_DB.g_nTrackSel + 1);

            g_igui_wd.label23.label.text = XML_DB.Money_2_ShortForm(int.Parse(words[0]));
            g_igui_wd.label24.label.text = XML_DB.Money_2_ShortForm(int.Parse(words[1]));
            g_igui_wd.label25.label.text = XML_DB.Money_2_ShortForm(int.Parse(words[2]));

            // "3" is the default; the switch overrides it for indices 0 to 7 (0–1 give "1", 2–4
            // give "2", 5–7 give "3"), and index 8 and above keep "3".
            g_igui_wd.label58.label.text = "3";


            switch ( nx )
            {
                case 0:
                    g_igui_wd.label58.label.text = "1";
                    break;

                case 1:
                    g_igui_wd.label58.label.text = "1";
                    break;

                case 2:
                    g_igui_wd.label58.label.text = "2";
                    break;

                case 3:
                    g_igui_wd.label58.label.text = "2";
                    break;

                case 4:
                    g_igui_wd.label58.label.text = "2";
                    break;

                case 5:
                    g_igui_wd.label58.label.text = "3";
                    break;

                case 6:
                    g_igui_wd.label58.label.text = "3";
                    break;

                case 7:
                    g_igui_wd.label58.label.text = "3";
                    break;
            }


        } else if (XML_DB.g_GV_GameMode == 2) {
            // Mode 2 uses nScore2 and PrizeType1: the first field is shown raw with "M", the
            // second as short money.
            g_igui_wd.label26.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label26",0) + " : " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label20", 1) + " " + (XML_DB.g_nTrackSel + 1);
            g_igui_wd.label29.label.text = XML_DB.lis_SceneData[nx].nScore2.ToString();


            string[] words = XML_DB.g_lis_Scene[nx].PrizeType1.Split( '_' );

            g_igui_wd.label31.label.text = words[0] + "M";

			string srt0 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_32", 0);
			string srt1 = XML_DB.Money_2_ShortForm(int.Parse(words[1]));
			g_igui_wd.label32.label.text = srt0+": " + srt1;


        } else if (XML_DB.g_GV_GameMode == 3) {
            // Mode 3 uses nScore3 and PrizeType2: the second field is shown as short money in
            // label356, the first raw in label37. Other mode values draw no mode-specific text.
            g_igui_wd.label33.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label33",0) + " : " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label20", 1) + " " + (XML_DB.g_nTrackSel + 1);
            g_igui_wd.label35.label.text = XML_DB.lis_SceneData[nx].nScore3.ToString();


            print("scene pricetype2 "+ XML_DB.g_lis_Scene[nx].PrizeType2);

            string[] words = XML_DB.g_lis_Scene[nx].PrizeType2.Split( '_' );



            string strx = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_356", 0);
            string str1 = XML_DB.Money_2_ShortForm(int.Parse(words[1]));
            g_igui_wd.label356.label.text = strx+": " + str1;

            strx = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_37", 0);
            g_igui_wd.label37.label.text = strx+": " + words[0];

        }

        //--MAP
        string sWorldMView = XML_DB.g_lis_Scene[nx].sWorldMView;
        // The map is loaded from Resources under "track/"; the `as Texture` cast yields null when
        // the asset is missing or of another type.
        string strpath = "track/"+sWorldMView;
        g_igui_wd.image99.image = Resources.Load(strpath) as Texture;

        //--Rank scenes for world map.. 勳章全速圖.
        nx = XML_DB.g_nTrackSel;
        // The rank badge "track/rank_N" appears only in mode 1 with nRank below 4.
        if(XML_DB.lis_SceneData[nx].nRank < 4 && XML_DB.g_GV_GameMode==1 ) {
            strpath = "track/rank_" + XML_DB.lis_SceneData[nx].nRank.ToString();
            g_igui_wd.image113.image = Resources.Load(strpath) as Texture;
            g_igui_wd.image113.setEnabled(true);
        } else {
            g_igui_wd.image113.setEnabled(false);
        }
        //-- lock or not.
        nx = XML_DB.g_nTrackSel;
        if ( XML_DB.lis_SceneData[nx].nLock == 1) {
            g_igui_wd.image104.setEnabled(true);
        } else {
            g_igui_wd.image104.setEnabled(false);
        }
        
        //--BUY BLOCK.
        nx = XML_DB.g_nTrackSel;
        // Matches the init pass: button16 is enabled only for an unlocked track.
        if ( XML_DB.lis_SceneData[nx].nLock == 1) {
            g_igui_wd.button16.setEnabled(false);
        } else {
            g_igui_wd.button16.setEnabled(true);
        }

        g_igui_wd.Update_Label_moeny_now();
    }
    //--scetrack prev.
    public void Sel_Track_Prev() {
        XML_DB.SndEffect_Play(0);

        // The index is decremented and clamped at 0, so pressing back on the first track stays on
        // it.
        XML_DB.g_nTrackSel --;
        //--end
        if ( XML_DB.g_nTrackSel < 0 ) {
            XML_DB.g_nTrackSel = 0;
        }
        
        sel_track_show_map();
        g_igui_wd.ImageMove(g_igui_wd.image99, -1f);

        g_igui_wd.image109.setEnabled(true);
        g_igui_wd.image289.setEnabled(true);
        
        if (XML_DB.g_nTrackSel-1 < 0) {
            g_igui_wd.image108.setEnabled(false);
            g_igui_wd.image288.setEnabled(false);
        }

        //--STRING.
        if ( XML_DB.g_nTrackSel < 16 ) {
            g_igui_wd.label16.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label16", 0);
            g_igui_wd.image112.setEnabled(false);
        } else {
            g_igui_wd.label16.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label16", 1);
            g_igui_wd.image112.setEnabled(true);
        }

        // Slider values are 1-based, so the slider gets the index plus one.
        g_igui_wd.intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel + 1);
        
        g_igui_wd.label178.setEnabled(false);
        g_igui_wd.image114.setEnabled(false);
    }
    /// <summary>
    /// Returns true only when the first 16 entries all have nLock other than 1. The list needs at
    /// least 16 entries, or the indexer throws.
    /// </summary>
    private bool CompleteTrack_1_to_16() {
        //--判斷是否玩完16關.
        bool trueFalse = true;
        for (int nx=0; nx<16; nx++ ) {
            if ( XML_DB.lis_SceneData[nx].nLock == 1 ) {
                trueFalse = false;
            }
        }
        if (trueFalse == false) {
            return false;
        }
        return true;
    }
        
    //--slider show.
    public void Sel_Track_Slider() {
        XML_DB.SndEffect_Play(0);
        
        // The redraw below uses this index before the clamps that follow, so the slider's range
        // must stay within 1 to lis_SceneData.Count for the lookups to be valid.
        XML_DB.g_nTrackSel = (g_igui_wd.intHorizontalSlider1.value - 1);
        sel_track_show_map();
        print(XML_DB.g_nTrackSel + "");
        g_igui_wd.ImageMove(g_igui_wd.image99, 1f);
        
        g_igui_wd.image108.setEnabled(true);
        g_igui_wd.image109.setEnabled(true);
        g_igui_wd.image288.setEnabled(true);
        g_igui_wd.image289.setEnabled(true);

        if (XML_DB.g_nTrackSel <= 0) {
            XML_DB.g_nTrackSel = 0;
            g_igui_wd.image108.setEnabled(false);
            g_igui_wd.image288.setEnabled(false);
        }

        if (XML_DB.g_nTrackSel >= XML_DB.lis_SceneData.Count - 1) {
            XML_DB.g_nTrackSel = XML_DB.lis_SceneData.Count - 1;
            g_igui_wd.image109.setEnabled(false);
            g_igui_wd.image289.setEnabled(false);
        }

        //--STRING.
        if ( XML_DB.g_nTrackSel < 16 ) {
            g_igui_wd.image112.setEnabled(false);
            g_igui_wd.label16.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label16", 0);
        } else {
            g_igui_wd.image112.setEnabled(true);
            g_igui_wd.label16.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label16", 1);
        }

        g_igui_wd.label178.setEnabled(false);
        g_igui_wd.image114.setEnabled(false);
    }
    //--Next (+) only once.
    public void Sel_Track_Next() {
        XML_DB.SndEffect_Play(0);

        // The index is incremented and clamped to the last entry. Unlike Sel_Track_Prev, the
        // slider is synced before the redraw.
        XML_DB.g_nTrackSel ++;
            
        //--end
        if ( XML_DB.g_nTrackSel >= XML_DB.lis_SceneData.Count) {
            XML_DB.g_nTrackSel = XML_DB.lis_SceneData.Count - 1;
        }

        //--STRING.
        if ( XML_DB.g_nTrackSel < 16 ) {
            g_igui_wd.label16.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label16", 0);
            g_igui_wd.image112.setEnabled(false);
        } else {
            g_igui_wd.label16.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label16", 1);
            g_igui_wd.image112.setEnabled(true);
        }

        g_igui_wd.intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel+1);
        sel_track_show_map();
        print(XML_DB.g_nTrackSel + "");
        g_igui_wd.ImageMove(g_igui_wd.image99, 1f);
        g_igui_wd.image108.setEnabled(true);
        g_igui_wd.image288.setEnabled(true);

        // On the last track, both next arrows are hidden.
        if (XML_DB.g_nTrackSel + 1 >= XML_DB.lis_SceneData.Count) {
            g_igui_wd.image109.setEnabled(false);
            g_igui_wd.image289.setEnabled(false);
        }

        g_igui_wd.label178.setEnabled(false);
        g_igui_wd.image114.setEnabled(false);
    }

}
