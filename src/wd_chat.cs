/*
 * Shows a two-person chat in a scroll view that reuses six display rows, each one fifth of the
 * view's height, for any number of messages. Chat_UIITEM_Init wires the rows to iGUI elements and
 * lays them out. Get_Chat posts a request, parses new messages into g_lis_ChatData and calls
 * ChatUIItems_Data_SetInit to size the scroll area and fill rows. Post_Chat sends a message and
 * then refreshes through Get_Chat. ChatDat_Period_Get polls every three seconds and
 * ChatUIItems_Data_DynamChange moves off-screen rows six places up or down and refills them; both
 * must be called repeatedly. g_Chat_ScrollView_Stage holds off recycling until a layout has
 * finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class wd_chat : MonoBehaviour
{
	/// <summary>
	/// iGUI screen whose numbered images, labels, scrollView6 and container43 this class drives;
	/// every method dereferences it, so it must be assigned first.
	/// </summary>
	public iGUICode_World g_igui_wd;

	/// <summary>
	/// Partner GID used by the periodic poll, by the refresh after Post_Chat and by the friend
	/// online-time lookup.
	/// </summary>
	public string					g_Chat_str_TargetGID = string.Empty;
	public string					g_Chat_str_TargetName = string.Empty;
	/// <summary>
	/// Set by Get_Chat when a new message arrives while a row shows the last stored message;
	/// ChatUIItems_Data_SetInit consumes and clears it.
	/// </summary>
	bool							g_Chat_Scroll2Bottom;
	/// <summary>
	/// 1 while rows are being laid out, 2 once ChatUIItems_Data_DynamChange may recycle rows; any
	/// other value blocks recycling.
	/// </summary>
	public int						g_Chat_ScrollView_Stage;

	/// <summary>
	/// Seconds since the last chat poll; Post_Chat zeroes it so a poll does not follow right after
	/// its own refresh.
	/// </summary>
	float							g_Chat_Time2Get;
	public float 					g_FriendOnline_Time2Get;

	/// <summary>
	/// Partner avatar, shown on every row whose message type is not "Sender".
	/// </summary>
	public Texture					g_Chat_Tex2D_Target;

	/// <summary>
	/// Scroll y seen by the last ChatUIItems_Data_DynamChange pass; an unchanged value makes that
	/// method return early.
	/// </summary>
	float							g_f_Prev_ScrollY;

	/// <summary>
	/// Messages in arrival order; a row's nID indexes this list, and one row spans one fifth of the
	/// view height per message.
	/// </summary>
	public List<clsChatData>		g_lis_ChatData;
	/// <summary>
	/// Static, so all instances share the same six rows; Chat_UIITEM_Init replaces the list each
	/// time it runs.
	/// </summary>
	public static List<clsChat_UIItems>	g_lis_Chat_UIItems;


	void Start()
	{
		
	}

	void Update()
	{
		
	}

	public void Chat_UIITEM_Init()
	{
		g_lis_Chat_UIItems = new List<clsChat_UIItems>();
		// Six rows: five fill the view exactly and the sixth covers the row that is partly visible
		// while scrolling.
		for( int i = 0; i < 6; i ++ )
		{
			clsChat_UIItems clsChat_new = new clsChat_UIItems();
			clsChat_new.nID = i;
			g_lis_Chat_UIItems.Add( clsChat_new );
		}

		g_lis_Chat_UIItems[0].img_bg			= g_igui_wd.image331;
		g_lis_Chat_UIItems[1].img_bg			= g_igui_wd.image332;
		g_lis_Chat_UIItems[2].img_bg			= g_igui_wd.image333;
		g_lis_Chat_UIItems[3].img_bg			= g_igui_wd.image334;
		g_lis_Chat_UIItems[4].img_bg			= g_igui_wd.image335;
		g_lis_Chat_UIItems[5].img_bg			= g_igui_wd.image336;

		g_lis_Chat_UIItems[0].img_Pic			= g_igui_wd.image337;
		g_lis_Chat_UIItems[1].img_Pic			= g_igui_wd.image338;
		g_lis_Chat_UIItems[2].img_Pic			= g_igui_wd.image339;
		g_lis_Chat_UIItems[3].img_Pic			= g_igui_wd.image340;
		g_lis_Chat_UIItems[4].img_Pic			= g_igui_wd.image341;
		g_lis_Chat_UIItems[5].img_Pic			= g_igui_wd.image342;

		g_lis_Chat_UIItems[0].img_Pic_Other		= g_igui_wd.image343;
		g_lis_Chat_UIItems[1].img_Pic_Other		= g_igui_wd.image344;
		g_lis_Chat_UIItems[2].img_Pic_Other		= g_igui_wd.image345;
		g_lis_Chat_UIItems[3].img_Pic_Other		= g_igui_wd.image346;
		g_lis_Chat_UIItems[4].img_Pic_Other		= g_igui_wd.image347;
		g_lis_Chat_UIItems[5].img_Pic_Other		= g_igui_wd.image348;

		g_lis_Chat_UIItems[0].lbl_Time			= g_igui_wd.label312;
		g_lis_Chat_UIItems[1].lbl_Time			= g_igui_wd.label313;
		g_lis_Chat_UIItems[2].lbl_Time			= g_igui_wd.label314;
		g_lis_Chat_UIItems[3].lbl_Time			= g_igui_wd.label315;
		g_lis_Chat_UIItems[4].lbl_Time			= g_igui_wd.label316;
		g_lis_Chat_UIItems[5].lbl_Time			= g_igui_wd.label317;

		g_lis_Chat_UIItems[0].lbl_Message		= g_igui_wd.label318;
		g_lis_Chat_UIItems[1].lbl_Message		= g_igui_wd.label319;
		g_lis_Chat_UIItems[2].lbl_Message		= g_igui_wd.label320;
		g_lis_Chat_UIItems[3].lbl_Message		= g_igui_wd.label321;
		g_lis_Chat_UIItems[4].lbl_Message		= g_igui_wd.label322;
		g_lis_Chat_UIItems[5].lbl_Message		= g_igui_wd.label323;

		ChatUIItems_Arrange();
	}

	public void ChatUIItems_Arrange()
	{
		// Stage 1 keeps ChatUIItems_Data_DynamChange from moving rows while they are placed here.
		g_Chat_ScrollView_Stage 	= 1;
		
		Rect sv_rect_6 	= g_igui_wd.scrollView6.getAbsoluteRectNonScaled();
		
		// With a view 500 high, each row is 100: row 2 spans 200 to 300, and its time label starts
		// at 275 with height 20.
		float f_R_Height = sv_rect_6.height / 5;
		
		for( int i = 0; i < 6; i ++ )
		{
			g_lis_Chat_UIItems[i].nID 			= i;
			g_lis_Chat_UIItems[i].fPos_Up 		= f_R_Height * i;
			g_lis_Chat_UIItems[i].fPos_Down 	= f_R_Height * i + f_R_Height;
			
			g_lis_Chat_UIItems[i].img_bg.setPosition( new Vector2( sv_rect_6.width * 0.1f, f_R_Height * i ) );
			g_lis_Chat_UIItems[i].img_bg.setScale( 0.9f );	
			g_lis_Chat_UIItems[i].img_bg.setWidth( sv_rect_6.width * 0.75f);
			g_lis_Chat_UIItems[i].img_bg.setHeight( f_R_Height );
			g_lis_Chat_UIItems[i].img_bg.refreshRect();
			g_lis_Chat_UIItems[i].img_bg.setEnabled( true );
			// Even rows gray, odd rows black; ChatUIItems_Data_SetInit later sets white with a
			// background image.
			if( i % 2 == 0 )
			{
				g_lis_Chat_UIItems[i].img_bg.color 	= Color.gray;
			}
			else
			{
				g_lis_Chat_UIItems[i].img_bg.color 	= Color.black;
			}
			
			g_lis_Chat_UIItems[i].img_Pic.setPosition( new Vector2(  0, f_R_Height * i ) );
			g_lis_Chat_UIItems[i].img_Pic.setScale( 0.7f );	
			g_lis_Chat_UIItems[i].img_Pic.setWidth( f_R_Height * 0.7f );
			g_lis_Chat_UIItems[i].img_Pic.setHeight( f_R_Height * 0.7f );	
			g_lis_Chat_UIItems[i].img_Pic.refreshRect();
			g_lis_Chat_UIItems[i].img_Pic.setEnabled( true );

			// Here the own image sits at the left and the partner image at the right; the data
			// methods swap these sides per message type.
			g_lis_Chat_UIItems[i].img_Pic_Other.setPosition( new Vector2(  sv_rect_6.width - f_R_Height, f_R_Height * i ) );
			g_lis_Chat_UIItems[i].img_Pic_Other.setScale( 0.7f );	
			g_lis_Chat_UIItems[i].img_Pic_Other.setWidth( f_R_Height * 0.7f );
			g_lis_Chat_UIItems[i].img_Pic_Other.setHeight( f_R_Height * 0.7f );	
			g_lis_Chat_UIItems[i].img_Pic_Other.refreshRect();
			g_lis_Chat_UIItems[i].img_Pic_Other.setEnabled( true );
			
			g_lis_Chat_UIItems[i].lbl_Message.setPosition( new Vector2( sv_rect_6.width * 0.2f, f_R_Height * i ) );
			g_lis_Chat_UIItems[i].lbl_Message.setScale( 1f );	
			g_lis_Chat_UIItems[i].lbl_Message.setWidth( sv_rect_6.width * 0.6f );
			g_lis_Chat_UIItems[i].lbl_Message.setHeight( f_R_Height * 0.8f );	
			g_lis_Chat_UIItems[i].lbl_Message.refreshRect();
			g_lis_Chat_UIItems[i].lbl_Message.setDynamicFontSize( 0.35f );
			g_lis_Chat_UIItems[i].lbl_Message.label.text = "testing chat message";
			g_lis_Chat_UIItems[i].lbl_Message.setEnabled( true );	
			g_lis_Chat_UIItems[i].lbl_Message.style.alignment = TextAnchor.MiddleLeft;
			
			g_lis_Chat_UIItems[i].lbl_Time.setPosition( new Vector2( sv_rect_6.width * 0.2f, f_R_Height * i + f_R_Height * 0.75f ) );
			g_lis_Chat_UIItems[i].lbl_Time.setScale( 1f );	
			g_lis_Chat_UIItems[i].lbl_Time.setWidth( sv_rect_6.width * 0.6f );
			g_lis_Chat_UIItems[i].lbl_Time.setHeight( f_R_Height * 0.2f );	
			g_lis_Chat_UIItems[i].lbl_Time.refreshRect();
			g_lis_Chat_UIItems[i].lbl_Time.setDynamicFontSize( 0.9f );
			g_lis_Chat_UIItems[i].lbl_Time.label.text = "10:30 20-jan-2016";
			g_lis_Chat_UIItems[i].lbl_Time.setEnabled( true );
			g_lis_Chat_UIItems[i].lbl_Time.style.alignment = TextAnchor.MiddleLeft;
		}
		
		// The area holds exactly six rows until ChatUIItems_Data_SetInit resizes it to the message
		// count.
		g_igui_wd.scrollView6.setAreaWidth( 0f );
		g_igui_wd.scrollView6.setAreaHeight( f_R_Height * 6 );
	}

	public IEnumerator Post_Chat( string sMessage, string sTargetGID, string sTargetName )
	{
		// Request token: lowercase SHA-256 of the player's GID joined with a stored value, sent
		// with the form.
		string hash = XML_DB.Sha256Sum( XML_DB.g_sRec_GID + (string)XML_DB.g_lis_BaseValue_S[8].sValue ).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[163].sValue, XML_DB.g_sRec_GID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[160].sValue, XML_DB.g_str_Dispname );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[61].sValue, sTargetGID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[62].sValue, sTargetName );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[158].sValue, sMessage );	
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[153].sValue, hash );	
		
		// Field names and the URL all come from XML_DB.g_lis_BaseValue_S; the yield suspends the
		// coroutine until the response arrives.
		WWW www = new WWW( (string)XML_DB.g_lis_BaseValue_S[107].sValue, form);
		yield return www;
		
		g_Chat_Time2Get = 0;
		// The refresh uses the stored partner GID, not the sTargetGID argument.
		StartCoroutine( Get_Chat( g_Chat_str_TargetGID, "Append" ) );
		
		print( www.text );
	}

	public IEnumerator Get_Chat( string sTargetGID, string sSelType )
	{
		string hash = XML_DB.Sha256Sum(  XML_DB.g_sRec_GID + (string)XML_DB.g_lis_BaseValue_S[8].sValue ).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[163].sValue, XML_DB.g_sRec_GID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[173].sValue, sSelType );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[61].sValue, sTargetGID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[153].sValue, hash );	

		WWW www = new WWW( (string)XML_DB.g_lis_BaseValue_S[99].sValue, form);
		yield return www;
		
		print( www.text );

		// "First" clears the list so the whole reply replaces the conversation; other types keep
		// it and only add sessions not yet stored.
		if( sSelType == "First" )
		{
			g_lis_ChatData.Clear();
		}
		
		// Parsing runs only when the reply contains the session field name; otherwise rows are
		// still refreshed from the current list below.
		if( www.text.Contains( (string)XML_DB.g_lis_BaseValue_S[262].sValue ) )
		{
			XMLInStream inStream = new XMLInStream( www.text );
			int i;
			inStream.List( (string)XML_DB.g_lis_BaseValue_S[259].sValue, entryStream => {
				string sUID, sSession, sMessage, sType, sGID;
				int nTimeStamp;
				
				entryStream.Content( (string)XML_DB.g_lis_BaseValue_S[260].sValue, out sUID ).Content( (string)XML_DB.g_lis_BaseValue_S[262].sValue, out sSession )
					.Content( (string)XML_DB.g_lis_BaseValue_S[158].sValue, out sMessage ).Content( (string)XML_DB.g_lis_BaseValue_S[261].sValue, out sType )
					.Content( (string)XML_DB.g_lis_BaseValue_S[264].sValue, out nTimeStamp).Content( (string)XML_DB.g_lis_BaseValue_S[263].sValue, out sGID );
					
				// The session value identifies a message, so an entry already stored from an
				// earlier poll is skipped.
				if( !Check_Exist_Chat_Session( sSession ) )
				{
					//Only when more than 6 and get new chat session, need to mark for scroll down to bottom action
					if( sSelType != "First" && g_lis_ChatData.Count >= 5 )
					{
						//Instead of using the Bottom pos is 6, here is to use the [5] at mid-view position as trigger to check append
						for( i = 0; i < g_lis_Chat_UIItems.Count; i ++ )
						{
							// With 8 messages stored, this needs a row whose nID is 7, meaning a
							// row currently shows the newest message before this one is added.
							if( g_lis_Chat_UIItems[i].nID == g_lis_ChatData.Count - 1 )	//Only at the next 5th item
							{
								g_Chat_Scroll2Bottom = true;
							}
						}
					}
		
					clsChatData clsChat_new = new clsChatData();
					clsChat_new.sUID		= sUID;
					clsChat_new.sSession 	= sSession;
					clsChat_new.sGID 		= sGID;
					clsChat_new.sMessage 	= sMessage;
					// The server timestamp becomes the display string shown in the time label.
					clsChat_new.sMsgTime 	= XML_DB.serverTime2Local( nTimeStamp, true );
					clsChat_new.sType 		= sType;
					
					g_lis_ChatData.Add( clsChat_new );
					
					if( g_lis_ChatData.Count <= 6 )
					{
						// This writes the captured argument, so the layout below starts from the
						// top whenever the list still fits six rows. Example: 3 stored plus 1
						// appended gives 4, so all four rows are redrawn.
						sSelType = "First";	//Enable for ChatUIItems_Data_SetInit bTopPos
					}
		
					//New chat also resets all unread
					//Event set to 0
					XML_DB.g_n_Ev_MsgUnread			= 0;
					// Runs once per newly stored message, so any new message zeroes both unread
					// counters.
					XML_DB.g_n_Ev_MsgUnreadChecked	= 0;
				}
			} );
		}

		// A full top layout for "First" or a list of at most six; otherwise only the area grows
		// and ChatUIItems_Data_DynamChange fills rows as they scroll in.
		if( sSelType == "First" )
		{
			ChatUIItems_Data_SetInit( true );
		}
		else
		{
			ChatUIItems_Data_SetInit( false );
		}

		string sOut = string.Empty;
		for( int i = 0; i < g_lis_Chat_UIItems.Count; i ++ )
		{
			sOut += i + " ID " + g_lis_Chat_UIItems[i].nID + " Down " + g_lis_Chat_UIItems[i].fPos_Down + " @ ";
		}
	}

	/// <summary>
	/// Linear scan over all stored messages, called once per parsed entry.
	/// </summary>
	bool Check_Exist_Chat_Session( string sSession )
	{
		for( int i = 0; i < g_lis_ChatData.Count; i ++ )
		{
			if( g_lis_ChatData[i].sSession == sSession )
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// With bTopPos true, shows the first min(count, 6) messages in rows 0..5, hides unused rows
	/// and sizes the area to the count; with false, only resizes the area. Both paths honour
	/// g_Chat_Scroll2Bottom and end at stage 2.
	/// </summary>
	void ChatUIItems_Data_SetInit( bool bTopPos )
	{
		g_Chat_ScrollView_Stage = 1;

		if( bTopPos )
		{
			// Both the field and the call are reset so the rows placed from y 0 match the visible
			// area.
			g_igui_wd.scrollView6.scrollPosition.y = 0;
			g_igui_wd.scrollView6.scrollToTop();
		}
		
		Rect sv_rect_6 	= g_igui_wd.scrollView6.getAbsoluteRectNonScaled();
		
		float f_R_Height = sv_rect_6.height / 5;

		if( bTopPos )
		{
			for( int i = 0; i < 6; i ++ )
			{
				g_lis_Chat_UIItems[i].img_bg.setEnabled( true );
				g_lis_Chat_UIItems[i].img_Pic.setEnabled( true );
				g_lis_Chat_UIItems[i].img_Pic_Other.setEnabled( true );
				g_lis_Chat_UIItems[i].lbl_Time.setEnabled( true );
				g_lis_Chat_UIItems[i].lbl_Message.setEnabled( true );
			}

			//RePosition first 6 only and disable other item
			g_igui_wd.scrollView6.setAreaHeight( f_R_Height * g_lis_ChatData.Count );
			
			//Stylish position
			//Set first 6, but not all from the begin X situation
			int nDataCount = g_lis_ChatData.Count;
			// Only six rows exist; messages past the sixth are shown later by recycling.
			if( nDataCount >= 6 )
			{
				nDataCount = 6;
			}
			for( int i = 0; i < nDataCount; i ++ )
			{
				//Only reset first 6 data and view
				if( i < 6 )
				{
					g_lis_Chat_UIItems[i].nID 			= i;
					g_lis_Chat_UIItems[i].fPos_Up 		= f_R_Height * i;
					g_lis_Chat_UIItems[i].fPos_Down 	= f_R_Height * i + f_R_Height;
					
					g_lis_Chat_UIItems[i].img_bg.setPosition( new Vector2( sv_rect_6.width * 0.1f, f_R_Height * i ) );
					// "Sender" rows use the own image on the right and a right-aligned time; any
					// other type uses the partner image on the left.
					if( g_lis_ChatData[i].sType == "Sender" )
					{
						g_lis_Chat_UIItems[i].img_bg.setPosition( new Vector2( sv_rect_6.width * 0.13f, f_R_Height * i ) );
						g_lis_Chat_UIItems[i].img_bg.color 	= Color.white;
						g_lis_Chat_UIItems[i].img_bg.image 	= Resources.Load( "chat/chatbg_you" ) as Texture;
						
						g_lis_Chat_UIItems[i].img_Pic.setPosition( new Vector2(  sv_rect_6.width - f_R_Height, f_R_Height * i ) );
						g_lis_Chat_UIItems[i].img_Pic.image 			= ImagePickerCore.texture;
						g_lis_Chat_UIItems[i].img_Pic.setEnabled( true );

						g_lis_Chat_UIItems[i].img_Pic_Other.setEnabled( false );

						g_lis_Chat_UIItems[i].lbl_Time.style.alignment 	= TextAnchor.MiddleRight;
						
						g_lis_Chat_UIItems[i].lbl_Message.setPosition( new Vector2( sv_rect_6.width * 0.2f, f_R_Height * i ) );
						g_lis_Chat_UIItems[i].lbl_Message.label.text 	= g_lis_ChatData[i].sMessage;
						
						g_lis_Chat_UIItems[i].lbl_Time.setPosition( new Vector2( sv_rect_6.width * 0.2f, f_R_Height * i + f_R_Height * 0.75f ) );
						g_lis_Chat_UIItems[i].lbl_Time.label.text 		= g_lis_ChatData[i].sMsgTime;
					}
					else
					{
						g_lis_Chat_UIItems[i].img_bg.setPosition( new Vector2( sv_rect_6.width * 0.07f, f_R_Height * i ) );
						g_lis_Chat_UIItems[i].img_bg.color 	= Color.white;
						g_lis_Chat_UIItems[i].img_bg.image 	= Resources.Load( "chat/chatbg_other" ) as Texture;

						g_lis_Chat_UIItems[i].img_Pic_Other.setPosition( new Vector2(  0, f_R_Height * i ) );
						g_lis_Chat_UIItems[i].img_Pic_Other.image 		= g_Chat_Tex2D_Target;
						
						g_lis_Chat_UIItems[i].img_Pic.setEnabled( false );
						g_lis_Chat_UIItems[i].img_Pic_Other.setEnabled( true );
						
						g_lis_Chat_UIItems[i].lbl_Time.style.alignment 	= TextAnchor.MiddleLeft;
						
						g_lis_Chat_UIItems[i].lbl_Message.setPosition( new Vector2( sv_rect_6.width * 0.15f, f_R_Height * i ) );
						g_lis_Chat_UIItems[i].lbl_Message.label.text 	= g_lis_ChatData[i].sMessage;
						
						g_lis_Chat_UIItems[i].lbl_Time.setPosition( new Vector2( sv_rect_6.width * 0.15f, f_R_Height * i + f_R_Height * 0.75f ) );
						g_lis_Chat_UIItems[i].lbl_Time.label.text 		= g_lis_ChatData[i].sMsgTime;
					}
				}
			}
			
			//Disable others
			//Need enable at First first show
			for( int i = g_lis_ChatData.Count; i < 6; i ++ )
			{
				g_lis_Chat_UIItems[i].img_bg.setEnabled( false );
				g_lis_Chat_UIItems[i].img_Pic.setEnabled( false );
				g_lis_Chat_UIItems[i].img_Pic_Other.setEnabled( false );
				
				g_lis_Chat_UIItems[i].lbl_Time.setEnabled( false );
				g_lis_Chat_UIItems[i].lbl_Message.setEnabled( false );
			}
			
			// Area height grows with the message count: 11 messages at row height 100 give 1100.
			g_igui_wd.scrollView6.setAreaHeight( f_R_Height * g_lis_ChatData.Count );
		}
		else
		{
			// The row showing a new message is filled when ChatUIItems_Data_DynamChange moves a
			// row onto its index.
			g_igui_wd.scrollView6.setAreaHeight( f_R_Height * g_lis_ChatData.Count );
		}
		
		
		
		//Enable Scroll2Bottom
		if( g_Chat_Scroll2Bottom )
		{
			g_Chat_Scroll2Bottom = false;
			// Clearing first means one arriving message scrolls the view once.
			g_igui_wd.scrollView6.scrollToBottom();
		}			
		
		// Set only after layout, so recycling never sees half-placed rows.
		g_Chat_ScrollView_Stage = 2;

		if( bTopPos )
		{
			// After a top layout the view ends at the bottom; once the scroll position changes,
			// ChatUIItems_Data_DynamChange moves rows down toward the newest messages.
			g_igui_wd.scrollView6.scrollToBottom();
		}
	}
	
	/// <summary>
	/// Each call compares every row's y-range with the visible band and moves a row scrolled above
	/// it six rows down, or one below it six rows up, then refills its content from g_lis_ChatData.
	/// </summary>
	public void ChatUIItems_Data_DynamChange()
	{
		if( !g_igui_wd.container43.enabled )
			return;
		
		if( g_Chat_ScrollView_Stage != 2 ) return;
		
		// Returns early unless the scroll position moved since the last pass.
		if( g_igui_wd.scrollView6.scrollPosition.y != g_f_Prev_ScrollY )
		{
			g_f_Prev_ScrollY = g_igui_wd.scrollView6.scrollPosition.y;
		}
		else
		{
			return;
		}
		
		// With no messages there is nothing to show, and index lookups below would fail.
		if( g_lis_ChatData.Count == 0 ) return;
		
		int nTarget = 0;

		Rect sv_rect_6 	= g_igui_wd.scrollView6.getAbsoluteRectNonScaled();
		// Must match the row height used by ChatUIItems_Data_SetInit so positions line up.
		float f_R_Height = sv_rect_6.height / 5;

		bool bDirtyFlag = false;
		
		string sOut = string.Empty;

		for( int j = 0; j < g_lis_Chat_UIItems.Count; j ++ )
		{
			sOut += j + " ID " + g_lis_Chat_UIItems[j].nID + " Down " + g_lis_Chat_UIItems[j].fPos_Down + " @ ";
		}	
		
		for( int i = 0; i < g_lis_Chat_UIItems.Count; i ++ )
		{
			bDirtyFlag 	= false;
			nTarget		= 0;
			//Check Down out of , only nID add 6 is valid
			if( g_lis_Chat_UIItems[i].fPos_Down < g_igui_wd.scrollView6.scrollPosition.y )
			{
				//Hide this object , reposition
				if( g_lis_Chat_UIItems[i].nID + 6 < g_lis_ChatData.Count )
				{
					// Example: height 100, scroll y 150, a row with nID 0 spans 0 to 100, so with
					// more than 6 messages it becomes nID 6 at 600 to 700.
					g_lis_Chat_UIItems[i].nID += 6;
					
					nTarget = g_lis_Chat_UIItems[i].nID;
					
					bDirtyFlag 	= true;
				}
			}

			if( g_igui_wd.scrollView6.scrollPosition.y >= 0 )
			{
				// A row whose top is at or below the bottom of the visible band moves six rows up,
				// provided that index is not negative.
				if( g_lis_Chat_UIItems[i].fPos_Up >= g_igui_wd.scrollView6.scrollPosition.y + sv_rect_6.height )
				{
					//Hide this object , reposition
					if( g_lis_Chat_UIItems[i].nID - 6 >= 0 )
					{
						g_lis_Chat_UIItems[i].nID -= 6;
						
						nTarget = g_lis_Chat_UIItems[i].nID;
						
						bDirtyFlag 	= true;
					}
				}
			}
			
			// Setting g_f_Prev_ScrollY to NaN makes the next call's inequality test true, so
			// recycling repeats; one pass moves a row only six rows, so a large jump needs several
			// passes.
			if( bDirtyFlag )
			{
				//Re-check next frame until items settle in view
				g_f_Prev_ScrollY = float.NaN;
				// nTarget keeps the list index, so the row's content and position follow that
				// message.
				if( nTarget >= 0 && nTarget < g_lis_ChatData.Count )
				{
					g_lis_Chat_UIItems[i].fPos_Up = nTarget * f_R_Height;
					g_lis_Chat_UIItems[i].fPos_Down = nTarget * f_R_Height + f_R_Height;
					
					if( g_lis_ChatData[nTarget].sType == "Sender" )
					{
						g_lis_Chat_UIItems[i].img_bg.setPosition( new Vector2( sv_rect_6.width * 0.13f, nTarget * f_R_Height ) );
						g_lis_Chat_UIItems[i].img_bg.color 	= Color.white;
						g_lis_Chat_UIItems[i].img_bg.image 	= Resources.Load( "chat/chatbg_you" ) as Texture;
						
						g_lis_Chat_UIItems[i].img_Pic.setPosition( new Vector2(  sv_rect_6.width - f_R_Height, nTarget * f_R_Height ) );
						g_lis_Chat_UIItems[i].img_Pic.image 			= ImagePickerCore.texture;
						g_lis_Chat_UIItems[i].img_Pic.setEnabled( true );
						
						g_lis_Chat_UIItems[i].img_Pic_Other.setEnabled( false );

						g_lis_Chat_UIItems[i].lbl_Time.style.alignment 	= TextAnchor.MiddleRight;
						
						g_lis_Chat_UIItems[i].lbl_Message.setPosition( new Vector2( sv_rect_6.width * 0.2f, nTarget * f_R_Height ) );
						g_lis_Chat_UIItems[i].lbl_Message.label.text 	= g_lis_ChatData[nTarget].sMessage;
						
						g_lis_Chat_UIItems[i].lbl_Time.setPosition( new Vector2( sv_rect_6.width * 0.2f, nTarget * f_R_Height + f_R_Height * 0.75f ) );
						g_lis_Chat_UIItems[i].lbl_Time.label.text 		= g_lis_ChatData[nTarget].sMsgTime;
					}
					else
					{
						g_lis_Chat_UIItems[i].img_bg.setPosition( new Vector2( sv_rect_6.width * 0.07f, nTarget * f_R_Height ) );
						g_lis_Chat_UIItems[i].img_bg.color 	= Color.white;
						g_lis_Chat_UIItems[i].img_bg.image 	= Resources.Load( "chat/chatbg_other" ) as Texture;
						
						g_lis_Chat_UIItems[i].img_Pic_Other.setPosition( new Vector2(  0, nTarget * f_R_Height ) );
						g_lis_Chat_UIItems[i].img_Pic_Other.image 		= g_Chat_Tex2D_Target;
						
						g_lis_Chat_UIItems[i].img_Pic.setEnabled( false );
						
						g_lis_Chat_UIItems[i].img_Pic_Other.setEnabled( true );
						
						g_lis_Chat_UIItems[i].lbl_Time.style.alignment 	= TextAnchor.MiddleLeft;
						
						g_lis_Chat_UIItems[i].lbl_Message.setPosition( new Vector2( sv_rect_6.width * 0.15f, nTarget * f_R_Height ) );
						g_lis_Chat_UIItems[i].lbl_Message.label.text 	= g_lis_ChatData[nTarget].sMessage;
						
						g_lis_Chat_UIItems[i].lbl_Time.setPosition( new Vector2( sv_rect_6.width * 0.15f, nTarget * f_R_Height + f_R_Height * 0.75f ) );
						g_lis_Chat_UIItems[i].lbl_Time.label.text 		= g_lis_ChatData[nTarget].sMsgTime;
					}
				}
			}
		}

	}

	/// <summary>
	/// Time.deltaTime is accumulated, so the three and ten second intervals hold only when this
	/// runs once per frame; while container43 is disabled neither timer advances.
	/// </summary>
	public void ChatDat_Period_Get()
	{
		if( !g_igui_wd.container43.enabled ) return;
		
		g_Chat_Time2Get += Time.deltaTime;
		// Polls append only, so existing messages stay and duplicates are skipped by session.
		if( g_Chat_Time2Get > 3f )
		{
			g_Chat_Time2Get = 0f;
			
			StartCoroutine( Get_Chat( g_Chat_str_TargetGID, "Append" ) );
		}
		
		//Update Friends Online Time
		g_FriendOnline_Time2Get += Time.deltaTime;
		// Raises a request flag and shows the partner's last online time from friend data already
		// stored, not from a new reply.
		if( g_FriendOnline_Time2Get > 10f )
		{
			g_FriendOnline_Time2Get = 0f;
			
			XML_DB.g_b_ReqGetFriendOnlineTime = true;
			// Every friend matching the partner GID writes the label; the last match wins.
			for( int i = 0; i < XML_DB.g_lis_FriendData.Count; i ++ )
			{
				if( XML_DB.g_lis_FriendData[i].sGID == g_Chat_str_TargetGID )
				{
					g_igui_wd.label326.label.text 	= g_igui_wd.Cal_Other_LastOnlineTime( XML_DB.g_lis_FriendData[i].nLastOnlineTime );
				}
			}
		}
	}
}
