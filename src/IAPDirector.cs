/*
 * Registers every id in consumableProducts as a consumable and starts Unity IAP in Awake; the
 * store controller arrives later through OnInitialized. Until then, BuyConsumable only logs.
 * ProcessPurchase maps the purchased id back to its index, raises Rewarded, and marks the purchase
 * complete.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// In-app purchases. Consumable product 0 removes ads; a completed purchase raises Rewarded with
/// the product's index.
/// </summary>
public class IAPDirector : MonoBehaviour, IStoreListener {
	public string[] consumableProducts = { "remove_ads" };

	IStoreController storeController;

	public static IAPDirector Instance { get; private set; }

	/// <summary>
	/// Static, so subscribers don't need Instance; with no subscriber a purchase still completes
	/// but rewards nothing.
	/// </summary>
	public static event Action<int> Rewarded;

	void Awake() {
		Instance = this;
		DontDestroyOnLoad(gameObject);

		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		foreach (string productId in consumableProducts) {
			builder.AddProduct(productId, ProductType.Consumable);
		}
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuyConsumable(int index) {
		if (storeController == null) {
			Debug.Log("IAP: purchasing is not initialized");
			return;
		}
		// An index outside consumableProducts throws here.
		storeController.InitiatePurchase(consumableProducts[index]);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		storeController = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error) {
		Debug.Log("IAP: initialization failed: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
		// An unknown id gives -1 and raises no event, yet is still marked complete.
		int index = Array.IndexOf(consumableProducts, e.purchasedProduct.definition.id);
		if (index >= 0 && Rewarded != null) {
			Rewarded(index);
		}
		// Complete tells Unity IAP the purchase is handled, so it is not delivered again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
		Debug.Log("IAP: purchase of " + product.definition.id + " failed: " + reason);
	}
}
