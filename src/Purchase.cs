/*
 * Connects in-app purchases for three consumable coin packs to the local database. Start begins
 * store initialization through Unity IAP, and OnInitialized stores the controller and extension
 * provider in static fields so they persist across instances and scene loads. The buy methods
 * start a purchase by product id. ProcessPurchase then credits the matching number of coins.
 * Restoring transactions is handled only on Apple platforms.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchase : MonoBehaviour, IStoreListener
{
    private static string kProductID200 = "com.synetix.thewitchsurvivor.200coins";
    private static string kProductID700 = "com.synetix.thewitchsurvivor.700coins";
    private static string kProductoID1500 = "com.synetix.thewitchsurvivor.1500coins";
    /// <summary>
    /// These are static so that a store initialized once stays usable for later instances of this
    /// component.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider; 
    static System.Action<bool> cv;


    void Start()
    {

        // Skips a second initialization when another instance already completed one.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }
    public void InitializePurchasing()
    {
        // Initialization is asynchronous, so both fields stay null until OnInitialized fires; a
        // call made meanwhile starts another initialization.
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        

        // All three packs are registered as consumable, so each can be bought repeatedly and each
        // purchase arrives in ProcessPurchase.
        builder.AddProduct(kProductID200, ProductType.Consumable);
        builder.AddProduct(kProductID700, ProductType.Consumable);
        builder.AddProduct(kProductoID1500, ProductType.Consumable);

       
        // Unity IAP later reports back through OnInitialized or OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    public void BuyConsumable200()
    {
      
        BuyProductID(kProductID200);
    }

    public void BuyConsumable700()
    {
        
        BuyProductID(kProductID700);
    }

    public void BuyConsumable1500()
    {
       
        BuyProductID(kProductoID1500);
    }
    void BuyProductID(string productId)
    {
        Debug.Log("ESTOY AQUI ");
        // Purchases attempted before initialization completes are only logged and do nothing.
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            // WithID returns null for an id the store does not know, and availableToPurchase is
            // false for products the store refuses.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The result arrives later through ProcessPurchase or OnPurchaseFailed, not from
                // this call.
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

        // Only iOS and macOS players take the restore path; every other platform just logs.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback's bool reports whether the restore request itself succeeded; restored
            // purchases would come back through ProcessPurchase.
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
     
        // Storing these makes IsInitialized true and unlocks the buy and restore methods.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

  
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        DataService db = new DataService("1.db");
        // The id is matched with ordinal comparison, so case and culture must match exactly, and
        // each pack credits its fixed amount.
        if (String.Equals(args.purchasedProduct.definition.id, kProductID200, StringComparison.Ordinal))
        {
            Debug.Log("BAINA = "+kProductID200);
            db.UpdateCoins(200);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID700, StringComparison.Ordinal))
        {
            db.UpdateCoins(700);
          
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductoID1500, StringComparison.Ordinal))
        {
            db.UpdateCoins(1500);
           
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned in every branch, including unrecognized ids, which tells Unity IAP
        // the transaction is finished and should not be delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
