// Stand-in for the in-app billing SDK: every purchase is answered unpaid (PurchaseFailed) and a restore
// restores nothing. Only a test's own call to PurchaseSuccessful can stand for a purchase.
using System;
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
    void PurchaseCanceled(string sku);
}

public static class GSSInAppPurchases
{
    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Engine.Print("[billing] " + sku + ": not paid");
        listener.PurchaseFailed(sku);
    }
}

public class PELDERIXInAppPurchases : MonoBehaviour
{
    [Serializable]
    public class SKU { public string ID; }
    public SKU[] SKUS;

    public static void PurchaseItem(string sku, IGSSInAppPurchases listener) { GSSInAppPurchases.PurchaseItem(sku, listener); }
    public static void restorePurchases(IGSSInAppPurchases listener) { Engine.Print("[billing] restore: nothing to restore"); }
}
