/*
 * Persists across scene loads and drives the loading screen. LoadScene chooses a completion
 * callback by target scene, shows the background and progress bar, and starts an async load.
 * OnLevelWasLoaded sets LoadComplete, which LoadingProgress polls before it calls
 * LoadSceneComplete to run the chosen callback. The UI-scene callback restores the main menu, the
 * sign-in box or the box named by showUIBoxType. The game-scene callback starts the player's run.
 */
using UnityEngine;
using System.Collections;
public class LoadingPage : MonoBehaviour
{
	public static LoadingPage Instance;
	public LoadingProgress loadingProgress;
	public GameObject UIBG;
	public UIBoxType showUIBoxType;
	private delegate void LoadSceneCompleteHandle ();
	private GameObject playSceneBackgroudCamera;
	
	public int enterModelBoxCount;
	public int enterDuplicateBoxCount;
	private void Awake ()
	{
		Instance = this;
		// Keeping this object alive across loads is what lets OnLevelWasLoaded here report that
		// the next scene has finished loading.
		DontDestroyOnLoad (gameObject);
		// For a new player, Init calls LoadScene straight away, before QualitySetting.Init below
		// has run.
		loadingProgress.Init (this);
		//显示质量设置
		QualitySetting.Init ();
	}
	//进入主界面
	public void ShowMainInterfaceButton (bool palyStartGameSound = true)
	{
		//是否接受返回键按下
		PublicSceneObject.IsReceiveAndroidBackKeyEvent = true;
		//隐藏加载界面
		loadingProgress.gameObject.SetActive (false);
		MainInterfaceControl.Instance.playMusicAndSound = true;
		//显示初始按钮
		UIController.Instance.mainInterface.GetComponent<MainInterfaceControl> ().ShowButton (palyStartGameSound);
		UIController.Instance.UIBG.ShowPS ();
	}
	//显示登录框
	public void ShowSigninBox ()
	{
		loadingProgress.gameObject.SetActive (false);
		UIController.Instance.UIBG.ShowPS ();
		SigninBox.Instance.Show ();
		BlackBGControl.Instance.ShowBlackBG (50, 0.5f, 0.5f, EventLayer.UI);
	}
	//显示UI背景
	private void ShowUIBG ()
	{
		loadingProgress.gameObject.SetActive (true);
		UIBG.SetActive (true);
		if (Application.loadedLevelName.CompareTo ("PlayGameScene") == 0) {
			if (playSceneBackgroudCamera == null) {
				// The camera is looked up by name once and cached for later show and hide calls.
				playSceneBackgroudCamera = GameObject.Find ("BackgroudCamera");
			}
			playSceneBackgroudCamera.SetActive (true);
			//音效初始化
			SingletonMonoBehaviour<AudioController>.Instance.InitializeAudioItems ();
		}
	}
	//隐藏UI背景
	private void HideUIBG ()
	{
		loadingProgress.gameObject.SetActive (false);
		UIBG.SetActive (false);
		if (Application.loadedLevelName.CompareTo ("PlayGameScene") == 0) {
			if (playSceneBackgroudCamera == null) {
				playSceneBackgroudCamera = GameObject.Find ("BackgroudCamera");
			}
			playSceneBackgroudCamera.SetActive (false);
		}
	}
	/// <summary>
	/// 加载场景
	/// </summary>
	/// <param name="SceneName">场景名称</param>
	public void LoadScene (string SceneName)
	{
		if (SceneName.CompareTo ("UIScene") == 0) {
			//停止幻影时间声音
			AudioManger.Instance.StopSound (AudioManger.SoundName.BattleHeigh);
			AudioManger.Instance.StopSound (AudioManger.SoundName.Blink);
			// The callback is only stored here and is invoked later through LoadSceneComplete, so
			// LoadScene must run first.
			LoadSceneCallBack = LoadUISceneComplete;
		} else {
			LoadSceneCallBack = LoadGameSceneComplete;
		}
		//隐藏其他摄像机
		if (Application.loadedLevelName.CompareTo ("UIScene") == 0) {
			UIController.Instance.HideOtherCamera ();
		}
		//是否接受返回键按下
		PublicSceneObject.IsReceiveAndroidBackKeyEvent = false;
		// LoadComplete is reset before the async load, so LoadSceneLoading waits for this load's
		// OnLevelWasLoaded rather than an earlier one.
		LoadComplete = false;
		ShowUIBG ();
		loadingProgress.StartLoadScene ();
		StartCoroutine (IELoadScene (SceneName));
	}
	//加载协程
	private IEnumerator IELoadScene (string SceneName)
	{
		Async = Application.LoadLevelAsync (SceneName);
		yield return Async;
	}
	private AsyncOperation Async;
	[HideInInspector]
	public bool LoadComplete;
	private void OnLevelWasLoaded ()
	{
		LoadComplete = true;
	}
	private LoadSceneCompleteHandle LoadSceneCallBack;
	/// <summary>
	/// 加载场景结束
	/// </summary>
	public void LoadSceneComplete ()
	{
		LoadSceneCallBack ();
	}
	/// <summary>
	/// 加载主界面结束
	/// </summary>
	private void LoadUISceneComplete ()
	{
		// Only DuplicateBox and MainInterface are handled; any other value goes straight to the
		// shared steps below.
		switch (showUIBoxType) {
		case UIBoxType.DuplicateBox:
			UIController.Instance.Show (UIBoxType.DuplicateBox);
			UIController.Instance.mainInterface.gameObject.SetActive (false);
			break;
		case UIBoxType.MainInterface:
			MainInterfaceControl.Instance.playMusicAndSound = true;
			//未签到则显示登录框
			if (!SigninBox.Instance.isSignin) {
				ShowSigninBox ();
			} else if (ActivityNoticeBox.Instance.isNeedToShow) {
				UIController.Instance.Show (UIBoxType.ActivityNoticeBox);
			}
			break;
		}
		//是否接受返回键按下
		PublicSceneObject.IsReceiveAndroidBackKeyEvent = true;
		HideUIBG ();
		//副本界面
		if (UIController.Instance.curBoxType == UIBoxType.DuplicateBox) {
			UIController.Instance.mainInterface.GetComponent<MainInterfaceControl> ().ShowButton (false);
		} else {
			UIController.Instance.mainInterface.GetComponent<MainInterfaceControl> ().ShowButton ();
		}
		UIController.Instance.UIBG.ShowPS ();
	}
	/// <summary>
	/// 加载游戏场景结束
	/// </summary>
	private void LoadGameSceneComplete ()
	{
		HideUIBG ();
		PlayerController.Instance.StartRun ();
		UIManager.Instance.ChangeToLight ();
	}
}
