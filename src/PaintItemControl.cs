using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>Fills the garage paint scroller with one ItemBuyButton cell per paint of the current car.</summary>
public class PaintItemControl : MonoBehaviour, IEnhancedScrollerDelegate
{
	public ItemBuyButton cellPrefab;

	private Garage garage;

	void Awake()
	{
		garage = FindObjectOfType<Garage>();
		garage.paintScroller.Delegate = this;
	}

	/// <summary>Loads the current car's list again, jumping to the car's paint when told.</summary>
	public void FreshView(bool jump)
	{
		garage.paintScroller.ReloadData();
		if (jump)
		{
			JumpTo(garage.GetNowPaintNumber());
		}
	}

	public void JumpTo(int index)
	{
		garage.paintScroller.JumpToDataIndex(index);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return garage.GetNowCar().paint_list.Count;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		ItemBuyButton item = (ItemBuyButton)scroller.GetCellView(cellPrefab);
		item.type = ItemBuyButton.ItemType.paint;
		// Named after its item, so the host can find it.
		item.name = garage.GetNowCar().paint_list[dataIndex].Key;
		item.LoadData(garage.GetNowCar().paint_list[dataIndex]);
		return item;
	}
}
