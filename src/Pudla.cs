/// <summary>
/// The badger mini game's player ("kobeGlavni", a scene not in this build): while Mrtav is set,
/// HudSkripta sends no pause.
/// </summary>
public class Pudla
{
	public static bool Mrtav;
}
