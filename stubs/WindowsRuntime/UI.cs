// Stand-in for Windows.UI: a background task has no window, so no thread has a core window; toasts and
// tiles are written down as the device would show them, and a dialog takes its default command.
namespace Windows.UI.Core
{
    public sealed class CoreWindow
    {
        public static CoreWindow GetForCurrentThread() => null;

        public CoreDispatcher Dispatcher => null;
    }

    public sealed class CoreDispatcher
    {
        public bool HasThreadAccess => false;
    }
}

namespace Windows.ApplicationModel.Core
{
    /// <summary>The app's core application; the agent names its namespace only.</summary>
    public static class CoreApplication
    {
    }
}

namespace Windows.UI.Notifications
{
    using global::System;
    using global::System.IO;
    using Windows.Data.Xml.Dom;

    public enum ToastTemplateType { ToastImageAndText01 = 4 }

    /// <summary>What the device shows: each toast and tile update is written to shell.log under the device root and to standard error.</summary>
    internal static class Shell
    {
        private static readonly object sync = new object();

        internal static void Show(string kind, IXmlNodeSerializer content)
        {
            string line = kind + ": " + (content?.GetXml() ?? "");
            lock (sync)
            {
                Directory.CreateDirectory(Windows.Storage.DeviceRoot.Path);
                File.AppendAllText(Path.Combine(Windows.Storage.DeviceRoot.Path, "shell.log"), line + Environment.NewLine);
            }
            Console.Error.WriteLine(line);
        }
    }

    public static class ToastNotificationManager
    {
        /// <summary>
        /// The type argument is ignored, and this one template is returned for any type.
        /// </summary>
        public static XmlDocument GetTemplateContent(ToastTemplateType type)
        {
            var template = new XmlDocument();
            template.LoadXml("<toast><visual><binding template=\"ToastImageAndText01\"><image id=\"1\" src=\"\"/><text id=\"1\"></text></binding></visual></toast>");
            return template;
        }

        public static ToastNotifier CreateToastNotifier() => new ToastNotifier();
    }

    public sealed class ToastNotifier
    {
        public void Show(ToastNotification notification) => Shell.Show("toast", notification.Content);
    }

    public sealed class ToastNotification
    {
        public ToastNotification(XmlDocument content) { Content = content; }

        public XmlDocument Content { get; }
    }

    public sealed class TileNotification
    {
        public TileNotification(XmlDocument content) { Content = content; }

        public XmlDocument Content { get; }
    }

    public sealed class BadgeNotification
    {
        public BadgeNotification(XmlDocument content) { Content = content; }

        public XmlDocument Content { get; }
    }

    public static class TileUpdateManager
    {
        public static TileUpdater CreateTileUpdaterForApplication() => new TileUpdater();
    }

    public sealed class TileUpdater
    {
        public void Update(TileNotification notification) => Shell.Show("tile", notification.Content);
        public void Clear() => Shell.Show("tile cleared", null);
        /// <summary>
        /// Does nothing here; on Windows, enabling the queue lets the tile cycle through up to five
        /// recent updates instead of showing only the latest.
        /// </summary>
        public void EnableNotificationQueue(bool enable) { }
    }
}

namespace Windows.UI.Popups
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Threading.Tasks;
    using Windows.Foundation;

    public delegate void UICommandInvokedHandler(IUICommand command);

    public interface IUICommand
    {
        string Label { get; }
        object Id { get; }
        UICommandInvokedHandler Invoked { get; }
    }

    public sealed class UICommand : IUICommand
    {
        public UICommand(string label) { Label = label; }
        public UICommand(string label, UICommandInvokedHandler action, object commandId) { Label = label; Invoked = action; Id = commandId; }

        public string Label { get; }
        public object Id { get; }
        public UICommandInvokedHandler Invoked { get; }
    }

    /// <summary>A dialog with nobody to answer it: it is written to standard error and its default command is taken.</summary>
    public sealed class MessageDialog
    {
        public MessageDialog(string content, string title) { Content = content; Title = title; }

        public string Content { get; }
        public string Title { get; }
        public IList<IUICommand> Commands { get; } = new List<IUICommand>();
        public uint DefaultCommandIndex { get; set; }

        /// <summary>
        /// Windows shows the dialog and completes when the user picks a command; here it completes
        /// at once, and a default index past the end of Commands gives null without invoking
        /// anything.
        /// </summary>
        public IAsyncOperation<IUICommand> ShowAsync()
        {
            Console.Error.WriteLine($"dialog: {Title}: {Content}");
            IUICommand chosen = Commands.Count > (int)DefaultCommandIndex ? Commands[(int)DefaultCommandIndex] : null;
            chosen?.Invoked?.Invoke(chosen);
            return Task.FromResult(chosen).AsAsyncOperation();
        }
    }
}
