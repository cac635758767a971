// Stand-in for the billing service (Unity IAP, UnityEngine.Purchasing): only what Purchaser calls.
// The store answers every purchase as not paid; only a test's own call to
// UnityPurchasing.ApproveNextPurchase makes it answer the next one as paid.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IPurchasingModule { }
	public interface IExtensionProvider { }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<Product> products = new List<Product>();

		public static ConfigurationBuilder Instance(IPurchasingModule first) { return new ConfigurationBuilder(); }

		/// <summary>
		/// The type argument is dropped here, while Unity IAP keeps it in the product's definition.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new Product { definition = new ProductDefinition { id = id } });
			return this;
		}
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
	}

	public class ProductCollection
	{
		internal List<Product> all;
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public static class UnityPurchasing
	{
		static bool approveNext;

		/// <summary>For tests only: the next purchase is answered as paid.</summary>
		public static void ApproveNextPurchase() { approveNext = true; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// OnInitialized is called at once, inside Initialize, with null extensions. Unity IAP
			// finishes initializing later and passes an extension provider.
			listener.OnInitialized(new Store { listener = listener, products = new ProductCollection { all = builder.products } }, null);
		}

		class Store : IStoreController
		{
			public IStoreListener listener;
			public ProductCollection products { get; set; }

			public void InitiatePurchase(Product product)
			{
				bool paid = approveNext;
				approveNext = false;
				if (paid)
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
