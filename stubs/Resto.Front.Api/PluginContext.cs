// Stand-in for the POS front's plug-in SDK (not served): the context the host hands its plug-ins, and the
// services they reach through it. Only the members the plug-ins call; stubs/FrontHost implements them.
using System;
using System.Collections.Generic;
using System.Globalization;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Device;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Print;
using Resto.Front.Api.Devices;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    public static class PluginContext
    {
        public static ILog Log { get; internal set; }

        public static IOperationService Operations { get; internal set; }

        public static IPluginIntegrationService Integration { get; internal set; }

        public static INotificationService Notifications { get; internal set; }

        internal static Action OnShutdown;

        /// <summary>
        /// Asks the host to stop this plug-in.
        /// </summary>
        public static void Shutdown() => OnShutdown?.Invoke();
    }

    /// <summary>
    /// The host constructs each implementation with its parameterless constructor and disposes it when it stops.
    /// </summary>
    public interface IFrontPlugin : IDisposable
    {
    }

    public interface ILog
    {
        void Info(string message);

        void Warn(string message);

        void Error(string message);
    }

    public interface IPluginIntegrationService
    {
        string GetDataStorageDirectoryPath();
    }

    public interface INotificationService
    {
        /// <summary>
        /// Both cultures are null when the terminal's own settings apply.
        /// </summary>
        IObservable<(CultureInfo culture, CultureInfo uiCulture)> CurrentCultureChanged { get; }
    }

    public interface IOperationService
    {
        void AddNotificationMessage(string message, string source);

        void AddErrorMessage(string message, string source);

        IOrder GetOrderById(Guid orderId);

        IReadOnlyList<TaxCategory> GetTaxCategories();

        Restaurant GetHostRestaurant();

        TerminalSettings GetHostTerminalSettings();

        OrganizationDetailsInfo GetOrganizationDetailsById(Guid organizationId);

        /// <summary>
        /// The callback's last item is the button's id and state; the registration removes the button.
        /// </summary>
        (Guid buttonId, IDisposable registration) AddButtonToPaymentScreen(string caption, bool isChecked, bool isEnabled,
            Action<(IOrder order, IOperationService operationService, IViewManager viewManager, (Guid buttonId, string caption, bool isChecked, string iconGeometry) state)> callback,
            string iconGeometry);

        /// <summary>
        /// Null arguments leave that part of the button as it is.
        /// </summary>
        void UpdatePaymentScreenButtonState(Guid buttonId, string caption, bool? isChecked, bool? isEnabled, string iconGeometry);

        IDisposable AddButtonToClosedOrderScreen(string caption,
            Action<(IViewManager viewManager, IOrder order, ICashRegisterInfo device)> callback, string iconGeometry);

        IDisposable AddButtonToOrderEditScreen(string caption,
            Action<(IOrder order, IOperationService operationService, IViewManager viewManager)> callback);

        IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor processor);

        void Print(Document document);
    }
}

namespace Resto.Front.Api.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
            ModuleId = moduleId;
        }

        public int ModuleId { get; }
    }
}

namespace Resto.Front.Api.Exceptions
{
    public class PluginSettingsException : Exception
    {
        public PluginSettingsException(string message) : base(message)
        {
        }
    }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
    }
}

namespace Resto.Front.Api.Data.Security
{
    public interface IUser
    {
    }
}
