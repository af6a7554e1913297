/*
 * Runs the in-game pause dialog. Show pauses the game, points the back-key manager at the pause
 * box, switches input to the dialog layer and slides the box in from the right, while activation
 * fills in the run statistics, item counts and the upgrade or tip area. While active, the box is
 * subscribed to PlayerData's model-change event, so a model change refreshes its HP and upgrade
 * display. Leaving slides it off to the left, deactivates it when the tween completes and sets the
 * back-key state back to Game. A nested quit box drops in from above, with the pause box buttons
 * disabled until it is dismissed.
 */
using UnityEngine;
using Holoville.HOTween;

public class PauseBox : MonoBehaviour {

    /// <summary>
    /// Static handle set only by Init; PauseOnClick goes through it, so Init must run first.
    /// </summary>
    public static PauseBox Instance;

    //退出游戏弹出框
    public GameObject QuitGameBox;
    //血量正条
    public Transform hpFront;

    public TextMesh killCount;
    public tk2dTextMesh distanceCount;
    public tk2dTextMesh scoreCount;
    public EasyFontTextMesh UseTime;
    public TextMesh updateNote;
    public EasyFontTextMesh UpgradeText;
    //提示框
    public GameObject recordTips;
    public GameObject upgradeTips;
    //弹出框的按钮
    public BoxCollider SureBtnCollider;
    public BoxCollider CancelBtnCollider;
    public BoxCollider UpgradeBtnCollider;

    //提示语句
    public EasyFontTextMesh tipsText;

    //道具使用数量
    public tk2dTextMesh DoubleCoinCount;
    public tk2dTextMesh MustKillCount;
    public tk2dTextMesh MagnetCount;
    public tk2dTextMesh ProtectCount;
    public tk2dTextMesh AircrafCount;

    //动画播放时间
    private float playTime = 0.4f;
    //隐藏位置
    private Vector3 hidePos = new Vector3(1000, 0f, 0);
    /// <summary>
    /// Start and end point for the quit box, 1000 units above centre; the pause box itself enters
    /// from hidePos at x 1000 and leaves toward x -1000.
    /// </summary>
    private Vector3 topHidePos = new Vector3(0f, 1000, 0);

    public void Init() {
        Instance = this;
    }

    public void Show() {

        // Returns early while the game is already paused, for example while NewPlayerGuide is
        // showing, so the box cannot open over it or a second time.
        if (MonoSingletonBase<GameData>.Instance.IsPause)
            return;

        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.PauseBox;
        GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Game;

        QuitGameBox.SetActive(false);
        // Activating an inactive object runs OnEnable immediately, so the statistics are bound and
        // the model-change handler subscribed before the pause flag is set below.
        gameObject.SetActive(true);

        //暂停游戏
        MonoSingletonBase<GameData>.Instance.IsPause = true;

        //设置事件层
        MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.Dialog);

        EnterAnim();
    }

    public void Hide() {
        OutAnim();
    }

    void EnterAnim() {
        BlackBGControl.Instance.ShowBlackBG(30, playTime, 0.5f, EventLayer.UI);
        // The position is reset before each tween, so the box always enters from x 1000 even after
        // OutAnim left it at x -1000.
        transform.localPosition = hidePos;
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).
            Ease(EaseType.EaseInOutBack));
    }

    void OutAnim() {
        BlackBGControl.Instance.HideBlackBG(playTime, null);
        // Exits toward -hidePos, the side opposite to where it entered; the box is deactivated
        // only in HideCall, once the tween completes.
        HOTween.To(transform, playTime, new TweenParms().Prop("localPosition", -hidePos).
           Ease(EaseType.EaseInOutBack).OnComplete(HideCall));
    }

    void HideCall() {
        //退出游戏，就把当前更新模型界面的监听从PlayerData去除
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent -= UpdateModel;

        gameObject.SetActive(false);

        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.Game;
        GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.PauseBox;
    }

    void OnEnable() {
        int modelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
        InitBox();
        UpdateModel(modelId);
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent += UpdateModel;

        EnterAnim();
    }

    void OnDisable() {
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent -= UpdateModel;
    }

    //监听
    void UpdateModel(int modelId) {
        //更新HP
        for (int i = 0; i < hpFront.childCount; i++) {
            if (i < MonoSingletonBase<GameData>.Instance.PlayerHP) {
                hpFront.GetChild(i).gameObject.SetActive(true);
            }
            else {
                hpFront.GetChild(i).gameObject.SetActive(false);
            }
        }

        //根据模型等级，更新升级相关的显示
        int currLevel = ModelData.Instance.GetLevel(modelId);
        int maxLevel = ModelData.Instance.GetMaxLevel(modelId);
        // Any level below the maximum enables upgrading: with max 5 and current 2, updateNote
        // shows 3, the number of levels left.
        if (currLevel != maxLevel) {
            UpgradeText.text = "升级";
            UpgradeText.transform.parent.GetComponent<Collider>().enabled = true;
            updateNote.transform.parent.gameObject.SetActive(true);
            updateNote.text = (maxLevel - currLevel).ToString();
            upgradeTips.SetActive(true);
            recordTips.SetActive(false);
        }
        else {
            // At the maximum level the upgrade button's collider is turned off and a random tip
            // replaces the upgrade hint.
            UpgradeText.transform.parent.GetComponent<Collider>().enabled = false;
            updateNote.transform.parent.gameObject.SetActive(false);

            //显示 提示语句
            tipsText.text = TipsData.Instance.GetRandomContent();

            upgradeTips.SetActive(false);
            recordTips.SetActive(true);
        }
    }

    //绑定数据
    void InitBox() {
        // The int cast truncates distance and score rather than rounding them.
        distanceCount.text = ((int)MonoSingletonBase<GameData>.Instance.RunDistance).ToString();
        scoreCount.text = ((int)MonoSingletonBase<GameData>.Instance.WuJinHighestScore).ToString();
        killCount.text = (MonoSingletonBase<GameData>.Instance.KillDinosaurCount + MonoSingletonBase<GameData>.Instance.KillLittleCount).ToString();

        System.TimeSpan ts = new System.TimeSpan(0, 0, (int)MonoSingletonBase<GameData>.Instance.PlayUseTime);
        // Seconds are formatted through TimeSpan and DateTime, so 3725 seconds become 01:02:05.
        UseTime.text = System.Convert.ToDateTime(ts.ToString()).ToString("HH:mm:ss");

        DoubleCoinCount.text = "X" + SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.MultipleCoin).ToString();
        MustKillCount.text = "X" + SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.MustKill).ToString();
        MagnetCount.text = "X" + SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Magnet).ToString();
        ProtectCount.text = "X" + SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.ProtectShield).ToString();
        AircrafCount.text = "X" + SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Aircraft).ToString();
    }

    //继续按钮
    void ResumeOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        Hide();
        // Hide only starts the slide-out tween, so GameResumeBox.Show runs at once; IsPause is not
        // cleared in this method.
        GameResumeBox.Instance.Show();
    }

    //显示退出游戏弹出框
    void ShowQuitGameBox() {
        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.GameQuitBox;
        GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.PauseBox;

        // The pause box buttons are switched off while the quit box covers them, and
        // HideQuitGameBox or the quit box's cancel switches them back on.
        SureBtnCollider.enabled = false;
        CancelBtnCollider.enabled = false;
        UpgradeBtnCollider.enabled = false;

        QuitGameBox.transform.localPosition = topHidePos;
        QuitGameBox.SetActive(true);

        //播放显示动画
        HOTween.To(QuitGameBox.transform, playTime, new TweenParms().Prop("localPosition", Vector3.zero).
            Ease(EaseType.EaseOutBack));
    }

    public void HideQuitGameBox() {

        GameBackClickManage.Instance.CurShowType = GameBackClickManage.ShowType.PauseBox;
        GameBackClickManage.Instance.PreType = GameBackClickManage.ShowType.Game;

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        SureBtnCollider.enabled = true;
        CancelBtnCollider.enabled = true;
        UpgradeBtnCollider.enabled = true;

        //播放隐藏动画
        HOTween.To(QuitGameBox.transform, playTime, new TweenParms().Prop("localPosition", topHidePos));

        // The backdrop is reapplied at once with the same first argument, 30, that EnterAnim uses,
        // after RestartOnClick raised it to 40 for the quit box.
        BlackBGControl.Instance.ShowBlackBG(30, 0f, 0.5f, EventLayer.UI);
    }

    //重新开始按钮
    void RestartOnClick() {
        ShowQuitGameBox();
        BlackBGControl.Instance.ShowBlackBG(40, 0f, 0.5f, EventLayer.UI);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
    }

    //弹出框的确定按钮事件
    void SureBtOnClick() {

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        LoadingPage.Instance.showUIBoxType = UIBoxType.MainInterface;
        LoadingPage.Instance.LoadScene("UIScene");
    }

    //弹出框的取消按钮事件
    void CancleBtOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        SureBtnCollider.enabled = true;
        CancelBtnCollider.enabled = true;

        // As in ResumeOnClick, this hands over to GameResumeBox without clearing IsPause.
        Hide();
        GameResumeBox.Instance.Show();
    }

    void CloseOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        //恢复游戏进行时间
        MonoSingletonBase<GameData>.Instance.IsPause = false;

        Hide();

        // Input returns to the UI event layer, undoing the Dialog layer that Show set.
        MonoSingletonBase<GameEventLayerController>.Instance.SetEventLayer(GameEventLayerController.EventLayer.UI);
    }

    void UpgradeOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        // While this box stays active, any UpdateModelChangeEvent raised meanwhile refreshes it
        // through UpdateModel.
        GameModelBox.Instance.Show();
    }

    void PauseOnClick() {

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        // Goes through the static Instance, and Show ignores the click while the game is already
        // paused.
        Instance.Show();
    }
}
