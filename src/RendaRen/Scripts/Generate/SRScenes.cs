// NOTE: Generated code may be modified. However, generated code will be regenerated as soon as the project
// is re-imported or compiled. Consider modifications to be temporary.

using TypeSafe;

/// <summary>
/// All Scenes in Build Settings.
/// </summary>
public sealed class SRScenes
{
    /// <summary>
    /// Generator marker. Regeneration overwrites any hand edits in this file.
    /// </summary>
    private const string _tsInternal = "1.2.1-Unity4";

    /// <summary>Do not use: Private constructor</summary>
    private SRScenes() { }

    #region All Scenes
    /// <summary>
    /// Returns the complete list of Scenes.
    /// </summary>
    private static System.Collections.Generic.IList<Scene> __all = new System.Collections.ObjectModel.ReadOnlyCollection<Scene>(new Scene[] {
              new Scene("Spalsh", 0)
            , new Scene("Cover", 1)
            , new Scene("Garage", 2)
            , new Scene("Loading", 3)
            , new Scene("ingame", 4)
        });

    /// <summary>
    /// Scenes/Spalsh
    /// </summary>
    public static Scene Spalsh { get { return __all[0]; } }
    /// <summary>
    /// Scenes/Cover
    /// </summary>
    public static Scene Cover { get { return __all[1]; } }
    /// <summary>
    /// Scenes/Garage
    /// </summary>
    public static Scene Garage { get { return __all[2]; } }
    /// <summary>
    /// Scenes/Loading
    /// </summary>
    public static Scene Loading { get { return __all[3]; } }
    /// <summary>
    /// Scenes/ingame
    /// </summary>
    public static Scene ingame { get { return __all[4]; } }

    /// <summary>
    /// The list is read-only and in build order. Each index matches the build index given to its
    /// Scene, for example Garage at 2.
    /// </summary>
    public static System.Collections.Generic.IList<Scene> All { get { return __all; } }
    #endregion
}
