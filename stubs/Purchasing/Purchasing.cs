// Stand-in for Unity's in-app purchasing (UnityEngine.Purchasing): a billing service that is not
// reached. It holds only the members the shop calls. Every purchase is answered unpaid (declined)
// and goes to the listener's OnPurchaseFailed; only a test's own call (Pays, which only the tests'
// assembly can see) makes it answer paid, which goes to ProcessPurchase. It prints
// "store: PRODUCT declined" or "store: PRODUCT paid".
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

	public interface IExtensionProvider {}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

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

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly List<string> products = new List<string>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(id);
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>Stand-in only, for a test's own call: while true the store answers paid.</summary>
		internal static bool Pays;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) =>
			listener.OnInitialized(new Store { listener = listener, products = builder.products }, null);

		class Store : IStoreController
		{
			internal IStoreListener listener;
			internal List<string> products;

			public void InitiatePurchase(string productId)
			{
				var product = new Product { definition = new ProductDefinition { id = productId } };
				if (!products.Contains(productId))
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
					return;
				}
				Console.WriteLine("store: " + productId + (Pays ? " paid" : " declined"));
				if (Pays) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
