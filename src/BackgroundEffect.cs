/*
 * Scrolls three cloud layers to the right and wraps their pieces around, but only after ShowPS has
 * started the star particles. Awake caches each layer's transforms. While StarPS plays, LateUpdate
 * moves the layer roots and sends any child past a world x limit back one wrap width.
 */
using UnityEngine;

public class BackgroundEffect : MonoBehaviour 
{
    public Transform TopCloudTran;
    public Transform CenterCloudTran;
    public Transform BottomCloudTran;

    public ParticleSystem FM;
    public ParticleSystem StarPS;

    Transform[] TopCloudChildTran;
    Transform[] CenterCloudChildTran;
    Transform[] BottomCloudChildTran;

    void Awake()
    {
        TopCloudChildTran = TopCloudTran.GetComponentsInChildren<Transform>();
        CenterCloudChildTran = CenterCloudTran.GetComponentsInChildren<Transform>();
        BottomCloudChildTran = BottomCloudTran.GetComponentsInChildren<Transform>();
    }

    /// <summary>
    /// Starts both particle systems; calling it again while StarPS is playing does nothing.
    /// </summary>
    public void ShowPS()
    {
        if (StarPS.isPlaying)
            return;
        FM.Play();
        StarPS.Play();
    }

    void LateUpdate()
    {
        if (!StarPS.isPlaying)
            return;
        TopCloudTran.transform.Translate(Vector3.right * 15f * Time.deltaTime);
        CenterCloudTran.transform.Translate(Vector3.right * 15f * Time.deltaTime);
        BottomCloudTran.transform.Translate(Vector3.right * 15f * Time.deltaTime);

        // GetComponentsInChildren puts the root at index 0, so only the children are wrapped; a
        // child past world x 800 has its local x lowered by 1920.
        for (int i = 1; i < TopCloudChildTran.Length; i++)
        {
            if (TopCloudChildTran[i].transform.position.x > 800f)
                TopCloudChildTran[i].transform.localPosition -= new Vector3(1920f, 0f, 0f);
        }

        for (int i = 1; i < CenterCloudChildTran.Length; i++)
        {
            if (CenterCloudChildTran[i].transform.position.x > 480f)
                CenterCloudChildTran[i].transform.localPosition -= new Vector3(960f, 0f, 0f);
        }

        for (int i = 1; i < BottomCloudChildTran.Length; i++)
        {
            if (BottomCloudChildTran[i].transform.position.x > 480f)
                BottomCloudChildTran[i].transform.localPosition -= new Vector3(960f, 0f, 0f);
        }
    }
}
