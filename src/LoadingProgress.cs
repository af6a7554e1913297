/*
 * Animates a timed 0 to 100 progress bar. At startup it counts to 100, then shows the main menu or
 * the sign-in box. For scene loads it counts to 99, waits for LoadingPage.LoadComplete, then steps
 * to 100 and tells the page to finish.
 */
using System.Collections;
using UnityEngine;

public class LoadingProgress : MonoBehaviour
{
	public float minX = 30f;
	public float maxX = 370f;
	public float y = 49f;
	public EasyFontTextMesh tipsText;
	public tk2dSlicedSprite front;
	public tk2dTextMesh loadingValue;
	int curValue;
	LoadingPage loadingPage;

	public void Init (LoadingPage loadingPage)
	{
		PublicSceneObject.IsReceiveAndroidBackKeyEvent = false;
		this.loadingPage = loadingPage;
		curValue = 0;
		front.dimensions = new Vector2 (minX, y);
		//如果是新手的话，直接进入xunbao
		if (SingletonBase<PlayerData>.Instance.GetNewPlayerState ()) {
			SingletonBase<PlayerData>.Instance.SetGameMode ("XunBao");
			SingletonBase<PlayerData>.Instance.SetSelectedLevel (1);
			loadingPage.LoadScene ("PlayGameScene");
		} else {
			StartCoroutine ("StartLoading");
			ShowTips ();
		}
	}

	void ShowTips ()
	{
		tipsText.text = TipsData.Instance.GetRandomContent ();
	}

	void SetProgressValue ()
	{
		curValue++;
		loadingValue.text = curValue.ToString ();
		loadingValue.Commit ();
		// The width is linear in curValue: at 50 with the defaults it is 30 + 340 × 0.5 = 200.
		front.dimensions = new Vector2 (minX + (maxX - minX) * (curValue / 100.0f), y);
	}

	IEnumerator StartLoading ()
	{
		while (curValue < 100) {
			SetProgressValue ();
			// At 60 fps each step takes one frame, so 100 steps take about 1.7 s.
			yield return new WaitForSeconds (0.01f);
		}
		yield return new WaitForSeconds (0.2f);
		//自动登录，如果没有登录 则显示登录界面
		if (SigninBox.Instance.isSignin) {
			loadingPage.ShowMainInterfaceButton ();
		} else {
			loadingPage.ShowSigninBox ();
		}
	}

	/// <summary>
	/// 开始加载场景
	/// </summary>
	public void StartLoadScene ()
	{
		AudioManger.Instance.StopMusic ();
		curValue = 0;
		front.dimensions = new Vector2 (minX, y);
		ShowTips ();
		StartCoroutine ("LoadSceneLoading");
	}


	IEnumerator LoadSceneLoading ()
	{
		while (curValue < 99) {
			SetProgressValue ();
			yield return new WaitForSeconds (0.01f);
		}
		// Holding at 99 until the level reports it has loaded keeps the bar from reaching 100 too
		// early.
		while (loadingPage.LoadComplete == false) {
			yield return new WaitForSeconds (0.01f);
		}
		SetProgressValue ();
		yield return new WaitForSeconds (0.2f);
		loadingPage.LoadSceneComplete ();
	}
}
