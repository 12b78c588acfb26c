/*
 * Stand-in for Unity's scene loading (namespace UnityEngine.SceneManagement): the scene is destroyed
 * and built again through the builder that the host registered for its name, at the end of the frame.
 */
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			EngineLoop.sceneToLoad = sceneName;
		}
	}
}
