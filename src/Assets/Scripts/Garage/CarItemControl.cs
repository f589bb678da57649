using UnityEngine;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

// the paint or wheel list of the current car in its scroller
public abstract class CarItemControl : MonoBehaviour, IEnhancedScrollerDelegate
{
    public EnhancedScroller scroller;
    public CarItemsView cellPrefab;
    public float cellSize = 150f;

    protected abstract CarItemsView.ItemType Type { get; }

    List<GDEItemData> Items()
    {
        GDECarData car = Garage.single.GetNowCar();
        return Type == CarItemsView.ItemType.paint ? car.paint_list : car.wheel_list;
    }

    // newCar: the list is another car's, so reload it at that car's current item
    public void FreshView(bool newCar)
    {
        if (newCar || scroller.Delegate == null)
        {
            NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
            scroller.Delegate = this;
            scroller.ReloadData();
            JumpTo(Type == CarItemsView.ItemType.paint ? Garage.single.GetNowPaintNumber() : Garage.single.GetNowWheelNumber());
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

    void FreashPartyBusSurface()
    {
        scroller.RefreshActive();
    }

    public int GetNumberOfCells(EnhancedScroller s)
    {
        return Items().Count;
    }

    public float GetCellViewSize(EnhancedScroller s, int dataIndex)
    {
        return cellSize;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller s, int dataIndex, int cellIndex)
    {
        CarItemsView cell = s.GetCellView(cellPrefab) as CarItemsView;
        cell._data = Items()[dataIndex];
        cell.type = Type;
        cell.RefreshCellView();
        return cell;
    }
}
