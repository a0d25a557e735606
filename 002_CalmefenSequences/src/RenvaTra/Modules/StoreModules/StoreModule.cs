/*
 * Sells the PurchasableItem assets found under Resources/Store through Unity IAP, registering each
 * item's id as a non-consumable product. InitializePurchasing submits the configuration, and the
 * store answers later through OnInitialized, which stores the controller and extensions.
 * IsInitialized gates every query and purchase. BuyProductID keeps one pair of callbacks, and
 * ProcessPurchase or OnPurchaseFailed takes that pair, clears it and calls the matching callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace RenvaTra.Modules.StoreModules
{
	/// <summary>
	/// Sells the PurchasableItem assets in Resources/Store as non-consumables through Unity's purchasing API.
	/// </summary>
	public class StoreModule : IStoreListener
	{
		private const string ItemsFolder = "Store";

		private readonly PurchasableItem[] items;
		private IStoreController controller;
		private IExtensionProvider extensions;
		private Action<PurchaseEventArgs> onPurchased;
		private Action<PurchaseFailureReason> onPurchaseFailed;

		public StoreModule()
		{
			// Loaded once, so InitializePurchasing registers exactly these ids and every
			// asset-name lookup searches only this array.
			items = Resources.LoadAll<PurchasableItem>(ItemsFolder);
		}

		/// <summary>
		/// Gives null here; a subclass overrides it to supply the key set on the Google Play
		/// configuration.
		/// </summary>
		protected virtual string GetGooglePlayKey()
		{
			return null;
		}

		public void InitializePurchasing()
		{
			// Only stops once OnInitialized has stored both objects; before that, each call builds
			// and submits a new configuration.
			if (IsInitialized())
			{
				return;
			}
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.Configure<IGooglePlayConfiguration>().SetPublicKey(GetGooglePlayKey());
			foreach (PurchasableItem item in items)
			{
				builder.AddProduct(item.id, ProductType.NonConsumable);
			}
			UnityPurchasing.Initialize(this, builder);
		}

		public bool IsInitialized()
		{
			return controller != null && extensions != null;
		}

		/// <summary>
		/// Yield on it: ends when the store has answered the restore.
		/// </summary>
		public IEnumerator RestorePurchases()
		{
			if (!IsInitialized())
			{
				// When the store is not initialized, the coroutine ends at once without asking the
				// store.
				yield break;
			}
			bool done = false;
			// The callback's success flag is ignored, so the wait ends on a failed restore as well
			// as a successful one.
			extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => done = true);
			while (!done)
			{
				yield return null;
			}
		}

		public bool HasReceipt(PurchasableItem item)
		{
			Product product = GetProduct(item);
			return product != null && product.hasReceipt;
		}

		public bool HasReceipt(string assetName)
		{
			return HasReceipt(GetPurchasableItemByAssetName(assetName));
		}

		/// <summary>
		/// Empty metadata while the store does not know the item.
		/// </summary>
		public ProductMetadata GetMetadata(PurchasableItem item)
		{
			Product product = GetProduct(item);
			return product != null ? product.metadata : new ProductMetadata();
		}

		public ProductMetadata GetMetadata(string assetName)
		{
			return GetMetadata(GetPurchasableItemByAssetName(assetName));
		}

		public PurchasableItem GetPurchasableItemByAssetName(string assetName)
		{
			// Matches the asset name, not the product id; it gives null when nothing matches, and
			// GetProduct turns that null into false or empty metadata.
			return Array.Find(items, item => item.name == assetName);
		}

		public List<T> GetPurchasableItemsByType<T>() where T : PurchasableItem
		{
			List<T> result = new List<T>();
			foreach (PurchasableItem item in items)
			{
				// Tests the runtime type, so subclasses of T are included too, in load order.
				if (item is T)
				{
					result.Add((T)item);
				}
			}
			return result;
		}

		public void BuyProductID(string id, Action<PurchaseEventArgs> onSuccess, Action<PurchaseFailureReason> onFailure)
		{
			// The failure callback runs before this method returns: PurchasingUnavailable before
			// initialization, ProductUnavailable for an id the store does not list.
			Product product = IsInitialized() ? controller.products.WithID(id) : null;
			if (product == null)
			{
				onFailure(IsInitialized() ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PurchasingUnavailable);
				return;
			}
			// Only one pair is held, so a second purchase started before the first is answered
			// replaces these callbacks.
			onPurchased = onSuccess;
			onPurchaseFailed = onFailure;
			controller.InitiatePurchase(product);
		}

		private Product GetProduct(PurchasableItem item)
		{
			return item != null && IsInitialized() ? controller.products.WithID(item.id) : null;
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			this.controller = controller;
			this.extensions = extensions;
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
		{
			// Both callbacks are cleared before the success callback runs, so a new purchase
			// started from inside it keeps its own callbacks. Complete is returned even when no
			// callback was waiting.
			Action<PurchaseEventArgs> callback = onPurchased;
			onPurchased = null;
			onPurchaseFailed = null;
			if (callback != null)
			{
				callback(args);
			}
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{
			Action<PurchaseFailureReason> callback = onPurchaseFailed;
			onPurchased = null;
			onPurchaseFailed = null;
			if (callback != null)
			{
				callback(reason);
			}
		}
	}
}
