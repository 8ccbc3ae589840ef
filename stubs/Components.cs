// Stand-in for the game engine's components that have no renderer, sound device or terrain here:
// they keep the state that the scripts set, nothing more. Not the engine itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Material : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { public float length; }

	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

	public static class RenderSettings {
		public static Material skybox;
		public static bool fog;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static Color fogColor;
		public static float fogEndDistance = 300f;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		/// <summary>The camera of the object tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject go = Engine.SceneObjects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		bool playing;
		float oneShotEnd;
		/// <summary>True while played, or while a one-shot clip lasts (its length in game time).</summary>
		public bool isPlaying { get { return playing || Time.time < oneShotEnd; } }
		/// <summary>The clips played so far, for the host to tell.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void Play() { playing = true; played.Add(clip); }
		public void PlayOneShot(AudioClip c) {
			played.Add(c);
			if (c != null) oneShotEnd = System.Math.Max(oneShotEnd, Time.time + c.length);
		}
		public void Stop() { playing = false; oneShotEnd = 0f; }
	}

	public class LineRenderer : Behaviour {
		public bool useWorldSpace = true;
		public Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 p) { positions[index] = p; }
	}

	/// <summary>A flat, blank terrain: height 0 everywhere.</summary>
	public class Terrain : Behaviour {
		public TerrainData terrainData = new TerrainData();
		public static Terrain activeTerrain = new Terrain();
	}

	public class TerrainData : Object {
		public Vector3 size = new Vector3(4000f, 600f, 4000f);
		public float GetInterpolatedHeight(float x, float y) { return 0f; }
	}
}
