/*
 * Drives UIMain's barracks and magic-building queue panels. CurraheeInit must run first: it
 * gathers each panel's Slot1, Slot2, … children into QueueSlot arrays. Opening a panel clears it
 * and turns each GameData queue entry into an item. The first items are bound to slots and shown.
 * Total time, cash cost and population then come from BuildingManager. Each bound item holds its
 * slot's labels and slider.
 */
using System.Collections.Generic;
using UnityEngine;
using dataprotocol;

/// <summary>
/// The training (barracks) and brewing (magic building) panels, and the selected building's info.
/// </summary>
public partial class UIMain : MonoBehaviour
{
	// One training order as shown in a slot.
	public class CurraheeItem
	{
		public int soilder_id;
		public int soilder_count;
		public UILabel count_label;
		public int lefttime;
		public UILabel time_label;
		public int needtime;
		public UISlider time_slider;
	}

	// One brewing order as shown in a slot.
	public class PracticeItem
	{
		public int Magic_id;
		public int Magic_count;
		public UILabel count_label;
		public int lefttime;
		public UILabel time_label;
		public int needtime;
		public UISlider time_slider;
	}

	// A slot of a queue panel: "SlotN" with its Icon, Count, Time and Slider.
	public class QueueSlot
	{
		public List<Transform> item_element;
		public UISprite icon;
		public UILabel count_label;
		public UILabel time_label;
		public UISlider time_slider;
	}

	CURRAHEE_STATE currahee_state;
	PRACTICE_STATE practice_state;
	List<CurraheeItem> mCurraheeItemList = new List<CurraheeItem>();
	QueueSlot[] mCurraheeItem;
	CurraheeItem curTrainCurrahee;
	int TrainCurraheeTotalTime;
	List<PracticeItem> mPracticeItemList = new List<PracticeItem>();
	QueueSlot[] mPracticeItem;
	PracticeItem curPracticeMagic;
	int PracticeMagicTotalTime;

	private void CurraheeInit()
	{
		mCurraheeItem = QueueSlots(mUIReference.CurraheePanel);
		mPracticeItem = QueueSlots(mUIReference.PracticePanel);
	}

	static QueueSlot[] QueueSlots(Transform panel)
	{
		List<QueueSlot> slots = new List<QueueSlot>();
		// The loop stops at the first missing SlotN, so slots must be numbered from 1 without
		// gaps; Slot1, Slot2 and Slot4 yield two slots.
		for (Transform t = panel.Find("Slot1"); t != null; t = panel.Find("Slot" + (slots.Count + 1)))
		{
			QueueSlot slot = new QueueSlot();
			slot.item_element = t.GetChildrenTransform(true);
			// Each slot needs Icon, Count, Time and Slider children; a missing one makes Find
			// return null and GetComponent throw.
			slot.icon = t.Find("Icon").GetComponent<UISprite>();
			slot.count_label = t.Find("Count").GetComponent<UILabel>();
			slot.time_label = t.Find("Time").GetComponent<UILabel>();
			slot.time_slider = t.Find("Slider").GetComponent<UISlider>();
			slots.Add(slot);
		}
		return slots.ToArray();
	}

	static void ShowSlot(QueueSlot slot, string icon, int count, int lefttime, int needtime)
	{
		// Elements are switched back on here because HideSlots switches them off.
		foreach (Transform t in slot.item_element)
			t.gameObject.active = true;
		slot.icon.spriteName = icon;
		slot.count_label.text = count.ToString();
		slot.time_label.text = HelperTool.IntSecondsToDHString(lefttime);
		// The slider shows the share done: needtime 120 with lefttime 30 gives 1 - 0.25 = 0.75.
		slot.time_slider.sliderValue = 1.0f - (float)lefttime / needtime;
	}

	static void HideSlots(QueueSlot[] slots)
	{
		foreach (QueueSlot slot in slots)
		{
			foreach (Transform t in slot.item_element)
				t.gameObject.active = false;
		}
	}

	private void ProcCurrheeItem(ref CurraheeItem curItem, QueueSlot slot)
	{
		// Binds the item to the slot's count, time and slider widgets, then fills the slot from
		// the item's values.
		curItem.count_label = slot.count_label;
		curItem.time_label = slot.time_label;
		curItem.time_slider = slot.time_slider;
		ShowSlot(slot, GetSoilderIconName(curItem.soilder_id), curItem.soilder_count, curItem.lefttime, curItem.needtime);
	}

	private void ProcPracticeItem(ref PracticeItem curItem, QueueSlot slot)
	{
		curItem.count_label = slot.count_label;
		curItem.time_label = slot.time_label;
		curItem.time_slider = slot.time_slider;
		ShowSlot(slot, GetMagicIconName(curItem.Magic_id), curItem.Magic_count, curItem.lefttime, curItem.needtime);
	}

	// The barracks button.
	public void CurraheeBtnFunc()
	{
		ChangeUIState(UI_State.Currahee_State);
		currahee_state = CURRAHEE_STATE.Currahee_State;
		mUIReference.CurraheePanel.gameObject.SetActiveRecursively(true);
		OpenCloseConsumePanel(true);
		// Clearing first drops items from an earlier opening, so slot indexes start at 0 again.
		CloseCurraheeAction();
		foreach (CntUserQueueInfo q in mGameData.TroopQueue)
		{
			CurraheeItem item = new CurraheeItem();
			item.soilder_id = q.ItemID;
			item.soilder_count = q.Count;
			item.needtime = q.NeedTime;
			// A new item starts with lefttime equal to needtime, so its slider shows 0 and its
			// label shows the full time.
			item.lefttime = q.NeedTime;
			// The slot index is the item's place in the list. Items beyond the slot count are kept
			// but not shown; with 5 slots, the sixth item keeps null labels.
			if (mCurraheeItemList.Count < mCurraheeItem.Length)
				ProcCurrheeItem(ref item, mCurraheeItem[mCurraheeItemList.Count]);
			mCurraheeItemList.Add(item);
		}
		// The first queue entry is taken as the one in training; an empty queue leaves null.
		curTrainCurrahee = mCurraheeItemList.Count > 0 ? mCurraheeItemList[0] : null;
		// The shown time is rounded by HelperTool.Ceil, while the cash cost below is given the
		// unrounded time.
		TrainCurraheeTotalTime = HelperTool.Ceil(BuildingManager.instance.TroopTimeLeft());
		SetCurraheeTotalTime(TrainCurraheeTotalTime);
		SetCurraheeNeedCash(BuildingManager.instance.TroopTimeLeft());
		CurraheeTrainNumReflash(BuildingManager.instance.TroopQueuePopulation(), BuildingManager.instance.BarracksCapacity());
		SetCurraheeTargetPopulationLabel(mGameData.People, mGameData.Max_People);
	}

	// The magic building's button.
	public void PracticeBtnFunc()
	{
		ChangeUIState(UI_State.AdvanceSkill_State);
		practice_state = PRACTICE_STATE.Practice_State;
		mUIReference.PracticePanel.gameObject.SetActiveRecursively(true);
		OpenCloseConsumePanel(true);
		ShowPracticeItems();
		ReflashMagicStore();
		SetPracticePopulationMax();
	}

	// Fills the brewing slots from the queue.
	public void ShowPracticeItems()
	{
		// As with the barracks, old items are cleared first so slot indexes restart at 0.
		ClosePracticeAction();
		foreach (CntUserQueueInfo q in mGameData.MagicQueue)
		{
			PracticeItem item = new PracticeItem();
			item.Magic_id = q.ItemID;
			item.Magic_count = q.Count;
			item.needtime = q.NeedTime;
			item.lefttime = q.NeedTime;
			if (mPracticeItemList.Count < mPracticeItem.Length)
				ProcPracticeItem(ref item, mPracticeItem[mPracticeItemList.Count]);
			mPracticeItemList.Add(item);
		}
		curPracticeMagic = mPracticeItemList.Count > 0 ? mPracticeItemList[0] : null;
		PracticeMagicTotalTime = HelperTool.Ceil(BuildingManager.instance.MagicTimeLeft());
		SetPracticeTotalTime(PracticeMagicTotalTime);
		SetPracticeNeedCash(BuildingManager.instance.MagicTimeLeft());
	}

	private void CloseCurraheeAction()
	{
		// Hides every slot, used or not, and drops the items; the panel itself stays open.
		HideSlots(mCurraheeItem);
		mCurraheeItemList.Clear();
		curTrainCurrahee = null;
	}

	private void ClosePracticeAction()
	{
		HideSlots(mPracticeItem);
		mPracticeItemList.Clear();
		curPracticeMagic = null;
	}

	private void CloseCurrahee()
	{
		CloseCurraheeAction();
		mUIReference.CurraheePanel.gameObject.SetActiveRecursively(false);
		OpenCloseConsumePanel(false);
	}

	private void ClosePractice()
	{
		ClosePracticeAction();
		mUIReference.PracticePanel.gameObject.SetActiveRecursively(false);
		OpenCloseConsumePanel(false);
	}

	// Back from a unit's info to its list.
	private void OnCloseInfoPanelBtnFunc()
	{
		// Both panels' states are reset together, whichever panel was open.
		currahee_state = CURRAHEE_STATE.Currahee_State;
		practice_state = PRACTICE_STATE.Practice_State;
	}

	public void CurraheeCloseBtnFunc()
	{
		CloseCurraheeState();
	}

	public void PracticeCloseBtnFunc()
	{
		ClosePracticeState();
	}

	public void CurraheeUseCashBtnFunc()
	{
		CurraheeUseCashFunc();
	}

	public void PracticeUseCashBtnFunc()
	{
		PracticeUseCashFunc();
	}

	// A brewing slot's reduce button takes one magic of that slot off the queue.
	public void PracticeReduceBtnFunc(GameObject btn)
	{
		// Only items bound to a slot have a button. A slot matches when its element list contains
		// the button's transform. The first match removes one magic and stops.
		for (int i = 0; i < mPracticeItemList.Count && i < mPracticeItem.Length; i++)
		{
			if (mPracticeItem[i].item_element.Contains(btn.transform))
			{
				ReducePracticeMagicData(mPracticeItemList[i].Magic_id);
				return;
			}
		}
	}

	// A player action's button, named after its action.
	public void PlayerActionBtnFunc(GameObject btn)
	{
		// The button's GameObject name is the action key, so renaming a button in the scene
		// changes which action runs.
		ExecutePlayerActions(btn.name);
	}

	public void SetBuildingInfo(BuildingControl building)
	{
		mUIReference.BuildingInfoName.text = LanguageConfig.GetText(building.NameID);
		// A building without BuildInfo shows an empty level.
		mUIReference.BuildingInfoLevel.text = building.BuildInfo != null ? building.BuildInfo.Level.ToString() : string.Empty;
	}

	private void RefreshBuildInfoText()
	{
		// With nothing selected, the panel keeps its old text.
		if (BuildingManager.instance.Selected != null)
			SetBuildingInfo(BuildingManager.instance.Selected.BuildingControl);
	}
}
