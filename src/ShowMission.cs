using System.Collections;
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The level's goal as a banner (MissionState.Init sets it) until two seconds into the run. A
/// player who has played the level twice without a star is offered the half goal with it
/// (NanduJianban), except on a time-limit level, where it would double the time counted.
/// </summary>
public class ShowMission : MonoBehaviour
{
    public static ShowMission Instance;

    public tk2dSprite MissionIcon;
    public EasyFontTextMesh MissionText;
    public NanduJianban NanduJianban;

    void Awake()
    {
        Instance = this;
    }

    public void SetMissionIcon(string iconName)
    {
        MissionIcon.SetSprite(iconName);
    }

    public void SetMissionText(string text)
    {
        MissionText.text = text;
        gameObject.SetActive(true);
        transform.localScale = Vector3.zero;
        HOTween.To(transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one));
        PlayerData data = SingletonBase<PlayerData>.Instance;
        NanduJianban.Init();
        int level = data.GetSelectedLevel();
        NanduJianban.gameObject.SetActive(data.GetLevePlayCount() >= 2 && data.GetLevelStarState(level) == 0 && LevelData.Instance.GetMissionId(level) != 14);
        StartCoroutine(HideAfterStart());
    }

    IEnumerator HideAfterStart()
    {
        while (!MonoSingletonBase<GameData>.Instance.isStartRun)
        {
            yield return 0;
        }
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
    }
}
