/*
 * Shop panel that, on a successful purchase, calls itemParam.SetAutoTap with a fixed 120f and the
 * item's base_param, then runs the shared purchase completion.
 */
using UnityEngine;
using Framework;

public class ItemAutoTap : BaseItemPanel
{
   #region Mono
    // Use this for initialization
    void Start ()
    {

    }

   #endregion
    #region Method

   /// <summary>
   /// Declared virtual rather than override, so it hides the base method: a call through a
   /// BaseItemPanel reference runs the base version. This one always shows the local price in yen.
   /// </summary>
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
       costLabel.text = string.Format("価格：{0}円", cost );
   }

   public override void OnSuccess()
   {
      Core.Instance.App.itemParam.SetAutoTap(120f,itemData.base_param);
      base.OnSuccess();
   }

    #endregion
}
