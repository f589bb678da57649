// Host part (player): what Unity's scene and prefab files would give: each name the game loads goes to its builder
using UnityEngine;

static class Scenes
{
    public static void Register()
    {
        Host.sceneBuilder = BuildScene;
        Host.prefabBuilder = BuildPrefab;
    }

    static void BuildScene(string name)
    {
        switch (name)
        {
            case "Cover": MenuScenes.Cover(); break;
            case "Help": MenuScenes.Help(); break;
            case "LevelSelect": MenuScenes.LevelSelect(); break;
            case "Loading": MenuScenes.Loading(); break;
            case "Garage": GarageScene.Garage(); break;
            case "ingame": IngameScene.Ingame(); break;
            default: Host.Print("no such scene: " + name); break;
        }
    }

    static Object BuildPrefab(string path)
    {
        int slash = path.IndexOf('/');
        string folder = slash < 0 ? path : path.Substring(0, slash);
        string name = path.Substring(slash + 1);
        switch (folder)
        {
            case "Dialog": return MenuScenes.Dialog();
            case "ShowBus": return GarageScene.ShowBus(name);
            case "Bus": return IngameScene.Bus(name);
            case "Level": return IngameScene.Level(path);
            default: return null;
        }
    }
}
