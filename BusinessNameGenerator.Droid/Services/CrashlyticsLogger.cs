/*
 * A Serilog sink that forwards events into Firebase Crashlytics. Each event is rendered with the
 * given format provider, prefixed with its level name and added to the Crashlytics log. Error and
 * Fatal events that carry an exception are also recorded as non-fatal exceptions. Verbose events
 * match no case and are dropped.
 */
using Android.Runtime;
using Firebase.Crashlytics;
using Serilog.Core;
using Serilog.Events;
using System;
using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace BusinessNameGenerator.Droid.Services
{
    public class CrashlyticsLogger : ILogEventSink
    {
        private readonly IFormatProvider _formatProvider;

        public CrashlyticsLogger(IFormatProvider formatProvider)
        {
            _formatProvider = formatProvider;
        }

        public void Emit(LogEvent logEvent)
        {
            var logMessage = logEvent.RenderMessage(_formatProvider);

            // The shared Crashlytics instance is looked up on every event rather than stored.
            var crashlytics = FirebaseCrashlytics.Instance;

            switch (logEvent.Level)
            {
                case LogEventLevel.Information:
                    crashlytics.Log("INFO: " + logMessage);
                    break;
                case LogEventLevel.Debug:
                    crashlytics.Log("DEBUG: " + logMessage);
                    break;
                case LogEventLevel.Warning:
                    crashlytics.Log("WARNING: " + logMessage);
                    break;
                case LogEventLevel.Error:
                    crashlytics.Log("ERROR: " + logMessage);
                    if (logEvent.Exception != null)
                    {
                        crashlytics.RecordException(GetThrowable(logEvent.Exception));
                    }
                    break;
                case LogEventLevel.Fatal:
                    crashlytics.Log("FATAL: " + logMessage);
                    if (logEvent.Exception != null)
                    {
                        crashlytics.RecordException(GetThrowable(logEvent.Exception));
                    }

                    break;
            }
        }

        /// <summary>
        /// Builds a Java Throwable that carries only the exception's message, so the .NET type and
        /// stack trace are not passed on; a null message becomes "No message".
        /// </summary>
        private Java.Lang.Throwable GetThrowable(Exception exception)
        {
            if (exception == null)
            {
                return new Java.Lang.Throwable("Exception is null");
            }

            return new Java.Lang.Throwable(exception.Message ?? "No message");
        }
    }
}
