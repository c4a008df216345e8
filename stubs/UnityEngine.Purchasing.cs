// Stand-in for Unity IAP (UnityEngine.Purchasing): the store starts at once with the products it is
// given and answers unpaid: every purchase is refused unless a test's own call sets Pays.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }
	public enum PurchaseProcessingResult { Complete, Pending }

	public class ProductDefinition
	{
		public string id;
	}

	public class Product
	{
		public ProductDefinition definition;
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		void InitiatePurchase (string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product product, PurchaseFailureReason reason);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance () => new StandardPurchasingModule ();
	}

	public class ConfigurationBuilder
	{
		internal List<string> products = new List<string> ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module) => new ConfigurationBuilder ();

		public ConfigurationBuilder AddProduct (string id, ProductType type)
		{
			products.Add (id);
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static bool Pays;

		/// <summary>
		/// In this stub, initialization finishes inside this call and never fails, while Unity IAP
		/// reports it later through the listener.
		/// </summary>
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) =>
			listener.OnInitialized (new Store { listener = listener, products = builder.products }, null);

		class Store : IStoreController
		{
			internal IStoreListener listener;
			internal List<string> products;

			/// <summary>
			/// Here the purchase answers inside InitiatePurchase, with no store dialog, and is
			/// declined unless Pays is set.
			/// </summary>
			public void InitiatePurchase (string productId)
			{
				Product product = new Product { definition = new ProductDefinition { id = productId } };
				if (!products.Contains (productId))
					listener.OnPurchaseFailed (product, PurchaseFailureReason.ProductUnavailable);
				else if (!Pays)
					listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
				else
					listener.ProcessPurchase (new PurchaseEventArgs { purchasedProduct = product });
			}
		}
	}
}
