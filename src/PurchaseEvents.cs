/*
 * Shows and hides a market popup canvas for one purchase, filling its text fields from the
 * Purchaser singleton and the language lookup. Opening it picks one of two layouts based on
 * Purchaser.satinAlindi. The buy action forwards to Purchaser and then hides the canvas without
 * waiting for the store's answer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class PurchaseEvents : MonoBehaviour
{
    public static PurchaseEvents Instance { set; get; }

    private void Awake()
    {
        Instance = this;
    }

    public Text title;
    public Text description;
    public Text price;
    public GameObject buyBtn;

    public void buyFullVersion()
    {
        Purchaser.Instance.buyFullVersion();
        closeMarketPopup();
    }

    public void showMarketPopup()
    {
        GetComponent<Canvas>().enabled = true;
        
        title.text = Purchaser.Instance.getTitle();
        buyBtn.transform.Find("Text").gameObject.GetComponent<Text>().text = language.getWord(language._buy);

        // When the product is already owned, the buy button is hidden and the price blanked, so no
        // second purchase can be started from this popup.
        if (Purchaser.Instance.satinAlindi())
        {
            buyBtn.SetActive(false);
            price.text = "";
            description.text = language.getWord(language._boughtDesc);
        } else {
            description.text = Purchaser.Instance.getDescription();
            price.text = Purchaser.Instance.getPrice();
            buyBtn.SetActive(true);
        }
    }

    public void closeMarketPopup()
    {
        GetComponent<Canvas>().enabled = false;
    }
}
