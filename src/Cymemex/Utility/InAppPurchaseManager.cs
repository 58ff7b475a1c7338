/*
 * Wraps Unity IAP for the game. SetUp registers the given products with a ConfigurationBuilder and
 * starts UnityPurchasing.Initialize. The store then calls back into OnInitialized or
 * OnInitializeFailed, and the public Action fields report each outcome to the caller. The store
 * controller and Apple extensions are static, so every instance shares them, and SetUp returns
 * early once any instance has received them. BuyItem records the requested id and sets
 * isPurchaseInProgress, which ProcessPurchase or OnPurchaseFailed clears. ProcessPurchase always
 * returns Pending, so the caller must call ConfirmPurchasing after onPurchaseSuccess to finish the
 * transaction.
 */
using System;
using System.Collections.Generic;
using Framework;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Cymemex.Utility
{
    [Serializable]
    public class InAppPurchaseItem
    {
        /// <summary>
        /// Store product identifier, passed unchanged to AddProduct in SetUp and used by callers
        /// for WithID lookups.
        /// </summary>
        public string productId;
        public ProductType productType;
    }

    public class InAppPurchaseManager : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Public key handed to the Google Play configuration, only when running on Android.
        /// </summary>
        [SerializeField]
        private string API_KEY;
        
        /// <summary>
        /// Static and assigned only in OnInitialized; Initialized() checks it for null, so its
        /// value decides readiness for every instance.
        /// </summary>
        private static IStoreController mStoreCtrl;
        /// <summary>
        /// Obtained in OnInitialized, which registers the deferred-purchase listener on it;
        /// RestorePurchase uses it on iPhone only.
        /// </summary>
        private static IAppleExtensions mAppleExtensionProvider;
        
        /// <summary>
        /// Id of the last purchase BuyItem started. ProcessPurchase reports success only for a
        /// product with this id, and ConfirmPurchasing confirms this id.
        /// </summary>
        private string mTargetProductId;
        
        /// <summary>
        /// ストアコントローラにストアメッセージを送受信する機能 定義が用意されている
        /// </summary>
        private ConfigurationBuilder mConfigBuilder;

        public Action onInitializedSuccess;
        public Action onInitializedFailed;
        public Action onRestoringPurchase;
        public Action onNoRestorePurchaseItem;
        public Action onPurchaseSuccess;
        public Action onWaitAskToBuy;
        public Action onPurchaseFailed;

        /// <summary>
        /// True from a successful InitiatePurchase in BuyItem until ProcessPurchase or
        /// OnPurchaseFailed runs; while it is true, BuyItem refuses new purchases.
        /// </summary>
        public bool isPurchaseInProgress { get; private set; }
        /// <summary>
        /// Cleared at each BuyItem attempt and set by ProcessPurchase when the ids match, so it is
        /// only meaningful inside or after onPurchaseSuccess.
        /// </summary>
        public Product purchasedProduct { get; private set; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="iap_item_list"> 課金アイテムリスト </param>
        public void SetUp(List<InAppPurchaseItem> iap_item_list)
        {
            // This only catches a completed initialization. mStoreCtrl stays null until
            // OnInitialized, so calling SetUp again before the store answers starts another
            // initialization.
            if (Initialized())
            {
                //既に初期化中・完了済み
                return;
            }

            var module = StandardPurchasingModule.Instance();
            mConfigBuilder = ConfigurationBuilder.Instance(module);

            if (Application.platform == RuntimePlatform.Android)
            {
                var googleConfiguration = mConfigBuilder.Configure<IGooglePlayConfiguration>();
                googleConfiguration.SetPublicKey(API_KEY);
            }

            string log = string.Empty;
            foreach (var item in iap_item_list)
            {
                mConfigBuilder.AddProduct(item.productId, item.productType);
                log += $"item: {item.productId} - {item.productType}\n";
            }
            
            // Initialization is asynchronous; this object is the listener, and the result arrives
            // through OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, mConfigBuilder);
            // Clears the in-progress flag, so BuyItem can start a purchase once OnInitialized has
            // set the controller.
            isPurchaseInProgress = false;
        }

        /// <summary>
        /// アプリ内課金制限状態の確認
        /// </summary>
        /// <returns></returns>
        public bool CheckPaymentRestrictions()
        {
            // mConfigBuilder is only assigned in SetUp, so this instance must have run SetUp
            // first. On every other platform the method reports true, meaning payments are not
            // restricted.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                var mAppleConfiguration = mConfigBuilder.Configure<IAppleConfiguration>();
                return mAppleConfiguration.canMakePayments;
            }
            else
            {
                return true;
            }
        } 

        /// <summary>
        /// 購入
        /// </summary>
        /// <param name="product_id"></param>
        /// <returns></returns>
        public bool BuyItem(string product_id)
        {
            // A second purchase is rejected while one is awaiting the store's answer; the caller
            // gets false, the same as for an unknown product.
            if (isPurchaseInProgress)
            {
                return false;
            }

        	if( ! Initialized()){
        		return false;
        	}

	        bool result = false;
            try
            {
                //product_idと紐付いている課金アイテムを確認する
                purchasedProduct = null;
                // WithID gives null for ids not registered in SetUp; null or unavailable products
                // fall through and the method returns false.
                var Product = mStoreCtrl.products.WithID(product_id);
	            if( Product != null && Product.availableToPurchase)
				{
					//該当アイテム取得成功
					//課金処理を開始する mStoreCtrl.API経由で購入データを引き渡す
					mStoreCtrl.InitiatePurchase(Product);
	                result = true;

                    // These are set only after InitiatePurchase returns without throwing, so a
                    // throwing call leaves the flag unset and the result false.
                    mTargetProductId = product_id;
                    isPurchaseInProgress = true;
				}
				else
				{
					//該当アイテムが無い
				}
            }
			catch (Exception)
			{
			}
            // An exception from the lookup or the purchase call is caught and reported as false.
            return result;
        }

        /// <summary>
        /// アプリストアからもらってきた課金情報（レシート）を取得
        /// </summary>
        /// <returns></returns>
        public string getReceiptOnLocalStrage()
        {
            // An app receipt is read only on iPhone, and, like CheckPaymentRestrictions, this
            // needs mConfigBuilder from SetUp; other platforms get an empty string.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                var mAppleConfiguration = mConfigBuilder.Configure<IAppleConfiguration>();
                return mAppleConfiguration.appReceipt;
            }
            return string.Empty;
        }

        /// <summary>
        /// 商品価格情報 文字列取得
        /// </summary>
        /// <param name="product_id"></param>
        /// <returns></returns>
        public string GetPriceStr(string product_id)
        {
            // Stays empty when the store is not initialized, the id is unknown or the product is
            // unavailable; otherwise it holds the store's localized price text.
            string price_str = string.Empty;
            Product product = null;
            if (mStoreCtrl != null)
            {
                product = mStoreCtrl.products.WithID(product_id);
            }
            
            // 商品が有効
            if (product != null && product.availableToPurchase) 
            {
                price_str = product.metadata.localizedPriceString;
            }
            
            return price_str;
        }
        
        /// <summary>
        /// アクティブな商品一覧を取得(自動スクロール用)
        /// </summary>
        /// <returns></returns>
        public Product[] GetActiveProductList()
        {
            // Unlike GetPriceStr, this does not check mStoreCtrl, so OnInitialized must have run
            // first.
            return mStoreCtrl.products.all;
        }
        
        /// <summary>
        /// 課金済アイテムの複数回購入を防止
        /// </summary>
        /// <returns></returns>
        public void RestorePurchase()
        {
            // 初期化完了していなければ失敗
            if( ! Initialized())
            {
                // Before initialization the call does nothing, and neither restore callback fires.
                return;
	        }

            //リストア（復活）処理
            if( Application.platform == RuntimePlatform.IPhonePlayer )
            {
                // Restore is requested only on iPhone; other platforms get no callback at all. A
                // true result fires onRestoringPurchase and a false one fires
                // onNoRestorePurchaseItem.
                mAppleExtensionProvider.RestoreTransactions((bool result) =>
                {
                    if( result ){
                        if(onRestoringPurchase != null)
                        {
                            onRestoringPurchase();
                        }
                    }
                    else
                    {
                        if(onNoRestorePurchaseItem != null)
                        {
                            onNoRestorePurchaseItem();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Completes the transaction that ProcessPurchase left Pending, looked up by the id BuyItem
        /// stored; call it after onPurchaseSuccess.
        /// </summary>
        public void ConfirmPurchasing()
        {
            var Product = mStoreCtrl.products.WithID(mTargetProductId);
            mStoreCtrl.ConfirmPendingPurchase(Product);
        }

        /// <summary>
        /// 初期化完了か
        /// </summary>
        /// <returns></returns>
        private bool Initialized()
        {
            //mStoreCtrlが設定されていればtrue 
            return (null != mStoreCtrl);
        }

        /// <summary>
        /// Registered with the Apple extensions in OnInitialized; it only forwards to
        /// onWaitAskToBuy and leaves isPurchaseInProgress as it is.
        /// </summary>
        private void OnDeffered(Product product)
        {
            if (onWaitAskToBuy != null) onWaitAskToBuy();
        }

        //*************************** 非同期処理 Callback from IStoreListener *****************************
        /// <summary>
        /// ストアコントローラの初期化が完了した際に実行される関数
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="extensions"></param>
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Storing the controller here is what makes Initialized() true for later calls on any
            // instance.
            mStoreCtrl = controller;
            
            // IOS 用の Extension Provider を取得
            mAppleExtensionProvider = extensions.GetExtension<IAppleExtensions>();

            // 遅延課金の確認きました用コールバック登録
            mAppleExtensionProvider.RegisterPurchaseDeferredListener(OnDeffered);

            if (onInitializedSuccess != null)
            {
                onInitializedSuccess();
            }
        }

        /// <summary>
        /// ストアコントローラの初期化が失敗した際に実行される関数
        /// </summary>
        /// <param name="error"></param>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // The failure reason is not passed on, since the callback takes no arguments.
            if (onInitializedFailed != null)
            {
                onInitializedFailed();
            }
        }
		
        /// <summary>
        /// アイテムの購入が完了したときに実行
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // Cleared for every processed purchase, including ones whose id differs from the
            // requested product.
            isPurchaseInProgress = false;

            // Ordinal comparison, so the ids must match exactly, including case; a mismatched
            // purchase gets no callback but is still returned as Pending.
            if (string.Equals(args.purchasedProduct.definition.id, mTargetProductId, StringComparison.Ordinal))
            {
                purchasedProduct = args.purchasedProduct;
                if(null != onPurchaseSuccess)
                {
                    onPurchaseSuccess();
                }
            }

            // Pending keeps the transaction open until ConfirmPendingPurchase; ConfirmPurchasing
            // does that only for the tracked id.
            return PurchaseProcessingResult.Pending;
        }
        
        /// <summary>
        /// アイテムの購入が失敗したときに実行(if f.e, AppStoreから不正を疑われました)
        /// </summary>
        /// <param name="i"></param>
        /// <param name="p"></param>
        public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
        {
            // Clears the flag and notifies the caller whichever product failed; the product and
            // reason are not forwarded.
            isPurchaseInProgress = false;

            if(null != onPurchaseFailed)
            {
                onPurchaseFailed();
            }
        }
    }
}
