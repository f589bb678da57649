/*
 * Registers a map area block with the minimap's single instance so that it is drawn as a sprite
 * image, and destroys that image when the block is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class MiniMapKuai : MonoBehaviour
{

	public Image inMiniMapUI;

	public Sprite mapSprite;

	public float size = 130;

	public Color uiColor = Color.white;

	
	void Start ()
	{
		if(MiniMap.single!=null && inMiniMapUI==null)
			MiniMap.single.AddMapKuai(this);
	}

	void OnEnable()
	{
		
		if(MiniMap.single!=null)
			MiniMap.single.AddMapKuai(this);
	}

	void OnDisable()
	{
		if(MiniMap.single!=null)
			Destroy(inMiniMapUI.gameObject);
	}
}
