/*
 * Base behaviour for a level-up row: a main button, plus 10x and 100x buttons that appear only
 * after the main button has been held. OnPressButton and OnReleaseButton, wired from the UI, set
 * isPress and pressTimer. Update then shows the extra buttons after HOLD_TIME of holding and hides
 * them ACTIVE_TIME after release. Subclasses override LevelUp, OnPressIcon and OnPressButton. They
 * reuse the change-only setters below for labels, sprites and button states, which they call every
 * frame.
 */
using System;
using UnityEngine;

public class BaseActionButton : MonoBehaviour
{
   #region サムボタン活性化時間(lv10,100の表示)
   /// <summary>
   /// Seconds the 10x/100x buttons stay visible after release. The count starts from zero at
   /// release, and pressing again while they are shown restarts it at the next release.
   /// </summary>
   private const float ACTIVE_TIME = 2.0f;
   /// <summary>
   /// Seconds of continuous holding before the buttons appear; Update compares with &gt;, so they
   /// show on the first frame past 1.0 s.
   /// </summary>
   private const float HOLD_TIME = 1.0f;
   #endregion

   #region ボタン、ラベル名
   protected const string OPENED_BUTTON_NAME  = "main_btn_0500";
   protected const string LEVELUP_BUTTON_NAME = "main_btn_0600";
   protected const string OPENED_LABEL_NAME   = "main_btn_0510";
   protected const string LEVELUP_LABEL_NAME  = "main_btn_0610";
   #endregion

   #region public Variable
   public UISprite iconSprite;
   public UISprite nameSprite;
   public UILabel levelLabel;
   public UILabel speedLabel;
   public UILabel moneyLabel;
   public UILabel moneyLabel10;
   public UILabel moneyLabel100;
   public UILabel upRateLabel;
   public readonly LEVEL LEVEL_UP_1 = LEVEL.LEVLE_UP_1;
   public readonly LEVEL LEVEL_UP_10 = LEVEL.LEVLE_UP_10;
   public readonly LEVEL LEVEL_UP_100 = LEVEL.LEVLE_UP_100;
   #endregion

   #region protected Variable
   protected double baseUseScore;
   protected double upRate;
   protected double useScore;
   protected string dictKey;

   protected bool isPress { get; private set; } // 長押し判定
   protected float pressTimer { get; private set; } // 長押し時間

   #endregion
   #region private Variable
   /// <summary>
   /// True while the 10x/100x buttons are shown; it also selects which branch of Update advances
   /// pressTimer.
   /// </summary>
   protected bool activeSumButton { get; private set; } // サムボタン表示制御

   #endregion
   #region Reference
   public UIButton button;
   public UIButton sumUpButton10;
   public UIButton sumUpButton100;
   public GameObject levelUpLavel;
   #endregion
   #region Enum
   /// <summary>
   /// Each value equals the number of levels the step adds; subclasses add (int)lv to the current
   /// level.
   /// </summary>
   public enum LEVEL
   {
      LEVLE_UP_1   = 1,
      LEVLE_UP_10  = 10,
      LEVLE_UP_100 = 100,
   }
   #endregion
   #region Mono
   void Start()
   {
      ChangeActive(sumUpButton10, false);
      ChangeActive(sumUpButton100, false);
      activeSumButton = false;
   }

   protected void Update()
   {
      // While held, the timer runs only until the buttons appear; once they are shown, holding
      // keeps them up because nothing advances the timer.
      if (isPress)
      {
         if (!activeSumButton)
         {
            pressTimer += Time.deltaTime;
            if(pressTimer > HOLD_TIME)
            {
               ChangeActive(sumUpButton10, true);
               ChangeActive(sumUpButton100, true);
               activeSumButton = true;
            }
         }
      }
      else
      {
         // After release the timer, reset to zero by OnReleaseButton, counts visible time.
         // Example: a 1.3 s hold shows the buttons at about 1.0 s; release resets the timer to 0
         // and they hide on the first frame past 2.0 s.
         if (activeSumButton)
         {
            pressTimer += Time.deltaTime;
            if(pressTimer > ACTIVE_TIME)
            {
               ChangeActive(sumUpButton10, false);
               ChangeActive(sumUpButton100, false);
               activeSumButton = false;
            }
         }
      }
   }
   #endregion
   #region Method

   public virtual void OnPressButton()
   {
      // Timing starts only on the first press and only while the button component is enabled, so
      // repeated press events do not restart the hold count.
      if (!isPress && button.enabled)
      {
         // タイマー開始
         pressTimer = 0.0f;
         // ボタンを押している判定
         isPress    = true;
      }

   }



   public virtual void OnReleaseButton()
   {
      // Zeroing here makes the hide countdown start at release, not at the original press.
      pressTimer = 0;
      isPress    = false;
   }

   public virtual void OnPressTimerReset()
   {
      pressTimer = 0;
      isPress = false;
   }

   /// <summary>
   /// Empty here; subclasses call it first, then charge money and add the step.
   /// </summary>
   public virtual void LevelUp(LEVEL lv)
   {

   }

   public virtual void OnPressIcon()
   {
   }

   #region Activeの変更
   /// <summary> 活性状態でレベル更新可能かの変更 </summary>
   ///<param name="btn">LevelUpのボタン</param>
   ///<param name="active">活性状態</param>
   public virtual void ChangeActiveLvUpButton(UIButton btn, bool active)
   {
      // Null buttons are skipped and isEnabled is written only when it differs, so callers can
      // pass the wanted state every frame.
      if (btn != null && btn.isEnabled != active)
      {
         btn.isEnabled = active;
      }
   }

   /// <summary> monobehaviorのActiveを変更 sprite,button,labelなど使用 </summary>
   /// <param name="obj">monoのオブジェクト</param>
   /// <param name="active">active状態</param>
   public void ChangeActive(MonoBehaviour obj, bool active)
   {
      if (obj != null)
      {
         obj.gameObject.SetActive(active);
      }
   }
   #endregion

   #region テキスト変更
   /// <summary> ラベルのテキスト変更 </summary>
   /// <param name="text">変更先のテキスト　（中身が変更する場合のみ変更）</param>
   public virtual void SetLabelText(UILabel label, string text)
   {
      // Writes only on change, so per-frame callers do not reassign identical text.
      if (label.text != text)
      {
         label.text = text;
      }
   }
   #endregion
   #region ボタン画像切り替え
   /// <summary> ボタンの表示切り替え処理 </summary>
   public void ChangeButtonSprite(bool isOpen)
   {
      // isOpen true picks the LEVELUP_BUTTON_NAME set and false the OPENED_BUTTON_NAME set; _00 is
      // normal and hover, _01 pressed, _02 disabled. The normal sprite is compared first, so the
      // four assignments happen only when the set switches.
      string normalSpriteName = isOpen ? LEVELUP_BUTTON_NAME + "_00" : OPENED_BUTTON_NAME + "_00";
      if (!string.Equals(button.normalSprite, normalSpriteName))
      {
         button.normalSprite   = isOpen ? LEVELUP_BUTTON_NAME + "_00" : OPENED_BUTTON_NAME + "_00";
         button.hoverSprite    = isOpen ? LEVELUP_BUTTON_NAME + "_00" : OPENED_BUTTON_NAME + "_00";
         button.pressedSprite  = isOpen ? LEVELUP_BUTTON_NAME + "_01" : OPENED_BUTTON_NAME + "_01";
         button.disabledSprite = isOpen ? LEVELUP_BUTTON_NAME + "_02" : OPENED_BUTTON_NAME + "_02";
      }
   }

   protected void SetNameSprite(string fileName)
   {
      // MakePixelPerfect resizes the widget to the new sprite, so it runs only when the name
      // changes.
      if (!string.Equals(nameSprite.spriteName, fileName))
      {
         nameSprite.spriteName = fileName;
         nameSprite.MakePixelPerfect();
      }
   }
   #endregion
   public void OnLevelUpLabel()
   {
      // Each call instantiates a fresh copy of the levelUpLavel prefab under the icon; nothing
      // here removes it.
      NGUITools.AddChild(iconSprite.gameObject, levelUpLavel);
   }

   #endregion

}
