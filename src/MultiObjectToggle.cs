/*
 * Cycles through Selectables each time the attached Toggle changes value, showing only the object
 * at SelectedIndex and making its Graphic the Toggle's targetGraphic. SetListener must be called
 * to hook the Toggle and apply the starting index; Select sets an index directly. OnCheckSelect
 * can veto a switch, and OnSelected is told the new index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MultiObjectToggle : MonoBehaviour {
	public int SelectedIndex = 0;

	public GameObject[] Selectables;

    public Action<int> OnSelected;
    public Func<int, bool> OnCheckSelect;

    private Toggle toggle;
    private bool curState; 
	public void SetListener () 
	{
        toggle = GetComponent<Toggle>();
        if(toggle)
        {
            toggle.onValueChanged.AddListener(OnChange);
            // Seeds curState so the first OnChange with an unchanged value is ignored.
            curState = toggle.isOn;
        }
        else
        {
            curState = false;
        }
        SetUIByIndex();
	}

	void Start ()
	{

	}

	void Update ()
	{}

	public void clear()
	{
		OnSelected = null;
		OnCheckSelect = null;
		if(toggle != null)
		{
			// Listeners are removed first, so the Invoke(false) below no longer reaches OnChange.
			toggle.onValueChanged.RemoveAllListeners();
			toggle.onValueChanged.Invoke(false);
		}
	}

	void OnChange (bool b)
	{
        if (curState == b)
            return;
        // Each real change advances by one with wraparound: with 3 objects, index 2 goes to 0.
        curState = b;

		//当前状态是互斥状态
        var index = (SelectedIndex + 1) % Selectables.Length;

        //是否可以切换状态
        if (OnCheckSelect != null && !OnCheckSelect(index))
            return;

        SelectedIndex = index;
        //切换装备
        ActiveByIndex();
    }


    private void SetUIByIndex()
    {
        for (int i = 0; i < Selectables.Length; ++i)
        {
            var selectable = Selectables[i];
            if (selectable)
            {
                if (i == SelectedIndex)
                {
                    selectable.SetActive(true);
                }
                else
                {
                    selectable.SetActive(false);
                }
            }
        }

        //设置选中按钮图片
        var obj = Selectables[SelectedIndex];
        var grap = obj.GetComponent<Graphic>();
        // targetGraphic is only swapped when both a Graphic and a Toggle exist.
        if(grap && toggle)
        {
            //只是改变图片
            toggle.targetGraphic = grap;
        }
    }

    private void ActiveByIndex()
    {
        SetUIByIndex();
        //通知外部状态改变
        if (OnSelected != null)
        {
            OnSelected(SelectedIndex);
        }
    }

    public void Select(int index)
    {
        SelectedIndex = index;
        ActiveByIndex();
    }

}
