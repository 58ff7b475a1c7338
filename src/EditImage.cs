/*
 * Drives a stamp-editing screen: a base texture from Resources with an NGUI text input laid over
 * it, placed and sized from the selected entry of stampDataList. Init must run first to store the
 * selected id; ResetSerifText then loads that stamp's default text, which StampToolManager does in
 * that order. Each frame UpdateInputArea shows a colour-tagged placeholder while the field is
 * empty and unselected, and clears it once the field is selected. The font size buttons step the
 * label size by MinFontSize within MinFontSize..MaxFontSize, but do nothing while the field holds
 * the default text, the placeholder or nothing.
 */
using UnityEngine;

public class EditImage : MonoBehaviour
{
    //最大フォントサイズ
    public const int MaxFontSize = 86;
    //最小フォントサイズ
    public const int MinFontSize = 4;
    /// <summary>
    /// Size applied to baseImage whenever a stamp texture is found.
    /// </summary>
    private const int ImageWidth = 589;
    private const int ImageHeight = 510;
    private const int defaultFontSize = 29;
    public UIInput uiInput;
    public UITexture baseImage;
    private string mFontPath;
    private string mDefaultText;
    private string mBaseImageFileName;
    private int mSelectId;
    /// <summary>
    /// Uses NGUI colour tags, which render because Start enables supportEncoding; IsInputEmptyText
    /// compares the label text with it.
    /// </summary>
    public readonly string EmptyMessage = "[ff0000]タップで編集[-]";
    /// <summary>
    /// Step size for both font buttons, equal to MinFontSize (4).
    /// </summary>
    private int changeFontValue = MinFontSize;

    public bool IsInputEmptyText
    {
        get { return uiInput.label.text == EmptyMessage; }
    }

    /// <summary>
    /// While this is true, EnlageFontSize and ReduceFontSize return without changing anything.
    /// </summary>
    private bool IsInvalidScalingText
    {
        get { return uiInput.value == mDefaultText || uiInput.value == EmptyMessage || uiInput.value == string.Empty; }
    }

    void Start()
    {
        uiInput.keyboardType = UIInput.KeyboardType.Default;
        uiInput.inputType = UIInput.InputType.Standard;
        uiInput.onReturnKey = UIInput.OnReturnKey.Submit;
        // Lets the colour tags in EmptyMessage render as colour instead of literal text.
        uiInput.label.supportEncoding = true;
    }

    void Update()
    {
        UpdateInputArea();
    }

    public void Init(int id)
    {
        //選択したテクスチャから情報を取得、適応させる
        mSelectId = id;
        // id indexes stampDataList directly, so it must be a valid index.
        mBaseImageFileName = Framework.Core.Instance.App.stampDataList[id].filename;
        Texture2D texture = Resources.Load("Stamp/large/" + mBaseImageFileName) as Texture2D;

        // If no large texture exists for the filename, stamp_00 is used instead, with a fixed
        // label rectangle.
        if (texture != null)
        {
            baseImage.mainTexture = texture;
            baseImage.width = ImageWidth;
            baseImage.height = ImageHeight;

            int posX = Framework.Core.Instance.App.stampDataList[id].posX;
            int posY = Framework.Core.Instance.App.stampDataList[id].posY;
            int width = Framework.Core.Instance.App.stampDataList[id].width;
            int height = Framework.Core.Instance.App.stampDataList[id].height;

            uiInput.label.transform.localPosition = new Vector3(posX, posY, 0);
            uiInput.label.width = width;
            uiInput.label.height = height;
        }
        else
        {
            baseImage.mainTexture = Resources.Load("Stamp/large/stamp_00") as Texture2D;

            // Fallback rectangle: position (144, 65), size 200 x 238.
            int posX = 0 + 144;
            int posY = 65;
            int width = 120 + 80;
            int height = 138 + 100;

            uiInput.label.transform.localPosition = new Vector3(posX, posY, 0);
            uiInput.label.width = width;
            uiInput.label.height = height;
        }
    }

    /// <summary>
    /// 入力エリアの更新
    /// </summary>
    private void UpdateInputArea()
    {
        //タップで編集
        if (uiInput.isSelected && uiInput.value == this.EmptyMessage)
        {
            // Clears the placeholder when editing starts so it does not become part of the input.
            uiInput.value = string.Empty;
        }
        else if (!uiInput.isSelected && uiInput.value == string.Empty)
        {
            // Sets only the label text and leaves value empty, so the placeholder shows without
            // counting as input; the font size returns to 29.
            uiInput.label.text = this.EmptyMessage;
            uiInput.label.fontSize = defaultFontSize;
        }
    }

    public void ResetSerifText()
    {
        //そのスタンプのデフォルトテキストに戻す
        // mDefaultText is only set here, so the default-text check in IsInvalidScalingText depends
        // on this having run.
        uiInput.value = mDefaultText = Framework.Core.Instance.App.stampDataList[mSelectId].defaultText;
        uiInput.label.fontSize = defaultFontSize;
    }

    public void DeleteSerifText()
    {
        uiInput.value = string.Empty;
        uiInput.label.text = this.EmptyMessage;
        uiInput.label.fontSize = defaultFontSize;
    }

    public void EnlageFontSize()
    {
        if (IsInvalidScalingText)
        {
            return;
        }

        if (uiInput.label.fontSize < MaxFontSize)
        {
            // Example: 84 + 4 = 88 is clamped to 86; at 86 nothing happens.
            uiInput.label.fontSize += changeFontValue;

            if (uiInput.label.fontSize > MaxFontSize)
            {
                uiInput.label.fontSize = MaxFontSize;
            }
        }
    }

    public void ReduceFontSize()
    {
        if (IsInvalidScalingText)
        {
            return;
        }

        if (uiInput.label.fontSize > MinFontSize)
        {
            // Example: 6 - 4 = 2 is clamped to 4.
            uiInput.label.fontSize -= changeFontValue;

            if (uiInput.label.fontSize < MinFontSize)
            {
                uiInput.label.fontSize = MinFontSize;
            }
        }
    }

    public void OnSubmit()
    {
        if (uiInput.value == string.Empty)
        {
            uiInput.label.fontSize = defaultFontSize;
        }
        // Deselecting lets UpdateInputArea show the placeholder on the next frame if the text is
        // empty.
        uiInput.isSelected = false;
    }

    public void OnChange()
    {
    }

    public void ChangeActiveLabel(bool active)
    {
        uiInput.label.enabled = active;
    }
}
