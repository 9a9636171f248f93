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

        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        /// <summary>Cells with the same identifier are reused for one another by GetCellView.</summary>
        public string cellIdentifier;

        [NonSerialized]
        public int dataIndex;

        [NonSerialized]
        public int cellIndex;

        /// <summary>Called by the scroller's RefreshActive: redraw from the cell's data.</summary>
        public virtual void RefreshCellView()
        {
        }
    }

    public class EnhancedScroller : MonoBehaviour
    {
        /// <summary>
        /// Raised with the index of the cell the list snaps to when the player ends a drag. There is no
        /// dragging here: the host raises it (scroller.DragEndEvent(i)).
        /// </summary>
        public Action<int> DragEndEvent;

        /// <summary>The live cells, in data order (activeCellViews[i].dataIndex == i).</summary>
        [NonSerialized]
        public List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();

        private readonly List<EnhancedScrollerCellView> recycled = new List<EnhancedScrollerCellView>();

        public IEnhancedScrollerDelegate Delegate { get; set; }

        /// <summary>Recycles the cells and asks the data source for every cell again.</summary>
        public void ReloadData()
        {
            foreach (EnhancedScrollerCellView cell in activeCellViews)
            {
                if (cell != null)
                {
                    cell.gameObject.SetActive(false);
                    recycled.Add(cell);
                }
            }
            activeCellViews.Clear();
            if (Delegate == null)
            {
                return;
            }
            int count = Delegate.GetNumberOfCells(this);
            for (int i = 0; i < count; i++)
            {
                EnhancedScrollerCellView cell = Delegate.GetCellView(this, i, i);
                if (cell == null)
                {
                    continue;
                }
                cell.dataIndex = i;
                cell.cellIndex = i;
                recycled.Remove(cell);
                if (!cell.gameObject.activeSelf)
                {
                    cell.gameObject.SetActive(true);
                }
                activeCellViews.Add(cell);
            }
        }

        /// <summary>Calls RefreshCellView on each live cell.</summary>
        public void RefreshActive()
        {
            foreach (EnhancedScrollerCellView cell in activeCellViews.ToArray())
            {
                if (cell != null)
                {
                    cell.RefreshCellView();
                }
            }
        }

        /// <summary>Scrolls to the cell of that data index; with every cell live, nothing else changes.</summary>
        public void JumpToDataIndex(int dataIndex)
        {
        }

        /// <summary>
        /// A cell view for the data source's GetCellView: a recycled one with the prefab's
        /// cellIdentifier, else a new copy of the prefab under the scroller.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            for (int i = 0; i < recycled.Count; i++)
            {
                EnhancedScrollerCellView old = recycled[i];
                if (old != null && old.cellIdentifier == cellPrefab.cellIdentifier && old.GetType() == cellPrefab.GetType())
                {
                    recycled.RemoveAt(i);
                    old.gameObject.SetActive(true);
                    return old;
                }
            }
            recycled.RemoveAll(c => c == null);
            GameObject go = (GameObject)Instantiate(cellPrefab.gameObject);
            go.transform.SetParent(transform, false);
            go.SetActive(true);
            return (EnhancedScrollerCellView)go.GetComponent(cellPrefab.GetType());
        }
    }
}
