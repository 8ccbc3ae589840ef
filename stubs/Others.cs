// Stand-ins for the engine packages that the scripts name: virtual input, ads, rendering, and the
// namespaces that files only import. Not the engine itself.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>Set by the host: the on-screen sticks.</summary>
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void Reset() { axes.Clear(); }
		public static float GetAxisRaw(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
	}
	public class Joystick : MonoBehaviour { }
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }
	public class ShowOptions { public Action<ShowResult> resultCallback; }
	/// <summary>Stand-in for the ad service: ready, and each video plays to its end, unless a test says otherwise.</summary>
	public static class Advertisement {
		public static bool ready = true;
		public static ShowResult outcome = ShowResult.Finished;
		public static bool IsReady(string placementId) { return ready; }
		public static void Show(string placementId, ShowOptions options) {
			if (options != null && options.resultCallback != null) options.resultCallback(outcome);
		}
	}
}

namespace UnityEngine.Rendering {
	public class CommandBuffer { }
	public enum CameraEvent { BeforeDepthTexture, AfterDepthTexture, BeforeImageEffects, AfterSkybox }
}

namespace UnityEngine.SceneManagement { public class SceneManager { } }
namespace UnityEngine.EventSystems { public class EventSystem { } }
namespace UnityEngine.SocialPlatforms { public interface ISocialPlatform { } }

namespace Ceto { public class WaveOverlay { } }
namespace Ceto.Common.Threading.Tasks { public interface IThreadedTask { } }
