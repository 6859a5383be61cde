// Stand-in for the OpenIAB billing plugin (namespace OnePF). It answers unpaid: a purchase request is
// recorded and no purchase ever completes, so it never grants money or ad removal.
using System.Collections.Generic;

namespace OnePF
{
	public static class OpenIAB
	{
		/// <summary>The sku of each purchase requested, in order.</summary>
		public static List<string> requests = new List<string>();

		public static void purchaseProduct(string sku, string payload)
		{
			requests.Add(sku);
		}
	}
}
