// Stand-in for Unity's TextMesh, Font and the legacy GUIText: they keep their text and look, nothing is drawn.
using System;

namespace UnityEngine
{
	/// <summary>Unity's RequireComponent: adding the component adds the ones named here first, when the object lacks them.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class Font : Object { }

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
