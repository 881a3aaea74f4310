// Stand-in for the app store's billing service (not rebuilt): every product is unpaid. Nothing but a
// test's own call adds to Purchased.
using System.Collections.Generic;

namespace Billing
{
	public static class BillingStore
	{
		public static readonly HashSet<string> Purchased = new HashSet<string>();

		public static bool IsPurchased(string productId)
		{
			return Purchased.Contains(productId);
		}
	}
}
