using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>Fills the garage car scroller with one cell (page) per car and keeps it on the current car.</summary>
public class BuyCarControl : MonoBehaviour, IEnhancedScrollerDelegate
{
	public EnhancedScrollerCellView cellPrefab;

	private Garage garage;

	void Awake()
	{
		garage = FindObjectOfType<Garage>();
		garage.buyCarScroller.Delegate = this;
	}

	public void freshData()
	{
		if (garage.buyCarScroller.activeCellViews.Count != garage.cars.Count)
		{
			garage.buyCarScroller.ReloadData();
		}
		garage.buyCarScroller.JumpToDataIndex(garage.nowCar);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return garage.cars.Count;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		return scroller.GetCellView(cellPrefab);
	}
}
