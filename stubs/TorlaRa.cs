// Stand-in for the billing (TorlaRa): no store can be reached here, so every purchase answers
// unpaid and never calls back; only a test's own call can set it to pay.
using System;
using UnityEngine;

namespace TorlaRa
{
	public class AndroidInAppPurchases : MonoBehaviour
	{
		public string[] SKUs;
		internal static bool paying;

		public static void PurchaseItem(string sku, IinAppPurchaseEvents listener)
		{
			if (!paying) {
				Console.WriteLine("Billing: " + sku + " was not bought (unpaid)");
				return;
			}
			Console.WriteLine("Billing: " + sku + " was bought");
			listener.PurchaseSuccessful(sku);
		}
	}
}
