// Stand-in for Unity's renderers, materials, sprites, particles and render settings: plain values, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Color color = Color.white;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		/// <summary>Shader properties by name ("_Color" is color); an unset color reads white.</summary>
		public void SetColor(string name, Color value) { if (name == "_Color") color = value; else values[name] = value; }
		public Color GetColor(string name) { return name == "_Color" ? color : values.TryGetValue(name, out object v) ? (Color)v : Color.white; }
		public void SetFloat(string name, float value) { values[name] = value; }
	}

	public class Renderer : Component
	{
		Material own;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material
		{
			get { if (own == null) own = new Material { name = name + " (Instance)" }; return own; }
			set { own = value; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, name = texture != null ? texture.name : "" }; }
	}
	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		/// <summary>No particles are simulated here.</summary>
		public void Emit(int count) { }
	}

	public static class RenderSettings
	{
		public static Color ambientLight = Color.white;
	}
}
