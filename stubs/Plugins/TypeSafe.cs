// Replacement for TypeSafe: typed handles on Resources paths, scenes and sorting layers
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TypeSafe
{
    public interface IResource
    {
        void Unload();
    }

    public class Resource<T> : IResource where T : Object
    {
        T asset;

        public Resource(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public string Name { get; private set; }
        public string Path { get; private set; }
        public bool IsLoaded { get { return asset != null; } }

        public T Load()
        {
            if (asset == null)
                asset = Resources.Load<T>(Path);
            return asset;
        }

        public void Unload()
        {
            if (asset != null)
                Resources.UnloadAsset(asset);
            asset = null;
        }
    }

    public class PrefabResource : Resource<GameObject>
    {
        public PrefabResource(string name, string path) : base(name, path) { }
    }

    public static class TypeSafeUtil
    {
        public static List<Resource<T>> GetResourcesOfType<T>(IList<IResource> resources) where T : Object
        {
            return resources.OfType<Resource<T>>().ToList();
        }

        public static void UnloadAll(IList<IResource> resources)
        {
            foreach (IResource r in resources)
                r.Unload();
        }
    }

    public class Scene
    {
        public readonly string name;
        public readonly int index;

        public Scene(string name, int index)
        {
            this.name = name;
            this.index = index;
        }
    }

    public class SortingLayer
    {
        public readonly string name;
        public readonly int id;

        public SortingLayer(string name, int id)
        {
            this.name = name;
            this.id = id;
        }
    }
}
