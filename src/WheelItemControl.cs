/*
 * Binds the item list to the garage's wheel scroller, marking each cell as a wheel and jumping to
 * the car's current wheel.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

/// <summary>The garage wheel list: the current car's wheels.</summary>
public class WheelItemControl : ItemListControl
{
	protected override EnhancedScroller Scroller { get { return garage.wheelScroller; } }
	/// <summary>
	/// Read anew on every scroller call, so a reload after changing car lists that car's wheels.
	/// </summary>
	protected override List<GDEItemData> Items { get { return garage.GetNowCar().wheel_list; } }
	protected override ItemBuyButton.ItemType Type { get { return ItemBuyButton.ItemType.wheel; } }
	protected override int NowNumber { get { return garage.GetNowWheelNumber(); } }
}
