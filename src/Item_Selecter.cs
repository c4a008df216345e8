/*
 * Runs a one-item-at-a-time shop. Start copies each item's owned state from PlayerPrefs keys made
 * of a prefix plus the item index, then sets buy/select buttons, name, price and detail panel for
 * the current item. Next and previous move a static index, hide the old item, show the new one and
 * write the index to GameManager as the selection. Buying deducts coins and saves ownership under
 * the same key. A video unlock takes the WatchVideoUnlockItemSuccess path instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

/// <summary>
/// One shop entry as set in the Inspector. Start overwrites isBought for every entry from
/// PlayerPrefs, so its Inspector value does not carry over.
/// </summary>
[Serializable]
public class Buyable_Items
{
	[SerializeField] public GameObject Item;
	[SerializeField] public string Item_Name;
	[SerializeField] public GameObject ItemDetailPanel;
	[SerializeField] public int Price;
	[SerializeField] public bool isBought;
}
public class Item_Selecter : MonoBehaviour {
    /// <summary>
    /// Being static, this index keeps its value across scene loads and is shared by every
    /// Item_Selecter. Start shows whichever index it holds, so it must stay below Items.Length.
    /// </summary>
    public static int currentChar = 0;
	public string PlayerPrefsItemKey = "Weapon";
	public Text ItemName_Text;
	public Text IteBuyInfo_Text;
	public Text CurrentCoins_Text;
	public Text ItemPrice_Text;
	public bool isUsingDetailPanel;
	public bool isShowItemPrice;
	public bool isShowItemName;
	public string InfotexMessage = "You don't haev enough Coins to buy";

	public GameObject BuyButton;
	public GameObject SelectButton;
	[Space (10)]
	[Header ("Previous and Next Selection Buttons")]
	[Tooltip ("Use Only When You Need To False the interaction of next and previous Button")]
	public bool InteractButtonFalse;
	public Button NextButton;
	public Button PreviousButton;
	[Space (10)]
	[Header ("Items to PurChase")]
	[Tooltip (" place actual Item and their detail here")]
	public Buyable_Items[] Items;
    /// <summary>
    /// chars holds the items' GameObjects in Items order. lastindex is the index shown before the
    /// latest step and is used to hide the old detail panel.
    /// </summary>
    GameObject[] chars;
    int lastindex;
    public float DelayTime = 1;
	void Start () {
        Time.timeScale = 1;
		// The first item is always owned; with key Weapon it writes Weapon0 = 1.
		if (PlayerPrefs.GetInt (PlayerPrefsItemKey + "0") == 0) {
			PlayerPrefs.SetInt (PlayerPrefsItemKey + "0", 1);
		}

        chars = new GameObject[Items.Length];
		CurrentCoins_Text.text = GameManager.Instance.GetCoins ().ToString ();
		for (int i = 0; i < Items.Length; i++) {
			chars [i] = Items [i].Item;
		}

         

		// Any stored value above zero counts as owned. A missing key reads as 0, so unbought items
		// stay false.
		for (int i = 0; i < Items.Length; i++) {
			if(PlayerPrefs.GetInt (PlayerPrefsItemKey + i.ToString () )> 0)
            {
				Items [i].isBought =  true;
			}else
            {
                Items[i].isBought = false;
            }
		}
        
        // Only the current item is switched on here. The other items keep whatever active state
        // the scene gives them.
        chars[currentChar].SetActive(true);
		ItemIsBoughOrNot ();
		if (isShowItemName) {
			ShowItemName ();
		}
		if (isShowItemPrice) {
			ShowItemPrice ();
		} else {
			// With prices off, the price text's parent is hidden once here, and the step methods
			// never show it again.
			ItemPrice_Text.transform.parent.gameObject.SetActive (false);
		}
		if (isUsingDetailPanel) {
			// On the first run lastindex is still 0, so item 0's panel is hidden before the
			// current one is shown. If the current index is 0, that panel ends up visible.
			showDetailPanel ();
		}
	}
	public void ViewPreviousCharacter()
    {
        // Stepping back clamps at 0. From index 0 it hides and then reshows the same item, so
        // nothing visibly changes.
        lastindex = currentChar;
        chars[currentChar].SetActive(false);
			currentChar--;
			if (currentChar < 0)
            {
				currentChar = 0;
			}
        print(currentChar + " currentChar");
        chars[currentChar].SetActive(true);
		ItemIsBoughOrNot ();
		if (InteractButtonFalse) {
			ButtonsInteractionFalse ();
		}
		if (isShowItemName) {
			ShowItemName ();
		}
		if (isShowItemPrice) {
			ShowItemPrice ();
		}
		if (isUsingDetailPanel) {
			showDetailPanel ();
		}
		GameManager.Instance.SelectedCharacter = currentChar;
	}
   
	public void ViewNextCharacter()
    {
         lastindex = currentChar;
			// Stepping forward clamps at the last index; with 4 items at index 3 it stays at 3.
			// Because the old item is hidden before the current one is shown, a clamped step
			// leaves that item visible.
			currentChar++;
		   if (currentChar >= chars.Length)
            {
				currentChar = chars.Length - 1;
			}
        chars[lastindex].SetActive(false);
        chars[currentChar].SetActive(true);
		ItemIsBoughOrNot ();
		if (InteractButtonFalse) {
			ButtonsInteractionFalse ();
		}
		if (isShowItemName) {
			ShowItemName ();
		}
		if (isShowItemPrice) {
			ShowItemPrice ();
		}
		if (isUsingDetailPanel) {
			showDetailPanel ();
		}
		GameManager.Instance.SelectedCharacter = currentChar;
	}
	/// <summary>
	/// Disables previous on the first item and next on the last, so with a single item both are
	/// off. It runs only after a step, so the initial button state comes from the scene.
	/// </summary>
	void ButtonsInteractionFalse()
	{
		if (currentChar == 0) {
			PreviousButton.interactable = false;
		} else {
			PreviousButton.interactable = true;
		}

		if (currentChar == chars.Length - 1) {
			NextButton.interactable = false;
		}else {
			NextButton.interactable = true;
		}
	}

	void ItemIsBoughOrNot()
	{
		if (!Items [currentChar].isBought) {
			SelectButton.SetActive (false);
			BuyButton.SetActive (true);
		} else {
			BuyButton.SetActive (false);
			SelectButton.SetActive (true);
		}
	}

	void ShowItemPrice ()
	{
		if (Items [currentChar].isBought) {
			ItemPrice_Text.transform.parent.gameObject.SetActive (false);
		} else {
			ItemPrice_Text.transform.parent.gameObject.SetActive (true);
			ItemPrice_Text.text = Items [currentChar].Price.ToString ();
		}
	}

	void ShowItemName ()
	{
		ItemName_Text.text = Items [currentChar].Item_Name;
	}
    /// <summary>
    /// Hides the previously shown item's panel, then shows the current one. When both indices
    /// match, the panel stays on.
    /// </summary>
    void showDetailPanel()
    {
        Items[lastindex].ItemDetailPanel.SetActive(false);
        Items [currentChar].ItemDetailPanel.SetActive (true);
    }

	public void BuyItem()
    {
        // Coins are checked before anything changes, and a balance equal to the price is enough:
        // 500 coins buys a 500 item. On success the item is marked owned in memory and in
        // PlayerPrefs, the price is deducted and the coin label is refreshed.
        if (GameManager.Instance.GetCoins() >= Items[currentChar].Price)
        {
            Items[currentChar].isBought = true;
			PlayerPrefs.SetInt( PlayerPrefsItemKey + currentChar.ToString(),1);
			GameManager.Instance.DeductCoins(Items[currentChar].Price);
            CurrentCoins_Text.text = GameManager.Instance.GetCoins().ToString();
            StartCoroutine(ShowinfoText("You bought Successfully"));
            BuyButton.SetActive(false);
            SelectButton.SetActive(true);
            print(PlayerPrefs.GetInt(currentChar.ToString()));
            if (isShowItemPrice)
            {
                ShowItemPrice();
            }
        }
        else
        {
            StartCoroutine(ShowinfoText(InfotexMessage));
        }
    }
	/// <summary>
	/// Shows a message for DelayTime seconds, then clears and hides the text. Overlapping calls
	/// each run their own timer, so the first one to finish hides the text.
	/// </summary>
	IEnumerator ShowinfoText(string InfoMessage)
    {
	    IteBuyInfo_Text.gameObject.SetActive (true);
		IteBuyInfo_Text.text = InfoMessage;
		yield return new WaitForSeconds (DelayTime);
		IteBuyInfo_Text.text = string.Empty;
        IteBuyInfo_Text.gameObject.SetActive(false);
        StopCoroutine(ShowinfoText(InfoMessage));
	}
	public void WatchVideoUnlockItembtn()
	{ 
        MyAdsHandler.Instance.WatchVideoItemUnlockbtn();
    }
	/// <summary>
	/// Grants the current item without charging coins. It relies on currentChar still pointing at
	/// the item that was shown when the video was requested.
	/// </summary>
	public void WatchVideoUnlockItemSuccess()
	{
            PlayerPrefs.SetInt(PlayerPrefsItemKey + currentChar.ToString(), 1);
            Items[currentChar].isBought = true;
            BuyButton.SetActive(false);
            SelectButton.SetActive(true);
            if (isShowItemPrice)
            {
                ShowItemPrice();
            }
    }
}
