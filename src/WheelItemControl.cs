using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>Fills the garage wheel scroller with one ItemBuyButton cell per wheel of the current car.</summary>
public class WheelItemControl : MonoBehaviour, IEnhancedScrollerDelegate
{
	public ItemBuyButton cellPrefab;

	private Garage garage;

	void Awake()
	{
		garage = FindObjectOfType<Garage>();
		garage.wheelScroller.Delegate = this;
	}

	/// <summary>Loads the current car's list again, jumping to the car's wheel when told.</summary>
	public void FreshView(bool jump)
	{
		garage.wheelScroller.ReloadData();
		if (jump)
		{
			JumpTo(garage.GetNowWheelNumber());
		}
	}

	public void JumpTo(int index)
	{
		garage.wheelScroller.JumpToDataIndex(index);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return garage.GetNowCar().wheel_list.Count;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		ItemBuyButton item = (ItemBuyButton)scroller.GetCellView(cellPrefab);
		item.type = ItemBuyButton.ItemType.wheel;
		// Named after its item, so the host can find it.
		item.name = garage.GetNowCar().wheel_list[dataIndex].Key;
		item.LoadData(garage.GetNowCar().wheel_list[dataIndex]);
		return item;
	}
}
