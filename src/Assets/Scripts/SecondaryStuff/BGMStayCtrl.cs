/*
 * After a 0.1 s delay, starts the MusicName playlist when the playlist controller is not playing
 * or holds another playlist; otherwise the running music is left alone.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class BGMStayCtrl : MonoBehaviour
{
    public string MusicName = "Cover";

    private void Start()
    {
        Invoke("PlayBGM", 0.1f);
    }

    void PlayBGM()
    {
        if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing)
        {
            MasterAudio.StartPlaylist(MusicName);
        }

        //当播放列表不同时，开启新的播放列表
        if (MasterAudio.OnlyPlaylistController.PlaylistName != MusicName)
        {
            MasterAudio.StartPlaylist(MusicName);
        }
    }
}
