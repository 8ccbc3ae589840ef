using UnityEngine;

namespace Ceto{
	/// <summary>
	/// Refraction resolution used to render Ocean refraction.
	/// </summary>
	public enum REFRACTION_RESOLUTION{
		/// <summary>
		/// Refraction target size as a fraction of full resolution.
		/// </summary>
		FULL,
		HALF,
		QUARTER,
	}

}
