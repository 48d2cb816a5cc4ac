// Stand-in for the Mad Level Manager plug-in (level select and level progress): the current
// level, loading the next one, and a level's flags kept in PlayerPrefs as "<level>_<property>".
using UnityEngine;

namespace MadLevelManager {

	public static class MadLevel {
		public static string currentLevelName { get { return Application.loadedLevelName; } }

		public static void LoadNext () { Application.LoadLevel(Application.loadedLevel + 1); }
	}

	public static class MadLevelProfile {
		public static void SetLevelBoolean (string levelName, string property, bool val) {
			PlayerPrefs.SetInt(levelName + "_" + property, val ? 1 : 0);
		}

		public static void SetCompleted (string levelName, bool completed) {
			SetLevelBoolean(levelName, "completed", completed);
		}
	}
}
