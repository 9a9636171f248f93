/*
 * Binds the item list to the garage's paint scroller, marking each cell as a paint and jumping to
 * the car's current paint.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

/// <summary>The garage paint list: the current car's paints.</summary>
public class PaintItemControl : ItemListControl
{
	protected override EnhancedScroller Scroller { get { return garage.paintScroller; } }
	/// <summary>
	/// Read anew on every scroller call, so a reload after changing car lists that car's paints.
	/// </summary>
	protected override List<GDEItemData> Items { get { return garage.GetNowCar().paint_list; } }
	protected override ItemBuyButton.ItemType Type { get { return ItemBuyButton.ItemType.paint; } }
	protected override int NowNumber { get { return garage.GetNowPaintNumber(); } }
}
