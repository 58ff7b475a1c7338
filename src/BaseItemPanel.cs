/*
 * Base for shop item panels. SetItemData fills the icon, name, description and price. OnActive
 * either starts a store purchase through IAPScript or, when the item has no store product id,
 * succeeds at once. Subclasses override OnSuccess to apply the item's effect and then call this
 * base, which plays a sound, confirms the purchase and saves.
 */
using System;
using UnityEngine;

public class BaseItemPanel : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel discription;
    public UILabel costLabel;
    public UISprite iconSprite;
    public UISprite nameSprite;

    protected int cost;
    protected int itemId;
    protected ItemData itemData;

    /// <summary>
    /// Its int value indexes IAPScript.Instance.iapItemList and selects the store price shown.
    /// </summary>
    public IAPScript.ITEM_ID itemProductId;

    #region Method

    public void SetItemData(string name, string discription, int cost)
    {
        nameLabel.text = name;
        this.discription.text = discription;
        this.cost = cost;
        costLabel.text = string.Format("価格：{0}円", cost);
    }

    public virtual void SetItemData(ItemData itemData)
    {
        this.itemData = itemData;
        itemId = itemData.id;
        iconSprite.spriteName = itemData.iconRid + "_00";
        iconSprite.MakePixelPerfect();
        nameSprite.spriteName = itemData.textRid + "_00";
        nameSprite.MakePixelPerfect();
        discription.text = itemData.discription;
        cost = itemData.price;
        // A non-empty store price string is shown as given; otherwise the local price is formatted
        // with a yen suffix.
        if (!String.IsNullOrEmpty(IAPScript.Instance.GetPriceStr(itemProductId)))
        {
           costLabel.text = string.Format("価格：{0}",IAPScript.Instance.GetPriceStr(itemProductId) );
        }
        else
        {
           costLabel.text = string.Format("価格：{0}円", itemData.price);
        }
    }

    public virtual void Init()
    {

    }

    public virtual void OnActive()
    {
        // An empty product id means no store purchase, so the effect is granted directly.
        // Otherwise the success and failure callbacks are assigned, replacing any another panel
        // set, before BuyItem.
        if (!String.IsNullOrEmpty(IAPScript.Instance.iapItemList[(int)itemProductId].productId))
        {
            IAPScript.Instance.iapManager.onPurchaseSuccess = OnSuccess;
            IAPScript.Instance.iapManager.onPurchaseFailed = OnFailed;
            IAPScript.Instance.iapManager.BuyItem(IAPScript.Instance.iapItemList[(int)itemProductId].productId);
        }
        else
        {
            OnSuccess();
        }
    }

    public virtual void OnSuccess()
    {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Buy_Se);
        // Called on both paths, including the direct one where BuyItem was never called.
        IAPScript.Instance.iapManager.ConfirmPurchasing();
        SaveLoad.I.Save();
    }

    public virtual void OnFailed()
    {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Cancel_Se);
    }
    #endregion
}
