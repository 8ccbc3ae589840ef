using UnityEngine;

namespace Ceto{
	/// <summary>
	/// Splash data to have the OceanSplashManager help manage splashes.
	/// Custom splash components must implement this.
	/// </summary>
	public interface ISplash{
		/// <summary>
		/// A unique id to identify spawened splashes.
		/// </summary>
		string ID { get; }
		/// <summary>
		/// Has the manager marked the splash to be killed?
		/// </summary>
		bool Kill{ get; }
		/// <summary>
		/// The game object the script is attached to.
		/// </summary>
		GameObject ThisGameObject { get; }
	}
	
}
