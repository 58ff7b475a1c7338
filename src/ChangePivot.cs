/*
 * Sets the assigned NGUI widget's pivot to top or to bottom.
 */
using UnityEngine;

public class ChangePivot : MonoBehaviour {

    [SerializeField] UIWidget widget;

    public void OnPivotTop(){
        widget.pivot = UIWidget.Pivot.Top;
    }

    public void OnPivotBottom()
    {
        widget.pivot = UIWidget.Pivot.Bottom;
    }
}
