/*
 * Groups option enums for the ocean: depth source, Fourier size with CPU or GPU variants, grid
 * groups, overlay map size, mask mode and pass, query mode, reflection resolution and underwater
 * mode. It also holds a struct that pairs an overlay with u and v values.
 */
using UnityEngine;

namespace Ceto{
	public enum DEPTH_MODE{
		USE_OCEAN_DEPTH_PASS,
		USE_DEPTH_BUFFER,
	}

	public enum FOURIER_SIZE{
		LOW_32_CPU,
		LOW_32_GPU,
		MEDIUM_64_CPU,
		MEDIUM_64_GPU,
		HIGH_128_CPU,
		HIGH_128_GPU,
		ULTRA_256_GPU,
		EXTREME_512_GPU,
	}

	public enum GRID_GROUPS{
		SINGLE,
		LOW,
		MEDIUM,
		HIGH,
		EXTREME,
	}

	public enum OVERLAY_MAP_SIZE{
		DOUBLE,
		FULL_HALF,
		FULL,
		HALF,
		QUARTER,
	}

	public enum OVERLAY_MASK_MODE{
		WAVES,
		OVERLAY,
		WAVES_AND_OVERLAY,
		WAVES_AND_OVERLAY_BLEND,
	}

	public enum OVERLAY_PASS{
		HEIGHT,
		NORMAL,
		FOAM,
		CLIP,
	}

	public enum QUERY_MODE{
		POSITION,
		DISPLACEMENT,
		CLIP_TEST,
	}

	public struct QueryableOverlayResult{
		public WaveOverlay overlay;
		public float u;
		public float v;
	}

	public enum REFLECTION_RESOLUTION{
		FULL,
		HALF,
		QUARTER,
	}

	public enum UNDERWATER_MODE{
		ABOVE_ONLY,
		ABOVE_AND_BELOW,
	}

}
