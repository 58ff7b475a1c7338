/*
 * Persistent singleton that hands the inspector-built product list to the purchase manager and
 * looks up display prices by ITEM_ID.
 */
using UnityEngine;
using System.Collections.Generic;
using Cymemex.Utility;

public class IAPScript : SingletonMonoBehaviour<IAPScript>
{
    public InAppPurchaseManager iapManager;

    ///<summary>ITEM_IDの順に入れる</summary>
    [SerializeField]
    [Tooltip("ITEM_IDの順に入れる")]
    public List<InAppPurchaseItem> iapItemList;

    public enum ITEM_ID
    {
        Ticket_01,
        Ticket_02,
        Ticket_03,
        Bounus

    }

    private void Awake ()
    {
		if (!existInstance()) {
            iapManager.SetUp(iapItemList);

            DontDestroyOnLoad(this.gameObject);
		}
	}

    public void Initialize()
    {
        iapManager.SetUp(iapItemList);
    }

    public string GetPriceStr(ITEM_ID id)
    {
        // The enum value is used as the list index, so Ticket_03 reads iapItemList[2]; the list
        // order must follow ITEM_ID.
        return iapManager.GetPriceStr(iapItemList[(int)id].productId);
    }

}
