using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class SmoothFollow : MonoBehaviour
{
    [System.Serializable]
    public class FollowData
    {
        public string name;
        public Vector3 offset;
        public Vector3 lookOffset;
        public float damping = 5;
        public bool useShake;
    }

    public Transform target;
    public List<FollowData> followDatas = new List<FollowData>();
    public FollowData nowFollowData = new FollowData();
    public CanvasGroup fade;
    public float shake = 0.05f;
    CarBackCameraDeal backDeal;

    void Awake()
    {
        backDeal = GetComponent<CarBackCameraDeal>();
    }

    void LateUpdate()
    {
        UpdateCamera(false);
    }

    public void ChangeCameraByName(string name, bool smooth)
    {
        nowFollowData = followDatas.Find(d => d.name == name);
        if (!smooth)
            UpdateCamera(true);
    }

    public void ChangeCameraByNameWithFade(string name, float fadeTime, float delay = 0)
    {
        fade.DOKill();
        fade.DOFade(1, fadeTime / 2).SetDelay(delay).SetUpdate(true).OnComplete(() =>
        {
            ChangeCameraByName(name, false);
            fade.DOFade(0, fadeTime / 2).SetUpdate(true);
        });
    }

    public void UpdateCamera(bool immediately)
    {
        if (target == null)
            return;
        Vector3 offset = nowFollowData.offset;
        if (backDeal != null && backDeal.useAngel && nowFollowData.name.StartsWith("CarBack"))
            offset = Quaternion.Euler(0, backDeal.angle, 0) * offset;
        Vector3 want = target.TransformPoint(offset);
        transform.position = immediately ? want : Vector3.Lerp(transform.position, want, nowFollowData.damping * Time.deltaTime);
        if (nowFollowData.useShake && Time.deltaTime > 0)
            transform.position += new Vector3(Random.Range(-shake, shake), Random.Range(-shake, shake), 0);
        transform.LookAt(target.TransformPoint(nowFollowData.lookOffset));
    }
}
