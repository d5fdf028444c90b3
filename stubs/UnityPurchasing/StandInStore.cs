// Stands in for the app store behind Unity IAP: it sells the products asked for at the prices below
// and answers every purchase as not paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class StandInStore : MonoBehaviour, IStoreController, IExtensionProvider
    {
        /// <summary>
        /// The price of each product by its place in the ConfigurationBuilder: the first costs 0.99,
        /// the second 1.99 and so on; products past the end cost the last price.
        /// </summary>
        static readonly decimal[] Prices = { 0.99m, 1.99m, 4.99m, 9.99m, 19.99m, 49.99m, 99.99m };

        static bool succeedNextPurchase;

        IStoreListener listener;
        ProductCollection collection;
        readonly List<Action> answers = new List<Action>();

        /// <summary>Only tests call this: the next purchase of a known product succeeds as if paid.</summary>
        public static void SucceedNextPurchaseForTest()
        {
            succeedNextPurchase = true;
        }

        public ProductCollection products
        {
            get { return collection; }
        }

        internal void Init(IStoreListener storeListener, List<ProductDefinition> definitions)
        {
            listener = storeListener;
            var list = new Product[definitions.Count];
            for (int i = 0; i < list.Length; i++)
                list[i] = new Product(definitions[i], new ProductMetadata(Prices[Math.Min(i, Prices.Length - 1)]), true);
            collection = new ProductCollection(list);
            Debug.Log("[Store] Initializing with " + list.Length + " products");
            if (list.Length == 0)
                answers.Add(() => listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable));
            else
                answers.Add(() => listener.OnInitialized(this, this));
        }

        public void InitiatePurchase(string productId)
        {
            InitiatePurchase(collection.WithID(productId) ?? new Product(new ProductDefinition(productId, ProductType.Consumable), new ProductMetadata(0m), false));
        }

        void InitiatePurchase(Product product)
        {
            bool paid = succeedNextPurchase && product.availableToPurchase;
            if (paid)
                succeedNextPurchase = false;
            Debug.Log("[Store] Purchase of " + product.definition.id + (paid ? ": paid" : ": not paid"));
            if (paid)
                answers.Add(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
            else
                answers.Add(() => listener.OnPurchaseFailed(product, product.availableToPurchase ? PurchaseFailureReason.UserCancelled : PurchaseFailureReason.ProductUnavailable));
        }

        void Update()
        {
            var now = answers.ToArray();
            answers.Clear();
            foreach (var answer in now)
                answer();
        }
    }
}
