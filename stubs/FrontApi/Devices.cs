// Stand-in for the POS front-end host's plug-in API: the UI, device, attribute, exception and extension types.
using System;
using System.Reactive.Linq;
using Brarovo.Front.Api.Data.Cheques;
using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.Data.Security;
using Brarovo.Front.Api.UI;

namespace Brarovo.Front.Api.UI
{
    public interface IViewManager
    {
        /// <summary>Asks the user for a line of text; null when the user cancels.</summary>
        string ShowKeyboard(string caption, string initialText, bool isTextInput = false);
        void ShowOkPopup(string title, string message);
        void ShowErrorPopup(string message);
    }

    public interface IReceiptPrinter
    {
        void Print(ReceiptSlip slip);
    }
}

namespace Brarovo.Front.Api.Devices
{
    public interface IScale
    {
        Guid DeviceId { get; }
        string DeviceName { get; }
        DeviceInfo GetDeviceInfo();
        ScaleWeightResult MeasureWeight();
        void Setup(DeviceSettings newSettings);
        void Start();
        void Stop();
        void RemoveDevice();
    }

    public interface IScaleFactory
    {
        string CodeName { get; }
        string FactoryCode { get; }
        string Description { get; }
        DeviceSettings DefaultDeviceSettings { get; }
        IScale Create(Guid deviceId, DeviceSettings settings);
    }

    /// <summary>
    /// The members both forms of cheque task processor share. The host calls the rest of a form by
    /// name: BeforeDoCheckAction/AfterDoCheckAction, or BeforeDoChequeAction/AfterDoChequeAction.
    /// </summary>
    public interface IChequeTaskProcessor
    {
        bool IsPrimary { get; }
        void BeforeOpenSession(ICashRegisterInfo device, IUser authUser, IViewManager viewManager);
        void AfterOpenSession(ICashRegisterInfo device, PostResult result, IViewManager viewManager);
        void BeforePayIn(ICashRegisterInfo device, decimal sumToPayIn, bool isCloseSession, IUser cashier, IViewManager viewManager);
        void AfterPayIn(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager);
        void BeforePayOut(ICashRegisterInfo device, decimal availableSum, ref decimal sumToPayOut, bool isCloseSession, IUser cashier, IViewManager viewManager);
        void AfterPayOut(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager);
        void BeforeXReport(ICashRegisterInfo device, IUser authUser, IViewManager viewManager);
        void AfterXReport(ICashRegisterInfo device, PostResult result, IViewManager viewManager);
        void BeforeZReport(ICashRegisterInfo device, decimal cashRest, IUser authUser, IViewManager viewManager);
        void AfterZReport(ICashRegisterInfo device, PostResult result, IUser authUser, IViewManager viewManager);
    }
}

namespace Brarovo.Front.Api.Attributes
{
    /// <summary>The licence module the host checks before it starts the plug-in; this stand-in checks no licence.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId) { }
    }
}

namespace Brarovo.Front.Api.Attributes.JetBrains
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}

namespace Brarovo.Front.Api.Exceptions
{
    public class PluginSettingsException : Exception
    {
        public PluginSettingsException(string message) : base(message) { }
    }

    public class PaymentActionFailedException : Exception
    {
        public PaymentActionFailedException(string message, bool isTrueError = true) : base(message) { }
    }

    public class LicenseRestrictionException : Exception
    {
        public LicenseRestrictionException(string message) : base(message) { }
    }

    public class PaymentSystemRegistrationException : Exception
    {
        public PaymentSystemRegistrationException(string message) : base(message) { }
    }

    public class AuthenticationException : Exception
    {
        public AuthenticationException(string message) : base(message) { }
    }

    public class EntityAlreadyInUseException : Exception
    {
        public EntityAlreadyInUseException(string message) : base(message) { }
    }

    public class EntityModifiedException : Exception
    {
        public EntityModifiedException(string message) : base(message) { }
    }

    public class EntityUsingException : Exception
    {
        public EntityUsingException(string message) : base(message) { }
    }
}

namespace Brarovo.Front.Api.Extensions
{
    public static class NotificationServiceExtensions
    {
        public static IDisposable SubscribeOnCafeSessionClosing(this INotificationService notifications, Action<IReceiptPrinter, IViewManager> handler)
            => notifications.CafeSessionClosing.Subscribe(x => handler(x.printer, x.viewManager));
    }
}
