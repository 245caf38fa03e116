// Scene 1's needs: the pet's ears (the listening object), the energy controller's room bars and effects, the sick-pet dialog's buttons.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1Needs()
	{
		// The listening object that KontrolaAnimacija turns on: slusanjeIsmaranje and MicControlC answer each other by SendMessage, so they share it; glas plays the recording back.
		KontrolaAnimacija anim = Engine.All<KontrolaAnimacija>()[0];
		GameObject slusanje = anim.objekatZaSlushanje;
		slusanje.AddComponent<MicControlC>().glas = slusanje.AddComponent<AudioSource>();
		slusanje.AddComponent<slusanjeIsmaranje>().AvatarAnimator = anim.avatarAnimator;

		// The energy controller: each room button shows its own room, the stroking heart is the living room's, the flies sit on the pet.
		KontrolaEnergija energija = Engine.All<KontrolaEnergija>()[0];
		DugmeSoba[] dugmad = Glavna.dugmiciSoba.Select(d => d.GetComponent<DugmeSoba>()).ToArray();
		energija.dnevnaDugme = dugmad[0];
		energija.kuhinjaDugme = dugmad[1];
		energija.kupatiloDugme = dugmad[2];
		energija.spavacaDugme = dugmad[3];
		energija.srce = Engine.All<DnevnaSoba>()[0].srce;
		energija.Muve = Build.Obj("Muve", Glavna.avatar, false);

		// The sick-pet dialog: heal with a potion, or close.
		GameObject bolestan = Engine.All<BolestanDijalog>()[0].gameObject;
		foreach (string ime in new[] { "HealthDugme", "xDugmeHealth" })
			if (!bolestan.transform.Find(ime)) Build.Button(ime, bolestan);
	}
}
