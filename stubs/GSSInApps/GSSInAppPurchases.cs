// Stand-in of the billing service: there is no app store here. It answers unpaid: every purchase
// fails, unless a test's own call sets approve (internal, seen by the tests alone); then it succeeds
// and the item is kept as owned, and restorePurchases reports each owned item again.
using System.Collections.Generic;
using UnityEngine;

namespace GSSInApps
{
    public interface IGSSInAppPurchases
    {
        void PurchaseSuccessful(string Id);
        void PurchaseFailed(string Id);
    }

    [System.Serializable]
    public class SKU
    {
        public string ID;
    }

    public class GSSInAppPurchases : MonoBehaviour
    {
        public SKU[] SKUS;

        internal static bool approve;
        internal static List<string> owned = new List<string>();

        public static void PurchaseItem(string id, IGSSInAppPurchases listener)
        {
            if (!approve)
            {
                listener.PurchaseFailed(id);
                return;
            }
            owned.Add(id);
            listener.PurchaseSuccessful(id);
        }

        public static void restorePurchases(IGSSInAppPurchases listener)
        {
            foreach (string id in owned.ToArray())
            {
                listener.PurchaseSuccessful(id);
            }
        }
    }
}
