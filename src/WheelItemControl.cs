using UnityEngine;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

/// <summary>
/// Fills the garage wheel (tyre) scroller with one ItemBuyButton cell per wheel of the current car.
/// </summary>
public class WheelItemControl : MonoBehaviour, IEnhancedScrollerDelegate
{
	public Garage garage;
	public EnhancedScroller scroller;
	/// <summary>A cell prefab carrying an ItemBuyButton.</summary>
	public EnhancedScrollerCellView cellPrefab;
	public float cellSize = 150;

	// The car whose list the scroller holds; -1 before the first load.
	private int loadedCar = -1;

	void Awake()
	{
		if (garage == null)
		{
			garage = FindObjectOfType<Garage>();
		}
		if (scroller == null)
		{
			scroller = garage.wheelScroller;
		}
		scroller.Delegate = this;
	}

	/// <summary>
	/// With reload (the car changed) the list is loaded again and scrolled to the car's wheel;
	/// otherwise the cells in view reread their items, e.g. after one was bought. A list that
	/// belongs to another car is always loaded again.
	/// </summary>
	public void FreshView(bool reload)
	{
		if (reload || loadedCar != garage.nowCar)
		{
			loadedCar = garage.nowCar;
			scroller.ReloadData();
			if (reload)
			{
				JumpTo(garage.GetNowWheelNumber());
			}
		}
		else
		{
			for (int i = 0; i < scroller.activeCellViews.Count; i++)
			{
				ItemBuyButton item = scroller.activeCellViews[i].GetComponent<ItemBuyButton>();
				if (item != null && item.data != null)
				{
					item.LoadData(item.data);
				}
			}
		}
	}

	public void JumpTo(int index)
	{
		scroller.JumpToDataIndex(index);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return garage.GetNowCar().wheel_list.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return cellSize;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		EnhancedScrollerCellView cellView = scroller.GetCellView(cellPrefab);
		GDEItemData data = garage.GetNowCar().wheel_list[dataIndex];
		cellView.name = data.Key;
		ItemBuyButton item = cellView.GetComponent<ItemBuyButton>();
		item.type = ItemBuyButton.ItemType.wheel;
		item.LoadData(data);
		return cellView;
	}
}
