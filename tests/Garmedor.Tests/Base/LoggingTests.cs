using System;
using System.Collections.Generic;
using Garmedor.Logging;
using Garmedor.Logging.Microsoft;
using Microsoft.Extensions.Logging;
using Xunit;
using ILogger = Garmedor.Logging.ILogger;

namespace Garmedor.Tests.Base
{
    public class LoggingTests
    {
        /// <summary>
        /// Keeps what reaches WriteEntry.
        /// </summary>
        private class RecordingLogger : LoggerBase
        {
            public RecordingLogger() : base(false, LoggerConstants.ObjectDumpDefaultByteArrayMaxLength) { }

            public List<(string Message, LogEntryLevel Level, LogEntryType Type, object Data)> Entries { get; } = new List<(string, LogEntryLevel, LogEntryType, object)>();

            public bool Disposed { get; private set; }

            protected override void WriteEntry(string message, LogEntryLevel level, LogEntryType type, object data, int maxDepth, int byteArrayMaxLength)
                => Entries.Add((message, level, type, data));

            protected override void Dispose(bool disposing) => Disposed = true;
        }

        [Fact]
        public void MultiLogger_hands_each_entry_to_every_logger_and_disposes_them()
        {
            var first = new RecordingLogger();
            var second = new RecordingLogger();

            using (var multi = new MultiLogger(first, second))
            {
                multi.LogObject(42, "answer", LogEntryLevel.Debug);
            }

            foreach (var logger in new[] { first, second })
            {
                Assert.Equal(("answer", LogEntryLevel.Debug, LogEntryType.Object, (object)42), Assert.Single(logger.Entries));
                Assert.True(logger.Disposed);
            }
        }

        [Fact]
        public void Only_the_most_recent_prefix_is_used_until_its_context_is_disposed()
        {
            var logger = new RecordingLogger();

            using (logger.PushPrefix("OUTER"))
            {
                using (logger.PushPrefix("SICS"))
                    logger.LogDebug("inner");
                logger.LogDebug("outer");
            }
            logger.LogDebug("none");

            Assert.Equal(new[] { "SICS : inner", "OUTER : outer", "none" }, logger.Entries.ConvertAll(e => e.Message));
        }

        [Fact]
        public void Errors_carry_the_caller_path_after_Projects_and_the_line()
        {
            var logger = new RecordingLogger();

            logger.LogError("failed", @"C:\Projects\App\Foo.cs", 12);

            Assert.Equal(("failed [App\\Foo.cs:12]", LogEntryLevel.Error, LogEntryType.Message, (object)null), Assert.Single(logger.Entries));
        }

        [Fact]
        public void Method_parameters_are_logged_only_with_LogParameters()
        {
            var logger = new RecordingLogger();
            var param = new { id = 1 };

            logger.EnterMethod("Load", LogEntryLevel.Verbose, "Foo.cs", param);
            logger.LogParameters = true;
            logger.EnterMethod("Load", LogEntryLevel.Verbose, "Foo.cs", param);

            Assert.Equal(new object[] { null, param }, logger.Entries.ConvertAll(e => e.Data));
            Assert.All(logger.Entries, e => Assert.Equal(("Foo.cs# Load", LogEntryType.EnterMethod), (e.Message, e.Type)));
        }

        [Fact]
        public void LoggerDecorator_rewrites_the_message_for_the_wrapped_logger()
        {
            var inner = new RecordingLogger();
            ILogger decorator = new LoggerDecorator(inner, m => $"[Static] {m}");

            decorator.LogWarning("careful", "Foo.cs", 3);

            Assert.Equal(("[Static] careful [Foo.cs:3]", LogEntryLevel.Warning), (inner.Entries[0].Message, inner.Entries[0].Level));
        }

        [Fact]
        public void LoggerWrapper_translates_levels_scopes_and_exceptions()
        {
            var inner = new RecordingLogger();
            Microsoft.Extensions.Logging.ILogger wrapper = new LoggerWrapper(inner);
            var error = new InvalidOperationException("boom");

            using (wrapper.BeginScope("Http"))
                wrapper.LogInformation("started");
            wrapper.LogCritical(error, "stopped");
            wrapper.LogTrace("detail");

            Assert.Equal(("Http : started", LogEntryLevel.Message, LogEntryType.Message, (object)null), inner.Entries[0]);
            Assert.Equal(("stopped", LogEntryLevel.Fatal, LogEntryType.Exception, (object)error), inner.Entries[1]);
            Assert.Equal(LogEntryLevel.Debug, inner.Entries[2].Level);
        }
    }
}
