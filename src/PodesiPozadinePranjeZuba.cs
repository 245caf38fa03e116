using UnityEngine;
using UnityEngine.UI;

public class PodesiPozadinePranjeZuba : MonoBehaviour {
    public Material zidPranjeZuba, plocicePranjeZuba, PandaMatPranjeZuba;
    public GameObject sredinaOgledalo;
    public Sprite sprite;
    public Camera GlavnaKamera;

    void OnEnable()
    {
        PodesiPandu();
        PodesiPlocice();
        PodesiZid();
        PodesiOgledalo();
    }
    void PodesiPandu()
    {
        int kojiSkin = PlayerPrefs.GetInt("kojiSkin", 0);
        PandaMatPranjeZuba.mainTexture = Resources.Load("Skins/TextureSkinPranjeZuba/" + kojiSkin.ToString()) as Texture2D;
    }
    void PodesiOgledalo()
    {
        // The mirror width grows linearly with the aspect ratio. For example, 16:9 (about 1.778)
        // gives about 36.3 and 4:3 gives about 23.97.
        float ratio = (float)Screen.width / (float)Screen.height;

        float sirinaOgledala = ratio * 27.712765f - 12.984574f;
        sredinaOgledalo.transform.localScale = new Vector3(sirinaOgledala, 1,1);
    }
    void PodesiPlocice()
    {
        int kojiPod = PlayerPrefs.GetInt("SelektovanPodKupatilo", 0);
        plocicePranjeZuba.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + kojiPod.ToString()) as Texture2D;
        // Tiling is a quarter of the table value on both axes. kojiPod must be a valid index into
        // TilingXZidPlocice.
        plocicePranjeZuba.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZidPlocice[kojiPod] / 4f, DecorKupatiloSoba.TilingXZidPlocice[kojiPod] / 4f);
    }
    void PodesiZid()
    {
        int kojiZid = PlayerPrefs.GetInt("SelektovanZidKupatilo", 0);
        // As in DecorKupatiloSoba: walls 20 and 21 are the bathroom's own, the others are borrowed
        // from the kitchen; the tiling comes from DecorKupatiloSoba.TilingXZid.
        string soba = kojiZid == 20 || kojiZid == 21 ? "Kupatilo" : "Kuhinja";
        zidPranjeZuba.mainTexture = Resources.Load("MenjanjeSoba/" + soba + "/PaterniZid/" + kojiZid.ToString()) as Texture2D;
        zidPranjeZuba.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[kojiZid] / 4f, DecorKupatiloSoba.TilingXZid[kojiZid] / 4f);
    }
}
