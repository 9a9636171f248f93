// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller), a list UI package: no scrolling or
// virtualisation. A plain list makes every cell live, in data order; a looping one makes live the
// seven cells around the one it was jumped to (slot 3), wrapping round the list.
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
        /// <summary>Raised with the index of the cell the list snaps to when a drag ends (see EndDragAt).</summary>
        public Action<int> DragEndEvent;

        public bool Loop;

        /// <summary>The live cells: in data order, or when looping data indices centre-3 .. centre+3.</summary>
        [NonSerialized]
        public List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();

        private readonly List<EnhancedScrollerCellView> recycled = new List<EnhancedScrollerCellView>();

        private int centre;

        public IEnhancedScrollerDelegate Delegate { get; set; }

        /// <summary>Recycles the cells and asks the data source again for those live where the list stands.</summary>
        public void ReloadData()
        {
            foreach (EnhancedScrollerCellView cell in activeCellViews)
            {
                cell.gameObject.SetActive(false);
                recycled.Add(cell);
            }
            activeCellViews.Clear();
            int count = Delegate.GetNumberOfCells(this);
            for (int i = Loop ? centre - 3 : 0; count > 0 && i < (Loop ? centre + 4 : count); i++)
            {
                activeCellViews.Add(Delegate.GetCellView(this, (i % count + count) % count, i));
            }
        }

        /// <summary>Redraws the live cells; the game's cells have no redraw of their own.</summary>
        public void RefreshActive()
        {
        }

        /// <summary>Scrolls to that cell: a looping list then shows the cells around it.</summary>
        public void JumpToDataIndex(int dataIndex)
        {
            if (Loop)
            {
                centre = dataIndex;
                ReloadData();
            }
        }

        /// <summary>The player's drag of the list that ends with that cell at the centre.</summary>
        public void EndDragAt(int dataIndex)
        {
            JumpToDataIndex(dataIndex);
            DragEndEvent?.Invoke(dataIndex);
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
