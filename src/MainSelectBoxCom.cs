/*
 * Drives a drop-down style selector: the button at the current index sits under mCurNode and the
 * rest sit under mUnSelected, a list that opens and closes by tweening its vertical scale and
 * CanvasGroup alpha while mArrow flips. Clicks on list buttons, on the mask and on the optional
 * merge toggle all end by calling the callback stored by InitSelectIndex, from which owners read
 * GetCurSelectedSorting and GetIsMergeSameName. Awake calls InitSelectIndex(0) with no callback,
 * so a later InitSelectIndex call is what installs one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class MainSelectBoxCom : MonoBehaviour
{
	public  ClickLongPressListener mMask;
	public Transform mArrow;
	public List<GameObject> mBtnList;
	public ClickLongPressListener mToggleBtn;
	public Transform mCurNode;
	public Transform mUnSelected;

	public UnityEngine.UI.Toggle mToggleValueBtn;
	MultiObjectToggle toggleGroup;

	UnityEngine.UI.Image mMaskImage;
	CanvasGroup mUnSelectedCanvas;

	bool isOpen = false;
	int curSelectIndex = 0;
	bool isMerge = false;

	public float mTweenerDur = 0.2f;
	DG.Tweening.Tweener tweenScale;
	DG.Tweening.Tweener tweenAlpha;

	/// <summary>
	/// Set by InitSelectIndex and replaced, possibly with null, on every call that passes its range
	/// check.
	/// </summary>
	System.Action sysTemAction;

	void Awake()
	{
		if (mToggleValueBtn != null) {
			toggleGroup = mToggleValueBtn.gameObject.GetComponent<MultiObjectToggle> ();
			toggleGroup.Selectables [1].SetActive (mToggleValueBtn.isOn == true);
			toggleGroup.Selectables [0].SetActive (!mToggleValueBtn.isOn);
		}
		mMaskImage = this.gameObject.GetComponent<UnityEngine.UI.Image> ();
		mUnSelectedCanvas = mUnSelected.GetComponent<CanvasGroup> ();

		// Each list button reports its own GameObject to OnClickBox, which finds it by reference
		// in mBtnList.
		for (int i = 0, max = mBtnList.Count; i < max; ++i) {
			EventTriggerListener.Get (mBtnList [i].gameObject).onClick = OnClickBox;
		}

		if (mToggleBtn != null) {
			mToggleBtn.onClick = OnClickToggleBtn;
		}
		mMask.onClick = OnClickMask;

		// Flips the arrow once before anything opens, so its orientation alternates with every
		// later open or close.
		ArrowRotation ();
		InitSelectIndex (0);
	}

	void ArrowRotation()
	{
		mArrow.Rotate (new Vector3 (180, 0, 0));
	}

	void ToggleValueShow(bool value)
	{
		isMerge = value;
		if (mToggleValueBtn != null) {
			mToggleValueBtn.isOn = value;
			toggleGroup.Selectables [1].SetActive (mToggleValueBtn.isOn == true);
			toggleGroup.Selectables [0].SetActive (!mToggleValueBtn.isOn);
		}
	}
	void OnClickBox(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
	{
		int index = mBtnList.IndexOf (go);
		// A GameObject outside mBtnList, such as this object passed by OnClickMask, can only close
		// the list, while a list button toggles it; clicking button 2 while the list is open
		// closes it and makes 2 the current selection.
		if (index < 0 || index >= mBtnList.Count) {
			if (!isOpen) {
				return;
			} else {
				isOpen = false;
			}
		} else {
			isOpen = !isOpen;
		}
		// Both tweens run from 0 to 1 when opening and from 1 to 0 when closing, over mTweenerDur
		// seconds; only the latest handles are kept.
		tweenScale = DG.Tweening.DOVirtual.Float (isOpen ? 0f : 1f, isOpen ? 1f : 0f, mTweenerDur, value => {
			mUnSelected.localScale = new Vector3(1f, value, 1f);
		});
		tweenAlpha = DG.Tweening.DOVirtual.Float (isOpen ? 0f : 1f, isOpen ? 1f : 0f, mTweenerDur, value => {
			mUnSelectedCanvas.alpha = value;
		});

		ArrowRotation ();

		// With index -1 this only brings the mask image in line with isOpen.
		SetCurSelectIndex (index);
		if (sysTemAction != null) {
			sysTemAction ();
		}
	}

	public void clear()
    {
		mMask.clear();
		if (mToggleBtn != null) {
			mToggleBtn.clear();
		}
		if (toggleGroup != null) {
			toggleGroup.clear();
		}
	}


	public void ShowSelectBox(int index = -1)
	{
		if (isOpen) {
			return;
		}
		isOpen = true;
		// A negative index keeps the current selection.
		if (index < 0) {
			index = curSelectIndex;
		}
			
		PlaySelectBoxAni (index);
	}
	public void HideSelectBox(int index = -1)
	{
		if (!isOpen) {
			return;
		}
		isOpen = false;

		// The default of -1 leaves the selection unchanged.
		PlaySelectBoxAni (index);
	}

	void PlaySelectBoxAni(int index)
	{
		tweenScale = DG.Tweening.DOVirtual.Float (isOpen ? 0f : 1f, isOpen ? 1f : 0f, mTweenerDur, value => {
			mUnSelected.localScale = new Vector3(1f, value, 1f);
		});
		tweenAlpha = DG.Tweening.DOVirtual.Float (isOpen ? 0f : 1f, isOpen ? 1f : 0f, mTweenerDur, value => {
			mUnSelectedCanvas.alpha = value;
		});

		ArrowRotation ();

		SetCurSelectIndex (index);
		if (sysTemAction != null) {
			sysTemAction ();
		}
	}


	public void InitSelectIndex(int index = 0, bool isMerge = false, System.Action action = null)
	{
		// An out-of-range index returns before anything changes, the stored callback included.
		if (index < 0 || index >= mBtnList.Count) {
			return;
		}

		curSelectIndex = index;
		for (int i = 0, max = mBtnList.Count; i < max; ++i) {
			if (curSelectIndex == i) {
				mBtnList [i].transform.SetParent (mCurNode, false);
				mBtnList [i].transform.localPosition = Vector3.zero;
			} else {
				mBtnList [i].transform.SetParent (mUnSelected, false);
			}
		}
		// The isMerge parameter hides the field; ToggleValueShow writes it to the field and to the
		// toggle.
		ToggleValueShow (isMerge);

		// Collapses the list at once without tweens, so the selector starts closed.
		mUnSelected.localScale = new Vector3 (1f, 0f, 1f);
		mUnSelectedCanvas.alpha = 0f;
		mMaskImage.enabled = false;

		sysTemAction = action;
	}

	public void SetCurSelectIndex(int index)
	{
		// Runs before the range check so the Image on this object follows isOpen even when the
		// selection stays.
		mMaskImage.enabled = isOpen;
		if (index < 0 || index >= mBtnList.Count) {
			return;
		}
		// Reparents only on a real change; SetParent with false keeps local values, and the chosen
		// button is snapped to mCurNode's origin.
		if (curSelectIndex != index) {
			curSelectIndex = index;
			for (int i = 0, max = mBtnList.Count; i < max; ++i) {
				if (curSelectIndex == i) {
					mBtnList [i].transform.SetParent (mCurNode, false);
					mBtnList [i].transform.localPosition = Vector3.zero;
				} else {
					mBtnList [i].transform.SetParent (mUnSelected, false);
				}
			}
		}
	}

	void OnClickMask(Vector2 v2)
	{
		OnClickBox (this.gameObject, null);
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick(Vector2 v2)
	{
	}

	void OnClickToggleBtn(Vector2 v2)
	{
		// Selectable 1 is shown while merging is on and selectable 0 while it is off, as in Awake
		// and ToggleValueShow.
		isMerge = !isMerge;
		mToggleValueBtn.isOn = isMerge;
		toggleGroup.Selectables [1].SetActive (mToggleValueBtn.isOn == true);
		toggleGroup.Selectables [0].SetActive (!mToggleValueBtn.isOn);
		if (sysTemAction != null) {
			sysTemAction ();
		}
	}

	void OnDestroy()
	{
		// Kills the latest tweens so their callbacks stop writing to this object's transforms
		// after it is destroyed.
		if (tweenScale != null) {
			tweenScale.Kill ();
		}
		if (tweenAlpha != null) {
			tweenAlpha.Kill ();
		}
	}

	public int GetCurSelectedSorting()
	{
		return curSelectIndex;
	}

	public bool GetIsMergeSameName()
	{
		// Reads the toggle's state, not the isMerge field; false when no toggle is assigned.
		if (mToggleValueBtn != null) {
			return mToggleValueBtn.isOn;
		}
		return false;
	}
}
