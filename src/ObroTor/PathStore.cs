/*
 * Holds a single, lazily created PathConfig and maps road ids to arrays of path ids. Inst creates
 * the store on first access, and its constructor loads the config. GetPathByRoadId reads that
 * loaded config.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace ObroTor
{
    public class PathStore
    {
        private static PathStore instance;
        public PathConfig pathConfig;

        private PathStore()
        {
            if (pathConfig == null)
            {
                // Strips the "Path/Path.json" suffix from the configured fish path before loading.
                string path = Fishing2ApiConfig.Instance.gameData.FishPath.Replace("Path/Path.json", string.Empty);

                LoadPathConfig(path);
            }
        }

        public static PathStore Inst
        {
            get
            {
                if (instance == null)
                {
                    instance = new PathStore();
                }
                return instance;
            }
        }

        void LoadPathConfig(string path)
        {
            pathConfig = JsonConvert.DeserializeObject<PathConfig>(path);
        }

        public int[] GetPathByRoadId(int id)
        {
            string roadId = id.ToString();
            // Unknown road ids fall back to id 301, which must be present in the config.
            if (!pathConfig.listRoad.ContainsKey(roadId))
            {
                id = 301;
                roadId = id.ToString();
            }
            PathListStore listStore = pathConfig.listRoad[roadId];
            // Copies into a new array, so callers can change the result without touching the
            // config.
            int[] arrayPath = new int[listStore.listRoad.Count];
            for (int i = 0; i < listStore.listRoad.Count; i++)
            {
                arrayPath[i] = listStore.listRoad[i];
            }
            return arrayPath;
        }
    }
}
