using UnityEngine;

namespace Ceto{
	/// <summary>
	/// Implementing this interface allows custom scripts to control projection.
	/// </summary>
	public interface IProjection{
		/// <summary>
		/// Called with each camera whose projection the implementer controls.
		/// </summary>
		void UpdateProjection( Camera cam, bool projectSceneView );
		bool IsDouble { get; }
	}
	
}
