using System.Collections;
using UnityEngine;

/// <summary>
/// The game scene's UI: the in-game boxes are its children (hidden ones too); Init readies those
/// present, Win opens the end-of-level screen, ChangeToLight lights the scene once loading is over.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        PauseBox pauseBox = GetComponentInChildren<PauseBox>(true);
        if (pauseBox != null) pauseBox.Init();
        GameResumeBox resumeBox = GetComponentInChildren<GameResumeBox>(true);
        if (resumeBox != null) resumeBox.Init();
        GamePayBox payBox = GetComponentInChildren<GamePayBox>(true);
        if (payBox != null) payBox.Init();
        GameGiftBox giftBox = GetComponentInChildren<GameGiftBox>(true);
        if (giftBox != null) giftBox.Init();
        GameMoneyBox moneyBox = GetComponentInChildren<GameMoneyBox>(true);
        if (moneyBox != null) moneyBox.Init();
        GameModelBox modelBox = GetComponentInChildren<GameModelBox>(true);
        if (modelBox != null) modelBox.Init();
        GameShopBox shopBox = GetComponentInChildren<GameShopBox>(true);
        if (shopBox != null) shopBox.Init();
        NewPlayerGuide guide = GetComponentInChildren<NewPlayerGuide>(true);
        if (guide != null) guide.Init();
        MissionState missionState = GetComponentInChildren<MissionState>(true);
        if (missionState != null) missionState.Init();
    }

    /// <summary>
    /// The end-of-level screen (ScoreBox) opens once the camera's win move has played.
    /// </summary>
    public void Win()
    {
        StartCoroutine(ShowScoreBox());
    }

    IEnumerator ShowScoreBox()
    {
        yield return new WaitForSeconds(3f);
        ScoreBox scoreBox = GetComponentInChildren<ScoreBox>(true);
        if (scoreBox != null)
        {
            scoreBox.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The scene's ambient light rises from dark to full over a second.
    /// </summary>
    public void ChangeToLight()
    {
        StartCoroutine(Lighten());
    }

    IEnumerator Lighten()
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime)
        {
            RenderSettings.ambientLight = Color.Lerp(Color.black, Color.white, t);
            yield return 0;
        }
        RenderSettings.ambientLight = Color.white;
    }
}
