// Stands in for Unity's UI texts and its scene manager.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class InputField : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene () { return new Scene { name = Engine.activeScene }; }

		public static void LoadScene (string sceneName) { Application.LoadLevel (sceneName); }
	}
}
