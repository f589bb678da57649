/*
 * Shows the "Help" tween when enabled; its buttons switch to the cover or level-select scene.
 */
using UnityEngine;
using DG.Tweening;

public class HelpCtrl : MonoBehaviour {

	void OnEnable () {
		UITween.ShowTween ("Help");
	}

	public void OnBack(){
		ChangeScene.StartChange ("Cover", 2f);
	}

	public void OnPlay(){
		ChangeScene.StartChange ("LevelSelect", 2f);
	}
}
