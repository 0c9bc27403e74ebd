/*
 * Extension methods on ILog that prefix each entry with the calling source file, line and member,
 * then add a text and optionally a JSON dump of an object. Every public method builds the location
 * prefix with BaseMessage, builds its content, and hands both to LogMessage with the log's Info,
 * Warn or Error method. StartMethod and FinishMethod tag the content with Start or Finish and the
 * data's runtime type. The Debug methods append the serialized data or the exception details
 * directly.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Extension
{
  internal static class PluginLog
  {
    private const string StartFunction = "Start";
    private const string FinishFunction = "Finish";

    /// <summary>
    /// Output is indented JSON with enums written as names, and reference loops are dropped rather
    /// than thrown on, so object graphs with back-references can still be logged.
    /// </summary>
    private static readonly JsonSerializerSettings _jsonSerializerSettings = new JsonSerializerSettings
    {
      ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
      Formatting = Formatting.Indented,
      Converters = {new StringEnumConverter()}
    };

    /// <summary>
    /// The caller attributes let the compiler fill in the member name, line and source path at each
    /// call site, so callers normally pass only text and data.
    /// </summary>
    public static void StartMethod(this ILog log,
                                   string text = "",
                                   object data = null,
                                   [CallerMemberName] string functionName = "",
                                   [CallerLineNumber] long lineNumber = 0,
                                   [CallerFilePath] string filename = "")
    {
      LogMessage(BaseMessage(functionName, lineNumber, filename), Message(StartFunction, text, data), log.Info);
    }

    public static void FinishMethod(this ILog log,
                                    string text = "",
                                    object data = null,
                                    [CallerMemberName] string functionName = "",
                                    [CallerLineNumber] long lineNumber = 0,
                                    [CallerFilePath] string filename = "")
    {
      LogMessage(BaseMessage(functionName, lineNumber, filename), Message(FinishFunction, text, data), log.Info);
    }

    public static void DebugInfo(this ILog log,
                                 string text = "",
                                 object data = null,
                                 [CallerMemberName] string functionName = "",
                                 [CallerLineNumber] long lineNumber = 0,
                                 [CallerFilePath] string filename = "")
    {
      // Unlike StartMethod, the data is not prefixed with its type; with null data the content
      // ends in a bare colon, for example "loaded:".
      LogMessage(BaseMessage(functionName, lineNumber, filename), text + ":" + Serialize(data), log.Info);
    }

    public static void DebugWarn(this ILog log,
                                 string text = "",
                                 object data = null,
                                 [CallerMemberName] string functionName = "",
                                 [CallerLineNumber] long lineNumber = 0,
                                 [CallerFilePath] string filename = "")
    {
      LogMessage(BaseMessage(functionName, lineNumber, filename), text + ":" + Serialize(data), log.Warn);
    }

    public static void DebugError(this ILog log,
                                  string text,
                                  Exception ex,
                                  [CallerMemberName] string functionName = "",
                                  [CallerLineNumber] long lineNumber = 0,
                                  [CallerFilePath] string filename = "")
    {
      // The message, the inner exception's message (empty when there is none) and the stack trace
      // go on separate lines at Error level.
      LogMessage(BaseMessage(functionName, lineNumber, filename), text + ": ERROR: " + ex.Message
                 + Environment.NewLine + (ex.InnerException?.Message) + Environment.NewLine +  " StackTrace: " + ex?.StackTrace, log.Error);
    }

    public static void DebugError(this ILog log,
                                  Exception ex,
                                  [CallerMemberName] string functionName = "",
                                  [CallerLineNumber] long lineNumber = 0,
                                  [CallerFilePath] string filename = "")
    {
      LogMessage(BaseMessage(functionName, lineNumber, filename), "ERROR: " + ex.Message
                                                                  + Environment.NewLine + (ex.InnerException?.Message) + "  " + Environment.NewLine+ "     StackTrace: " + ex?.StackTrace, log.Error);
    }

    public static void DebugError(this ILog log,
                                  string errorText = "",
                                  object data = null,
                                  [CallerMemberName] string functionName = "",
                                  [CallerLineNumber] long lineNumber = 0,
                                  [CallerFilePath] string filename = "")
    {
      LogMessage(BaseMessage(functionName, lineNumber, filename), errorText + ": ERROR: " + errorText + ":" + Serialize(data), log.Error);
    }

    private static string Serialize(object data)
    {
      // A null object yields an empty string; otherwise the leading newline puts the JSON on its
      // own line.
      if (data == null)
      {
        return string.Empty;
      }

      return "\n" + JsonConvert.SerializeObject(data, _jsonSerializerSettings);
    }

    private static void LogMessage(string baseMessage, string content, Action<string> logMethod)
    {
      // A null delegate makes the call do nothing; the written line is the base message, " :: ",
      // then the content.
      logMethod?.Invoke(baseMessage + " :: " + content);
    }

    private static string BaseMessage(string functionName, long lineNumber, string filename)
    {
      return $"(File: {Path.GetFileName(filename)}, line {lineNumber}), Function:: {functionName}";
    }

    private static string Message(string function, string text, object data)
    {
      // Example: Message("Start", "init", order) gives "Start:: init: " followed by the order's
      // runtime type name, " is:" and its JSON on the next line; null data leaves just "Start::
      // init: ".
      var objStr = string.Empty;

      if (data != null)
      {
        objStr = $"{data.GetType()} is:{Serialize(data)}";
      }

      return function + ":: " + text + ": " + objStr;
    }
  }
}
