public class WheelItemControl : CarItemControl
{
    protected override CarItemsView.ItemType Type { get { return CarItemsView.ItemType.wheel; } }
}
