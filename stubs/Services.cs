// A plain stand-in of Unity's UI (UnityEngine.UI), scene manager (UnityEngine.SceneManagement) and
// ad service (UnityEngine.Advertisements), not the real ones: nothing is drawn, no scene is read
// (each name loaded is kept, in order, in Engine.Scenes) and no ad is fetched (Engine.AdsShown counts them).
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
		/// <summary>Sets the target color at once.</summary>
		public void CrossFadeColor (Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { color = targetColor; }
		/// <summary>Sets the target alpha at once.</summary>
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}

	public class Text : Behaviour {
		public string text = "";
		public TextAnchor alignment;
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager {
		public static void LoadScene (string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Engine.Scenes.Add(sceneName); }
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Initialize (string gameId) { Engine.AdsGameId = gameId; }
		public static bool IsReady () { return Engine.AdsGameId != null; }
		public static void Show () { Engine.AdsShown++; }
	}
}
