/*
 * Drives a loading-screen carousel. Awake reads rows from a pipe-separated text table and keeps up
 * to five of them, chosen at random when more are eligible. It builds one indicator dot and one
 * empty scroll page per kept row. A looping SelectScrollView reports each settled page through
 * EndCallBack, which shows that row's background, texts and character art and lights the matching
 * dot. A one-shot DTimer is re-armed after every page change and every firing, so the carousel
 * moves on by itself when left alone. Outside code reports loading progress through SetWndType and
 * the slider setters.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using System;


public class UIDownload : MonoBehaviour
{
    /// <summary>
    /// Loading stages. Every value from CheckList onward gets a pair of texts per row in
    /// DownloadClass.list; Initialize and Download get none.
    /// </summary>
    public enum WndType
    {
        Initialize,
        Download,
        CheckList,
        StartCopy,
        StartDecompress,
        Finish,
        CheckInternetConnect,
        GetVersion,
        StartDown,
        Copy,
        RenewalFinish,
        UploadingWait,
        DownNewPackage
    };

    public Image bgImage;
    public Image logo;
    public TextMeshProUGUI title;
    public TextMeshProUGUI titleShadow;
    public TextMeshProUGUI roleName;
    public TextMeshProUGUI des;
    public Image sliderImage;
    public TextMeshProUGUI sliderText;
    public Image characterCoila;

    public MultiObjectToggle Dot;
    private SelectScrollView Scroll;
    public RectTransform ScrollRect;
    public TextMeshProUGUI sliderTextDes;
    private int selectIndex;

    private DTimer.TimerInfo timer;

    private class DownloadClass
    {
        public int id;
        public int characterId;
        public string bgPath;
        /// <summary>
        /// Used by SetCharacter as the uniform scale of the character image, not as a pixel size.
        /// </summary>
        public float size;
        public string name;
        public string race;
        public string desc;
        public string characterPath;
        public Vector3 pos;

        public string englishName;
        public string englishRace;
        public string englishDesc;

        /// <summary>
        /// Maps each stage to two table strings; SetWndType shows only the first of each pair.
        /// </summary>
        public Dictionary<WndType, string[]> list = new Dictionary<WndType, string[]>();

        public DownloadClass(int id, int characterId, string bgPath, float ImageSize, string name, string race, string desc, string characterPath)
        {
            this.id = id;
            this.characterId = characterId;
            this.bgPath = bgPath;
            this.size = ImageSize;

            this.race = race;
            this.name = name;
            this.desc = desc;
            this.characterPath = characterPath;
        }

        public void SetEnglishInfo(string name, string race, string desc)
        {
            this.englishDesc = desc;
            this.englishName = name;
            this.englishRace = race;
        }

        /// <summary>
        /// Expects at least 22 strings and pairs them in order: 0 and 1 go to CheckList, 2 and 3 to
        /// StartCopy, and so on up to 20 and 21 for DownNewPackage. Clear comes first so a second
        /// call does not make Add throw on duplicate keys.
        /// </summary>
        public void SetDesList(string[] sliderDesList)
        {
            list.Clear();
            list.Add(WndType.CheckList, new[] { sliderDesList[0], sliderDesList[1] });
            list.Add(WndType.StartCopy, new[] { sliderDesList[2], sliderDesList[3] });
            list.Add(WndType.StartDecompress, new[] { sliderDesList[4], sliderDesList[5] });
            list.Add(WndType.Finish, new[] { sliderDesList[6], sliderDesList[7] });
            list.Add(WndType.CheckInternetConnect, new[] { sliderDesList[8], sliderDesList[9] });
            list.Add(WndType.GetVersion, new[] { sliderDesList[10], sliderDesList[11] });
            list.Add(WndType.StartDown, new[] { sliderDesList[12], sliderDesList[13] });
            list.Add(WndType.Copy, new[] { sliderDesList[14], sliderDesList[15] });
            list.Add(WndType.RenewalFinish, new[] { sliderDesList[16], sliderDesList[17] });
            list.Add(WndType.UploadingWait, new[] { sliderDesList[18], sliderDesList[19] });
            list.Add(WndType.DownNewPackage, new[] { sliderDesList[20], sliderDesList[21] });
        }

        public void SetPos(float x, float y, float z)
        {
            this.pos = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// Read once in LoadTab; each line is one row whose fields are separated by '|'.
    /// </summary>
    private string XlsxPath = "Origin/TxtTable/Download.txt";
    /// <summary>
    /// Kept rows keyed 0..Count-1; the key is both the carousel page index and the dot index.
    /// </summary>
    private Dictionary<int, DownloadClass> Datalist = new Dictionary<int, DownloadClass>();

    private List<MultiObjectToggle> dotList = new List<MultiObjectToggle>();
    private List<GameObject> characterPic = new List<GameObject>();

    /// <summary>
    /// LoadTab runs first so Datalist and the scroll pages exist before the SelectScrollView is
    /// added and set to page 0.
    /// </summary>
    void Awake()
    {
        LoadTab();
        this.Scroll = this.ScrollRect.gameObject.AddComponent<SelectScrollView>();
        if(this.Scroll)
        {
            this.Scroll.needSlider = true;
            this.Scroll.isLoop = true;
            // After startup, selectIndex changes only through this callback.
            this.Scroll.OnEndCallBack = EndCallBack;
            this.Scroll.SetIndex(0, true);
        }
    }

    /// <summary>
    /// num is the page the scroll settled on. An index with no row leaves the shown content
    /// unchanged. The timer still restarts, so the next auto-advance waits a full period from this
    /// change.
    /// </summary>
    private void EndCallBack(int num)
    {
        selectIndex = num;
        DownloadClass data = null;
        if (Datalist.TryGetValue(selectIndex, out data))
        {
            SetWndDate(data);
        }
        ReStartTimer();
    }

    private void LoadTab()
    {
        this.selectIndex = 0;
        TextAsset ta = ResManager.Instance.LoadSync(XlsxPath) as TextAsset;
        string fileContent = ta.text;
        string[] lineList = fileContent.Split(new[] { '\n' });

        Dictionary<int, DownloadClass> temp = new Dictionary<int, DownloadClass>();
        int index = 0;
        foreach (string line in lineList)
        {
            if (!string.IsNullOrEmpty(line))
            {
                // Literal backslash-n sequences become real line breaks before the split, so a
                // field can hold multi-line text.
                string temLine = line.Replace("\\n", "\n");
                string[] itemList = temLine.Split(new[] { '|' });
                // A row needs at least 37 fields (indices 0..36); shorter lines are skipped.
                if (itemList != null && itemList.Length > 36)
                {
                    // Field layout: 0 id, 1 characterId, 2 flag, 3 background path, 4 scale, 5
                    // name, 6 race, 7 description, 8 character path, 9-11 position, 12-14 English
                    // texts, 15-36 stage texts. Only rows whose flag is 1 are kept.
                    int useLocal = int.Parse(itemList[2]);
                    if (useLocal != 1)
                        continue;
                    DownloadClass data = new DownloadClass(int.Parse(itemList[0]), int.Parse(itemList[1]), itemList[3], float.Parse(itemList[4]), itemList[5], itemList[6], itemList[7], itemList[8]);
                    data.SetPos(float.Parse(itemList[9]), float.Parse(itemList[10]), float.Parse(itemList[11]));
                    data.SetEnglishInfo(itemList[12], itemList[13], itemList[14]);

                    List<string> desList = new List<string>();
                    for (int i = 15; i < 37; i++)
                    {
                        desList.Add(itemList[i]);
                    }
                    data.SetDesList(desList.ToArray());
                    // index counts only kept rows, so temp keys stay contiguous from 0 even when
                    // flagged rows are skipped.
                    temp.Add(index, data);
                    index += 1;
                }
            }
        }

        // With more than five rows, five distinct indices are drawn. For example, 8 rows gives
        // GetRandomArray(5, 0, 7), which might return {6, 2, 0, 7, 3}; those rows become pages
        // 0..4 in draw order. With five or fewer rows, all of them are kept in table order.
        if (temp.Count > 5)
        {
            int[] randomId = GetRandomArray(5, 0, temp.Count - 1);
            int i = 0;
            foreach (var item in randomId)
            {
                DownloadClass data = null;
                if (temp.TryGetValue(item, out data))
                {
                    Datalist.Add(i, data);
                    i += 1;
                }
            }
        }
        else
        {
            int i = 0;
            foreach (var item in temp)
            {
                Datalist.Add(i, item.Value);
                i += 1;
            }
        }
        temp.Clear();

        DownloadClass downloadClass = null;
        // The first page is shown at once, before the scroll component or the timer exist.
        if (this.Datalist.TryGetValue(this.selectIndex, out downloadClass))
        {
            SetWndDate(downloadClass);
        }
        // The Dot already in the scene serves page 0, so only Count-1 clones are needed; 5 rows
        // gives 4 clones and 5 dots.
        int downloadCount = Datalist.Count - 1;

        dotList.Add(Dot);
        Dot.Select(0);
        ScrollRect scrollRect = this.ScrollRect.gameObject.GetComponent<ScrollRect>();
        // One empty RectTransform child is added to the scroll content here and one more on each
        // loop pass, giving one child per page.
        GameObject obj01 = new GameObject();
        obj01.AddComponent<RectTransform>();
        obj01.SetParent(scrollRect.content);
        for (int i = 0; i < downloadCount; i++)
        {
            var t = Instantiate(Dot.gameObject);
            GameObject obj02 = new GameObject();
            obj02.AddComponent<RectTransform>();
            obj02.SetParent(scrollRect.content);
            if (t != null)
            {
                // Clones go under the original dot's parent and start in state 1, the unselected
                // state SetDotShow uses.
                t.SetParent(Dot.transform.parent);
                MultiObjectToggle toggle = t.GetComponent<MultiObjectToggle>();
                if (toggle != null)
                {
                    dotList.Add(toggle);
                    toggle.Select(1);
                }                
            }            
        }
        // Auto-advance starts only with two or more pages.
        if(dotList.Count >1)
        {
            ReStartTimer();
        }
    }

    /// <summary>
    /// Removing the old timer first keeps at most one pending, so page changes never stack extra
    /// advances.
    /// </summary>
    private void ReStartTimer()
    {
        if (timer != null)
        {
            MonoNewSingleton<DTimer>.Instance.RemoveTimer(timer);
            timer = null;
        }
        // One-shot timer: MaxRepeatNum 1, with Left and Interval both 10, calls UpdateWnd when it
        // completes.
        timer = new DTimer.TimerInfo();
        timer.Left = 10;
        timer.MaxRepeatNum = 1;
        timer.Interval = 10;
        timer.OnComp = UpdateWnd;
        MonoNewSingleton<DTimer>.Instance.StartTimer(timer);
    }

    

    /// <summary>
    /// Moves the scroll by one page (isLoop was set in Awake). The timer is re-armed here because
    /// it fires only once.
    /// </summary>
    private void UpdateWnd(int arg1, object[] arg2)
    {
        if (this.Scroll)
        {
            this.Scroll.SetCurrentOffset(1);
        }
        ReStartTimer();
    }

    private void SetWndDate(DownloadClass data)
    {
        if (data != null)
        {
            // race is shown in roleName and name in the title and its shadow.
            SetBgImage(data.bgPath);
            SetName(data.race);
            SetTitle(data.name);
            SetDes(data.desc);
            SetCharacter(data.characterPath, data.pos, data.size);

            SetDotShow();
        }
        
    }

    /// <summary>
    /// dotList order matches the Datalist keys, so the dot at position selectIndex gets state 0 and
    /// every other dot gets state 1.
    /// </summary>
    private void SetDotShow()
    {
        int i = 0;
        foreach (var item in dotList)
        {
            if (i == selectIndex)
            {
                item.Select(0);
            }
            else
            {
                item.Select(1);
            }
            i += 1;
        }
    }

    private void SetDes(string roleDes)
    {
        if (this.des)
        {
            this.des.text = roleDes;
        }
        
    }

    private void SetName(string name)
    {
        if (this.roleName)
        {
            this.roleName.text = name;
        }        
    }

    private void SetTitle(string roleTitle)
    {
        if (this.title)
        {
            this.title.text = roleTitle;
        }
        if (this.titleShadow)
        {
            this.titleShadow.text = roleTitle;
        }
    }

    private void SetCharacter(string path, Vector3 pos, float size)
    {
        if (this.characterCoila)
        {
            this.characterCoila.sprite = ResManager.Instance.LoadSpriteSync(path);
            this.characterCoila.SetNativeSize();
            this.characterCoila.rectTransform.localPosition = pos;
            this.characterCoila.rectTransform.localScale = new Vector3(size, size, size);
        }
    }

    private void SetLogo(string path)
    {
        if (this.logo)
        {
            this.logo.sprite = ResManager.Instance.LoadSpriteSync(path);
            this.logo.SetNativeSize();
        }

    }

    private void SetBgImage (string path)
    {
        if (this.bgImage)
        {
            this.bgImage.sprite = ResManager.Instance.LoadSpriteSync(path);
        }
    }

    /// <summary>
    /// Re-applies the current page, then shows the first string stored for the stage. Initialize
    /// and Download have no entry, so for them the stage text keeps its previous value.
    /// </summary>
    public void SetWndType(WndType type)
    {
        DownloadClass data = null;
        if (Datalist.TryGetValue(selectIndex, out data))
        {
            SetWndDate(data);
        }
        string[] sliderText;
        if (data != null && data.list.TryGetValue(type, out sliderText))
        {
            if (this.sliderTextDes)
            {
                this.sliderTextDes.text = sliderText[0];
            }                
        }
    }

    public void SetSliderText(int num, int max)
    {
        if (this.sliderText)
        {
            // For example, num 3 and max 10 shows "3/10".
            this.sliderText.text = num + "/" + max;
        }
    }

    public void SetSliderValue(float value)
    {
        if (this.sliderImage)
        {
            this.sliderImage.fillAmount = value;
        }        
    }

    public void SetSliderTextActivie(bool active)
    {
        if (this.sliderText)
        {
            this.sliderText.enabled = active;
        }
    }

    /// <summary>
    /// The pending timer is removed so UpdateWnd cannot run after this object is gone.
    /// </summary>
    void OnDestroy()
    {
        Datalist.Clear();
        dotList.Clear();
        if (timer != null)
        {
            MonoNewSingleton<DTimer>.Instance.RemoveTimer(timer);
        }
    }

    /// <summary>
    /// 产生随机数
    /// </summary>
    /// <param name="Number">随机数个数</param>
    /// <param name="minNum">随机数下限</param>
    /// <param name="maxNum">随机数上限</param>
    /// <returns></returns>
    public int[] GetRandomArray(int Number, int minNum, int maxNum)
    {
        int j;
        int[] b = new int[Number];
        System.Random r = new System.Random();
        for (j = 0; j < Number; j++)
        {
            // Next excludes its upper bound, so maxNum + 1 makes maxNum itself reachable.
            int i = r.Next(minNum, maxNum + 1);
            int num = 0;
            for (int k = 0; k < j; k++)
            {
                if (b[k] == i)
                {
                    num++;
                }
            }
            // A repeated draw decrements j so the same slot is drawn again. This loop ends only if
            // minNum..maxNum holds at least Number values; LoadTab calls it only with more than
            // five rows for five draws.
            if (num == 0)
            {
                b[j] = i;
            }
            else
            {
                j--;
            }
        }
        return b;
    }

}
