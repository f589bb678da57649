using UnityEngine;
using System.Collections.Generic;

public class LevelListMaker : MonoBehaviour
{
    public GameObject template;
    public Transform parent;

    public List<GameObject> MakeList(int count)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(template);
            item.name = template.name;
            item.transform.SetParent(parent, false);
            item.SetActive(true);
            list.Add(item);
        }
        return list;
    }
}
