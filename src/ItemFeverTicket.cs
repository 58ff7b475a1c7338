/*
 * Shop panel that adds a fixed number of fever tickets on purchase, with the count chosen per
 * instance in the inspector, and shows the current ticket count every frame.
 */
using UnityEngine;

public class ItemFeverTicket : BaseItemPanel
{
   #region Reference
   public UILabel numLabel;
   public UIButton useButton;
   #endregion

     #region Enum
   private enum NUM
   {
      /// <summary>
      /// Each value is the number of tickets one purchase adds.
      /// </summary>
      NUM_05 = 5,
      NUM_20 = 20,
      NUM_50 = 50,
   }

   #endregion
   [SerializeField]
   private NUM num;
   #region Mono
    // Use this for initialization
    void Start ()
    {

    }

    void Update()
    {
        // Holding at least one ticket disables the use button; at zero tickets it is enabled.
        if (LocalData.I.feverTicketNum > 0)
        {
           if (useButton.isEnabled)
           {
              useButton.isEnabled = !useButton.isEnabled;
           }
        }
        else
        {
           if (!useButton.isEnabled)
           {
              useButton.isEnabled = !useButton.isEnabled;
           }
        }
        numLabel.text = string.Format("所持枚数：{0}枚", LocalData.I.feverTicketNum);
    }
    #endregion

    public override void OnSuccess()
    {
        LocalData.I.feverTicketNum += (int)num;
        base.OnSuccess();
    }
}
