public class PaintItemControl : CarItemControl
{
    protected override CarItemsView.ItemType Type { get { return CarItemsView.ItemType.paint; } }
}
