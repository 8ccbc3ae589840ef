using UnityEngine;
using System.Collections;

namespace Ceto.Common.Threading.Scheduling{
	
	/// <summary>
	/// Run the coroutine on instances of this interface.
	/// </summary>
	public interface ICoroutine{
		/// <summary>
		/// Implementers step the given enumerator as a Unity coroutine.
		/// </summary>
		void RunCoroutine(IEnumerator e);
	}
	
}
