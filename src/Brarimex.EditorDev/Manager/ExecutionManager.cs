/*
 * Declares execution control: Initialize, Prepare, request calls and direct Start and Stop, with
 * events for started, stop requested and stopped.
 */
using System;

namespace Brarimex.EditorDev.Manager
{
	public interface ExecutionManager
	{
		event Action Started;

		event Action StopRequested;

		event Action Stoped;

		void Initialize();

		void Prepare();

		void StartRequest();

		void StopRequest();

		void Start();

		void Stop();
	}
}
