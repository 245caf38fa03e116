// Stand-in for Unity's Gradient: no keys are set here, so it is Unity's default gradient (white all along).
namespace UnityEngine
{
	public class Gradient
	{
		public Color Evaluate(float time) { return Color.white; }
	}
}
