// Stand-in for the Unity engine: audio, animation and particles, which keep only their state.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public AudioClip lastShot { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastShot = clip; }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip playing, "" for the default one; null when stopped.</summary>
		public string clipPlaying { get; private set; }
		public bool isPlaying { get { return clipPlaying != null; } }
		public void Play() { clipPlaying = ""; }
		public void Play(string animation) { clipPlaying = animation; }
		public void Stop() { clipPlaying = null; }
	}

	/// <summary>Alive until its duration has passed since it was enabled.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		double enabledAt;

		void OnEnable() { enabledAt = Engine.now; }

		public bool IsAlive(bool withChildren) { return Engine.now < enabledAt + duration; }
	}
}
