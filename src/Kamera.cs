/// <summary>
/// Camera depth shared by the dialogs: their rays start at distCamera - 0.48 = 4.71, the same
/// offset every other screen's raycast uses.
/// </summary>
public class Kamera
{
	public static float distCamera = 5.19f;
}
