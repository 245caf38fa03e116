// Scene 1's dress-up screen (DressUpSoba on 8SobaDressUp2d): the five category tabs, the arrows and the buy and wear buttons; the screens whose new items PozicijePandePoSobama counts.
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1DressUp()
	{
		DressUpSoba d = Engine.All<DressUpSoba>()[0];
		UkrasiEkran(d, "KapeDuggme", "OciDuggme", "NaocareDuggme", "OdelaDuggme", "SkinDuggme");
		PozicijePandePoSobama p = Engine.All<PozicijePandePoSobama>()[0];
		p.dressUp = d;
		p.decorDnevna = Engine.All<DecorDnevnaSoba>()[0];
		p.decorKuhinja = Engine.All<DecorKuhinjaSoba>()[0];
		p.decorKupatilo = Engine.All<DecorKupatiloSoba>()[0];
		p.decorSpavaca = Engine.All<DecorSpavacaSoba>()[0];
	}
}
