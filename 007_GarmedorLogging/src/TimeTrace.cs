using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Garmedor.Logging
{
	/// <summary>
	/// Starts and ends a stopwatch that is bound to the lifetime of this object
	/// and outputs the time stamp it was started and the duration it needed, when destroyed.
	///
	/// This object is not meant to store state or functionality and shall be deleted afterwards.
	/// </summary>
	public class TimeTrace : IDisposable
	{
		public static T Wrap<T>(Expression<Func<T>> call, ILogger logger,[CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
		{
			// Non-call bodies fall back to the expression text as label.
			string methodName = call.Body.ToString();
			if (call.Body is MethodCallExpression methCall)
			{
				methodName = methCall.Method.Name;
			}

			using (new TimeTrace(logger, GetClassNameFromFilePath(filePath) + "# " + methodName))
			{
				return call.Compile()();
			}
		}

		public static void Wrap(Expression<Action> call, ILogger logger, [CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
		{
			string methodName = call.Body.ToString();
			if (call.Body is MethodCallExpression methCall)
			{
				methodName = methCall.Method.Name;
			}

			using (new TimeTrace(logger, GetClassNameFromFilePath(filePath) + "# " + methodName))
			{
				call.Compile()();
			}
		}

		public static async Task WrapAsync(Expression<Func<Task>> asyncCall, ILogger logger, [CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
		{
			string methodName = asyncCall.Body.ToString();
			if (asyncCall.Body is MethodCallExpression methCall)
			{
				methodName = methCall.Method.Name;
			}

			using (new TimeTrace(logger, GetClassNameFromFilePath(filePath) + "# " + methodName))
			{
				// ConfigureAwait(false) keeps the continuation off the captured context; Dispose
				// may then log on another thread.
				await asyncCall.Compile()().ConfigureAwait(false);
			}
		}

		public static async Task<T> WrapAsync<T>(Expression<Func<Task<T>>> asyncCall, ILogger logger, [CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
		{
			string methodName = asyncCall.Body.ToString();
			if (asyncCall.Body is MethodCallExpression methCall)
			{
				methodName = methCall.Method.Name;
			}

			using (new TimeTrace(logger, GetClassNameFromFilePath(filePath) + "# " + methodName))
			{
				return await asyncCall.Compile()().ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Returns a new instance of time trace that times the duration of its lifetime.
		/// </summary>
		public static TimeTrace Create(ILogger logger, [CallerMemberName] string methodName = LoggerConstants.CallerMemberNameNotFound, [CallerFilePath] string filePath = LoggerConstants.CallerFilePathNotFound)
		{
			return new TimeTrace(logger, GetClassNameFromFilePath(filePath) + "# " + methodName);
		}

		private static string GetClassNameFromFilePath(string filePath)
		{
			// Everything up to and including "Projects\" is cut off; see LoggerBase.GetRelevantPathInfo.
			return LoggerBase.GetRelevantPathInfo(filePath);
		}

		protected TimeTrace(ILogger logger, string methodName)
		{
			this.logger = logger;
			this.methodName = methodName;
			this.stopwatch = new Stopwatch();
			// Timing starts at construction, so the label and expression work done earlier is not
			// counted.
			this.stopwatch.Start();
		}

		public void Dispose()
		{
			this.stopwatch.Stop();
			logger.LogDebug($"[TIME] Execution finished for {methodName} in {stopwatch.Elapsed:c}");
		}

		private readonly Stopwatch stopwatch;
		private readonly ILogger logger;
		private readonly string methodName;
	}
}
