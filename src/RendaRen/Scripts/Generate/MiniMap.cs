/*
 * Draws a minimap of world objects on a UI panel and tweens it between a small corner view and a
 * larger, draggable view. Each frame, Update maps the world X and Z of every registered point to a
 * UI position scaled by the animated scale value. It turns each icon to match its object's Y
 * rotation, keeps always-shown icons inside the limit markers or the range circle, and moves the
 * map so the player icon stays at the origin. MiniMapPoint and MiniMapKuai register through the
 * static single instance, which Awake sets. OpenBigMap and CloseBigMap use inTweening to block
 * overlapping tweens, and they can pause game time while the map is open.
 */
using System;

using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.EventSystems;

using UnityEngine.UI;
public class MiniMap : MonoBehaviour,IPointerDownHandler {

	public List<MiniMapPoint> points;

    /// <summary>
    /// Clamp markers read by FreashPoints by world position: index 0 is the top edge, 1 the bottom,
    /// 2 the left and 3 the right.
    /// </summary>
    public Transform[] limits;

    public RectTransform mapImageRoot;
    public Vector3 mapImageRootScale;

    public RectTransform map;

    public RectTransform center;


    public ScrollRect drager;

    /// <summary>
    /// Added to each world X/Z pair before scaling, which moves the world origin on the map image.
    /// </summary>
    public Vector2 centeroffset;

    public bool followPlayer;

    public bool isAngleFollowPlayer;
    /// <summary>
    /// Holds isAngleFollowPlayer while the big map is open, because opening forces rotation off.
    /// </summary>
    bool oldAngleFollowPlayer;
    /// <summary>
    /// True from the start of an open or close tween until its OnComplete runs; while true, a
    /// second open or close is ignored.
    /// </summary>
    bool inTweening;

    public bool setTimeScale;


    #region single
    public static MiniMap single;
    #endregion

    //设置小地图范围
    public bool useRange;
    public Transform rangePoint;//范围球离地面的点最好位于地面
    /// <summary>
    /// Radius of the circle that holds always-shown icons in the small view; when useRange is on,
    /// FreshRange recomputes it from rangePoint.
    /// </summary>
    public float range = 1;





    public Button closeButton;
    public GameObject[] closeFlags;

    public Button openButton;
    public GameObject[] openFlags;

    [Header("关闭地图大小")]
    public float scale = 1;
    public float closeMapScale=0.5f;
    public Vector2 closeMapSize=new Vector2(160,160);
    public Vector2 closeMapAnchorPosition=new Vector2(90,-90);

    [Header("放大地图大小")]
    public float openMapScale=1;
    public Vector2 openMapSize=new Vector2(600,350);
    public Vector2 openMapAnchorPosition=new Vector2(400,-240);

    [Header("过度动画时间")]
    public float tweenDuration=0.5f;

    Vector2 oldPos;
    Vector2 oldSize;

    bool isOpen;
    /// <summary>
    /// TimeManager.scale saved by OpenBigMap and restored by CloseBigMap.
    /// </summary>
    float timeScaleBeforeOpen = 1;


    RectTransform _rectTransform;

     /// <summary>
     /// Scratch vectors that FreashPoints reuses each frame; they are static, so all instances
     /// share them.
     /// </summary>
     static Vector2 positionSave = Vector2.zero;
    static Vector3 vec3Save = Vector3.zero;
    static float angleSave = 0;
   
    /// <summary>
    /// Fetches the RectTransform on first use and caches it, so it works even before the field is
    /// set.
    /// </summary>
    private  RectTransform GetRectTransform
    {
        get
        {
            if (_rectTransform == null)
            {

                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }     
    /// <summary>
    /// Registers this as the single instance and records the small view's scene size and position
    /// as the close targets, which overrides the inspector values of closeMapSize and
    /// closeMapAnchorPosition. The starting zoom is closeMapScale.
    /// </summary>
    void Awake ()
    {
        _rectTransform = GetComponent<RectTransform>();
        single = this;
        drager.enabled = false;
        if (closeButton != null)
        {
            closeButton.onClick.AddListener(OnClose);
            closeButton.gameObject.SetActive(false);
        }

        oldPos = GetRectTransform.anchoredPosition;
        oldSize= GetRectTransform.sizeDelta;

        scale = closeMapScale;

        closeMapSize = GetRectTransform.sizeDelta;
        closeMapAnchorPosition = GetRectTransform.anchoredPosition;


    }

    /// <summary>
    /// Sizes the map container to the map image size times openMapScale; for example, a 1000×800
    /// image with openMapScale 1 gives a 1000×800 map.
    /// </summary>
    void Start()
    {
        FreshRange();
        map.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, mapImageRoot.rect.size.x * openMapScale);
        map.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, mapImageRoot.rect.size.y * openMapScale);

        ToggleMapState(false);
    }
    [ContextMenu("FreshRange")]
    public void FreshRange()
    {
       
            if (useRange)
            {
                // Range is the vertical world distance from this object to rangePoint; for
                // example, rangePoint at y 150 and this object at y 100 give a range of 50.
                range = rangePoint.position.y - transform.position.y;
            }
       

    }

    void Update()
    {
        FreashPoints();
        

    }
    [ContextMenu("Open")]
    public void OpenBigMap()
    {
        if (inTweening)
            return;
        inTweening = true;
        center.DOKill();
        GetRectTransform.DOKill();
        this.DOKill();
        // SetUpdate(true) makes this tween and the others ignore Unity's time scale.
        DOTween.To(() => scale, x => scale = x, openMapScale, tweenDuration).SetUpdate(true);
        // Saves the rotation mode and turns it off while open; the map and centre go back to the
        // origin, and the centre is turned upright.
        oldAngleFollowPlayer = isAngleFollowPlayer;
        isOpen = true;
        isAngleFollowPlayer = false;

        map.anchoredPosition = Vector3.zero;
        center.anchoredPosition = Vector3.zero;

        center.DORotate(Vector3.zero, tweenDuration)
            .SetUpdate(true);

        drager.enabled = true;





        GetRectTransform.DOSizeDelta(openMapSize, tweenDuration)
            .SetUpdate(true);
        // Only the position tween carries OpenOver, which clears inTweening when the move ends.
        GetRectTransform.DOAnchorPos(openMapAnchorPosition,tweenDuration)
            .OnComplete(OpenOver)
            .SetUpdate(true);
        
        if(setTimeScale)
        {
            // Saves the current game time scale before pausing, so that CloseBigMap can restore
            // it.
            timeScaleBeforeOpen = TimeManager.scale;
            TimeManager.scale = 0;
        }

        ToggleCloseFlag(isOpen);
        ToggleOpenFlag(!isOpen);

    }
    void OpenOver()
    {

        inTweening = false;


        {
            // Stops centring on the player once the map is open, so FreashPoints does not undo
            // ScrollRect dragging every frame.
            followPlayer = false;
        }

        if (closeButton != null)
        {
            closeButton.gameObject.SetActive(true);
        }
        if (setTimeScale)
            TimeManager.scale = 0;


    }
    /// <summary>
    /// True shows the close button and close flags and hides the open ones; false does the reverse.
    /// </summary>
    public void ToggleMapState(bool openStateFalg)
    {
        ToggleCloseFlag(openStateFalg);
        ToggleOpenFlag(!openStateFalg);


    }
    void ToggleOpenFlag(bool flag)
    {
        if (openButton != null)
        {
            ToggleButton(openButton.gameObject,flag);
        }
        for (int a = 0; a < openFlags.Length; a++)
        {
            ToggleButton(openFlags[a], flag);
        }

    }

    void ToggleCloseFlag(bool flag)
    {
        if (closeButton != null)
        {
            ToggleButton(closeButton.gameObject,flag);
        }
        for (int a = 0; a < closeFlags.Length; a++)
        {
            ToggleButton(closeFlags[a],flag);
        }

    }
    /// <summary>
    /// SetActive is called only when the state actually changes, and a null target is skipped.
    /// </summary>
    public void ToggleButton(GameObject target,bool flag)
    {
        if (target != null)
        {
            if(target.activeSelf!=flag)
            target.SetActive(flag);
        }
    }

    [ContextMenu("Close")]
    public void CloseBigMap()
    {
        if (inTweening)
            return;
        inTweening = true;
        center.DOKill();
        GetRectTransform.DOKill();
        this.DOKill();
        DOTween.To(() => scale, x => scale = x, closeMapScale, tweenDuration).SetUpdate(true);
       
        // Restores the rotation mode saved by OpenBigMap. If that mode is on, the centre tweens to
        // the negated rotation of the player icon so the player faces up; otherwise it tweens back
        // to upright.
        isAngleFollowPlayer = oldAngleFollowPlayer;
        drager.enabled = false;
        isOpen= false;
        GetRectTransform.DOSizeDelta(closeMapSize, tweenDuration)
           .SetUpdate(true);
        GetRectTransform.DOAnchorPos(closeMapAnchorPosition, tweenDuration)
            .OnComplete(CloseBigMapOver)
            .SetUpdate(true);

        map.anchoredPosition = Vector3.zero;
        center.anchoredPosition = Vector3.zero;
        if (isAngleFollowPlayer)
        {
            for (int a = 0; a < points.Count; a++)
            {
                if (points[a].type == MiniMapPoint.MiniPointType.Player)
                {
                   
                    center.DORotate(-points[a].inMiniMapUI.transform.localEulerAngles, tweenDuration)
                        .SetUpdate(true);
                    ;
                }
            }
        }
        else
        {
            center.DORotate(Vector3.zero, tweenDuration)
                    .SetUpdate(true);

        }

        // Centring on the player starts again at once, while the size and position are still
        // tweening.
        followPlayer = true;

        if (closeButton != null)
        {
            closeButton.gameObject.SetActive(false);
        }

        // Restores the game time scale that was saved at open.
        if (setTimeScale)
            TimeManager.scale = timeScaleBeforeOpen;



        // The close controls are hidden now; the open controls come back only in CloseBigMapOver,
        // when the tween ends.
        ToggleCloseFlag(isOpen);
    }
    public void CloseBigMapOver()
    {
        inTweening = false;

        ToggleOpenFlag(!isOpen);
    }
    void FreashPoints()
    {
        // scale is tweened between closeMapScale and openMapScale, and it multiplies the map image
        // and every icon position.
        mapImageRoot.localScale = Vector3.one * scale;
        for (int a = 0; a < points.Count; a++)
        {

            // Maps world X/Z to the icon's anchored position: a point at world (10, 0, 20) with
            // centeroffset (5, 5) and scale 0.5 gives (15, 25) × 0.5 = (7.5, 12.5).
            positionSave.x = points[a].transform.position.x;
            positionSave.y = points[a].transform.position.z;
            points[a].inMiniMapUI.GetComponent<RectTransform>().anchoredPosition =
                (centeroffset + positionSave) * scale;


            // The icon's Z rotation is the negated world yaw, so a heading of 90 degrees turns the
            // icon by -90 on the map.
            points[a].inMiniMapUI.transform.localEulerAngles =
                    new Vector3(0, 0, -points[a].transform.eulerAngles.y);

          

            if (points[a].alwaysShow)
            {

                vec3Save = points[a].inMiniMapUI.transform.position;

                // In the open view, or when useRange is off, the icon is clamped to the rectangle
                // of the limit markers; otherwise it is pulled back into the circle of radius
                // range around center.
                if (!useRange || isOpen)
                {
                    if (vec3Save.y > limits[0].position.y)
                    {
                        vec3Save.y = limits[0].position.y;
                    }
                    if (vec3Save.y < limits[1].position.y)
                    {
                        vec3Save.y = limits[1].position.y;

                    }

                    if (vec3Save.x < limits[2].position.x)
                    {
                        vec3Save.x = limits[2].position.x;

                    }
                    if (vec3Save.x > limits[3].position.x)
                    {
                        vec3Save.x = limits[3].position.x;

                    }
                }
                else
                {
                    FreshRange();
                    if (Vector3.Distance(vec3Save, center.position) > range)
                    {

                        // Moves the icon along the line from center until it lies exactly range
                        // away; for example, with range 50, an icon 80 away ends 50 away in the
                        // same direction.
                        vec3Save = center.position + (vec3Save - center.position).normalized * range;

                    }
                }

                points[a].inMiniMapUI.transform.position = vec3Save;

            }


            // Moves the map by the negated position of the player icon, which keeps the player
            // icon at the map origin.
            if (followPlayer && points[a].type == MiniMapPoint.MiniPointType.Player)
            {
                map.anchoredPosition = -points[a].inMiniMapUI.GetComponent<RectTransform>().anchoredPosition;

            }


            // In the small view with rotation following on, the centre turns against the player
            // icon, so the player keeps heading up.
            if (isAngleFollowPlayer && !isOpen)
            {
                if (points[a].type == MiniMapPoint.MiniPointType.Player)
                    center.localEulerAngles = -points[a].inMiniMapUI.transform.localEulerAngles;
            }
        }




    }

 

    public void RemovePoint(MiniMapPoint miniPoint)
    {

        for (int a = 0; a < points.Count; a++)
        {
            if (points[a] == miniPoint)
            {
                Destroy(points[a].inMiniMapUI.gameObject);
                points.RemoveAt(a);


            }

        }


    }

    /// <summary>
    /// Creates one Image for a map block under mapImageRoot at its world X/Z plus centeroffset.
    /// Unlike points, it is placed once and not every frame, and SetAsFirstSibling draws it behind
    /// the other children of mapImageRoot.
    /// </summary>
    public void AddMapKuai(MiniMapKuai miniMapKuai)
    {
        GameObject point = new GameObject();
        point.name = miniMapKuai.gameObject.name;
        miniMapKuai.inMiniMapUI = point.AddComponent<Image>();

        miniMapKuai.inMiniMapUI.sprite = miniMapKuai.mapSprite;

        point.transform.SetParent(mapImageRoot);

        miniMapKuai.inMiniMapUI.GetComponent<RectTransform>().sizeDelta = new Vector2(miniMapKuai.size, miniMapKuai.size);
        point.transform.localScale = Vector3.one;
        point.transform.localPosition = new Vector3(miniMapKuai.transform.position.x + centeroffset.x, miniMapKuai.transform.position.z + centeroffset.y);
        point.transform.localEulerAngles =
            new Vector3(0, 0, -miniMapKuai.transform.eulerAngles.y);

        point.transform.SetAsFirstSibling();
        miniMapKuai.inMiniMapUI.color = miniMapKuai.uiColor;

    }
    public void AddPoint(MiniMapPoint miniPoint)
    {

        // A point already in the list is ignored, so calls from both Start and OnEnable register
        // it only once.
        for (int a = 0; a < points.Count; a++)
        {
            if (points[a] == miniPoint)
                return;

        }


        GameObject point = new GameObject();
        point.name = miniPoint.gameObject.name;
        miniPoint.inMiniMapUI = point.AddComponent<Image>();

        miniPoint.inMiniMapUI.sprite = miniPoint.pointSptite;

        // Icons go under map; FreashPoints sets their positions every frame, so none is set here.
        point.transform.SetParent(map, true);

        miniPoint.inMiniMapUI.GetComponent<RectTransform>().sizeDelta = new Vector2(miniPoint.width, miniPoint.height);
        point.transform.localScale = Vector3.one;
        miniPoint.inMiniMapUI.color = miniPoint.uiColor;
        points.Add(miniPoint);
    }
   
    /// <summary>
    /// A press on the small map opens the big view; presses while it is open are ignored.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!isOpen)
        {
            OpenBigMap();
        }
    }

    public void OnClose()
    {
        CloseBigMap();
    }



    /// <summary>
    /// Uses the same mapping as FreashPoints: world X and Z plus centeroffset, times the current
    /// scale.
    /// </summary>
    public Vector3 WorldToMapPosition(Vector3 position)
    {
        Vector3 vec = Vector3.zero;
        vec.x = position.x + centeroffset.x;
        vec.y = position.z + centeroffset.y;
        return vec * scale;
    }

	/// <summary>
	/// Points target along worldforward, reads the yaw that results, then sets its local rotation
	/// to a Z spin of minus that yaw, the same way FreashPoints turns icons.
	/// </summary>
	public void WorldForwardToMapUp(Transform target,Vector3 worldforward)
	{
		target.forward = worldforward.normalized;
		worldforward = target.eulerAngles;
		target.localEulerAngles = Vector3.forward*(-worldforward.y);

	}
	/// <summary>
	/// Applies the same yaw-to-Z conversion from the target's current rotation and returns the
	/// world Euler angles read before the change.
	/// </summary>
	public Vector3 WorldForwardToMapUp(Transform target)
	{
		Vector3 v = target.eulerAngles;
		target.localEulerAngles = Vector3.forward*(-v.y);
		return v;
	}



    #region 添加任务导航提示和任务提示
    /// <summary>
    /// 添加任务导航提示和任务提示的容器
    /// </summary>
    /// <returns></returns>
    public RectTransform NavigationItemParent()
    {
        return GetGroupItemParent("NavigationItemGroup");
    }

    public RectTransform MissionItemParent()
    {
        return GetGroupItemParent("MissionItemGroup");
    }

    /// <summary>
    /// 创建或反回一个分组Item的parent
    /// </summary>
    /// <param name="groupName"></param>
    /// <returns></returns>
    public RectTransform GetGroupItemParent(string groupName)
    {
        // Creates each group container once, stretched to fill the parent of mapImageRoot, and
        // caches it by name; later calls return the cached container.
        if(grounpParents==null)
        {
            grounpParents = new Dictionary<string, RectTransform>();
        }
        if(!grounpParents.ContainsKey(groupName))
        {
            RectTransform g = new GameObject(groupName).AddComponent<RectTransform>();

            g.parent = mapImageRoot.parent;
            g.pivot = Vector3.one * 0.5f;
            g.anchorMin = Vector2.zero;
            g.anchorMax = Vector2.one;
            g.offsetMin = Vector2.zero;
            g.offsetMax = Vector2.zero;

            g.localPosition = Vector3.zero;
            g.localRotation = Quaternion.identity;
            g.localScale = Vector3.one;

            grounpParents.Add(groupName, g);

            // Places the new group after mapImageRoot, offset by the number of groups so far; for
            // example, with mapImageRoot at index 0, the first group goes to 1 and the second to
            // 2.
            g.SetSiblingIndex(mapImageRoot.GetSiblingIndex()+grounpParents.Count);
        }
        return grounpParents[groupName];
    }

    Dictionary<string, RectTransform> grounpParents;
    #endregion
}
