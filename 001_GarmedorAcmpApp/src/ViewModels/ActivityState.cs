/*
 * Tracks whether any work is in progress by counting open busy blocks. BusyBlock returns a
 * disposable token whose constructor adds one to the count and whose Dispose subtracts one. The
 * page is idle only while the count is zero. Each change writes a debug log line with this
 * instance's number and the caller's location, then raises change notices for IsIdle and IsBusy
 * and fires OnStateChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using Garmedor.Logging;
using Prism.Mvvm;

namespace Garmedor.Acmp.App.ViewModels
{
	public class ActivityState : BindableBase, IActivityState, INotifyPropertyChanged
	{
		/// <summary>
		/// Token that enters a block when it is created and leaves it on Dispose, so wrapping the
		/// work in a using statement keeps the count balanced.
		/// </summary>
		private class Activity : IDisposable
		{
			private readonly ActivityState activityState;

			internal string CallerMemberName { get; }
			internal string CallerFilePath { get; }
			internal int CallerLineNumber { get; }

			public Activity(ActivityState activityState, string callerMemberName, string callerFilePath, int callerLineNumber)
			{
				this.activityState = activityState;

				this.CallerMemberName = callerMemberName;
				this.CallerFilePath = callerFilePath;
				this.CallerLineNumber = callerLineNumber;

				this.activityState.EnterBlock(this);
			}

			public void Dispose()
			{
				this.activityState.LeaveBlock(this);
			}
		}


		/// <summary>
		/// Shared across all instances and raised once per constructor call, so each ActivityState
		/// gets its own number, starting at 1, for the log lines.
		/// </summary>
		private static long stateCounter = 0L;

		private readonly ILogger logger;
		private readonly long instanceCounter;

		private long busyCounter = 0L;

		public bool IsBusy => !this.IsIdle;
		/// <summary>
		/// Blocks can overlap or nest: the count goes 0 to 1 to 2, drops back to 1 when the first
		/// block ends (still busy), and becomes idle only when it reaches 0.
		/// </summary>
		public bool IsIdle => Interlocked.Read(ref this.busyCounter) == 0L;


		public event EventHandler OnStateChanged;


		public ActivityState(ILogger logger)
		{
			this.logger = logger;

			this.instanceCounter = Interlocked.Increment(ref stateCounter);
		}

		/// <summary>
		/// When the caller leaves these arguments out, the compiler fills in the calling member,
		/// file and line, and the log lines show them.
		/// </summary>
		public IDisposable BusyBlock([CallerMemberName] string callerMemberName = null, [CallerFilePath] string callerFile = null, [CallerLineNumber] int callerLine = LoggerConstants.CallerLineNumberNotFound)
		{
			return new Activity(this, callerMemberName, callerFile, callerLine);
		}


		private void EnterBlock(Activity activity)
		{
			// Interlocked keeps the count correct when blocks start or end on different threads.
			var currentBusyCounter = Interlocked.Increment(ref this.busyCounter);

			this.logger.LogDebug($"BusyBlock {this.instanceCounter} Enter ({currentBusyCounter})" +
			                     $" on {activity.CallerMemberName} in {activity.CallerFilePath}:{activity.CallerLineNumber}");
			this.NotifyState();
		}

		private void LeaveBlock(Activity activity)
		{
			var currentBusyCounter = Interlocked.Decrement(ref this.busyCounter);

			this.logger.LogDebug($"BusyBlock {this.instanceCounter} Leave ({currentBusyCounter})" +
			                     $" on {activity.CallerMemberName} in {activity.CallerFilePath}:{activity.CallerLineNumber}");
			this.NotifyState();
		}

		/// <summary>
		/// The notices are raised on every enter and leave, even when the idle state itself did not
		/// change, such as when the count goes from 1 to 2.
		/// </summary>
		private void NotifyState()
		{
			this.RaisePropertyChanged(nameof(this.IsIdle));
			this.RaisePropertyChanged(nameof(this.IsBusy));

			this.OnStateChanged?.Invoke(this, null);
		}
	}
}
