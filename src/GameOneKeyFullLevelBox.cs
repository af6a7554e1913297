/*
 * Shows and dismisses a confirmation box for the one-key full-level purchase of a model. Init must
 * run first, because it sets the static Instance and fills the hint and pay-button texts.
 * ShowSecondSure fills the model's name and icon, recentres the box and pops it in with a scale
 * tween. It also raises the event layer to ForthDialog with the black background on ThirdDialog
 * and tells GameBackClickManage this box is showing. HideSecondSure slides the box to (0,-1000,0),
 * hands back-key handling to ModelBox, and leaves HideCall to deactivate it when the slide ends.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameOneKeyFullLevelBox : MonoBehaviour
{

	public static GameOneKeyFullLevelBox Instance;

	public tk2dSprite IconSprite;
	public EasyFontTextMesh NameText;
	public EasyFontTextMesh HintText;
	public EasyFontTextMesh PayBtText;

	float playTime = 0.4f;
	Vector3 hidePos = new Vector3 (0, 1000, 0);

	//初始化
	public void Init ()
	{
		Instance = this;
		HintText.text = PayTipsData.Instance.GetContent ((int)PayTipsType.OneKeyFullLevel);
		PayBtText.text = PayBtTextData.Instance.GetPayBtText (PayBtTextData.PayBtType.YiJianManJi);
	}

	public void ShowSecondSure (int modelId)
	{
		NameText.text = ModelData.Instance.GetName (modelId);
		IconSprite.SetSprite (ModelData.Instance.GetPlayerIcon (modelId));
		transform.localPosition = Vector3.zero;
		gameObject.SetActive (true);
		GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.OneKeyFullLevelBox;

		// Kills any running tween on the transform first, so an unfinished slide-out cannot keep
		// moving the box while it reopens.
		HOTween.Kill (transform);
		if (QualitySetting.IsHighQuality) {
			transform.localScale = new Vector3 (0, 0, 0);
			HOTween.To (transform, 0.5f, new TweenParms ().Prop ("localScale", Vector3.one).Ease (EaseType.EaseOutElastic));
		} else {
			transform.localScale = new Vector3 (0, 0, 0);
			HOTween.To (transform, 0.3f, new TweenParms ().Prop ("localScale", Vector3.one).Ease (EaseType.EaseOutBack));
		}

		MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer (GameEventLayerController.EventLayer.ForthDialog);
		BlackBGControl.Instance.ShowBlackBG (60, 0, 0.5f, EventLayer.ThirdDialog);
	}

	public void HideSecondSure ()
	{
		AudioManger.Instance.PlaySound (AudioManger.SoundName.CloseBtClick);
		playTime = 0.3f;
		GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.ModelBox;
		HOTween.Kill (transform);
		HOTween.To (transform, playTime, new TweenParms ().Prop ("localPosition", -hidePos).Ease (EaseType.EaseInOutBack).OnComplete (HideCall));
		MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer (GameEventLayerController.EventLayer.ThirdDialog);
		BlackBGControl.Instance.HideBlackBG (0, null);
	}

	void HideCall ()
	{
		gameObject.SetActive (false);
	}
}
