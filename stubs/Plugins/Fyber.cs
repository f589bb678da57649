// Replacement for the Fyber plugin: its settings asset type only (named by SRResources)
using UnityEngine;

namespace FyberPlugin
{
    public class FyberSettings : ScriptableObject { }
}
