using DataModel;

using DataModelImplements;

using UnityEngine;

namespace Daughters
{
	/// <summary>
	/// The start: loads the masters, logs in offline and opens the Opening scene; it holds the scene's
	/// ctrl and runs coroutines for code that has no object of its own.
	/// </summary>
	public class Game : MonoBehaviour
	{
		public static Game Instance { get; private set; }

		public static SceneCtrl ActiveCtrl { get; private set; }

		public CoroutineLauncher Launcher { get; private set; }

		public SceneName Scene { get; private set; }

		/// <summary>
		/// Removes the current scene's screens and ctrl, then enters scene; the flag means nothing here.
		/// </summary>
		public void ChangeScene(SceneName scene, bool flag2)
		{
			UISceneManager.Instance.RemoveAll();
			if (ActiveCtrl != null)
			{
				Destroy(ActiveCtrl);
			}
			Scene = scene;
			if (scene == SceneName.Opening)
			{
				ActiveCtrl = gameObject.AddComponent<OpeningCtrl>();
				UISceneManager.Instance.AddScreen("Prefabs/Startup/OpeningTop", new TransitionFade(), CategoryEnum.Opening);
			}
			else
			{
				ActiveCtrl = gameObject.AddComponent<SceneCtrl>();
			}
		}

		private void Awake()
		{
			Instance = this;
			Launcher = new CoroutineLauncher(this);
			gameObject.AddComponent<UISceneManager>();
			MasterDataLoader.Load();
			Model.Instance = new Model(new AccountLoginResponseFactory().Create());
			DataModelRemoteLoader.SetUp();
			ChangeScene(SceneName.Opening, false);
		}
	}
}
