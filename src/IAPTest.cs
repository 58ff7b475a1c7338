using System.Collections.Generic;
using Cymemex.Utility;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Test screen for InAppPurchaseManager. Start fills a dropdown from iapItemList, and OnButtonClick
/// acts on the clicked button's object name to initialize, buy the selected item or restore.
/// Initialization wires each manager callback to a method here that writes to a rolling on-screen
/// log. The success handler confirms the purchase so it does not stay pending.
/// </summary>
public class IAPTest : MonoBehaviour
{
    public Text logText;
    public InAppPurchaseManager iapManager;
    public Dropdown iapItemDropDown;
    public List<InAppPurchaseItem> iapItemList;

    private List<string> mLogList;
    /// <summary>
    /// Also used as the list's initial capacity; AddLog compares against Capacity to decide when to
    /// drop the oldest entry.
    /// </summary>
    private readonly int LOG_CAPACITY = 16; 
    private int mSelectedItemIdx;

    // Start is called before the first frame update
    void Start()
    {
        // -1 means nothing is chosen; the buy button does nothing until the dropdown reports a
        // change.
        mSelectedItemIdx = -1;
        // add dropdown list
        foreach (var item in iapItemList)
        {
            iapItemDropDown.options.Add(new Dropdown.OptionData($"{item.productId} - {item.productType}"));
        }
        
        iapItemDropDown.RefreshShownValue();
        // Options are appended in iapItemList order, so the reported index is used directly as an
        // index into iapItemList.
        iapItemDropDown.onValueChanged.AddListener((selectedItem) =>
        {
            AddLog("課金アイテム選択: " + selectedItem);
            mSelectedItemIdx = selectedItem;
        });
        
        // AddLog needs this list; it is created here in Start.
        mLogList = new List<string>(LOG_CAPACITY);
    }
    
    void AddLog(string log)
    {
        // Count never goes past the initial capacity of 16, so the log keeps the 16 newest lines,
        // with the 17th removing the first. The whole text is rebuilt on every call.
        if (mLogList.Count >= mLogList.Capacity)
        {
            mLogList.RemoveAt(0);
        }
        
        mLogList.Add(log);
        logText.text = string.Empty;
        foreach (var l in mLogList)
        {
            logText.text += $"{l}\n";
        }
    }
    
    //関数が役割を果たした時に呼ぶ
    void OnInitializedSuccess()
    {
        AddLog("初期化成功");

        //アプリ内課金制限状態の確認
        bool isPaymentRestrictions = iapManager.CheckPaymentRestrictions(); 
        // CheckPaymentRestrictions returns true when payments are allowed, so true is shown as no
        // restriction.
        AddLog("課金制限: " + ((isPaymentRestrictions)? "無し" : "制限中"));  
    }

    void OnInitializedFailed()
    {
        AddLog("初期化失敗");
    }
    

    void OnRestoringPurchase()
    {
        AddLog("レストア中");
    }

    void OnNoRestorePurchaseItem()
    {
        AddLog("レストアアイテム無し");
    }

    void OnWaitAskToBuy()
    {
        AddLog("Ask To Buy 待機中");
    }

    void OnPurchaseSuccess()
    {
        AddLog("課金成功");
        // purchasedProduct was set by ProcessPurchase just before this callback ran.
        AddLog("TID: " + iapManager.purchasedProduct.transactionID);
        AddLog("title: " + iapManager.purchasedProduct.metadata.localizedTitle);
        AddLog("desc: " + iapManager.purchasedProduct.metadata.localizedDescription);
        AddLog("price: " + iapManager.purchasedProduct.metadata.localizedPrice);
        AddLog("price_s: " + iapManager.purchasedProduct.metadata.localizedPriceString);
        AddLog("receipt: " + iapManager.purchasedProduct.receipt);

        // Comes after the product data is read; it ends the transaction the manager left Pending.
        iapManager.ConfirmPurchasing();
    }

    void OnPurchaseFailed()
    {
        AddLog("課金失敗");
    }

    public void OnButtonClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "Btn_Init":
                AddLog("課金初期化開始");
                
                // コールバック登録
                iapManager.onInitializedSuccess = OnInitializedSuccess;
                iapManager.onInitializedFailed = OnInitializedFailed;
                iapManager.onRestoringPurchase = OnRestoringPurchase;
                iapManager.onNoRestorePurchaseItem = OnNoRestorePurchaseItem;
                iapManager.onWaitAskToBuy = OnWaitAskToBuy;
                iapManager.onPurchaseSuccess = OnPurchaseSuccess;
                iapManager.onPurchaseFailed = OnPurchaseFailed;

                // 初期化&設定
                iapManager.SetUp(iapItemList);
                break;

            case "Btn_BuyItem":
                if (mSelectedItemIdx <= -1) return;
                
                AddLog("購入開始");
                // False covers an unknown or unavailable product and also a purchase already in
                // progress.
                if (iapManager.BuyItem(iapItemList[mSelectedItemIdx].productId))
                {
                    AddLog("アイテム有効");
                }
                else
                {
                    AddLog("アイテム無効");
                }
                break;
            
            case "Btn_Restore":
                AddLog("リストア開始");
                iapManager.RestorePurchase();
                break;
        }
    }
}
