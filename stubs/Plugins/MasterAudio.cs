// Replacement for MasterAudio (DarkTonic.MasterAudio): keeps which sounds and which playlist play, no audio device
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class PlaylistController
    {
        public enum PlaylistStates { Stopped, Playing }
        public PlaylistStates PlaylistState;
        public string PlaylistName;
    }

    public static class MasterAudio
    {
        public static readonly List<string> soundHistory = new List<string>();
        public static readonly HashSet<string> soundsPlaying = new HashSet<string>();
        public static PlaylistController OnlyPlaylistController = new PlaylistController();

        static MasterAudio()
        {
            Host.reset += () =>
            {
                soundHistory.Clear();
                soundsPlaying.Clear();
                OnlyPlaylistController = new PlaylistController();
            };
        }

        public static void PlaySound(string sound)
        {
            soundHistory.Add(sound);
            soundsPlaying.Add(sound);
            Host.Print("sound: " + sound);
        }

        public static void StopAllOfSound(string sound)
        {
            soundsPlaying.Remove(sound);
        }

        public static void StartPlaylist(string playlistName)
        {
            OnlyPlaylistController.PlaylistName = playlistName;
            OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Playing;
            Host.Print("playlist: " + playlistName);
        }

        // one controller here: every caller names "PlaylistController"
        public static void StartPlaylist(string controllerName, string playlistName)
        {
            StartPlaylist(playlistName);
        }

        public static void StopAllPlaylists()
        {
            OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Stopped;
            Host.Print("playlists stopped");
        }
    }
}
