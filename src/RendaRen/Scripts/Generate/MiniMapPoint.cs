/*
 * Marks an object for tracking on the minimap: it adds itself to the single MiniMap on Start and
 * OnEnable and removes itself on OnDisable. MiniMap then reads its type, sprite, colour, size and
 * alwaysShow flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class MiniMapPoint : MonoBehaviour
{
    #region type
    public enum MiniPointType
    {
        Player,
        Other,
    }
    #endregion


    public Sprite pointSptite;

	public Image inMiniMapUI;

	public MiniPointType type = MiniPointType.Other;


	public Color uiColor = Color.white;
    //设置是否一直显示
    //如果一直显示会保持在范围内
    public bool alwaysShow = true;

    //地图图标大小
    public float width = 32;
    public float height = 32;
    void Start()
    {
        if (MiniMap.single != null)
            MiniMap.single.AddPoint(this);
    }
    void OnEnable()
    {
        if (MiniMap.single != null)
            MiniMap.single.AddPoint(this);
    }
    void OnDisable()
    {
        if (MiniMap.single != null)
            MiniMap.single.RemovePoint(this);
    }
    



}
