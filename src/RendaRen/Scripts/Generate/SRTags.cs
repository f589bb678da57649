// NOTE: Generated code may be modified. However, generated code will be regenerated as soon as the project
// is re-imported or compiled. Consider modifications to be temporary.

using TypeSafe;

/// <summary>
/// Tags in Tags and Layers Manager.
/// </summary>
public sealed class SRTags
{
    /// <summary>
    /// Generator marker. Regeneration overwrites any hand edits in this file.
    /// </summary>
    private const string _tsInternal = "1.2.1-Unity4";

    /// <summary>
    /// Tag names are constants, so they can be used in switch cases and compared against
    /// GameObject.tag.
    /// </summary>
    public const string Untagged = "Untagged";

    public const string Respawn = "Respawn";

    public const string Finish = "Finish";

    public const string EditorOnly = "EditorOnly";

    public const string MainCamera = "MainCamera";

    public const string Player = "Player";

    public const string GameController = "GameController";

    public const string Parent = "Parent";

    public const string MissionPoint = "MissionPoint";

    public const string FinalPoint = "FinalPoint";

    /// <summary>Do not use: Private constructor</summary>
    private SRTags() { }

    #region All Tags
    /// <summary>
    /// Returns the complete list of Tags.
    /// </summary>
    private static System.Collections.Generic.IList<string> __all = new System.Collections.ObjectModel.ReadOnlyCollection<string>(new string[] {
              Untagged
            , Respawn
            , Finish
            , EditorOnly
            , MainCamera
            , Player
            , GameController
            , Parent
            , MissionPoint
            , FinalPoint
        });
    /// <summary>
    /// Read-only list that follows the declaration order of the constants above.
    /// </summary>
    public static System.Collections.Generic.IList<string> All { get { return __all; } }
    #endregion
}
