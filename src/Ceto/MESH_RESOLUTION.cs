using UnityEngine;

namespace Ceto{
	/// <summary>
	/// Resolution of the projection mesh.
	/// </summary>
	public enum MESH_RESOLUTION{
		/// <summary>
		/// Listed from lowest to highest mesh resolution.
		/// </summary>
		LOW,
		MEDIUM,
		HIGH,
		ULTRA,
		EXTREME,
	}

}
