using UnityEngine;
using System;
using System.Collections;
using SmartIAPLib;

// Store wrapper: purchases through the app store, the purchase result fields the menus poll, and on
// Google Play (platform 0) the server verification of each completed purchase.
public class cdo_iap_work : MonoBehaviour
{
	public static int g_n_complete 				= 0;	// 1 a purchase was paid; callers set 0
	public static int g_n_post_pass 			= 0;	// 1 the server verification returned; callers set 0
	public static string g_str_server_verify 	= string.Empty;	// the verification reply
	public static string g_itm_sku 				= string.Empty;
	public static string g_item_purchaseTime 	= string.Empty;
	public static string g_item_orderID 		= string.Empty;
	public static string g_item_payload 		= string.Empty;
	public static bool g_b_Bill_Support 		= false;	// billing available, read once at the World start-up
	private static cdo_iap_work g_host 			= null;

	// Made once by the menu scene; it outlives the scene loads and runs the verification requests.
	void Awake()
	{
		g_host = this;
		DontDestroyOnLoad(this);
	}

	void Start()
	{
		AppStore.Init(bOK => { g_b_Bill_Support = bOK; });
	}

	// The store's answers arrive here.
	void Update()
	{
		AppStore.Poll();
	}

	public static void Act_Purchase(string sku)
	{
		if (!g_b_Bill_Support) return;
		string sPayload = XML_DB.g_sRec_GID + "_" + (DateTime.Now.Ticks / TimeSpan.TicksPerSecond);
		AppStore.Purchase(sku, sPayload, OnPurchase);
	}

	private static void OnPurchase(AppStorePurchase p)
	{
		if (!p.paid) return;	// cancelled or failed
		g_itm_sku = p.sku;
		g_item_orderID = p.orderId;
		g_item_purchaseTime = p.purchaseTime;
		g_item_payload = p.payload;
		g_str_server_verify = string.Empty;
		g_n_post_pass = 0;
		g_n_complete = 1;
		if (XML_DB.g_nSel_PlatformID == 0 && g_host != null)
			g_host.StartCoroutine(Post_Verify());
	}

	private static IEnumerator Post_Verify()
	{
		string hash = XML_DB.Sha256Sum(g_itm_sku + g_item_orderID + g_item_purchaseTime + g_item_payload + XML_DB.g_sRec_GID +
			(string)XML_DB.g_lis_BaseValue_S[8].sValue).ToLower();

		WWWForm form = new WWWForm();
		form.AddField("sku", g_itm_sku);
		form.AddField("orderId", g_item_orderID);
		form.AddField("purchaseTime", g_item_purchaseTime);
		form.AddField("payload", g_item_payload);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[152].sValue, XML_DB.g_sRec_GID);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[153].sValue, hash);

		WWW www = new WWW((string)XML_DB.g_lis_BaseValue_S[241].sValue, form);
		yield return www;
		print(www.text);

		g_str_server_verify = www.text;
		g_n_post_pass = 1;
	}
}
