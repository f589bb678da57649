// NOTE: Generated code may be modified. However, generated code will be regenerated as soon as the project
// is re-imported or compiled. Consider modifications to be temporary.

using TypeSafe;

/// <summary>
/// Sorting Layers in Tags and Layers Manager.
/// </summary>
public sealed class SRSortingLayers
{
    /// <summary>
    /// Generator marker. Regeneration overwrites any hand edits in this file.
    /// </summary>
    private const string _tsInternal = "1.2.1-Unity4";

    /// <summary>Do not use: Private constructor</summary>
    private SRSortingLayers() { }

    #region All Sorting Layers
    /// <summary>
    /// Returns the complete list of Sorting Layers.
    /// </summary>
    private static System.Collections.Generic.IList<SortingLayer> __all = new System.Collections.ObjectModel.ReadOnlyCollection<SortingLayer>(new SortingLayer[] {
              new SortingLayer("Default", 0)
        });

    /// <summary>
    /// Layer id: 0
    /// </summary>
    public static SortingLayer Default { get { return __all[0]; } }

    /// <summary>
    /// Read-only list that holds only the Default layer, whose id is 0.
    /// </summary>
    public static System.Collections.Generic.IList<SortingLayer> All { get { return __all; } }
    #endregion
}
