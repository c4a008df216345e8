// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a switch destroys the old scene's
// objects, and sceneLoaded lets the host build the new one's before they wake.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		static Scene active;
		static List<AsyncOperation> loads = new List<AsyncOperation> ();
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene () => active;

		public static void LoadScene (string sceneName)
		{
			int index = Host.scenes.IndexOf (sceneName);
			if (index < 0) {
				Debug.LogError ("Scene '" + sceneName + "' is not in the build");
				return;
			}
			Host.DestroyAll ();
			loads.Clear ();
			active = new Scene { name = sceneName, buildIndex = index };
			Host.loading = true;
			sceneLoaded?.Invoke (active, LoadSceneMode.Single);
			Host.loading = false;
			Host.Refresh ();
		}

		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			AsyncOperation ao = new AsyncOperation { scene = sceneName };
			loads.Add (ao);
			return ao;
		}

		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) => LoadSceneAsync (Host.scenes [sceneBuildIndex]);

		// Once a frame: progress climbs and holds at 0.9 until activation is allowed, then the scene switches.
		internal static void Tick ()
		{
			foreach (AsyncOperation ao in loads.ToList ()) {
				if (ao.progress < 0.9f) {
					ao.progress = Math.Min (0.9f, ao.progress + 0.3f);
				} else if (ao.allowSceneActivation) {
					ao.isDone = true;
					LoadScene (ao.scene);
					return;
				}
			}
		}
	}
}
