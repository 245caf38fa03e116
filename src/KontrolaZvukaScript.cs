/// <summary>
/// Named sound ids for the decor buttons. Each value is the KontrolaZvuka id that the other decor
/// screens play for the same button: category tabs and arrows 62, locked 57, buy 16, equip 63,
/// close and coins 0.
/// </summary>
public static class KontrolaZvukaScript
{
	public enum Zivotinje { AVIJAN = 62, NENA = 57, VRABAC = 16, AVIJANPLUS = 63, MILLER = 0 }
}
