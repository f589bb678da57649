// Replacement for EnhancedScroller (EnhancedUI.EnhancedScroller): a window of recycled cell views around the centred data index
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        public string cellIdentifier;
        public int cellIndex, dataIndex;

        public virtual void RefreshCellView() { }
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public IEnhancedScrollerDelegate Delegate;
        public bool Loop;
        public int visibleCellCount = 7;
        public int centerDataIndex;
        public List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();
        public event Action<int> DragEndEvent;
        List<EnhancedScrollerCellView> recycled = new List<EnhancedScrollerCellView>();

        public void ReloadData()
        {
            foreach (EnhancedScrollerCellView v in activeCellViews)
            {
                v.gameObject.SetActive(false);
                recycled.Add(v);
            }
            activeCellViews.Clear();
            int n = Delegate.GetNumberOfCells(this);
            int count = Loop && n > 0 ? visibleCellCount : Mathf.Min(n, visibleCellCount);
            int first = centerDataIndex - visibleCellCount / 2;
            if (!Loop)
                first = Mathf.Clamp(first, 0, Mathf.Max(0, n - visibleCellCount));
            for (int i = first; i < first + count; i++)
            {
                int d = (i % n + n) % n;
                EnhancedScrollerCellView v = Delegate.GetCellView(this, d, i);
                v.dataIndex = d;
                v.cellIndex = i;
                activeCellViews.Add(v);
            }
        }

        public void JumpToDataIndex(int dataIndex)
        {
            centerDataIndex = dataIndex;
            ReloadData();
        }

        public void RefreshActive()
        {
            foreach (EnhancedScrollerCellView v in activeCellViews)
                v.RefreshCellView();
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            EnhancedScrollerCellView v = recycled.Find(c => c.cellIdentifier == cellPrefab.cellIdentifier);
            if (v == null)
                v = Instantiate(cellPrefab, transform);
            recycled.Remove(v);
            v.gameObject.SetActive(true);
            return v;
        }

        // what a finger drag ending on that cell does
        public void EndDragAt(int dataIndex)
        {
            JumpToDataIndex(dataIndex);
            DragEndEvent?.Invoke(dataIndex);
        }
    }
}
