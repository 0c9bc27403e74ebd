/*
 * Extension methods on ILog that prefix each message with the caller's file name, line number and
 * member name, which the compiler fills in through caller-info attributes. StartMethod and
 * FinishMethod label the text Start or Finish and append the data's runtime type and JSON.
 * DebugInfo and DebugWarn append only the JSON, and the DebugError overloads format an exception
 * or a text at error level. Every public method builds its prefix with BaseMessage and hands the
 * result to LogMessage, which joins prefix and content with " :: ".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Extension
{
    internal static class PluginLog
    {
        // ReSharper disable once InconsistentNaming
        private const string StartFunction = "Start";

        // ReSharper disable once InconsistentNaming
        private const string FinishFunction = "Finish";

        /// <summary>
        /// Shared by every Serialize call: reference cycles in logged objects are skipped instead
        /// of throwing, output is indented, and enums are written by name instead of by number.
        /// </summary>
        private static readonly JsonSerializerSettings _jsonSerializerSettings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore, Formatting = Formatting.Indented,
            Converters = new List<JsonConverter>(1) { new StringEnumConverter() }
        };

        public static void StartMethod(this ILog log, string text = "", object data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), Message(StartFunction, text, data), log.Info);
        }

        public static void FinishMethod(this ILog log, string text = "", object data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), Message(FinishFunction, text, data), log.Info);
        }

        public static void DebugInfo(this ILog log, string text = "", object data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            // With null data the content ends in a bare colon, as in "saved:"; otherwise the JSON
            // follows on a new line.
            LogMessage(BaseMessage(functionName, lineNumber, filename), text + ":" + Serialize(data), log.Info);
        }

        public static void DebugWarn(this ILog log, string text = "", object data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), text + ":" + Serialize(data), log.Warn);
        }

        /// <summary>
        /// Writes the exception message, the inner exception's message (empty when there is none)
        /// and the stack trace on separate lines, at error level.
        /// </summary>
        public static void DebugError(this ILog log, Exception ex,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename),
                "ERROR: " + ex.Message + Environment.NewLine + ex.InnerException?.Message + Environment.NewLine +
                " StackTrace: " + ex?.StackTrace, log.Error);
        }

        public static void DebugError(this ILog log, string text, Exception ex,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), text + ": " +
                                                                        "ERROR: " + ex.Message + Environment.NewLine +
                                                                        ex.InnerException?.Message +
                                                                        // ReSharper disable once PossibleNullReferenceException
                                                                        Environment.NewLine + " StackTrace: " +
                                                                        ex?.StackTrace, log.Error);
        }

        public static void DebugError(this ILog log, string errorText = "", object? data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename),
                errorText + ": " + "ERROR: " + errorText + ":" + Serialize(data), log.Error);
        }

        /// <summary>
        /// Returning an empty string for null lets callers concatenate without a check; otherwise a
        /// newline comes before the JSON, so the object appears below the message header.
        /// </summary>
        private static string Serialize(object? data)
        {
            if (data == null)
            {
                return string.Empty;
            }

            return
                "\n" +
                JsonConvert.SerializeObject(
                    data,
                    _jsonSerializerSettings);
        }

        private static void LogMessage(string baseMessage, string content, Action<string> logMethod)
        {
            // A null delegate is skipped instead of throwing.
            logMethod?.Invoke(baseMessage + " :: " + content);
        }

        private static string BaseMessage(string functionName, long lineNumber, string filename)
        {
            // Path.GetFileName keeps only the file name from the compile-time path that
            // CallerFilePath supplies.
            return $"(File: {Path.GetFileName(filename)}, line {lineNumber}), Function:: {functionName}";
        }

        private static string Message(string function, string text, object? data)
        {
            var classText = string.Empty;

            if (data != null)
            {
                // GetType gives the runtime type's full name, so a subclass is shown as itself and
                // not as the parameter type.
                classText = $"{data.GetType()} is:{Serialize(data)}";
            }

            return $"{function}:: {text}: {classText}";
        }
    }
}
