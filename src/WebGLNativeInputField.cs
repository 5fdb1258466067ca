/*
 * Extends Unity's InputField with serialized fields for a dialog's title, OK and Cancel captions,
 * and dialog style, which defaults to an HTML overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class WebGLNativeInputField : InputField
{
    /// <summary>
    /// ダイアログのタイトルバー、プロンプト文字列
    /// </summary>
    public string m_DialogTitle = "Input Text";
    public string m_DialogOkBtn = "OK";
    public string m_DialogCancelBtn = "Cancel";
    public EDialogType m_DialogType = EDialogType.OverlayHtml;

    public enum EDialogType
    {
        PromptPopup,
        OverlayHtml
    }
}
