// Replacement for ExtensityMethodLibrary: the SetGameObjectLayer extension
using UnityEngine;

namespace ExtensityMethodLibrary
{
    public static class GameObjectExtensions
    {
        public static void SetGameObjectLayer(this GameObject go, int layer, bool includeChildren)
        {
            foreach (Transform t in includeChildren ? go.GetComponentsInChildren<Transform>(true) : new[] { go.transform })
                t.gameObject.layer = layer;
        }
    }
}
