using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Fills the garage car scroller with one cell per car, the page the player swipes to choose a
/// car (Garage.BuyCarDragEnd), and keeps it on the Garage's current car.
/// </summary>
public class BuyCarControl : MonoBehaviour, IEnhancedScrollerDelegate
{
	public Garage garage;
	public EnhancedScroller scroller;
	/// <summary>A cell prefab; a Text in it shows the car's number.</summary>
	public EnhancedScrollerCellView cellPrefab;
	public float cellSize = 600;
	/// <summary>Optional label for the page, e.g. "3/8".</summary>
	public Text pageText;

	private int loadedCount = -1;

	void Awake()
	{
		if (garage == null)
		{
			garage = FindObjectOfType<Garage>();
		}
		if (scroller == null)
		{
			scroller = garage.buyCarScroller;
		}
		scroller.Delegate = this;
	}

	/// <summary>
	/// Loads the car list the first time (or when the number of cars changed), scrolls to the
	/// current car and updates the page label.
	/// </summary>
	public void freshData()
	{
		if (loadedCount != garage.cars.Count)
		{
			loadedCount = garage.cars.Count;
			scroller.ReloadData();
		}
		scroller.JumpToDataIndex(garage.nowCar);
		if (pageText != null)
		{
			pageText.text = (garage.nowCar + 1) + "/" + garage.cars.Count;
		}
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return garage.cars.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return cellSize;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		EnhancedScrollerCellView cellView = scroller.GetCellView(cellPrefab);
		cellView.name = garage.cars[dataIndex].Key;
		Text label = cellView.GetComponentInChildren<Text>();
		if (label != null)
		{
			label.text = string.Empty + (dataIndex + 1);
		}
		return cellView;
	}
}
