/*
 * Declares analytics logging of events with no parameter, one named string parameter or a
 * dictionary of string parameters, plus error messages.
 */
using System.Collections.Generic;

namespace BusinessNameGenerator.Core.Services
{
    public interface IFirebaseAnalyticsService
    {
        void LogEvent(string eventId);
        void LogEvent(string eventId, string paramName, string value);
        void LogEvent(string eventId, IDictionary<string, string> parameters);
        void LogError(string message);
    }
}
