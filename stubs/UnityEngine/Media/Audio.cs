// Stand-in for Unity's AudioClip (real sample arrays), AudioSource (plays by the unscaled clock, no output) and AudioListener (volume, spectrum of what plays now).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public class AudioClip : Object
	{
		public delegate void PCMReaderCallback(float[] data);
		float[] data;
		internal Action refresh;
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return frequency > 0 ? samples / (float)frequency : 0f; } }
		internal float[] Data { get { return data ?? (data = new float[samples * channels]); } }

		/// The clip a scene would hold where none is made in code: one second of silence.
		public AudioClip() : this(1, 44100, 44100) { }
		AudioClip(int channels, int frequency, int samples) { this.channels = channels; this.frequency = frequency; this.samples = samples; }

		/// <summary>
		/// The stream flag is ignored. The whole sample array is kept in memory and allocated on
		/// first use, whereas Unity may stream a clip created with stream set.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip(channels, frequency, lengthSamples) { name = name };
		}
		/// <summary>
		/// The reader is called once with a buffer the size of the whole clip, whereas Unity may
		/// call it several times with smaller buffers, and again during playback for a streamed
		/// clip.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback)
		{
			AudioClip clip = Create(name, lengthSamples, channels, frequency, stream);
			pcmreadercallback?.Invoke(clip.Data);
			return clip;
		}

		/// Copies samples from offsetSamples on, wrapping around the end as Unity does.
		public bool GetData(float[] buffer, int offsetSamples)
		{
			refresh?.Invoke();
			float[] d = Data;
			if (d.Length == 0) return false;
			for (int i = 0; i < buffer.Length; i++) buffer[i] = d[Wrap((long)offsetSamples * channels + i, d.Length)];
			return true;
		}
		public bool SetData(float[] buffer, int offsetSamples)
		{
			float[] d = Data;
			if (d.Length == 0) return false;
			for (int i = 0; i < buffer.Length; i++) d[Wrap((long)offsetSamples * channels + i, d.Length)] = buffer[i];
			return true;
		}
		static int Wrap(long i, int n) { return (int)(((i % n) + n) % n); }

		/// One channel's sample at a time in seconds; silence outside the clip unless looping.
		internal float SampleAt(double seconds, int channel, bool loop)
		{
			long frame = (long)Math.Floor(seconds * frequency);
			if (samples == 0 || (!loop && (frame < 0 || frame >= samples))) return 0f;
			return Data[Wrap(frame, samples) * channels + Math.Min(channel, channels - 1)];
		}
	}

	public class AudioSource : Behaviour
	{
		class Voice { public AudioClip clip; public float start, volume, pitch; }
		readonly List<Voice> shots = new List<Voice>();
		public AudioClip clip;
		public float volume = 1f;
		public bool mute, loop, playOnAwake = true;
		float pitchValue = 1f, basePos, baseTime;
		bool playing, paused;

		static float Now { get { return Time.unscaledTime; } }
		float Position { get { return paused ? basePos : basePos + (Now - baseTime) * pitchValue; } }
		public float pitch { get { return pitchValue; } set { basePos = Position; baseTime = Now; pitchValue = value; } }
		public float time
		{
			get { float p = Position; return clip == null ? 0f : loop && clip.length > 0f ? p % clip.length : Math.Min(p, clip.length); }
			set { basePos = value; baseTime = Now; }
		}
		bool MainPlays { get { return playing && !paused && clip != null && (loop || Position < clip.length); } }
		public bool isPlaying { get { shots.RemoveAll(s => (Now - s.start) * s.pitch >= s.clip.length); return MainPlays || shots.Count > 0; } }

		/// Plays the clip from its start, or resumes it when paused.
		public void Play()
		{
			if (clip == null) return;
			if (!paused) basePos = 0f;
			playing = true; paused = false; baseTime = Now;
		}
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) { Debug.LogWarning("PlayOneShot was called with a null AudioClip."); return; }
			shots.Add(new Voice { clip = clip, start = Now, volume = volumeScale, pitch = pitchValue });
		}
		public void Stop() { playing = false; paused = false; basePos = 0f; shots.Clear(); }
		public void Pause() { if (!MainPlays) return; basePos = Position; paused = true; }
		public void UnPause() { if (paused) Play(); }

		public void GetOutputData(float[] samples, int channel) { Array.Clear(samples); Mix(samples, channel, 1f); }
		/// <summary>
		/// Unity requires samples.Length to be a power of two from 64 to 8192 and logs an error
		/// otherwise. This stub checks no length, and the FFT in Spectrum assumes a power-of-two
		/// signal.
		/// </summary>
		public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			float[] signal = new float[samples.Length * 2];
			Mix(signal, channel, 1f);
			AudioListener.Spectrum(signal, samples, window);
		}

		/// Adds the last buffer.Length output samples (ending now) of what this source plays.
		internal void Mix(float[] buffer, int channel, float gain)
		{
			if (!enabled || mute || !gameObject.activeInHierarchy) return;
			if (MainPlays) Add(buffer, clip, Position, pitchValue, loop, gain * volume, channel);
			foreach (Voice s in shots) Add(buffer, s.clip, (Now - s.start) * s.pitch, s.pitch, false, gain * volume * s.volume, channel);
		}
		static void Add(float[] buffer, AudioClip clip, double position, float pitch, bool loop, float gain, int channel)
		{
			clip.refresh?.Invoke();
			for (int k = 0; k < buffer.Length; k++)
				buffer[k] += gain * clip.SampleAt(position - (buffer.Length - 1 - k) * (double)pitch / AudioListener.OutputRate, channel, loop);
		}
	}

	/// <summary>
	/// Unity's AudioListener is a component on a GameObject. Here it is only a static class, so
	/// GetSpectrumData needs no listener object in the scene.
	/// </summary>
	public static class AudioListener
	{
		internal const int OutputRate = 48000;
		public static float volume = 1f;

		/// The spectrum of every playing source mixed, over a window twice samples.Length long ending now.
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			float[] signal = new float[samples.Length * 2];
			foreach (AudioSource s in Object.FindObjectsOfType<AudioSource>()) s.Mix(signal, channel, volume);
			Spectrum(signal, samples, window);
		}

		/// Magnitudes of the first result.Length bins of the windowed FFT of signal (a power of two long), scaled by the window's sum.
		internal static void Spectrum(float[] signal, float[] result, FFTWindow window)
		{
			int n = signal.Length;
			double[] re = new double[n], im = new double[n];
			double sum = 0;
			for (int i = 0; i < n; i++)
			{
				double x = 2 * Math.PI * i / (n - 1);
				double w = window switch
				{
					FFTWindow.Triangle => 1 - Math.Abs(2.0 * i / (n - 1) - 1),
					FFTWindow.Hamming => 0.54 - 0.46 * Math.Cos(x),
					FFTWindow.Hanning => 0.5 - 0.5 * Math.Cos(x),
					FFTWindow.Blackman => 0.42 - 0.5 * Math.Cos(x) + 0.08 * Math.Cos(2 * x),
					FFTWindow.BlackmanHarris => 0.35875 - 0.48829 * Math.Cos(x) + 0.14128 * Math.Cos(2 * x) - 0.01168 * Math.Cos(3 * x),
					_ => 1
				};
				re[i] = signal[i] * w;
				sum += w;
			}
			for (int i = 1, j = 0; i < n; i++)
			{
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1) j ^= bit;
				j ^= bit;
				if (i < j) (re[i], re[j]) = (re[j], re[i]);
			}
			for (int len = 2; len <= n; len <<= 1)
				for (int i = 0; i < n; i += len)
					for (int k = 0; k < len / 2; k++)
					{
						double wr = Math.Cos(-2 * Math.PI * k / len), wi = Math.Sin(-2 * Math.PI * k / len);
						int a = i + k, b = a + len / 2;
						double tr = re[b] * wr - im[b] * wi, ti = re[b] * wi + im[b] * wr;
						re[b] = re[a] - tr; im[b] = im[a] - ti; re[a] += tr; im[a] += ti;
					}
			for (int i = 0; i < result.Length && i < n; i++) result[i] = (float)(Math.Sqrt(re[i] * re[i] + im[i] * im[i]) / sum);
		}
	}
}
