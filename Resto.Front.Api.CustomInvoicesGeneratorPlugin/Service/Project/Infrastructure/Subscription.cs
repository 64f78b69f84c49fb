/*
 * Connects the plugin to the host while it runs. Start adds an A4 button to the payment screen,
 * registers the cheque task processor, subscribes to culture changes and adds a 50mm button to the
 * closed-order screen. Each registration's disposable goes into one CompositeDisposable, and Stop
 * disposes it to undo them all together. Culture notifications are passed to InitLocalization,
 * which applies them to the current thread and as the defaults for new threads.
 */
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.Devices;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.Infrastructure
{
    sealed class Subscription : IHostedService
    {
        #region private fields

        private Resto.Front.Api.Devices.IChequeTaskProcessor _chequeTaskProcessor;

        private IButtonToPaymentScreen _buttonToPaymentScreen;

        private IButtonToClosedOrderScreen _buttonToClosedOrderScreen;

        private readonly CompositeDisposable _subscriptions;

        private readonly IPluginContextWrapper _pluginContext;

        #endregion

        public Subscription(IPluginContextWrapper pluginContext, Resto.Front.Api.Devices.IChequeTaskProcessor chequeTaskProcessor, IButtonToPaymentScreen buttonToPaymentScreen, IButtonToClosedOrderScreen buttonToClosed)
        {
            _chequeTaskProcessor = chequeTaskProcessor;
            _buttonToPaymentScreen = buttonToPaymentScreen;
            _buttonToClosedOrderScreen = buttonToClosed;
            _subscriptions = new CompositeDisposable();
            _pluginContext = pluginContext;

        }

        public void Start()
        {
            Subscribe();
        }

        public void Stop()
        {
            Unsubscribe();
        }

        private void Subscribe()
        {
            // Only Item2 of the returned pair is kept; it is the disposable that goes into the
            // composite with the other registrations.
            _subscriptions.Add(_pluginContext.Operation.AddButtonToPaymentScreen("A4", false, true, _buttonToPaymentScreen.A4InvoicePrinting, GlobalConst.PrintReceiptIcon).Item2);

            _subscriptions.Add(_pluginContext.Operation.RegisterChequeTaskProcessor(_chequeTaskProcessor));

            _subscriptions.Add(_pluginContext.Notification.CurrentCultureChanged.Subscribe(cultures => InitLocalization(cultures.Item1, cultures.Item2)));

            _subscriptions.Add(_pluginContext.Operation.AddButtonToClosedOrderScreen("50mm", _buttonToClosedOrderScreen.InvoicePrinting, GlobalConst.PrintReceiptIcon));
        }

        private void Unsubscribe()
        {
            // Disposing the composite disposes every registration that Subscribe added.
            _subscriptions.Dispose();
        }

        private void InitLocalization(System.Globalization.CultureInfo culture = null, System.Globalization.CultureInfo uiCulture = null)
        {
            // Terminal settings are read only when both cultures are null; if just one is null, it
            // is assigned as it is.
            if (culture == null && uiCulture == null)
            {
                var terminalSettings = _pluginContext.Operation.GetHostTerminalSettings();
                culture = terminalSettings.Culture;
                uiCulture = terminalSettings.UICulture;
            }

            // The defaults cover threads created later, while the thread running this callback is
            // updated directly below.
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = uiCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture;

            Thread.CurrentThread.CurrentUICulture = uiCulture;
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
