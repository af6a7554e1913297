/*
 * Builds and runs the achievement panel, which holds a daily list and a tiered total list in
 * separate containers that share one scrollable area. Init stores the singleton, loads the two
 * item prefabs and fills both lists, leaving the daily view shown. The tab handlers then swap
 * which container is active and which one the scroll area moves. Each list gets one all-finished
 * entry and one row per id from PlayerData, and a row is flagged as claimed by searching the
 * claimed-id array for its id. InitTotal can be rerun to rebuild the total list, and it also
 * caches the scroll length the total view uses; Show and Hide slide the panel in and out with
 * HOTween.
 */
using UnityEngine;
using Holoville.HOTween;


public class AchievementBox : UIBoxBase
{
    /// <summary>
    /// Set by Init, so it is null until the panel has been initialised.
    /// </summary>
    [HideInInspector]
    public static AchievementBox Instance;
    public Transform meiriAchievementItemContainer;									//每日奇遇Item的容器Tran
    public Transform totalAchievementItemContainer;									//总的奇遇Item的容器Tran

    public Transform meiRiWanMeiItemContainer;										//完美任务Item的容器
    public Transform totalWanMeiItemContainer;										//总的完美任务Item容器

    public tk2dUIScrollableArea scrollableArea;
    public EasyFontTextMesh mainTitle;												//主要标题.换成当前的最大类型
    public EasyFontTextMesh totalTitle;                                             //总的标题.当前类型名

    Object achievementItemObj;														//AchievementItem 的预设
    Transform achievementItemTran;													//克隆出来的实例物体

    Object finishAchievementItemObj;                                                //AchievementItem 的预设
    Transform finishAchievementItemTran;                                            //克隆出来的实例物体

    /// <summary>
    /// Local position of the first row; each later row sits ItemHight lower, so row 2 is at y = 225
    /// - 2*90 = 45.
    /// </summary>
    Vector3 FirstItemPos = new Vector3(24f,225f,0f);
    float ItemHight = 90f;

    /// <summary>
    /// Scroll length for the total view, chosen by tier in InitTotal and applied when that tab is
    /// shown or refreshed.
    /// </summary>
    float scrollableAreaContentLength = 0;

    bool isInit;
    int totalAchieveCount;
    /// <summary>
    /// Duration of the last show tween; Hide reuses it, so it is still 0.4 only if Hide runs before
    /// any Show.
    /// </summary>
    float playTime = 0.4f;
    /// <summary>
    /// Off-screen start point for Show; Hide moves to its negative, so the panel enters from above
    /// and leaves below.
    /// </summary>
    Vector3 hidePos = new Vector3(0,1000,0);


    void InitItem()
    {
        // The panel starts on the daily tab, so the scroll area is pointed at the daily container.
        scrollableArea.contentContainer = meiriAchievementItemContainer.gameObject;

        // Prefabs must be loaded before InitMeiRi and InitTotal instantiate them; loading only
        // while the fields are null lets repeat calls reuse them.
        if (achievementItemObj == null)
        {
            achievementItemObj = Resources.Load("UIScene/AchievementItem");
        }
        if (finishAchievementItemObj == null)
        {
            finishAchievementItemObj = Resources.Load("UIScene/WanMeiAchievementItem");
        }

        InitMeiRi();
        InitTotal();


        // Both lists are built up front; hiding the total containers and zeroing the length leaves
        // only the daily view visible.
        totalAchievementItemContainer.gameObject.SetActive(false);
        totalWanMeiItemContainer.gameObject.SetActive(false);
        scrollableArea.ContentLength = 0f;

        mainTitle.text = AchievementNames.每日任务 + string.Empty;
    }


    public void RefreshTotal()
    {
        // Rebuilds the total list from PlayerData, then resets the scroll position to its start
        // and applies the length InitTotal just computed.
        InitTotal();
        mainTitle.text = ((AchievementNames)PlayerData.Instance.GetCurTotalAchieveType())+string.Empty;
        GetComponent<tk2dUIScrollableArea>().Value = 0f;
        scrollableArea.ContentLength = scrollableAreaContentLength;
    }


    void InitMeiRi()
    {
        // The all-finished entry for the daily list, initialised with 1 where the total list's
        // entry uses 2.
        finishAchievementItemTran = ((GameObject)Instantiate(finishAchievementItemObj)).transform;
        finishAchievementItemTran.parent = meiRiWanMeiItemContainer;
        finishAchievementItemTran.localPosition = new Vector3(20f,0f,0f);
        finishAchievementItemTran.GetComponent<FinishAllAchievementItem>().Init(1);

        // ids gives the daily rows in order; alreadyGet lists claimed ids and may be null, in
        // which case no row is marked claimed.
        int[] ids = PlayerData.Instance.GetMeiRiAchievementIds();
        int[] alreadyGet = PlayerData.Instance.GetMeiRiAlreadyGet();

        if (ids != null)
        {
            int length = ids.Length;
            for (int i = 0; i < length; i++)
            {
                achievementItemTran = ((GameObject)Instantiate(achievementItemObj)).transform;
                achievementItemTran.parent = meiriAchievementItemContainer;
                achievementItemTran.localPosition = new Vector3(FirstItemPos.x,FirstItemPos.y - ItemHight*i,0f);

                bool isAlreadyGet = false;

                if (alreadyGet != null)
                {
                    // Linear search for this id among the claimed ids; a duplicate in alreadyGet
                    // still only sets the flag once.
                    for (int j = 0; j < alreadyGet.Length; j++)
                    {
                        if (alreadyGet[j] == ids[i])
                        {
                            isAlreadyGet = true;
                            break;
                        }
                    }
                }
                achievementItemTran.GetComponent<AchievementItem>().Init(ids[i],i,isAlreadyGet);
            }
        }

    }

    /// <summary>
    /// Unity defers Destroy to the end of the frame, so childCount does not shrink inside this loop
    /// and every child is visited; the old rows still exist until then.
    /// </summary>
    void RemoveChildren(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
		{
			Destroy(parent.GetChild(i).gameObject);
		}
    }


    public void InitTotal()
    {
        // Clearing first lets InitTotal run again without stacking duplicate rows and all-finished
        // entries.
        RemoveChildren(totalAchievementItemContainer);
        RemoveChildren(totalWanMeiItemContainer);

        totalTitle.text = ((AchievementNames)PlayerData.Instance.GetCurTotalAchieveType())+string.Empty;

        int[] ids = PlayerData.Instance.GetTotalAchievementIds();
        int[] alreadyGet = PlayerData.Instance.GetTotalAlreadyGet();

            finishAchievementItemTran = ((GameObject)Instantiate(finishAchievementItemObj)).transform;
            finishAchievementItemTran.parent = totalWanMeiItemContainer;
            finishAchievementItemTran.localPosition = new Vector3(20f,0f,0f);
            finishAchievementItemTran.GetComponent<FinishAllAchievementItem>().Init(2);

        if (ids != null)
        {
            int length = ids.Length;
            for (int i = 0; i < length; i++)
            {
                achievementItemTran = ((GameObject)Instantiate(achievementItemObj)).transform;
                achievementItemTran.parent = totalAchievementItemContainer;
                achievementItemTran.localPosition = new Vector3(FirstItemPos.x,FirstItemPos.y - ItemHight*i,0f);

                bool isAlreadyGet = false;

                if (alreadyGet != null)
                {
                    for (int j = 0; j < alreadyGet.Length; j++)
                    {
                        if (alreadyGet[j] == ids[i])
                        {
                            isAlreadyGet = true;
                            break;
                        }
                    }
                }
                achievementItemTran.GetComponent<AchievementItem>().Init(ids[i],i,isAlreadyGet);
            }
        }

        // Scroll length grows with the current tier: TotalXinShou 180, TotalJinJie 350,
        // TotalGaoShou 605, TotalTiaoZhan 860; any other type falls through to 1105.
        AchievementCheckType type = (AchievementCheckType)PlayerData.Instance.GetCurTotalAchieveType();
        if (type == AchievementCheckType.TotalXinShou)
        {
            scrollableAreaContentLength = 180f;
        }
        else if (type == AchievementCheckType.TotalJinJie)
        {
            scrollableAreaContentLength = 350f;
        }
        else if (type == AchievementCheckType.TotalGaoShou)
        {
            scrollableAreaContentLength = 605;
        }
        else if(type == AchievementCheckType.TotalTiaoZhan)
        {
            scrollableAreaContentLength = 860f;
        }
        else
        {
            scrollableAreaContentLength = 1105f;
        }
    }

    /// <summary>
    /// 总的任务完成的个数
    /// </summary>
    /// <returns>The total achieve count.</returns>
    public int GetTotalAchieveCount()
    {
        // Counts rewards ready to claim: each unclaimed id whose progress reaches its target adds
        // one, and each group adds one more for its all-finished award when no unclaimed id is
        // short and that award's flag is not 1.
        totalAchieveCount = 0;
        //MeiRi
        int[] ids = PlayerData.Instance.GetMeiRiAchievementIds();
        int[] alreadyGet = PlayerData.Instance.GetMeiRiAlreadyGet();

        if (ids != null)
        {
            // Claimed ids are skipped and never clear this flag, so an all-claimed list or an
            // empty ids array still earns the bonus; a null array skips the group entirely.
            bool isAllFinish = true;
            for (int i = 0; i < ids.Length; i++)
            {
                bool isAlreadyGet = false;

                if (alreadyGet != null)
                {
                    for (int j = 0; j < alreadyGet.Length; j++)
                    {
                        if (alreadyGet[j] == ids[i])
                        {
                            isAlreadyGet = true;
                            break;
                        }
                    }
                }
                if (isAlreadyGet) continue;
                // Progress is looked up by row index i rather than by id, and truncated to int
                // before being compared with the target.
                int state = (int)PlayerData.Instance.GetMeiRiState(i);
                int targetNum = AchievementData.Instance.GetTargetNum(ids[i]);
                if (state >= targetNum)
                {
                    totalAchieveCount++;
                }
                else
                {
                    isAllFinish = false;
                }
            }
            // Example: three daily ids, one claimed and two at target, with the bonus flag 0, give
            // 2 + 1 = 3.
            if (isAllFinish && PlayerData.Instance.GetMeiRiAllFinishAwardAlreadyGet() != 1)
            {
                totalAchieveCount++;
            }
        }

        int[] totalIds = PlayerData.Instance.GetTotalAchievementIds();
        int[] totalAlreadyGet = PlayerData.Instance.GetTotalAlreadyGet();
        if (totalIds != null)
        {
            bool isAllFinish = true;
            for (int i = 0; i < totalIds.Length; i++)
            {
                bool isAlreadyGet = false;

                if (totalAlreadyGet != null)
                {
                    for (int j = 0; j < totalAlreadyGet.Length; j++)
                    {
                        if (totalAlreadyGet[j] == totalIds[i])
                        {
                            isAlreadyGet = true;
                            break;
                        }
                    }
                }
                if (isAlreadyGet) continue;

                // Same rule for the current total tier, with progress also read by index.
                int state = (int)PlayerData.Instance.GetCurTotalAchievementState(i);
                int targetNum = AchievementData.Instance.GetTargetNum(totalIds[i]);
                if (state >= targetNum)
                {
                    totalAchieveCount++;
                }
                else
                {
                    isAllFinish = false;
                }
            }

            if (isAllFinish && PlayerData.Instance.GetCurTotalAllFinishAwardAlreayGet() != 1)
            {
                totalAchieveCount ++;
            }

        }
        return totalAchieveCount;
    }

    public override void Init()
    {
        // Instance is set before the lists are built, so it is available during InitItem and the
        // manager's Init.
        Instance = this;
        InitItem();
        MonoSingletonBase<AchievementCheckManage>.Instance.Init();

    }
#region 显示，隐藏
    public override void Show()
    {
        transform.localPosition = hidePos;
        gameObject.SetActive(true);
        BlackBGControl.Instance.ShowBlackBG(19,0.4f,0.5f,EventLayer.UI);
        // Stops any running tween on the transform, including a Hide tween whose OnComplete would
        // otherwise deactivate the panel after it was shown again.
        HOTween.Kill(transform);
        // High quality uses a longer elastic ease and low quality a shorter back ease; the chosen
        // time is kept for Hide.
        if (QualitySetting.IsHighQuality)
        {
            playTime = 0.5f;
            HOTween.To(transform,playTime,new TweenParms()
                       .Prop("localPosition",Vector3.zero)
                       .Ease(EaseType.EaseOutElastic));
        }
        else
        {
            playTime = 0.3f;
            HOTween.To(transform,playTime,new TweenParms()
                       .Prop("localPosition",Vector3.zero)
                       .Ease(EaseType.EaseInOutBack));
        }
    }

    public override void Hide()
    {
        BlackBGControl.Instance.HideBlackBG(0.3f,null);
        // The controller and event layer are updated at once, before the slide-out finishes.
        UIController.Instance.Hide(UIBoxType.AchievementBox);
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        // Slides to (0,-1000,0) over the last show duration; the object is deactivated only when
        // this tween completes.
        HOTween.To(transform,playTime,new TweenParms()
                   .Prop("localPosition",-hidePos)
                   .Ease(EaseType.EaseInOutBack)
                   .OnComplete(HideCall));
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }

    public override void Back()
    {
        Hide();
        // Back and the close button take the same path: hide, then ModelBox.ShowTotalAchieveCount.
        ModelBox.Instance.ShowTotalAchieveCount();
    }
#endregion
#region 按钮事件
    public void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
        ModelBox.Instance.ShowTotalAchieveCount();
    }

    void MeiriOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Points the scroll area at the daily container and shows both daily containers; length 0
        // matches the state InitItem sets up.
        scrollableArea.contentContainer = meiriAchievementItemContainer.gameObject;
        meiriAchievementItemContainer.gameObject.SetActive(true);
        meiRiWanMeiItemContainer.gameObject.SetActive(true);
        totalAchievementItemContainer.gameObject.SetActive(false);
        totalWanMeiItemContainer.gameObject.SetActive(false);
        scrollableArea.ContentLength = 0f;

        mainTitle.text = AchievementNames.每日任务 + string.Empty;
    }

    void TotalOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Switches to the total view using the scroll length cached by the last InitTotal, so it
        // reflects the tier as of that call.
        scrollableArea.contentContainer = totalAchievementItemContainer.gameObject;
        meiriAchievementItemContainer.gameObject.SetActive(false);
        meiRiWanMeiItemContainer.gameObject.SetActive(false);
        totalAchievementItemContainer.gameObject.SetActive(true);
        totalWanMeiItemContainer.gameObject.SetActive(true);
        scrollableArea.ContentLength = scrollableAreaContentLength;
        mainTitle.text = ((AchievementNames)PlayerData.Instance.GetCurTotalAchieveType()) + string.Empty;
    }




#endregion


}
