/*
 * Shows the selected character model in a UI panel with a sliding upgrade section, and restores
 * the model's look and the back-button state when the panel closes. Init spawns the model from the
 * "ModelPool" pool, moves its direct children onto the container's layer, keeps a skinned mesh's
 * material and caches the UI camera; Show and Hide use all of these, so Init must run first. Show
 * opens the money bar with Hide as its back callback, starts the animation loop and turns the rim
 * lighting off. PlayModelAnim and PlayAnim schedule each other through Invoke, so the loop keeps
 * itself going.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameModelBox : MonoBehaviour
{
    public static GameModelBox Instance;
    public Transform modelListContainer;
    public GameUpgradePart upgradePart;
    public BackgroundEffect UIBG;
    private AnimatorManager modelAnim;
    private float playTime = 0.3f;
    /// <summary>
    /// PlayAnim overwrites this each cycle, so the starting value is never used as a delay.
    /// </summary>
    private float randomDeltaTime=6.0f;
    private int selectModelId;
    private tk2dCamera UICamera;
    /// <summary>
    /// This is the shared material, so the rim and brightness changes below reach every renderer
    /// that uses it.
    /// </summary>
    private Material aotemanMaterial;
    public void Init()
    {
		Instance = this;
        selectModelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
        PathologicalGames.SpawnPool modelPool = PathologicalGames.PoolManager.Pools["ModelPool"];
        // A later Init (after an upgrade) puts the model it spawned before back in the pool.
        if (modelAnim != null)
        {
            modelPool.Despawn(modelAnim.transform);
        }
        Transform curModel = modelPool.Spawn(ModelData.Instance.GetPrefabName(selectModelId));
        curModel.parent = modelListContainer;
        curModel.localPosition = new Vector3(0, -0.3f, 0);
        curModel.localScale = Vector3.one;
        curModel.localRotation = Quaternion.Euler(0, 0, 0);
        curModel.gameObject.SetActive(true);

        modelAnim = curModel.GetComponent<AnimatorManager>();
        modelAnim.Init(false);
        // Only direct children are visited; deeper descendants keep their own layer.
        for (int i = 0; i < curModel.childCount; i++)
        {
            curModel.GetChild(i).gameObject.layer = this.modelListContainer.gameObject.layer;
            // If several children carry a SkinnedMeshRenderer, the last one found supplies the
            // material.
            if (curModel.transform.GetChild(i).GetComponent<SkinnedMeshRenderer>() != null)
            {
                aotemanMaterial = curModel.transform.GetChild(i).GetComponent<SkinnedMeshRenderer>().sharedMaterial;
            }
        }

        upgradePart.Init(selectModelId);

        // The camera is looked up by name once and then reused by Show and Hide.
        if (UICamera == null)
        {
            UICamera = GameObject.Find("UICamera").GetComponent<tk2dCamera>();
        }
    }
    void PlayModelAnim()
    {
        modelAnim.Show();
        // Clearing both pending calls before scheduling leaves exactly one call waiting, even if
        // Show runs again.
        CancelInvoke("PlayModelAnim");
        CancelInvoke("PlayAnim");
        // Idle starts after the model's opening time, then PlayAnim waits a random delay before
        // the next show.
        Invoke("PlayAnim", ModelData.Instance.GetKaiChangTime(selectModelId));
    }

    void PlayAnim()
    {
        // Float Range gives a delay from 5 to 10 seconds, so the model shows off at irregular
        // intervals.
        randomDeltaTime = UnityEngine.Random.Range(5f, 10f);
        modelAnim.Idle();
        CancelInvoke("PlayAnim");
        CancelInvoke("PlayModelAnim");
        Invoke("PlayModelAnim", randomDeltaTime);

    }

    public void Show()
    {
        // The previous type is saved so that Hide can restore it.
        GameBackClickManage.Instance.PreType = GameBackClickManage.Instance.CurShowType;
        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.ModelBox;
        gameObject.SetActive(true);
        UIBG.ShowPS();
		// The section starts 350 units below its resting place and tweens up to zero.
		upgradePart.transform.localPosition = new Vector3(0,-350,0);
        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            HOTween.To(upgradePart.transform, playTime, new TweenParms()
        .Prop("localPosition", Vector3.zero)
        .UpdateType(UpdateType.TimeScaleIndependentUpdate)
        .Ease(EaseType.EaseOutElastic));
        }
        else
        {
            playTime = 0.3f;
            HOTween.To(upgradePart.transform, playTime, new TweenParms()
        .Prop("localPosition", Vector3.zero)
        .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
        // Passing Hide makes the money bar's back button close this panel too.
        GameMoneyBox.Instance.Show(Hide);
        MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.ThirdDialog);
        PlayModelAnim();

        // The camera stretches while the panel is open; Hide switches it back to FitVisible.
        UICamera.CurrentResolutionOverride.autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.StretchToFit;
        aotemanMaterial.SetColor("_RimColor", new Color(0, 0, 0, 1));
        aotemanMaterial.SetFloat("_Brightness", 1.0f);
        aotemanMaterial.SetFloat("_RimWidth", 0f);
    }
    public void Hide()
    {
        UICamera.CurrentResolutionOverride.autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitVisible;
        GameBackClickManage.Instance.CurShowType = GameBackClickManage.Instance.PreType;
        // Coming back from the reborn box clears PreType; any other origin falls back to the Game
        // type.
        if (GameBackClickManage.Instance.PreType == GameBackClickManage.ShowType.RebornBox)
            GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Null;
        else
        GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Game;
        gameObject.SetActive(false);
        MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.Dialog);


        aotemanMaterial.SetFloat("_Brightness", 1.1f);
        // Kinds outside 1 to 5 keep the black rim and zero width that Show set.
        switch (IDTool.GetModleKind(selectModelId))
        {
            case 1:
                // 30/255 ≈ 0.118 red and 56/255 ≈ 0.220 green.
                aotemanMaterial.SetColor("_RimColor", new Color(30f / 255, 56f / 255, 0, 1));
                aotemanMaterial.SetFloat("_RimWidth", 0.3f);
                break;
            case 2:
                aotemanMaterial.SetColor("_RimColor", new Color(30f / 255, 56f / 255, 0, 1));
                aotemanMaterial.SetFloat("_RimWidth", 0.2f);
                break;
            case 3:
                aotemanMaterial.SetColor("_RimColor", new Color(54f / 255, 39f / 255, 0, 1));
                aotemanMaterial.SetFloat("_RimWidth", 0.3f);
                break;
            case 4:
                aotemanMaterial.SetColor("_RimColor", new Color(54f / 255, 39f / 255, 0, 1));
                aotemanMaterial.SetFloat("_RimWidth", 0.3f);
                break;
            case 5:
                aotemanMaterial.SetColor("_RimColor", new Color(54f / 255, 39f / 255, 0, 1));
                aotemanMaterial.SetFloat("_RimWidth", 0.2f);
                break;
        }
    }

    /// <summary>
    /// Only the id is stored; a later Init spawns the matching model.
    /// </summary>
    public void UpgradeModel(int modelId)
    {
        selectModelId = modelId;
    }
}
