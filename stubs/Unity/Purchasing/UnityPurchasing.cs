// Stands in for Unity IAP's store service (UnityPurchasing and the store it talks to). No billing service is
// rebuilt: the store answers unpaid. No product has a receipt, a purchase fails and a restore finds nothing,
// unless a test itself calls StandInStore.GiveReceipt.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		/// <summary>The store answers at once: it lists the configured products, none of them paid.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StandInStoreController controller = new StandInStoreController(listener, builder.products.ConvertAll(d => new Product(d)).ToArray());
			listener.OnInitialized(controller, controller);
		}
	}

	/// <summary>The receipts the stand-in store holds; only tests give them.</summary>
	public static class StandInStore
	{
		private static readonly HashSet<string> receipts = new HashSet<string>();

		public static void GiveReceipt(string productId)
		{
			receipts.Add(productId);
		}

		public static void Clear()
		{
			receipts.Clear();
		}

		internal static bool HasReceipt(string productId)
		{
			return receipts.Contains(productId);
		}
	}

	internal class StandInStoreController : IStoreController, IExtensionProvider, IAppleExtensions
	{
		private readonly IStoreListener listener;

		public ProductCollection products { get; private set; }

		public StandInStoreController(IStoreListener listener, Product[] products)
		{
			this.listener = listener;
			this.products = new ProductCollection(products);
		}

		/// <summary>Nothing is paid here: only a product that already has a receipt goes through.</summary>
		public void InitiatePurchase(Product product)
		{
			if (product.hasReceipt)
			{
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}
			else
			{
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return (T)(object)this;
		}

		public void RestoreTransactions(Action<bool> callback)
		{
			foreach (Product product in products.all)
			{
				if (product.hasReceipt)
				{
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
			}
			callback(true);
		}
	}
}
