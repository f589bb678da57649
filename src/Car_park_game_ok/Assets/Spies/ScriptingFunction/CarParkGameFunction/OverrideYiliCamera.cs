using UnityEngine;

public class OverrideYiliCamera : MonoBehaviour
{
    public SmoothFollow.FollowData data;

    public void OverrideTargetData(SmoothFollow follow)
    {
        int i = follow.followDatas.FindIndex(d => d.name == data.name);
        follow.followDatas[i] = data;
        if (follow.nowFollowData.name == data.name)
            follow.nowFollowData = data;
    }
}
