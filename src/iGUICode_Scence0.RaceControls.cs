/*
 * Runs the in-race touch controls for a Unity scene: the view-toggle images, steering, brake,
 * speed boost, gun, missile, mine, shield and heli actions, plus the pause and shop pop-ups and
 * the level restart. Almost every input handler first returns when g_nPopUpMenuStage is 1, and
 * opening either pop-up sets that value, so a shown menu freezes the controls. Weapon handlers ask
 * g_scpt_PlayerAI to act through Car_Touch_Ctrl with an action code, pass the same code to
 * SendWeapon2Other, then copy the player's item count into XML_DB and a button label. When the
 * count is empty, they open the shop on the matching item instead. The camera view lives in
 * XML_DB.g_nSet_View: values below 10 are front views and 10 to 12 are rear views.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public partial class iGUICode_Scence0 : MonoBehaviour
{
    private void Awake()
    {
        // Publishes this component as the shared instance that getInstance returns.
        instance = this;
        // Minus one is Unity's never-sleep timeout, so the device screen stays on during the race.
        Screen.sleepTimeout = -1;
    }

    public static iGUICode_Scence0 getInstance()
    {
        // Returns whichever instance Awake stored last.
        return instance;
    }

    /// <summary>
    /// Flips between a front view and its rear counterpart by adding or subtracting 10. For
    /// example, view 2 becomes 12 and 12 becomes 2. The button texture is only swapped when the
    /// result is exactly 0 or 10; other results keep the current texture.
    /// </summary>
    public void image3_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        // A view of 10 or more is a rear view, so this branch switches back to the front.
        if (XML_DB.g_nSet_View >= 10)
        {
            XML_DB.g_nSet_View -= 10;
            if (XML_DB.g_nSet_View == 0)
            {
                image3.image = (Resources.Load("game/view_front_3") as Texture);
            }
            // The new view is saved before the player AI is told, so the persisted setting always
            // matches the active one.
            XML_DB.Q_DataSave();
            // Only scenes with an ID of 16 or more rotate the weapon to the view; earlier scenes
            // just change the camera setting.
            if (gDat_Battle.g_s_nSceneID >= 16)
            {
                g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_nSet_View);
            }
            return;
        }
        XML_DB.g_nSet_View += 10;
        if (XML_DB.g_nSet_View == 10)
        {
            image3.image = (Resources.Load("game/view_rear_3") as Texture);
        }
        XML_DB.Q_DataSave();
        if (gDat_Battle.g_s_nSceneID >= 16)
        {
            g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_nSet_View);
        }
    }

    /// <summary>
    /// Makes image44 the active rear-view button by highlighting it and dimming image3. From a
    /// front view it jumps to the rear view with the same index, so 1 becomes 11. From a rear view
    /// it cycles 10, 11, 12 and back to 10.
    /// </summary>
    public void image44_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        ((iGUI.iGUIElement)image3).opacity = 0.5f;
        ((iGUI.iGUIElement)image44).opacity = 1f;
        ((iGUI.iGUIElement)image3).setScale(0.8f);
        ((iGUI.iGUIElement)image44).setScale(1f);
        // Coming from a front view keeps the sub-index, so each of 0, 1 and 2 maps to its own rear
        // texture.
        if (XML_DB.g_nSet_View < 10)
        {
            XML_DB.g_nSet_View += 10;
            if (XML_DB.g_nSet_View == 10)
            {
                image44.image = (Resources.Load("game/view_rear_3") as Texture);
            }
            else if (XML_DB.g_nSet_View == 11)
            {
                image44.image = (Resources.Load("game/view_rear_1") as Texture);
            }
            else if (XML_DB.g_nSet_View == 12)
            {
                image44.image = (Resources.Load("game/view_rear_2") as Texture);
            }
            XML_DB.Q_DataSave();
            if (gDat_Battle.g_s_nSceneID >= 16)
            {
                g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_nSet_View);
            }
            return;
        }
        XML_DB.g_nSet_View++;
        // This wraps the rear cycle. For example, 12 becomes 13 here and is reset to 10.
        if (XML_DB.g_nSet_View > 12)
        {
            XML_DB.g_nSet_View = 10;
        }
        XML_DB.Q_DataSave();
        if (XML_DB.g_nSet_View == 10)
        {
            image44.image = (Resources.Load("game/view_rear_3") as Texture);
        }
        else if (XML_DB.g_nSet_View == 11)
        {
            image44.image = (Resources.Load("game/view_rear_1") as Texture);
        }
        else if (XML_DB.g_nSet_View == 12)
        {
            image44.image = (Resources.Load("game/view_rear_2") as Texture);
        }
        if (gDat_Battle.g_s_nSceneID >= 16)
        {
            g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_nSet_View);
        }
    }

    /// <summary>
    /// Opens the shop pop-up with the item for _ID enlarged. It does nothing in game mode 10 or
    /// when adding coins is disabled. Otherwise it sets stage 1, which blocks every control
    /// handler, and fills the labels from XML_Get_ITEM_Text. An _ID outside 0 to 8 opens the shop
    /// with no item enlarged.
    /// </summary>
    private void PopUpShopMenu(int _ID)
    {
        if (XML_DB.g_GV_GameMode == 10)
        {
            return;
        }
        if (XML_DB.g_n_disable_addcoins == 1)
        {
            return;
        }
        ((iGUI.iGUIElement)container3).setEnabled(true);
        ((iGUI.iGUIElement)container3).passive = true;
        // Modes 15, 20 and 25 keep the game running behind the shop. Every other mode freezes
        // time-driven updates by setting timeScale to 0.
        if (XML_DB.g_GV_GameMode != 15 && XML_DB.g_GV_GameMode != 20 && XML_DB.g_GV_GameMode != 25)
        {
            Time.timeScale = 0f;
        }
        g_nPopUpMenuStage = 1;
        ((iGUI.iGUIElement)button20).label.text = XML_Get_ITEM_Text("button20", XML_DB.g_nRec_Sensitive);
        ((iGUI.iGUIElement)label29).label.text = XML_Get_ITEM_Text("label29", XML_DB.g_GV_GameMode);
        ((iGUI.iGUIElement)container7).setEnabled(true);
        ((iGUI.iGUIElement)label60).label.text = XML_Get_ITEM_Text("label60", 0);
        ((iGUI.iGUIElement)label60).labelColor = Color.white;
        // Reset and display run before the switch, so the 1.5 scale set below is the last change
        // made to the chosen image.
        Items_Image_Reset();
        Items_Display();
        // The shop indices map as follows: 0 speed boost, 1 mine, 2 gun, and 3 to 8 the six
        // missile variants used by Act_Missile_KeyDown.
        switch (_ID)
        {
            case 0:
                {
                    ((iGUI.iGUIElement)image35).setScale(1.5f);
                    break;
                }
            case 1:
                {
                    ((iGUI.iGUIElement)image38).setScale(1.5f);
                    break;
                }
            case 2:
                {
                    ((iGUI.iGUIElement)image54).setScale(1.5f);
                    break;
                }
            case 3:
                {
                    ((iGUI.iGUIElement)image81).setScale(1.5f);
                    break;
                }
            case 4:
                {
                    ((iGUI.iGUIElement)image82).setScale(1.5f);
                    break;
                }
            case 5:
                {
                    ((iGUI.iGUIElement)image83).setScale(1.5f);
                    break;
                }
            case 6:
                {
                    ((iGUI.iGUIElement)image84).setScale(1.5f);
                    break;
                }
            case 7:
                {
                    ((iGUI.iGUIElement)image85).setScale(1.5f);
                    break;
                }
            case 8:
                {
                    ((iGUI.iGUIElement)image86).setScale(1.5f);
                    break;
                }
        }
        // This check comes after label60 gets its default text, so the offline message in yellow
        // replaces it.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ((iGUI.iGUIElement)label60).label.text = XML_Get_ITEM_Text("label60", 3);
            ((iGUI.iGUIElement)label60).labelColor = Color.yellow;
        }

        // "1.1" marks the shop as the current menu, while image5_Click uses "1.0" for the pause
        // menu.
        g_str_Menu_Cur = "1.1";
    }

    /// <summary>
    /// Opens the pause menu: it plays sound 4, shows container3 and sets stage 1. It also disables
    /// button29 when in-app purchases are hidden or adding coins is disabled.
    /// </summary>
    public void image5_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        XML_DB.SndEffect_Play(4);
        ((iGUI.iGUIElement)container3).setEnabled(true);
        if (XML_DB.g_b_Hide_Game_IAP || XML_DB.g_n_disable_addcoins == 1)
        {
            ((iGUI.iGUIElement)button29).setEnabled(false);
        }
        // Unlike the shop, the pause menu freezes time in every mode except 10. In mode 10,
        // button14 is disabled instead.
        if (XML_DB.g_GV_GameMode != 10)
        {
            Time.timeScale = 0f;
        }
        g_nPopUpMenuStage = 1;
        if (XML_DB.g_GV_GameMode == 10)
        {
            ((iGUI.iGUIElement)button14).setEnabled(false);
        }
        ((iGUI.iGUIElement)label29).label.text = XML_Get_ITEM_Text("label29", XML_DB.g_GV_GameMode);
        g_str_Menu_Cur = "1.0";
    }

    /// <summary>
    /// Toggles the control scheme between 0 and 1. It then refreshes the touch layout, hands the
    /// new scheme to the player AI and saves the setting.
    /// </summary>
    public void image37_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        XML_DB.SndEffect_Play(4);
        if (XML_DB.g_nSet_Ctrl == 0)
        {
            XML_DB.g_nSet_Ctrl = 1;
        }
        else
        {
            XML_DB.g_nSet_Ctrl = 0;
        }
        Touch_Disp_Update();
        this.g_scpt_PlayerAI.g_PlayerControlType = XML_DB.g_nSet_Ctrl;
        XML_DB.Q_DataSave();
    }

    /// <summary>
    /// Clears the direction only if it is still -1 (left). A right press made while left was held
    /// sets 1, and releasing left then does not cancel it.
    /// </summary>
    private void Act_Move_Left_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_nPlayerMoveDir == -1)
        {
            g_nPlayerMoveDir = 0;
        }
        ((iGUI.iGUIElement)image7).setScale(1f);
    }

    /// <summary>
    /// Steering is a single shared direction value, so the most recent key-down wins: -1 for left,
    /// 1 for right, 0 for none.
    /// </summary>
    private void Act_Move_Left_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        g_nPlayerMoveDir = -1;
        ((iGUI.iGUIElement)image7).setScale(1.2f);
    }

    public void button1_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button1_ClickDown(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Mirror of the left release: it only clears the direction when it is still 1, then restores
    /// image6 to normal size.
    /// </summary>
    private void Act_Move_Right_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_nPlayerMoveDir == 1)
        {
            g_nPlayerMoveDir = 0;
        }
        ((iGUI.iGUIElement)image6).setScale(1f);
    }

    /// <summary>
    /// Sets the direction to right and enlarges image6 to show that it is pressed.
    /// </summary>
    private void Act_Move_Right_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        g_nPlayerMoveDir = 1;
        ((iGUI.iGUIElement)image6).setScale(1.2f);
    }

    public void button2_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button2_ClickDown(iGUI.iGUIButton caller)
    {
    }

    private void Act_SpeedUp_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
    }

    /// <summary>
    /// Sends action code 100 with the current view as the third argument. There is no item count
    /// check and no SendWeapon2Other call.
    /// </summary>
    private void Act_Heli_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        g_scpt_PlayerAI.Car_Touch_Ctrl(100, 0, XML_DB.g_nSet_View, 0);
    }

    /// <summary>
    /// Fires the speed boost (code 5) when the player has boosts left and sets g_nSpeedUpStage to
    /// 1. With none left, it opens the shop on item 0.
    /// </summary>
    private void Act_SpeedUp_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_scpt_PlayerAI.g_nItem_Speed > 0)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(5);
            SendWeapon2Other(5, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, 0, 0, 0);
            g_nSpeedUpStage = 1;
        }
        else
        {
            PopUpShopMenu(0);
        }
        // The count is copied in both branches, so the saved record and button10 always show the
        // player AI's current count.
        XML_DB.g_nRec_Item_Speed = g_scpt_PlayerAI.g_nItem_Speed;
        button10.label.text = XML_DB.g_nRec_Item_Speed.ToString();
    }

    public void button10_ClickUp(iGUI.iGUIButton caller)
    {
        Act_SpeedUp_KeyUp();
    }

    /// <summary>
    /// button10 press and release drive the speed boost handlers.
    /// </summary>
    public void button10_ClickDown(iGUI.iGUIButton caller)
    {
        Act_SpeedUp_KeyDown();
    }

    private void Act_Gun_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
    }

    /// <summary>
    /// Fires the gun with code 2 when ammo remains, otherwise opens the shop on item 2. The count
    /// is then recorded in XML_DB and shown on button11.
    /// </summary>
    private void Act_Gun_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_scpt_PlayerAI.g_nItem_Gun > 0)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(2);
            SendWeapon2Other(2, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, 0, 0, 0);
        }
        else
        {
            PopUpShopMenu(2);
        }
        XML_DB.g_nRec_Item_Gun_G = this.g_scpt_PlayerAI.g_nItem_Gun;
        button11.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();
    }

    /// <summary>
    /// Fires the gun in direction _DirType: 0 draws on g_nItem_Gun and 1 on g_nItem_Gun_S. Either
    /// type with no ammo opens shop item 2. _DirType is passed as the third argument to
    /// Car_Touch_Ctrl and the fifth to SendWeapon2Other.
    /// </summary>
    private void Act_Gun_KeyDown(int _DirType)
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_scpt_PlayerAI.g_nItem_Gun > 0 && _DirType == 0)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(2, 0, 0, 0);
            SendWeapon2Other(2, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, 0, 0, 0);
            XML_DB.g_nRec_Item_Gun_G = this.g_scpt_PlayerAI.g_nItem_Gun;
        }
        else if (g_scpt_PlayerAI.g_nItem_Gun <= 0 && _DirType == 0)
        {
            this.PopUpShopMenu(2);
        }
        if (g_scpt_PlayerAI.g_nItem_Gun_S > 0 && _DirType == 1)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(2, 0, 1, 0);
            SendWeapon2Other(2, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, 0, 1, 0);
            XML_DB.g_nRec_Item_Gun_S = this.g_scpt_PlayerAI.g_nItem_Gun_S;
        }
        else if (g_scpt_PlayerAI.g_nItem_Gun_S <= 0 && _DirType == 1)
        {
            this.PopUpShopMenu(2);
        }
        // button11 always shows the g_nRec_Item_Gun_G count, whichever direction was fired.
        button11.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();
    }

    public void button11_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Gun_KeyUp();
    }

    public void button11_ClickDown(iGUI.iGUIButton caller)
    {
        // button11 fires direction 0; button23 below fires direction 1.
        this.Act_Gun_KeyDown(0);
    }

    public void button23_ClickDown(iGUI.iGUIButton caller)
    {
        this.Act_Gun_KeyDown(1);
    }

    /// <summary>
    /// Engages the brake: it enlarges the brake buttons and sends code 6 to the player AI. Code 7
    /// releases it in Act_Brake_KeyUp.
    /// </summary>
    private void Act_Brake_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        // The brake sound plays only on the transition from released to pressed, so repeated
        // key-down calls while held do not replay it.
        if (!this.g_bBrake)
        {
            // The sound parameter is speed relative to top speed, scaled by 1.8. For example, a
            // velocity of 20 with g_f_MaxSpeed 36 gives 20 × 1.8 / 36 = 1.0.
            float num = this.g_scpt_PlayerAI.GetComponent<Rigidbody>().velocity.magnitude * 1.8f / this.g_scpt_PlayerAI.g_f_MaxSpeed;
            XML_DB.SndEffect_Play(5, num);
        }
        this.g_bBrake = true;
        if (this.g_bBrake)
        {
            // Control scheme 1 draws these buttons larger, so pressed sizes differ: 1.2 in scheme
            // 0 versus 1.8 in scheme 1. The released sizes are 1.0 and 1.5.
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                ((iGUI.iGUIElement)button8).setScale(1.2f);
                ((iGUI.iGUIElement)button9).setScale(1.2f);
            }
            else
            {
                ((iGUI.iGUIElement)button8).setScale(1.8f);
                ((iGUI.iGUIElement)button9).setScale(1.8f);
            }
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(6);
        }
        else
        {
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                ((iGUI.iGUIElement)button8).setScale(1f);
                ((iGUI.iGUIElement)button9).setScale(1f);
            }
            else
            {
                ((iGUI.iGUIElement)button8).setScale(1.5f);
                ((iGUI.iGUIElement)button9).setScale(1.5f);
            }
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(7);
        }
    }

    /// <summary>
    /// Raises the shield with code 8 and passes it to SendWeapon2Other. There is no item count
    /// check.
    /// </summary>
    private void Act_ShieldUp_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        this.g_scpt_PlayerAI.Car_Touch_Ctrl(8);
        SendWeapon2Other(8, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, 0, 0, 0);
    }

    private void Act_ShieldUp_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
    }

    /// <summary>
    /// Releases the brake by clearing g_bBrake, which lets the next press replay the brake sound.
    /// It also restores the button sizes and sends code 7.
    /// </summary>
    private void Act_Brake_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        this.g_bBrake = false;
        if (this.g_bBrake)
        {
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                ((iGUI.iGUIElement)button8).setScale(1.2f);
                ((iGUI.iGUIElement)button9).setScale(1.2f);
            }
            else
            {
                ((iGUI.iGUIElement)button8).setScale(1.8f);
                ((iGUI.iGUIElement)button9).setScale(1.8f);
            }
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(6);
        }
        else
        {
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                ((iGUI.iGUIElement)button8).setScale(1f);
                ((iGUI.iGUIElement)button9).setScale(1f);
            }
            else
            {
                ((iGUI.iGUIElement)button8).setScale(1.5f);
                ((iGUI.iGUIElement)button9).setScale(1.5f);
            }
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(7);
        }
    }

    public void button8_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button8_ClickDown(iGUI.iGUIButton caller)
    {
    }

    public void button9_ClickUp(iGUI.iGUIButton caller)
    {
        // button9 drives the brake press and release.
        this.Act_Brake_KeyUp();
    }

    public void button9_ClickDown(iGUI.iGUIButton caller)
    {
        this.Act_Brake_KeyDown();
    }

    private void Act_Missile_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
    }

    /// <summary>
    /// Fires one of six missile variants chosen by _Type (0 or 1) and _MisType (0, 1 or 2). Each
    /// pair has its own item counter, record field, label and shop index from 3 to 8. Any other
    /// pair matches no branch and does nothing.
    /// </summary>
    private void Act_Missile_KeyDown(int _Type, int _MisType)
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        int num = 0;
        // num is the aim argument and is only set in scenes 16 and up. Rear view with type 0 gives
        // 3, rear with type 1 gives 2, front with type 1 gives 1, and front with type 0 stays 0.
        // For example, view 11 with type 1 gives num 2.
        if (gDat_Battle.g_s_nSceneID >= 16)
        {
            if (XML_DB.g_nSet_View >= 10 && _Type == 0)
            {
                num = 3;
            }
            else if (XML_DB.g_nSet_View >= 10 && _Type == 1)
            {
                num = 2;
            }
            else if (XML_DB.g_nSet_View < 10 && _Type == 1)
            {
                num = 1;
            }
        }
        // The pair (0, 0) draws on g_nItem_Missile and records it as g_nRec_Item_Missile_SRAM_G.
        // Its shop index is 3.
        if (this.g_scpt_PlayerAI.g_nItem_Missile > 0 && _MisType == 0 && _Type == 0)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(3, num, _Type, _MisType);
            SendWeapon2Other(3, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, num, _Type, _MisType);
            XML_DB.g_nRec_Item_Missile_SRAM_G = g_scpt_PlayerAI.g_nItem_Missile;
            this.button12.label.text = XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile <= 0 && _MisType == 0 && _Type == 0)
        {
            PopUpShopMenu(3);
        }
        // Each remaining block follows the same pattern. It fires and records when its counter is
        // positive; otherwise it opens the shop on its own index.
        if (g_scpt_PlayerAI.g_nItem_Missile_SRAM_S > 0 && _MisType == 0 && _Type == 1)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(3, num, _Type, _MisType);
            SendWeapon2Other(3, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, num, _Type, _MisType);
            XML_DB.g_nRec_Item_Missile_SRAM_S = g_scpt_PlayerAI.g_nItem_Missile_SRAM_S;
            this.button24.label.text = XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_SRAM_S <= 0 && _MisType == 0 && _Type == 1)
        {
            PopUpShopMenu(4);
        }
        if (g_scpt_PlayerAI.g_nItem_Missile_LRCM_G > 0 && _MisType == 1 && _Type == 0)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(3, num, _Type, _MisType);
            SendWeapon2Other(3, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, num, _Type, _MisType);
            XML_DB.g_nRec_Item_Missile_LRCM_G = g_scpt_PlayerAI.g_nItem_Missile_LRCM_G;
            this.button26.label.text = XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_LRCM_G <= 0 && _MisType == 1 && _Type == 0)
        {
            PopUpShopMenu(5);
        }
        if (g_scpt_PlayerAI.g_nItem_Missile_LRCM_S > 0 && _MisType == 1 && _Type == 1)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(3, num, _Type, _MisType);
            SendWeapon2Other(3, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, num, _Type, _MisType);
            XML_DB.g_nRec_Item_Missile_LRCM_S = g_scpt_PlayerAI.g_nItem_Missile_LRCM_S;
            this.button25.label.text = XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_LRCM_S <= 0 && _MisType == 1 && _Type == 1)
        {
            PopUpShopMenu(6);
        }
        if (g_scpt_PlayerAI.g_nItem_Missile_AMM_G > 0 && _MisType == 2 && _Type == 0)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(3, num, _Type, _MisType);
            SendWeapon2Other(3, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, num, _Type, _MisType);
            XML_DB.g_nRec_Item_Missile_AMM_G = g_scpt_PlayerAI.g_nItem_Missile_AMM_G;
            this.button28.label.text = XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_AMM_G <= 0 && _MisType == 2 && _Type == 0)
        {
            PopUpShopMenu(7);
        }
        if (g_scpt_PlayerAI.g_nItem_Missile_AMM_S > 0 && _MisType == 2 && _Type == 1)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(3, num, _Type, _MisType);
            SendWeapon2Other(3, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, num, _Type, _MisType);
            XML_DB.g_nRec_Item_Missile_AMM_S = g_scpt_PlayerAI.g_nItem_Missile_AMM_S;
            this.button27.label.text = XML_DB.g_nRec_Item_Missile_AMM_S.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_AMM_S <= 0 && _MisType == 2 && _Type == 1)
        {
            PopUpShopMenu(8);
        }
    }

    public void button12_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Missile_KeyUp();
    }

    public void button12_ClickDown(iGUI.iGUIButton caller)
    {
        // button12 fires the pair _Type 0, _MisType 0.
        this.Act_Missile_KeyDown(0, 0);
    }

    private void Act_Mine_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
    }

    /// <summary>
    /// Drops a mine with code 4 when any remain, otherwise opens shop item 1. The count is then
    /// recorded and shown on button13.
    /// </summary>
    private void Act_Mine_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_scpt_PlayerAI.g_nItem_Mine > 0)
        {
            this.g_scpt_PlayerAI.Car_Touch_Ctrl(4);
            SendWeapon2Other(4, ((Component)this.g_scpt_PlayerAI).transform.position, ((Component)this.g_scpt_PlayerAI).transform.rotation, 0, 0, 0);
        }
        else
        {
            PopUpShopMenu(1);
        }
        XML_DB.g_nRec_Item_Mine = this.g_scpt_PlayerAI.g_nItem_Mine;
        this.button13.label.text = XML_DB.g_nRec_Item_Mine.ToString();
    }

    public void button13_ClickUp(iGUI.iGUIButton caller)
    {
        this.Act_Mine_KeyUp();
    }

    public void button13_ClickDown(iGUI.iGUIButton caller)
    {
        this.Act_Mine_KeyDown();
    }

    /// <summary>
    /// Tears down the current race and reloads its scene. It asks every Missile-tagged object to
    /// delete itself and destroys the first g_nTotalCar cars. It also resets the UI, traps and
    /// countdown state and saves the data, then loads the scene named for the current scene ID.
    /// </summary>
    private void reStartGame()
    {
        XML_DB.g_nSet_View = 0;
        GameObject[] array = GameObject.FindGameObjectsWithTag("Missile");
        GameObject[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            GameObject gameObject = array2[i];
            Missile component = gameObject.GetComponent<Missile>();
            // Objects with the Missile tag but no Missile component are skipped.
            if (component)
            {
                component.ReqDel();
            }
        }
        int g_n_tmp_Acc_Score_Battle_New = XML_DB.g_n_tmp_Acc_Score_Battle_New;
        g_n_Show_FB_Profile_Pic = 0;
        ((iGUI.iGUIElement)image34).setEnabled(false);
        button18.label.text = XML_Get_ITEM_Text("button18", 0);
        camfollow.CamFOV = 45f;
        // This overwrites the 0 set at the start, so the view that gets saved and carried into the
        // reloaded scene is g_nPrev_View_Type.
        XML_DB.g_nSet_View = g_nPrev_View_Type;
        ((iGUI.iGUIElement)image13).setEnabled(false);
        ((iGUI.iGUIElement)image14).setEnabled(false);
        CreateTraps.g_b_Allow = false;
        // Only indices below g_nTotalCar are destroyed, so gobjs_Car must hold at least that many
        // entries.
        for (int j = 0; j < g_nTotalCar; j++)
        {
            UnityEngine.Object.Destroy(gobjs_Car[j]);
        }
        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);
        // Saving happens after the view is restored and before the level load, so the reloaded
        // scene reads the restored settings.
        XML_DB.Q_DataSave();
        ((iGUI.iGUIElement)container1).setEnabled(true);
        ((iGUI.iGUIElement)container2).setEnabled(false);
        // The countdown fields return to their starting values, so the reloaded race begins its
        // start countdown from zero.
        g_fBattleStartCountDown = 0f;
        g_nBattleStart = 0;
        g_nBattleStartCountDownStage = 0;
        // The scene name comes from the entry at index g_s_nSceneID in g_lis_Scene, which
        // therefore must lie within that collection.
        string str = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].strLoadScene;
        Application.LoadLevel(str);
    }
}
