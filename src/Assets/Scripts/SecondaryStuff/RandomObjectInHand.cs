/*
 * Chooses what a checkpoint offers. ChangeObject picks a type, shows only the matching entry of
 * views and sets checkPoint_Type. For a gift, it may place a copy of a random prefab at
 * targetPosition through CopyObj. It runs on Start only when autoAdd is set, and also from the
 * context menu.
 */
using UnityEngine;

public class RandomObjectInHand : MonoBehaviour {
    public checkPointType checkPoint_Type;
    public Transform targetPosition;//checkPoint上物体的位置

	public GameObject[] inHandObjects;

	public GameObject nowObj;

	public GameObject[] views;


	public bool autoAdd = false;

	public int pesent = 50;

    public int itemIndex = -1;

	// Use this for initialization
	void Start () {

        if (autoAdd)
        {
            ChangeObject();
        }
	}

    //随机选择自动作将以下资源放到物体上
    [ContextMenu("ChangeObject")]
    public void ChangeObject()
    {
		// Outside free mode the type stays 2. In free mode, Random.Range(0,100) yields 0 to 99,
		// and the 21 values from 0 to 20 give type 1.
		int type = 2;

		if(CarParkGameRule.single.isFreeMode)
		{
			int num = Random.Range(0,100);
			if(num<=20)
			{
				type = 1;
			}
			else{
				type = 2;
			}
		}

		for(int i=0;i<views.Length;i++)
		{
			if(i == type)
			{
				views[i].gameObject.SetActive(true);
			}
			else{
				views[i].gameObject.SetActive(false);
			}
		}

		if(nowObj!=null)
		{
			Destroy (nowObj);
		}

		switch(type)
		{
			case 0:
				checkPoint_Type = checkPointType.oil;
				break;
			case 1:
				checkPoint_Type = checkPointType.nos;
				break;
			case 2:
				checkPoint_Type = checkPointType.gift;

				// pesent is the chance out of 100 of placing an item. With 50, draws from 0 to 49
				// pick a random inHandObjects entry, and draws from 50 to 99 set itemIndex to -1.
				if (Random.Range(0, 100) < pesent) {
					itemIndex = Random.Range (0, inHandObjects.Length);
					CopyObj (inHandObjects [itemIndex]);
				} else {
					itemIndex = -1;
				}
				break;
		}
    }

	public GameObject CopyObj(GameObject _prefab)
    {
		if(nowObj!=null)
		{
			Destroy (nowObj);
		}
		nowObj = Object.Instantiate(_prefab);
        nowObj.transform.SetParent(targetPosition.parent);
        nowObj.transform.position = targetPosition.position;
        nowObj.transform.eulerAngles = targetPosition.eulerAngles;
        nowObj.transform.localScale = targetPosition.transform.localScale;
		return nowObj;
    }

    public enum checkPointType
    {
        gift = 0,
        oil = 1,
        nos = 2,
    }
}
