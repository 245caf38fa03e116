using UnityEngine;
using System.Reflection;

/// <summary>
/// The pet's scale and pose per size (1 to 6, saved as "VelicinaPande") for the main scene's
/// rooms, and the badge counts of new items for the dress-up and decor screens.
/// </summary>
public class PozicijePandePoSobama : MonoBehaviour
{
	// The growth screen's scales for sizes 1 to 6 (LevelKontroler, PandaSkaleRaste).
	public static Vector3 SkaleVel1 = new Vector3(1f, 1f, 1f), SkaleVel2 = new Vector3(1f, 1f, 1f), SkaleVel3 = new Vector3(1.1f, 1.1f, 1.1f),
		SkaleVel4 = new Vector3(1.25f, 1.25f, 1.25f), SkaleVel5 = new Vector3(1.4f, 1.4f, 1.4f), SkaleVel6 = new Vector3(1.6f, 1.6f, 1.6f);
	// Bedroom and bathroom poses start where the other rooms put the pet: at zero, unrotated.
	public static Vector3 PozSpavacaSobaVel1, PozSpavacaSobaVel2, PozSpavacaSobaVel3, PozSpavacaSobaVel4, PozSpavacaSobaVel5, PozSpavacaSobaVel6;
	public static Vector3 PozKupatiloVel1, PozKupatiloVel2, PozKupatiloVel3, PozKupatiloVel4, PozKupatiloVel5, PozKupatiloVel6;
	public static Vector3 RotKupatiloVel1, RotKupatiloVel2, RotKupatiloVel3, RotKupatiloVel4, RotKupatiloVel5, RotKupatiloVel6;

	public Transform Panda3DModel;
	public Transform Velicina3DModela;

	// The screens whose level tables and "...New<i>" seen keys the badges count.
	public DressUpSoba dressUp;
	public DecorDnevnaSoba decorDnevna;
	public DecorKuhinjaSoba decorKuhinja;
	public DecorKupatiloSoba decorKupatilo;
	public DecorSpavacaSoba decorSpavaca;

	/// <summary>
	/// Places the pet as the living room does after the size changes (growth, size potion); a
	/// size outside 1 to 6 keeps the scale.
	/// </summary>
	public void PodesiVelicinuPande()
	{
		Vector3[] skale = { SkaleVel1, SkaleVel2, SkaleVel3, SkaleVel4, SkaleVel5, SkaleVel6 };
		int velicina = PlayerPrefs.GetInt("VelicinaPande", 1);
		Panda3DModel.position = Vector3.zero;
		if (velicina >= 1 && velicina <= 6)
			Velicina3DModela.localScale = skale[velicina - 1];
		Velicina3DModela.eulerAngles = Vector3.zero;
	}

	public int VratiNoveStvariDressUp()
	{
		return BrojNovih(dressUp, "KapeLeveli", "KapeNoveNew", "OciLeveli", "OciNoveNew", "NaocareLeveli", "NaocareNoveNew", "OdelaLeveli", "OdelaNoviNew", "SkinLeveli", "SkinNoviNew");
	}

	public int VratiNoveStvariDecorDnevna()
	{
		return BrojNovih(decorDnevna, "DnevnaZidoviLeveli", "ZidoviDnevnaNew", "PodoviLeveli", "PodoviDnevnaNew", "TepisiLeveli", "TepisiDnevnaNew", "KonzoleGamesLeveli", "KonzolaGamesNew", "KonzoleVezbanjeLeveli", "KonzolaVezbanjeNew");
	}

	public int VratiNoveStvariDecorKuhinja()
	{
		return BrojNovih(decorKuhinja, "ZidoviLeveli", "ZidoviKuhinjaNew", "StoloviLeveli", "StoloviKuhinjaNew", "FrizideriLeveli", "FrizideriKuhinjaNew", "ProzoriLeveli", "ProzoriKuhinjaNew");
	}

	public int VratiNoveStvariDecorKupatilo()
	{
		return BrojNovih(decorKupatilo, "ZidoviLeveli", "ZidoviKupatiloNew", "OgledalaLeveli", "OgledalaKupatiloNew", "PodoviLeveli", "PodoviKupatiloNew", "TepisiLeveli", "TepisiKupatiloNew", "ZavesaLeveli", "ZavesaKupatiloNew");
	}

	public int VratiNoveStvariDecorSpavaca()
	{
		return BrojNovih(decorSpavaca, "ZidoviLeveli", "ZidoviSpavacaNew", "LampeLeveli", "LampeSpavacaNew", "PosteljineLeveli", "PosteljinaSpavacaNew", "KrevetiLeveli", "KrevetSpavacaNew");
	}

	/// <summary>
	/// Counts as the screens' own badges do: items unlocked at the current level, above level 1,
	/// with no seen key yet. The tables are the screens' private fields, read by name in pairs
	/// (table, seen-key prefix) so that they are not copied here.
	/// </summary>
	int BrojNovih(MonoBehaviour ekran, params string[] tabeleIKljucevi)
	{
		int broj = 0;
		for (int k = 0; k < tabeleIKljucevi.Length; k += 2)
		{
			int[] leveli = (int[])ekran.GetType().GetField(tabeleIKljucevi[k], BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ekran);
			for (int i = 0; i < leveli.Length; i++)
				if (leveli[i] <= LevelKontroler.level && leveli[i] > 1 && !PlayerPrefs.HasKey(tabeleIKljucevi[k + 1] + i))
					broj++;
		}
		return broj;
	}
}
