/*
 * Names the left, right and middle mouse buttons as internal values.
 */
namespace RenriNia{

	internal enum MouseButtonDown{
		MBD_LEFT,
		MBD_RIGHT,
		MBD_MIDDLE,
	}

}
