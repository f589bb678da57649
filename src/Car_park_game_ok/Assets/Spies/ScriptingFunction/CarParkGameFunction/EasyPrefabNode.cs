using UnityEngine;

public class EasyPrefabNode : MonoBehaviour
{
    public bool AutoCreat = true;
    public GameObject[] prefabs;

    void Start()
    {
        if (AutoCreat)
            LoadAsset();
    }

    public void LoadAsset()
    {
        foreach (GameObject prefab in prefabs)
            Instantiate(prefab).transform.SetParent(transform, false);
    }
}
