// Stand-in for Unity's Microphone: one device; its recording clip fills as the unscaled clock runs, from audio the host feeds (Feed, FeedWav: `mic FILE.wav`), else silence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Microphone
	{
		class Chunk { public float[] data; public int rate; public double read; }
		static readonly Queue<Chunk> fed = new Queue<Chunk>();
		static AudioClip clip;
		static bool recording, looping;
		static float startTime;
		static long written;

		public static string[] devices { get { return new[] { "Built-in Microphone" }; } }

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			if (clip != null) clip.refresh = null;
			clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
			clip.refresh = CatchUp;
			recording = true; looping = loop; startTime = Time.unscaledTime; written = 0;
			return clip;
		}
		public static void End(string deviceName) { CatchUp(); recording = false; }
		internal static void Reset() { recording = false; fed.Clear(); }
		public static bool IsRecording(string deviceName) { CatchUp(); return recording; }
		public static int GetPosition(string deviceName) { CatchUp(); return recording ? (int)(written % clip.samples) : 0; }

		/// Writes into the clip what the device heard since the last look: fed audio, then silence.
		static void CatchUp()
		{
			if (!recording) return;
			long target = (long)(Math.Max(0f, Time.unscaledTime - startTime) * (double)clip.frequency);
			if (!looping) target = Math.Min(target, clip.samples);
			float[] d = clip.Data;
			for (; written < target; written++) d[written % clip.samples] = Next(clip.frequency);
			if (!looping && written >= clip.samples) recording = false;
		}
		static float Next(int rate)
		{
			while (fed.Count > 0 && fed.Peek().read >= fed.Peek().data.Length) fed.Dequeue();
			if (fed.Count == 0) return 0f;
			Chunk c = fed.Peek();
			int i = (int)c.read;
			float v = i + 1 < c.data.Length ? (float)(c.data[i] + (c.data[i + 1] - c.data[i]) * (c.read - i)) : c.data[i];
			c.read += c.rate > 0 ? c.rate / (double)rate : 1.0;
			return v;
		}

		/// Queues mono samples for the device to hear, at frequency (0: the recording's own), resampled as recorded.
		public static void Feed(float[] samples, int frequency = 0) { fed.Enqueue(new Chunk { data = (float[])samples.Clone(), rate = frequency }); }

		/// Queues a 16-bit PCM WAV file (mono or more channels, mixed to mono).
		public static void FeedWav(string path)
		{
			byte[] b = File.ReadAllBytes(path);
			if (b.Length < 12 || Encoding.ASCII.GetString(b, 0, 4) != "RIFF" || Encoding.ASCII.GetString(b, 8, 4) != "WAVE") throw new InvalidDataException(path + ": not a WAV file");
			int channels = 0, rate = 0, bits = 0;
			for (int p = 12; p + 8 <= b.Length;)
			{
				string id = Encoding.ASCII.GetString(b, p, 4);
				int len = (int)Math.Min(BitConverter.ToUInt32(b, p + 4), (uint)(b.Length - p - 8));
				p += 8;
				if (id == "fmt ")
				{
					int format = BitConverter.ToUInt16(b, p);
					channels = BitConverter.ToUInt16(b, p + 2); rate = BitConverter.ToInt32(b, p + 4); bits = BitConverter.ToUInt16(b, p + 14);
					if (format != 1 && format != 0xFFFE) bits = 0;
				}
				else if (id == "data")
				{
					if (bits != 16 || channels < 1 || rate <= 0) throw new InvalidDataException(path + ": only 16-bit PCM WAV is read");
					float[] mono = new float[len / (2 * channels)];
					for (int f = 0; f < mono.Length; f++)
					{
						float sum = 0f;
						for (int c = 0; c < channels; c++) sum += BitConverter.ToInt16(b, p + (f * channels + c) * 2) / 32768f;
						mono[f] = sum / channels;
					}
					Feed(mono, rate);
					return;
				}
				p += len + (len & 1);
			}
			throw new InvalidDataException(path + ": no data chunk");
		}
	}
}
