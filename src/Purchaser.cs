/*
 * Wraps Unity IAP for a single non-consumable product. Start begins store initialization once,
 * OnInitialized keeps the controller and extension provider in static fields, and every query or
 * buy call checks both fields before touching the store. Until initialization finishes, the
 * getters return empty strings and isBought returns false. A purchase flows from buyFullVersion
 * through InitiatePurchase to ProcessPurchase, which records ownership in PlayerPrefs and loads
 * the main menu scene. satinAlindi reads that PlayerPrefs flag first and falls back to the store
 * receipt.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class Purchaser : MonoBehaviour, IStoreListener
{
    public static Purchaser Instance { set; get; }

    /// <summary>
    /// These are static, so a store initialized by one Purchaser instance stays available to later
    /// instances, and Start skips initialization when the controller is already set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public static string buyFullVersionProductId = "buyfullversion";

    private void Awake() {
		Instance = this;
	}

    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // Avoids a second UnityPurchasing.Initialize call while the controller and extensions from
        // an earlier success are still held.
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(buyFullVersionProductId, ProductType.NonConsumable);

        // Initialization is asynchronous: the result arrives through OnInitialized or
        // OnInitializeFailed, and until then IsInitialized stays false.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Both fields are set together in OnInitialized, so either one being null means
        // initialization has not succeeded.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    void BuyWithProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The outcome is reported later through ProcessPurchase or OnPurchaseFailed, not
                // by this call.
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

    string getPriceWithProductID(string productId) {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null)
            {
                // Example: a localized price of 4.99 with currency code USD gives "4.99 USD".
                return product.metadata.localizedPrice.ToString() + " " + product.metadata.isoCurrencyCode;
            } else {
                return "";
            }
        } else {
            return "";
        }
    }

    string getTitleWithProductID(string productId) {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null)
            {
                return product.metadata.localizedTitle;
            } else {
                return "";
            }
        } else {
            return "";
        }
    }

    string getDescriptionWithProductID(string productId) {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null)
            {
                return product.metadata.localizedDescription;
            } else {
                return "";
            }
        } else {
            return "";
        }
    }

    bool isBoughtWithProductID(string productId) {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // Ownership requires the product, a transaction ID and a receipt; if any one is
            // missing, the product counts as not bought.
            if (product != null && product.transactionID != null && product.hasReceipt)
            {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
    }


    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restore is attempted only on iPhone and macOS players; restored items come back through
        // ProcessPurchase, and the callback's bool alone does not list them.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((bool result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result.ToString() + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void buyFullVersion() {
        BuyWithProductID(buyFullVersionProductId);
    }

    public string getPrice() {
       return getPriceWithProductID(buyFullVersionProductId);
    }
    public string getTitle() {
       return getTitleWithProductID(buyFullVersionProductId);
    }
    public string getDescription() {
       return getDescriptionWithProductID(buyFullVersionProductId);
    }

    bool isBought() {
        return isBoughtWithProductID(buyFullVersionProductId);
    }

    public bool satinAlindi() {
        // The flag is checked first, so ownership is reported even before the store finishes
        // initializing; a receipt found later is written back into the flag, so the next call
        // answers from PlayerPrefs.
        if (PlayerPrefs.GetInt(constants.prefGet) == constants.prefGetVal) {
            return true;
        } else if (isBought()) {
            PlayerPrefs.SetInt(constants.prefGet, constants.prefGetVal);
            return true;
        } else {
            return false;
        }
    }
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, buyFullVersionProductId, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt(constants.prefGet, constants.prefGetVal);
            constants.loadMainMenuScene();
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned even for an unrecognized ID, which tells the store the transaction
        // is finished and need not be delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {}


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {}
}
