/*
 * Creates the empty message list that Get_Chat fills.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class wd_chat {
	public void InitSize()
	{
		g_lis_ChatData 			= new List<clsChatData>();
	}
}
