/*
 * Declares a grid of float values addressed by integer x, y and channel, with whole-grid clear and
 * copy, per-cell set and get, and a get taking float coordinates.
 */
using UnityEngine;

namespace Ceto.Common.Containers.Interpolation{
	/// <summary>
	/// Custom interpolated array.
	/// </summary>
	public interface IInterpolatedArray2{
		int SX { get; }
		int SY { get; }
		int Channels { get; }
		float this[int x, int y, int c] { get; set; }
		void Clear ();
		void Copy (float[] data);
		void Set (int x, int y, int c, float v);
		void Set (int x, int y, float[] v);
		float Get (int x, int y, int c);
		void Get (int x, int y, float[] v);
		void Get (float x, float y, float[] v);
	}
	
}
