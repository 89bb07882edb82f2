/*
 * Runs submitted actions on thread-pool tasks, with larger priority values taken first. Submit
 * adds a job to one static queue that every instance shares and that is locked on itself.
 * StartDispatchPump starts a background thread that calls Dispatch and then sleeps 1 ms, over and
 * over. Each Dispatch pass takes up to 150 jobs and starts each one with Task.Run without waiting
 * for it. The generic Submit wraps a function in an unstarted task, so a caller can block on its
 * result until a pass runs it.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using Google.Protobuf;
using global::KSA;
using Ksa.Controller;
using static KsaSharedConstants;
using static KittenProtoLink;

public sealed class GrpcCommandService
{
	private readonly record struct Job(int Priority, uint Sequence, Action Execute);

	public const int MaxTelemetryPriority = 5000;

	/// <summary>
	/// The reversed comparer makes larger values leave the queue first, for example 5010 before
	/// 5000; the sequence number is not part of the ordering.
	/// </summary>
	private static PriorityQueue<Job, int> Queue { get; } = new(Comparer<int>.Create((a, b) => b.CompareTo(a)));
	private readonly object _sync = new();
	private System.Threading.CancellationTokenSource? _pumpCancel;
	private Thread? _pump;
	private uint _jobSequence;

	public sealed class HandlerAttribute(int priority) : Attribute
	{
		public int Priority { get; } = priority;
	}

	public void StartDispatchPump()
	{
		lock (_sync)
		{
			if (_pump is not null) return;

			_pumpCancel = new System.Threading.CancellationTokenSource();
			var token = _pumpCancel.Token;
			_pump = new Thread(() =>
			{
				while (!token.IsCancellationRequested)
				{
					Dispatch();
					Thread.Sleep(1);
				}
			}) { IsBackground = true, Name = "KittenProtoLink.Dispatch" };
			_pump.Start();
		}
	}

	public void StopDispatchPump()
	{
		lock (_sync)
		{
			_pumpCancel?.Cancel();
			_pump = null;
			_pumpCancel = null;
		}
	}

	public bool Submit(int priority, Action handler)
	{
		var pri = Math.Clamp(priority, 0, int.MaxValue);
		lock (Queue)
			Queue.Enqueue(new(pri, unchecked(_jobSequence++), handler), pri);
		return true;
	}

	// Runs the handler as a job; its result comes back through the task.
	public Task<T> Submit<T>(int priority, Func<T> handler)
	{
		var job = new Task<T>(handler);
		Submit(priority, job.RunSynchronously);
		return job;
	}

	public void Dispatch()
	{
		for (int i = 0; i < KsaSharedConstants.TelemetryPublishFrameStride * 10; i++)
		{
			Job job;
			bool hasJob;
			lock (Queue)
				hasJob = Queue.TryDequeue(out job, out _);

			if (hasJob)
				Task.Run(job.Execute);

            Thread.Sleep(0);
		}
    }

	[Handler(0)] 
        public void Default()
        { 
            Console.WriteLine("Default");
        }
}
