/*
 * Sells an ad-removal product through Unity IAP and records the result on the REKLAMA component of
 * the "VRS" object. Start builds a catalog with a single non-consumable product and hands this
 * object to UnityPurchasing as its listener, but only when the static controller is still unset.
 * The store answers through OnInitialized, which fills the static controller and extension
 * provider; the Buy and Restore methods check for both before doing anything. Completed purchases
 * arrive in ProcessPurchase, which sets REKLAMA.moe for the two ad-removal IDs. The status strings
 * hold progress text, and OnGUI draws only statusPRC3.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so one initialization serves every Purchaser instance and later scenes;
    /// IsInitialized requires this and the extension provider to both be non-null.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    /// <summary>
    /// Its moe flag is set to true when an ad-removal product is bought or already owned.
    /// </summary>
    private REKLAMA VRSRM;
    /// <summary>
    /// Overwritten at each stage (purchase start, initialization, purchase result), so it only
    /// holds the latest message.
    /// </summary>
    public string statusPRC = string.Empty;
    public string statusPRC2 = string.Empty;
    /// <summary>
    /// OnGUI draws this one, and nothing in this class assigns it.
    /// </summary>
    public string statusPRC3 = string.Empty;

    /// <summary>
    /// The three public IDs are compared in ProcessPurchase with ordinal, case-sensitive equality,
    /// so they must match the store IDs exactly.
    /// </summary>
    public static string kProductIDConsumable = "remove.ads0";
    public static string kProductIDNonConsumable = "remove.ads";
    public static string kProductIDSubscription = "remove.ads.belrotia.testers";

    private static string kProductNameAppleSubscription = "remove.ads.belrotia.testers";
    private static string kProductNameGooglePlaySubscription = "remove.ads";

    private static Action<bool> lk;

    /// <summary>
    /// Set to 0 by OnInitialized when the catalog has any product, otherwise left at -1.
    /// </summary>
    private int m_SelectedItemIndex = -1;

    void Start()
    {
        // GameObject.Find returns null when no object named "VRS" exists, and the chained
        // GetComponent then throws.
        VRSRM = GameObject.Find("VRS").GetComponent<REKLAMA>();
        // The static check stops a second Purchaser from starting another initialization.
        if (m_StoreController == null) InitializePurchasing();
    }

    void OnGUI()
    {
        GUI.Label(new Rect(100, 100, 500, 50), statusPRC3);
    }

    public void InitializePurchasing()
    {
        if (IsInitialized()) return;
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);

        // Turns on mock billing in the Microsoft store configuration.
        builder.Configure<IMicrosoftConfiguration>().useMockBillingSystem = true;

        // Only this ID is registered, so the consumable and subscription IDs are not in the
        // configured catalog.
        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);

        // Runs asynchronously, and the result comes back through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumable()
    {
        BuyProductID(kProductIDConsumable);
    }


    public void BuyNonConsumable()
    {
        BuyProductID(kProductIDNonConsumable);
    }


    public void BuySubscription()
    {
        BuyProductID(kProductIDSubscription);
    }

    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // Looked up in the controller's catalog, so only IDs added at initialization can be
            // found here.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                statusPRC = string.Format("Purchasing product  '{0}'", product.definition.id);

                // When a receipt already exists, moe is set right away, and the purchase is still
                // started on the next line.
                if (product != null && product.hasReceipt)
                {
                    statusPRC = string.Format("KUPLENO  '{0}'", product.definition.id);
                    VRSRM.moe = true;
                }
                // The outcome is delivered later to ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restore runs only on iOS and macOS players; every other platform logs a failure.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback only reports success or failure; restored items are delivered one by
            // one through ProcessPurchase.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        statusPRC = "OnInitialized: PASS";

        // Storing both fields makes IsInitialized true, which enables the Buy methods.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        Debug.Log("Available items:");

        foreach (var item in controller.products.all)
        {
            if (item.availableToPurchase)
            {

                Debug.Log(string.Join(" - ",
                    new[]
                    {
                        item.metadata.localizedTitle,
                        item.metadata.localizedDescription,
                        item.metadata.isoCurrencyCode,
                        item.metadata.localizedPrice.ToString(),
                        item.metadata.localizedPriceString,
                        item.transactionID,
                        item.receipt
                    }));
            }
            // Reassigned on every pass, so after the loop it holds the last product's receipt
            // flag. With one registered product, that is the ad-removal item's state.
            statusPRC2 = " RES2=" + item.hasReceipt;
        }

        if (m_StoreController.products.all.Length > 0)
        {
            m_SelectedItemIndex = 0;
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        statusPRC = " InitializationFReason:" + error;
        Debug.Log("Billing failed to initialize!");
        // Reasons not listed here are only logged by the lines above.
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log("No products available for purchase!");
                break;
        }
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Debug.Log("Purchase OK: " + args.purchasedProduct.definition.id);
        Debug.Log("Receipt: " + args.purchasedProduct.receipt);
        statusPRC = "Purchase OK: " + args.purchasedProduct.definition.id;
        // Replaces the text from the previous line, so statusPRC ends up showing the receipt.
        statusPRC = "Receipt: " + args.purchasedProduct.receipt;

        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Both ad-removal IDs set the same flag. The subscription branch below only logs.
            VRSRM.moe = true;
        }

        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            VRSRM.moe = true;
        }

        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned for every product, recognized or not, so the store never holds a
        // purchase as pending.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific ID rather than the catalog ID.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }

    void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }

}
