/*
 * Wraps Unity IAP. On start it registers each product from the inspector list as consumable or
 * non-consumable and initializes the store. The controller and extension provider are kept in
 * static fields shared by every instance. BuyProductID and RestorePurchases work only after
 * OnInitialized has stored both. The store answers through ProcessPurchase, which matches the
 * product id against the list and hands each match to CompletePurchase.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Holds whichever instance ran Start most recently.
    /// </summary>
    public static IAPManager instance { get; set; }
    [Serializable]
    public struct productInfo
    {
        public string productID;
        public bool isConsumable;
    }
    public productInfo[] products;
    /// <summary>
    /// Static, so an instance in a reloaded scene sees the store already initialized and skips
    /// initializing it again.
    /// </summary>
    private static IStoreController myStoreController;
    private static IExtensionProvider myStoreExtensionProvider;

    void Start()
    {
        instance = this;
        if (myStoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (productInfo p in products)
        {
            if (p.isConsumable)
            {
                builder.AddProduct(p.productID, ProductType.Consumable);
            }
            else
            {
                builder.AddProduct(p.productID, ProductType.NonConsumable);
            }
        }
        // Initialization is asynchronous; the result arrives in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return myStoreController != null && myStoreExtensionProvider != null;
    }

    public void BuyProductID(string productID)
    {
        if (IsInitialized())
        {
            Product product = myStoreController.products.WithID(productID);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The outcome arrives later through ProcessPurchase or OnPurchaseFailed.
                myStoreController.InitiatePurchase(product);
            }                
            else
            {
                Debug.Log("Purchase Failed");
            }
        }
        else
        {
            Debug.Log("Not Initialized");
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("Not Initialized");
            return;
        }
        // Restore is only attempted on iOS and macOS players. Restored items arrive through
        // ProcessPurchase, and this callback only logs the result.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchase started for Iphone & OSX");
            var apple = myStoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
                {
                    Debug.Log("RestorPurchase continuing: " + result + ". If no further messages, no purchases left to restore");
                });
        }
        else
        {
            Debug.Log("Platform Not Supported");
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        myStoreController = controller;
        myStoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Init failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        bool purchaseSuccess = false;
        foreach(productInfo p2 in products)
        {
            // Ordinal comparison, so ids must match exactly, including case. A product listed
            // twice is completed twice.
            if (string.Equals(args.purchasedProduct.definition.id, p2.productID, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                purchaseSuccess = true;
                CompletePurchase(p2.productID);
            }
        }
        if(!purchaseSuccess)
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
       
        // Complete is returned for matched and unmatched products alike, so the store treats every
        // transaction as finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    void CompletePurchase(string purchaseID)
    {
        // Only this one product id has an effect: it sets the wep24 flag, saves, opens the shop
        // and equips item 24. Other recognized ids do nothing here.
        if(purchaseID == "com.welnerex.shieldbreaker.adbreaker")
        {
            GameManager.instance.wep24 = true;
            GameManager.instance.Save();
            FindObjectOfType<ShopManager>().goToShop();
            FindObjectOfType<ShopManager>().Equip(24,true);
        }
    }
}
