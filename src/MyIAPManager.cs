/*
 * Registers four store products with Unity IAP when it starts, then applies each purchase the
 * store reports. BuyProductID stores the coin amount first and then asks the store for the
 * product. ProcessPurchase matches the product id by its place in purchaseIDController: the first
 * sets a remove-ads flag in PlayerPrefs, the second raises the unlock count to LevelCount, and any
 * other adds the stored coins. No purchase can start until OnInitialized has kept the controller.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

[Serializable]
public class PurchaseIDController
{
	public string purchaseID;
}
public class MyIAPManager : MonoBehaviour, IStoreListener {

	/// <summary>
	/// Remove ads at 0, unlock all at 1, and the two coin packs at 2 and 3, as MyAdsHandler picks them.
	/// </summary>
	public static PurchaseIDController[] purchaseIDController = {
		new PurchaseIDController { purchaseID = "removeads" },
		new PurchaseIDController { purchaseID = "unlockall" },
		new PurchaseIDController { purchaseID = "coinspack1" },
		new PurchaseIDController { purchaseID = "coinspack2" }
	};
	public int LevelCount = 10;
	IStoreController storeController;
	int coinsToAdd;

	void Start()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		for (int i = 0; i < purchaseIDController.Length; i++) {
			// Indexes 0 and 1 are registered as non-consumable and the rest as consumable, so the
			// order of purchaseIDController decides each product's type.
			builder.AddProduct (purchaseIDController [i].purchaseID, i < 2 ? ProductType.NonConsumable : ProductType.Consumable);
		}
		UnityPurchasing.Initialize (this, builder);
	}
	/// <summary>
	/// coins is what a coin pack gives once the store reports the purchase.
	/// </summary>
	public void BuyProductID(string productId, int coins)
	{
		if (storeController == null) {
			Debug.Log ("BuyProductID FAIL. Not initialized.");
			return;
		}
		// ProcessPurchase adds coinsToAdd for any id past the first two, so it is set before the
		// purchase starts, since the store may report the purchase during InitiatePurchase.
		coinsToAdd = coins;
		storeController.InitiatePurchase (productId);
	}
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
	}
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		string id = args.purchasedProduct.definition.id;
		if (id == purchaseIDController [0].purchaseID) {
			PlayerPrefs.SetInt ("RemoveAds", 1);
		} else if (id == purchaseIDController [1].purchaseID) {
			// Raises the count one step at a time until it reaches LevelCount. From 3 that is
			// seven calls, ending at 10. At 10 or more, nothing changes.
			while (GameManager.Instance.GetLevelUnlock () < LevelCount) {
				GameManager.Instance.SetLevelUnlock ();
			}
		} else {
			GameManager.Instance.SetCoins (coinsToAdd);
		}
		// Complete tells the store that the purchase has been applied.
		return PurchaseProcessingResult.Complete;
	}
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log ("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
	}
}
