/*
 * Plays soundName through MasterAudio on Start and stops all its instances when this component is
 * disabled.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class SceneSoundPlay : MonoBehaviour {
    public string soundName = "Water_OceanLoop";

	// Use this for initialization
	void Start () {
        MasterAudio.PlaySound(soundName);
	}

    void OnDisable()
    {
        MasterAudio.StopAllOfSound(soundName);
    }
}
