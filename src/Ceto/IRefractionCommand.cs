using UnityEngine;
using UnityEngine.Rendering;

namespace Ceto{
	/// <summary>
	/// Interface for refraction commands.
	/// </summary>
	public interface IRefractionCommand{
		
		/// <summary>
		/// Gets or sets the resolution used to render refraction.
		/// </summary>
		/// <value>The resolution.</value>
		REFRACTION_RESOLUTION Resolution { get; set; }

		/// <summary>
		/// Gets or sets the event used to insert the refraction command buffer.
		/// </summary>
		/// <value>The event.</value>
		CameraEvent Event { get; set; }
		
		/// <summary>
		/// Creates the refraction Command Buffer for the specified camera.
		/// </summary>
		/// <param name="cam">Cam.</param>
		CommandBuffer Create( Camera cam );
		
		/// <summary>
		/// Clears all render events that renders refraction for the specified camera.
		/// </summary>
		/// <param name="cam">Cam.</param>
		void Remove( Camera cam );
		
		/// <summary>
		/// Clears all render events that renders refraction on all cameras.
		/// </summary>
		void RemoveAll();
		
		/// <summary>
		/// Does the given camera have a render event that renders refraction?
		/// </summary>
		/// <returns>The matches.</returns>
		/// <param name="cam">Cam.</param>
		bool Matches( Camera cam );
		
	}
	
}
