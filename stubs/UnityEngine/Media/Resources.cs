// Stand-in for Unity's Resources and TextAsset: Load reads Resources/<path>.* beside the build output (.png as Texture2D, .xml/.txt/.json/.bytes as TextAsset); missing gives null.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] data) { this.data = data; }
		public string text { get { return new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd(); } }
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
			if (name.Length == 0 || !Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, name + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) != name) continue;
				string ext = Path.GetExtension(file).ToLowerInvariant();
				if (ext == ".png")
				{
					Texture2D texture = new Texture2D(2, 2);
					if (texture.LoadImage(File.ReadAllBytes(file))) { texture.name = name; return texture; }
				}
				else if (ext == ".xml" || ext == ".txt" || ext == ".json" || ext == ".bytes") return new TextAsset(File.ReadAllBytes(file)) { name = name };
			}
			return null;
		}

		/// <summary>
		/// Returns an operation that is already done and frees nothing, whereas Unity's
		/// UnloadUnusedAssets unloads assets that are no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}
}
