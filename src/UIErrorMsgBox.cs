/*
 * Shows a localized message box with one or two buttons. Awake loads a pipe-separated text table
 * into three per-language dictionaries keyed by MsgEnum. It also looks up the prompt text and
 * button components by fixed child paths. Callers use SetMessageEnum, which lays out the buttons
 * for the callbacks given and relabels them with the Yes and No texts. It then fills the prompt
 * from the table for the system language, putting an optional caller string in place of the
 * placeholder.
 */
using System;
using UnityEngine;
using TMPro;
using System.Collections.Generic;

public class UIErrorMsgBox : MonoBehaviour
{
    public enum MsgEnum
    {
        Error,
        InternetConnectError,
        DownNewResources,
        DownNewPackage,
        OtherMistateError,
        Yes,
        No,
        Down,
        Browser
    }

    private TextMeshProUGUI prompTxt;
    private ClickLongPressListener buttonOk;
    private ClickLongPressListener buttonCancel;
    private RectTransform btnOkRect;
    private RectTransform btnCencelRect;

    private TextMeshProUGUI btnYesName;
    private TextMeshProUGUI btnNoName;

    private string textPath = "Origin/TxtTable/ErrorMsg.txt";
    /// <summary>
    /// Placeholder inside table texts that GetShowText replaces with the caller's string.
    /// </summary>
    private string replaceText = "%%s";

    //策划表格数据List
    private Dictionary<MsgEnum, string> ChineseTraditionalTextTable = new Dictionary<MsgEnum, string>();
    private Dictionary<MsgEnum, string> ChineseTextTable = new Dictionary<MsgEnum, string>();
    private Dictionary<MsgEnum, string> EnglishTextTable = new Dictionary<MsgEnum, string>();

    void Awake()
    {
        InitData();
        InitUI();
    }

    private void InitUI()
    {
        Transform textTransform = this.transform.Find("Role_bg/content/PromptTxt");
        this.prompTxt = textTransform.GetComponent<TextMeshProUGUI>();

        Transform buttonTransfprm;
        buttonTransfprm = this.transform.Find("Role_bg/BtnBox/buttonOk");
        // Both buttons keep their label text in a child named Ok.
        this.btnYesName = buttonTransfprm.Find("Ok").GetComponent<TextMeshProUGUI>();
        this.buttonOk = buttonTransfprm.GetComponent<ClickLongPressListener>();
        this.btnOkRect = buttonTransfprm.GetComponent<RectTransform>();

        buttonTransfprm = this.transform.Find("Role_bg/BtnBox/buttonCancel");
        this.btnNoName = buttonTransfprm.Find("Ok").GetComponent<TextMeshProUGUI>();
        this.buttonCancel = buttonTransfprm.GetComponent<ClickLongPressListener>();
        this.btnCencelRect = buttonTransfprm.GetComponent<RectTransform>();
    }

    private void InitData()
    {
        TextAsset ta = ResManager.Instance.LoadSync(textPath) as TextAsset;
        string fileContent = ta.text;
        string[] lineList = fileContent.Split(new[] { '\n' });
        foreach (var line in lineList)
        {
            if (!string.IsNullOrEmpty(line))
            {
                // Each line is key|simplified Chinese|traditional Chinese|English. A repeated key
                // overwrites the earlier text, and a key naming no MsgEnum value is stored under
                // Error.
                string[] itemList = line.Split(new[] { '|' });
                ChineseTextTable[SetStringToEnum(itemList[0])] = itemList[1];
                ChineseTraditionalTextTable[SetStringToEnum(itemList[0])] = itemList[2];
                EnglishTextTable[SetStringToEnum(itemList[0])] = itemList[3];
            }
        }
    }

    /// <summary>
    /// Relies on MsgEnum values running 0..8 in order, so the loop index i is also the value passed
    /// to GetName. A string matching no name returns Error.
    /// </summary>
    private MsgEnum SetStringToEnum(string str)
    {
        Array array=Enum.GetValues(typeof(MsgEnum));
        MsgEnum result=MsgEnum.Error;
        for (int i = 0; i < array.Length; i++)
        {
            string enumName = Enum.GetName(typeof(MsgEnum), i);
            if (enumName.Equals(str))
            {
                result = (MsgEnum) array.GetValue(i);
            }
        }
        return result;
    }

    /// <summary>
    /// Button labels are reset to Yes/No on every call. With both callbacks, two buttons sit at x
    /// -100 and 100. With one callback, only its button shows, centered at x 0. With neither, no
    /// branch runs and the buttons keep their previous state.
    /// </summary>
    private void SetCallBack(Action<Vector2> okCallBack, Action<Vector2> cancelCallBack)
    {
        SetYesButtonName(MsgEnum.Yes);
        SetNoButtonName(MsgEnum.No);

        

        if (cancelCallBack != null && okCallBack != null)
        {
            this.buttonCancel.onClick = cancelCallBack;
            this.buttonOk.onClick = okCallBack;

            this.buttonOk.gameObject.SetActive(true);
            this.buttonCancel.gameObject.SetActive(true);

            this.btnCencelRect.anchoredPosition = new Vector3(-100, -25, 0);
            this.btnOkRect.anchoredPosition = new Vector3(100, -25, 0);
        }
        else if (cancelCallBack == null && okCallBack != null)
        {
            this.buttonCancel.gameObject.SetActive(false);
            this.buttonOk.gameObject.SetActive(true);
            this.buttonOk.onClick = okCallBack;
            this.btnOkRect.anchoredPosition = new Vector3(0, -25, 0);
        }
        else if (cancelCallBack != null && okCallBack == null)
        {
            this.buttonCancel.onClick = cancelCallBack;
            this.buttonOk.gameObject.SetActive(false);
            this.buttonCancel.gameObject.SetActive(true);
            this.btnCencelRect.anchoredPosition = new Vector3(0, -25, 0);
        }
    }

    public void SetYesButtonName(MsgEnum yes)
    {
        this.btnYesName.text = GetString(yes);
    }

    public void SetNoButtonName(MsgEnum no)
    {
        this.btnNoName.text = GetString(no);
    }
    /// <summary>
    /// 调用方法
    /// </summary>
    /// <param name="msgEnum"></param>
    /// <param name="okCallBack"></param>
    public void SetMessageEnum(MsgEnum msgEnum, Action<Vector2> okCallBack)
    {
        SetMessageEnum(msgEnum, okCallBack, null, null);
    }
    /// <summary>
    /// 调用方法
    /// </summary>
    /// <param name="msgEnum"></param>
    /// <param name="okCallBack"></param>
    public void SetMessageEnum(MsgEnum msgEnum, Action<Vector2> okCallBack ,Func<string> getTextFunc)
    {
        SetMessageEnum(msgEnum, okCallBack, null, getTextFunc);
    }
    /// <summary>
    /// 调用方法
    /// </summary>
    /// <param name="msgEnum"></param>
    /// <param name="okCallBack"></param>
    /// <param name="cancelCallBack"></param>
    public void SetMessageEnum(MsgEnum msgEnum, Action<Vector2> okCallBack, Action<Vector2> cancelCallBack)
    {
        SetMessageEnum(msgEnum, okCallBack, cancelCallBack, null);
    }
    /// <summary>
    /// 调用方法
    /// </summary>
    /// <param name="msgEnum"></param>
    /// <param name="okCallBack"></param>
    /// <param name="cancelCallBack"></param>
    public void SetMessageEnum(MsgEnum msgEnum, Action<Vector2> okCallBack, Action<Vector2> cancelCallBack, Func<string> getTextFunc)
    {
        // buttonOk is still null when this runs before Awake, so setup is done here first.
        if (this.buttonOk == null)
        {
            InitUI();
            InitData();
        }
        SetCallBack(okCallBack, cancelCallBack);
        // Without getTextFunc the placeholder is replaced with an empty string.
        string setText=string.Empty;
        if (getTextFunc != null)
        {
            setText = getTextFunc();
        }
        this.prompTxt.text = GetShowText(msgEnum, setText);
    }

    private string GetShowText(MsgEnum msgEnum, string setText)
    {
        string str = GetString(msgEnum);
        // For example, table text "A%%sB" with setText "x" gives "AxB". The substituted text is
        // not searched for backslash-n.
        str =str.Replace(this.replaceText, setText);
        return str;
    }

    private string GetString(MsgEnum msgEnum)
    {
        Dictionary<MsgEnum, string> dic = null;
        // Chinese or simplified Chinese, traditional Chinese and English each have their own
        // table; every other system language falls back to the simplified table.
        if (Application.systemLanguage == SystemLanguage.Chinese
            || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            dic = ChineseTextTable;
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            dic = ChineseTraditionalTextTable;
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            dic = EnglishTextTable;
        }
        else
        {
            dic = ChineseTextTable;
        }
        string result;
        if (dic.TryGetValue(msgEnum, out result))
        {
            // Table texts store line breaks as a literal backslash-n.
            result = result.Replace("\\n", "\n");
        }
        else
        {
            // A message missing from the table shows its enum name, for example "DownNewPackage".
            result = msgEnum.ToString();
        }
        return result;
    }

    private void OnDestroy()
    {
        ChineseTraditionalTextTable.Clear();
        ChineseTextTable.Clear();
        EnglishTextTable.Clear();
    }

}
