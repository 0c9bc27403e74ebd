// Stand-in for Windows.ApplicationModel: the app packages installed on the device, read from their
// manifests (*.appxmanifest beside the running program), the current package, and app service
// connections routed in-process to the background task that the providing package's manifest
// declares for the service, which runs as that package (its own Package.Current and app data); the
// user's accounts are the stand-in device's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Windows.ApplicationModel.AppService;
using Windows.ApplicationModel.Background;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace Windows.ApplicationModel
{
    public sealed class Package
    {
        /// <summary>
        /// The Windows Runtime's Package.Current throws for a process that has no package identity;
        /// this stub instead falls back to a package named after the entry program, version
        /// 1.0.0.0.
        /// </summary>
        private static readonly Lazy<Package> current = new Lazy<Package>(() => Installed.FirstOrDefault() ?? new Package(null));
        private static readonly AsyncLocal<Package> running = new AsyncLocal<Package>();

        private Package(XElement manifest)
        {
            XNamespace ns = manifest?.Name.Namespace ?? XNamespace.None;
            var identity = manifest?.Element(ns + "Identity");
            string name = (string)identity?.Attribute("Name") ?? Assembly.GetEntryAssembly()?.GetName().Name ?? "App";
            var version = Version.Parse((string)identity?.Attribute("Version") ?? "1.0.0.0");
            Id = new PackageId(name, new PackageVersion { Major = (ushort)version.Major, Minor = (ushort)version.Minor, Build = (ushort)version.Build, Revision = (ushort)version.Revision });
            DisplayName = (string)manifest?.Element(ns + "Properties")?.Element(ns + "DisplayName") ?? name;
            Extensions = manifest?.Descendants().Where(e => e.Name.LocalName == "Extension").ToList() ?? new List<XElement>();
        }

        /// <summary>The packages on the device: the manifests beside the running program.</summary>
        internal static IReadOnlyList<Package> Installed { get; } = Directory.GetFiles(AppContext.BaseDirectory, "*.appxmanifest")
            .OrderBy(f => f).Select(f => new Package(XDocument.Load(f).Root)).ToList();

        /// <summary>The running app's package: the first installed one, else one named after the program;
        /// in another package's app service, that package.</summary>
        public static Package Current => running.Value ?? current.Value;

        /// <summary>Makes this the current package for the calling flow and the work it starts.</summary>
        internal void Enter() => running.Value = this;

        public PackageId Id { get; }
        public string DisplayName { get; }
        internal IReadOnlyList<XElement> Extensions { get; }

        /// <summary>The entry point the manifest declares for an extension, such as an app service by its name.</summary>
        internal string EntryPoint(string category, Func<XElement, bool> match)
            => (string)Extensions.FirstOrDefault(e => (string)e.Attribute("Category") == category && match(e))?.Attribute("EntryPoint");

        /// <summary>Creates a background task of this package by its entry point (namespace and class name).</summary>
        internal static IBackgroundTask CreateTask(string entryPoint)
        {
            Type type = Type.GetType(entryPoint) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(entryPoint)).FirstOrDefault(t => t != null);
            if (type == null)
            {
                string assembly = Path.Combine(AppContext.BaseDirectory, entryPoint.Substring(0, entryPoint.IndexOf('.')) + ".dll");
                type = File.Exists(assembly) ? Assembly.LoadFrom(assembly).GetType(entryPoint) : null;
            }
            return type == null ? null : (IBackgroundTask)Activator.CreateInstance(type);
        }
    }

    public sealed class PackageId
    {
        internal PackageId(string name, PackageVersion version) { Name = name; Version = version; }

        public string Name { get; }
        /// <summary>The stand-in's family name is the package name.</summary>
        public string FamilyName => Name;
        public PackageVersion Version { get; }
    }

    public struct PackageVersion
    {
        public ushort Major;
        public ushort Minor;
        public ushort Build;
        public ushort Revision;
    }
}

namespace Windows.ApplicationModel.AppService
{
    public enum AppServiceConnectionStatus { Success, AppNotInstalled, AppUnavailable, AppServiceUnavailable, Unknown }

    public enum AppServiceResponseStatus { Success, Failure, ResourceLimitsExceeded, Unknown }

    public enum AppServiceClosedStatus { Completed, Canceled, ResourceLimitsExceeded, Unknown }

    public sealed class AppServiceConnection : IDisposable
    {
        private AppServiceConnection provider;
        private Package package;

        public string AppServiceName { get; set; }
        public string PackageFamilyName { get; set; }

        /// <summary>Raised on the providing side for each message the caller sends.</summary>
        public event TypedEventHandler<AppServiceConnection, AppServiceRequestReceivedEventArgs> RequestReceived;

        public event TypedEventHandler<AppServiceConnection, AppServiceClosedEventArgs> ServiceClosed;

        /// <summary>Starts the background task the installed package declares for the service, and hands it its side of the connection.</summary>
        public IAsyncOperation<AppServiceConnectionStatus> OpenAsync() => Task.Run(() =>
        {
            // The provider is the first installed package, in file-name order, that declares a
            // matching service name. PackageFamilyName is never compared here. In the Windows
            // Runtime, the family name chooses the package, and a package that is not installed
            // gives AppNotInstalled.
            var (package, entryPoint) = Package.Installed
                .Select(p => (p, p.EntryPoint("windows.appService", e => e.Descendants().Any(s => s.Name.LocalName == "AppService" && (string)s.Attribute("Name") == AppServiceName))))
                .FirstOrDefault(e => e.Item2 != null);
            if (entryPoint == null)
                return AppServiceConnectionStatus.AppNotInstalled;
            var task = Package.CreateTask(entryPoint);
            if (task == null)
                return AppServiceConnectionStatus.AppUnavailable;
            provider = new AppServiceConnection { AppServiceName = AppServiceName, PackageFamilyName = PackageFamilyName, package = package };
            package.Enter();
            task.Run(new BackgroundTaskInstance(new AppServiceTriggerDetails(provider, AppServiceName)));
            return AppServiceConnectionStatus.Success;
        }).AsAsyncOperation();

        public IAsyncOperation<AppServiceResponse> SendMessageAsync(ValueSet message) => Task.Run(async () =>
        {
            if (provider?.RequestReceived == null)
                return new AppServiceResponse(AppServiceResponseStatus.Failure, new ValueSet());
            var args = new AppServiceRequestReceivedEventArgs(new AppServiceRequest(message));
            provider.package.Enter();
            provider.RequestReceived(provider, args);
            return await args.Response;
        }).AsAsyncOperation();

        public void Dispose()
        {
            provider?.ServiceClosed?.Invoke(provider, new AppServiceClosedEventArgs());
            provider = null;
        }
    }

    public sealed class AppServiceTriggerDetails
    {
        internal AppServiceTriggerDetails(AppServiceConnection connection, string name) { AppServiceConnection = connection; Name = name; }

        public AppServiceConnection AppServiceConnection { get; }
        public string Name { get; }
    }

    public sealed class AppServiceClosedEventArgs
    {
        public AppServiceClosedStatus Status => AppServiceClosedStatus.Completed;
    }

    public sealed class AppServiceResponse
    {
        internal AppServiceResponse(AppServiceResponseStatus status, ValueSet message) { Status = status; Message = message; }

        public ValueSet Message { get; }
        public AppServiceResponseStatus Status { get; }
    }

    public sealed class AppServiceRequest
    {
        internal readonly TaskCompletionSource<ValueSet> Response = new TaskCompletionSource<ValueSet>(TaskCreationOptions.RunContinuationsAsynchronously);

        internal AppServiceRequest(ValueSet message) { Message = message; }

        public ValueSet Message { get; }

        public IAsyncOperation<AppServiceResponseStatus> SendResponseAsync(ValueSet message)
            => Task.FromResult(Response.TrySetResult(message) ? AppServiceResponseStatus.Success : AppServiceResponseStatus.Failure).AsAsyncOperation();
    }

    public sealed class AppServiceDeferral
    {
        private readonly Action complete;

        internal AppServiceDeferral(Action complete) { this.complete = complete; }

        public void Complete() => complete();
    }

    public sealed class AppServiceRequestReceivedEventArgs
    {
        private readonly TaskCompletionSource<bool> handled = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        private bool deferred;

        internal AppServiceRequestReceivedEventArgs(AppServiceRequest request) { Request = request; }

        public AppServiceRequest Request { get; }

        public AppServiceDeferral GetDeferral()
        {
            deferred = true;
            return new AppServiceDeferral(() => handled.TrySetResult(true));
        }

        /// <summary>The provider's response, or an empty one when it finished without responding.</summary>
        internal Task<AppServiceResponse> Response => Respond();

        private async Task<AppServiceResponse> Respond()
        {
            if (deferred)
                await Task.WhenAny(Request.Response.Task, handled.Task);
            Request.Response.TrySetResult(new ValueSet());
            return new AppServiceResponse(AppServiceResponseStatus.Success, await Request.Response.Task);
        }
    }
}

namespace Windows.ApplicationModel.UserDataAccounts
{
    public enum UserDataAccountStoreAccessType { AllAccountsReadOnly, AppAccountsReadWrite }

    public static class UserDataAccountManager
    {
        /// <summary>
        /// The access type is ignored here, and every device account comes back. In the Windows
        /// Runtime, the access type decides which accounts the store shows and whether they may be
        /// changed.
        /// </summary>
        public static IAsyncOperation<UserDataAccountStore> RequestStoreAsync(UserDataAccountStoreAccessType storeAccessType)
            => Task.FromResult(new UserDataAccountStore()).AsAsyncOperation();
    }

    public sealed class UserDataAccountStore
    {
        public IAsyncOperation<IReadOnlyList<UserDataAccount>> FindAccountsAsync()
            => Task.FromResult<IReadOnlyList<UserDataAccount>>(DeviceState.Load().Accounts.Select(a => new UserDataAccount(a)).ToList()).AsAsyncOperation();
    }

    public sealed class UserDataAccount
    {
        internal UserDataAccount(string name) { UserDisplayName = name; }

        public string UserDisplayName { get; }
    }
}
