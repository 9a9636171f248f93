// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller), a list UI package: no scrolling or
// virtualisation. Every cell the data source asks for is made live under the scroller, in data order.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    /// <summary>The data source of a scroller.</summary>
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);

        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
    }

    public class EnhancedScroller : MonoBehaviour
    {
        /// <summary>Raised with the index of the cell the list snaps to when a drag ends: here the host raises it.</summary>
        public Action<int> DragEndEvent;

        /// <summary>The live cells, in data order.</summary>
        [NonSerialized]
        public List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();

        private readonly List<EnhancedScrollerCellView> recycled = new List<EnhancedScrollerCellView>();

        public IEnhancedScrollerDelegate Delegate { get; set; }

        /// <summary>Recycles the cells and asks the data source for every cell again.</summary>
        public void ReloadData()
        {
            foreach (EnhancedScrollerCellView cell in activeCellViews)
            {
                cell.gameObject.SetActive(false);
                recycled.Add(cell);
            }
            activeCellViews.Clear();
            int count = Delegate.GetNumberOfCells(this);
            for (int i = 0; i < count; i++)
            {
                activeCellViews.Add(Delegate.GetCellView(this, i, i));
            }
        }

        /// <summary>Redraws the live cells; the game's cells have no redraw of their own.</summary>
        public void RefreshActive()
        {
        }

        /// <summary>Scrolls to that cell; with every cell live, nothing changes.</summary>
        public void JumpToDataIndex(int dataIndex)
        {
        }

        /// <summary>A cell for the data source's GetCellView: a recycled one, else a new copy of the prefab under the scroller.</summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            GameObject go;
            if (recycled.Count > 0)
            {
                go = recycled[0].gameObject;
                recycled.RemoveAt(0);
            }
            else
            {
                go = (GameObject)Instantiate(cellPrefab.gameObject);
                go.transform.SetParent(transform, false);
            }
            go.SetActive(true);
            return (EnhancedScrollerCellView)go.GetComponent(cellPrefab.GetType());
        }
    }
}
