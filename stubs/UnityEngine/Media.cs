// Stand-in for the Unity engine's Animator and audio (UnityEngine): no animation is drawn and no
// sound is made. The animator remembers its parameters; each play logs the clip's name.
using System.Collections.Generic;

namespace UnityEngine {

	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetFloat (string name, float value) { parameters[name] = value; }
		public void SetTrigger (string name) { parameters[name] = true; }
		public bool GetBool (string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public float GetFloat (string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0; }
	}

	/// <summary>A named blank placeholder for a sound.</summary>
	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
			Debug.Log("Sound: " + clip.name);
		}

		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { Debug.Log("Sound: " + clip.name); }
	}
}
