// Stands in for Unity IAP (UnityEngine.Purchasing): the store types the game calls. No billing service is
// behind it: see UnityPurchasing.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { NonConsumable = 1 }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable = 2, PaymentDeclined = 5 }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IPurchasingModule { }

	public interface IStoreConfiguration { }

	public interface IGooglePlayConfiguration : IStoreConfiguration
	{
		void SetPublicKey(string key);
	}

	public class ProductDefinition
	{
		public string id { get; private set; }

		public ProductDefinition(string id)
		{
			this.id = id;
		}
	}

	/// <summary>The store's listing of a product; the stand-in store lists no prices.</summary>
	public class ProductMetadata
	{
		public string localizedPriceString { get; private set; } = string.Empty;
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }

		public bool hasReceipt
		{
			get { return StandInStore.HasReceipt(definition.id); }
		}

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			metadata = new ProductMetadata();
		}
	}

	public class ProductCollection
	{
		public Product[] all { get; private set; }

		internal ProductCollection(Product[] all)
		{
			this.all = all;
		}

		public Product WithID(string id)
		{
			return Array.Find(all, p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder : IGooglePlayConfiguration
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		internal string googlePlayPublicKey;

		/// <summary>
		/// Both module arguments are ignored in this stub, while Unity IAP keeps the module and
		/// asks it for store configurations.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		/// <summary>
		/// The product type is dropped here, so each definition carries only its id, while Unity
		/// IAP keeps the type on the definition.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id));
			return this;
		}

		/// <summary>Only the Google Play configuration is kept.</summary>
		public T Configure<T>() where T : IStoreConfiguration
		{
			// Only T that this builder implements, such as IGooglePlayConfiguration, can be cast;
			// any other T throws InvalidCastException in this stub, while Unity IAP returns the
			// module's configuration of that type.
			return (T)(object)this;
		}

		void IGooglePlayConfiguration.SetPublicKey(string key)
		{
			googlePlayPublicKey = key;
		}
	}
}
