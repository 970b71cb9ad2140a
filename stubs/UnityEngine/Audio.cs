// Stand-in for the Unity engine: audio sources play nothing; each clip played is recorded by name
// for the host to print.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		// stand-in only: the clips played since the host last read them
		public static List<string> played = new List<string>();

		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1;
		public float panLevel = 1;
		public float pan;

		public void Play () {
			PlayOneShot(clip);
		}

		public void PlayOneShot (AudioClip clip) {
			if (clip != null)
				played.Add(clip.name);
		}
	}
}
