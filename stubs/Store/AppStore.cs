// Stand-in (plain) for the app store's billing service: billing is available; every purchase answers
// unpaid, except one that a test's own call to AnswerPaidForTest(true) asked for.
using System;
using System.Collections.Generic;

namespace SmartIAPLib
{
	public class AppStorePurchase
	{
		public bool paid;
		public string sku = string.Empty;
		public string orderId = string.Empty;
		public string purchaseTime = string.Empty;
		public string payload = string.Empty;
	}

	public static class AppStore
	{
		private static bool g_b_PaidNext = false;
		private static int g_n_Order = 0;
		private static readonly List<KeyValuePair<AppStorePurchase, Action<AppStorePurchase>>> g_lis_Pending =
			new List<KeyValuePair<AppStorePurchase, Action<AppStorePurchase>>>();

		public static void Init(Action<bool> onBillingSupported)
		{
			if (onBillingSupported != null) onBillingSupported(true);
		}

		// The answer comes on a later Poll(), never inside this call.
		public static void Purchase(string sku, string payload, Action<AppStorePurchase> onAnswer)
		{
			AppStorePurchase p = new AppStorePurchase { paid = g_b_PaidNext, sku = sku ?? string.Empty, payload = payload ?? string.Empty };
			g_b_PaidNext = false;
			if (p.paid)
			{
				p.orderId = "ORDER." + (++g_n_Order) + "." + DateTime.UtcNow.Ticks;
				p.purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
			}
			lock (g_lis_Pending) g_lis_Pending.Add(new KeyValuePair<AppStorePurchase, Action<AppStorePurchase>>(p, onAnswer));
		}

		// Delivers the answers of the purchases made before this call.
		public static void Poll()
		{
			KeyValuePair<AppStorePurchase, Action<AppStorePurchase>>[] ready;
			lock (g_lis_Pending) { ready = g_lis_Pending.ToArray(); g_lis_Pending.Clear(); }
			foreach (var kv in ready)
				if (kv.Value != null) kv.Value(kv.Key);
		}

		// Test hook: the next purchase answers paid (true) or unpaid (false). Nothing else sets it.
		public static void AnswerPaidForTest(bool bPaid)
		{
			g_b_PaidNext = bPaid;
		}
	}
}
