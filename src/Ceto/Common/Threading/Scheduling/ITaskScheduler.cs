using System;
using Ceto.Common.Threading.Tasks;

namespace Ceto.Common.Threading.Scheduling{
	
	/// <summary>
	/// Interface task schedulers implement.
	/// Used to control job processing.
	/// </summary>
	public interface ITaskScheduler{
		/// <summary>
		/// Tasks report completion, pass exceptions, or end a wait through these.
		/// </summary>
		void Finished( IThreadedTask task );
		void Throw( Exception e );
		void StopWaiting( IThreadedTask task, bool run );
	}
	
}
