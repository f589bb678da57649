using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class BuyCarControl : MonoBehaviour, IEnhancedScrollerDelegate
{
    public EnhancedScroller scroller;
    public BuyCarItemView cellPrefab;
    public float cellSize = 300f;

    public void freshData()
    {
        if (scroller.Delegate == null)
        {
            scroller.Delegate = this;
            scroller.ReloadData();
        }
        else
        {
            scroller.RefreshActive();
        }
    }

    public void JumpTo(int index)
    {
        scroller.JumpToDataIndex(index);
    }

    public int GetNumberOfCells(EnhancedScroller s)
    {
        return Garage.single.cars.Count;
    }

    public float GetCellViewSize(EnhancedScroller s, int dataIndex)
    {
        return cellSize;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller s, int dataIndex, int cellIndex)
    {
        BuyCarItemView cell = s.GetCellView(cellPrefab) as BuyCarItemView;
        cell._data = Garage.single.cars[dataIndex];
        cell.RefreshCellView();
        return cell;
    }
}
