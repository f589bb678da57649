/*
 * Moves this object to the layer named targetlayerName through the SetGameObjectLayer extension.
 * This happens in Awake when initInAwake is true, otherwise in Start, or on demand from the
 * context menu.
 */
using UnityEngine;
using ExtensityMethodLibrary;

public class SetGameObjectLayer : MonoBehaviour
{
    public string targetlayerName = "Ground";

    public bool initInAwake = true;

    public void Awake()
    {
        if (initInAwake)
        {
            SetToTargetLayer();
        }
    }

    public void Start()
    {
        if (!initInAwake)
        {
            SetToTargetLayer();
        }
    }

    [ContextMenu("SetToTargetLayer")]
    public void SetToTargetLayer()
    {
        gameObject.SetGameObjectLayer(LayerMask.NameToLayer(targetlayerName), true);
    }
}
