using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

/// <summary>Fills a garage scroller with one ItemBuyButton cell per item of one of the current car's lists.</summary>
public abstract class ItemListControl : MonoBehaviour, IEnhancedScrollerDelegate
{
	public ItemBuyButton cellPrefab;

	protected Garage garage;

	protected abstract EnhancedScroller Scroller { get; }
	protected abstract List<GDEItemData> Items { get; }
	protected abstract ItemBuyButton.ItemType Type { get; }
	protected abstract int NowNumber { get; }

	void Awake()
	{
		garage = FindObjectOfType<Garage>();
		Scroller.Delegate = this;
	}

	/// <summary>Loads the current car's list again, jumping to the car's item when told.</summary>
	public void FreshView(bool jump)
	{
		Scroller.ReloadData();
		if (jump)
		{
			JumpTo(NowNumber);
		}
	}

	public void JumpTo(int index)
	{
		Scroller.JumpToDataIndex(index);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return Items.Count;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		ItemBuyButton item = (ItemBuyButton)scroller.GetCellView(cellPrefab);
		item.type = Type;
		// Named after its item, so the host can find it.
		item.name = Items[dataIndex].Key;
		item.LoadData(Items[dataIndex]);
		return item;
	}
}
