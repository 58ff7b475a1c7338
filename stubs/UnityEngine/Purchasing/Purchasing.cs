// Stands in for Unity IAP (UnityEngine.Purchasing). No store is reached: the store knows the products
// it is given (no price or text, as no store answered for them), and answers, one frame later, every
// purchase as not paid, unless a test's own call approved that purchase beforehand. Each answer is
// said on one line.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {

public enum ProductType { Consumable, NonConsumable, Subscription }
public enum PurchaseProcessingResult { Complete, Pending }
public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

public interface IPurchasingModule { }
public interface IStoreConfiguration { }
public interface IStoreExtension { }

public interface IGooglePlayConfiguration : IStoreConfiguration {
	void SetPublicKey(string key);
}

public interface IAppleConfiguration : IStoreConfiguration {
	bool canMakePayments { get; }
	string appReceipt { get; }
}

public interface IAppleExtensions : IStoreExtension {
	void RestoreTransactions(Action<bool> callback);
	void RegisterPurchaseDeferredListener(Action<Product> callback);
}

public interface IExtensionProvider {
	T GetExtension<T>() where T : IStoreExtension;
}

public interface IStoreController {
	ProductCollection products { get; }
	void InitiatePurchase(Product product);
	void ConfirmPendingPurchase(Product product);
}

public interface IStoreListener {
	void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	void OnInitializeFailed(InitializationFailureReason error);
	PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
	void OnPurchaseFailed(Product i, PurchaseFailureReason p);
}

public class StandardPurchasingModule : IPurchasingModule {
	static readonly StandardPurchasingModule module = new StandardPurchasingModule();

	public static StandardPurchasingModule Instance() { return module; }
}

public class ProductDefinition {
	public string id { get; private set; }
	public ProductType type { get; private set; }

	public ProductDefinition(string id, ProductType type) {
		this.id = id;
		this.type = type;
	}
}

public class ProductMetadata {
	public string localizedPriceString { get; internal set; } = "";
	public string localizedTitle { get; internal set; } = "";
	public string localizedDescription { get; internal set; } = "";
	public decimal localizedPrice { get; internal set; }
}

public class Product {
	public ProductDefinition definition { get; private set; }
	public ProductMetadata metadata { get; internal set; } = new ProductMetadata();
	public bool availableToPurchase { get; internal set; } = true;
	public string transactionID { get; internal set; }
	public string receipt { get; internal set; }

	internal Product(ProductDefinition definition) { this.definition = definition; }
}

public class ProductCollection {
	readonly Product[] products;

	internal ProductCollection(Product[] products) { this.products = products; }

	public Product[] all { get { return products; } }
	public Product WithID(string id) { return Array.Find(products, p => p.definition.id == id); }
}

public class PurchaseEventArgs {
	public Product purchasedProduct { get; private set; }

	internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
}

public class ConfigurationBuilder {
	internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
	readonly StoreConfiguration configuration = new StoreConfiguration();

	public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

	public ConfigurationBuilder AddProduct(string id, ProductType type) {
		products.Add(new ProductDefinition(id, type));
		return this;
	}

	public T Configure<T>() where T : IStoreConfiguration { return (T)(object)configuration; }
}

public static class UnityPurchasing {
	static readonly List<string> approved = new List<string>();

	public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
		Product[] products = builder.products.ConvertAll(d => new Product(d)).ToArray();
		StoreController controller = new StoreController(listener, new ProductCollection(products));
		StoreRunner.Later(() => {
			Console.WriteLine("[store] ready with " + products.Length + " products");
			listener.OnInitialized(controller, controller);
		});
	}

	/// <summary>For a test's own use only (nothing in the game calls it): the next purchase of the
	/// product is paid.</summary>
	public static void ApprovePurchaseForTest(string productId) { approved.Add(productId); }

	internal static bool TakeApproval(string productId) { return approved.Remove(productId); }
}

class StoreConfiguration : IGooglePlayConfiguration, IAppleConfiguration {
	string publicKey;

	public void SetPublicKey(string key) { publicKey = key; }
	// The device lets the player ask; the store then refuses.
	public bool canMakePayments { get { return true; } }
	// Nothing was ever paid, so the receipt is empty.
	public string appReceipt { get { return ""; } }
}

class StoreController : IStoreController, IExtensionProvider, IAppleExtensions {
	static int transactions;
	readonly IStoreListener listener;
	Action<Product> deferredListener;

	public ProductCollection products { get; private set; }

	internal StoreController(IStoreListener listener, ProductCollection products) {
		this.listener = listener;
		this.products = products;
	}

	public void InitiatePurchase(Product product) {
		bool paid = UnityPurchasing.TakeApproval(product.definition.id);
		StoreRunner.Later(() => {
			if (!paid) {
				Console.WriteLine("[store] purchase refused " + product.definition.id);
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				return;
			}
			product.transactionID = "test-" + ++transactions;
			// An empty receipt, unlike Unity IAP, whose receipt is a JSON text naming the store,
			// the transaction and its payload.
			product.receipt = "";
			Console.WriteLine("[store] purchase approved by the test " + product.definition.id);
			// The returned Complete or Pending is ignored, unlike Unity IAP, which keeps a Pending
			// purchase open until ConfirmPendingPurchase and offers it again on the next start.
			listener.ProcessPurchase(new PurchaseEventArgs(product));
		});
	}

	/// <summary>
	/// Only prints a line; no pending purchase is closed, unlike Unity IAP, where this finishes the
	/// transaction with the store.
	/// </summary>
	public void ConfirmPendingPurchase(Product product) {
		Console.WriteLine("[store] purchase confirmed " + (product == null ? "(none)" : product.definition.id));
	}

	public T GetExtension<T>() where T : IStoreExtension { return this is T extension ? extension : default(T); }

	public void RestoreTransactions(Action<bool> callback) {
		StoreRunner.Later(() => {
			Console.WriteLine("[store] restore: nothing was paid");
			callback(false);
		});
	}

	/// <summary>
	/// The callback is stored but never called here, unlike Unity IAP, which calls it when Apple
	/// defers a purchase for approval.
	/// </summary>
	public void RegisterPurchaseDeferredListener(Action<Product> callback) { deferredListener = callback; }
}

/// <summary>Runs the store's answers on the next frame, as a store answers later.</summary>
class StoreRunner : MonoBehaviour {
	static StoreRunner runner;
	readonly List<Action> actions = new List<Action>();

	internal static void Later(Action action) {
		if (runner == null) {
			GameObject go = new GameObject("UnityPurchasing");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<StoreRunner>();
		}
		runner.actions.Add(action);
	}

	void Update() {
		Action[] now = actions.ToArray();
		actions.Clear();
		foreach (Action action in now) action();
	}
}

}
