using UnityEngine;

namespace Ceto{
	/// <summary>
	/// Time custom time sources need to implement.
	/// </summary>
	public interface IOceanTime{
		/// <summary>
		/// The time value the ocean reads, letting a custom clock replace the default.
		/// </summary>
		float Now { get; }
	}
	
}
