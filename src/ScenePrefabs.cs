/// <summary>
/// Build indexes of the scenes that Komunikacija compares with Application.loadedLevel to route a
/// watched video's reward.
/// </summary>
public enum ScenePrefabs
{
	ScenaIzbeglicaTutorijal = 1,
	ScenaFlappy = 3,
	// Winter and Jazavac are scenes not in this build (5 and 8 are "5.Spikes" and "8.Jump" here).
	ScenaWinter = 5,
	ScenaZmija = 6,
	ScenaJazavac = 8,
	ScenaMajmuni = 9
}
