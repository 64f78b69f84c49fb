// Stand-in for the POS front host program: it starts both plug-ins as the real host would, gives them the
// SDK's services, and plays the cashier and the cash register from commands (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Reflection;
using System.Xml.Linq;
using Newtonsoft.Json;
using Resto.Front.Api;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Device;
using Resto.Front.Api.Data.Device.Results;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Print;
using Resto.Front.Api.Devices;
using Resto.Front.Api.UI;

namespace FrontHost
{
    public sealed class Host : IOperationService, IPluginIntegrationService, INotificationService, ILog, IDisposable
    {
        private static readonly string[] PluginAssemblies =
        {
            "Resto.Front.Api.CustomInvoicesGeneratorPlugin",
            "Resto.Front.Api.BanquetInvoicesPrinting"
        };

        private readonly string _dataFolder;
        private readonly TextWriter _output;
        private readonly TextWriter _log;
        private readonly HostData _data;
        private readonly Subject<(CultureInfo culture, CultureInfo uiCulture)> _cultureChanged = new Subject<(CultureInfo, CultureInfo)>();
        private readonly List<Button> _buttons = new List<Button>();
        private readonly List<IChequeTaskProcessor> _chequeTaskProcessors = new List<IChequeTaskProcessor>();
        private readonly Dictionary<Guid, HostOrder> _orders = new Dictionary<Guid, HostOrder>();
        private readonly List<IFrontPlugin> _plugins = new List<IFrontPlugin>();
        private HostOrder _order;
        private bool _shutdownAsked;

        public Host(string dataFolder, string hostFile, TextWriter output, TextWriter log)
        {
            _dataFolder = Directory.CreateDirectory(dataFolder).FullName;
            _output = output;
            _log = log;
            _data = JsonConvert.DeserializeObject<HostData>(File.ReadAllText(hostFile));

            PluginContext.Log = this;
            PluginContext.Operations = this;
            PluginContext.Integration = this;
            PluginContext.Notifications = this;

            var pluginTypes = PluginAssemblies.Select(Assembly.Load).SelectMany(assembly => assembly.GetExportedTypes())
                .Where(type => typeof(IFrontPlugin).IsAssignableFrom(type) && !type.IsAbstract);
            foreach (var type in pluginTypes)
            {
                _shutdownAsked = false;
                PluginContext.OnShutdown = () =>
                {
                    _shutdownAsked = true;
                    _output.WriteLine($"SHUTDOWN: {type.FullName}");
                };
                var plugin = (IFrontPlugin)Activator.CreateInstance(type);
                if (_shutdownAsked)
                    plugin.Dispose();
                else
                    _plugins.Add(plugin);
            }
        }

        /// <summary>
        /// Reads commands until quit or the end of the input, then stops the plug-ins.
        /// </summary>
        public void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null && Execute(line))
            {
            }
            Dispose();
        }

        /// <summary>
        /// Runs one command; false for quit.
        /// </summary>
        public bool Execute(string line)
        {
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            var argument = words.Length > 1 ? words[1].Trim() : null;
            try
            {
                switch (words.FirstOrDefault())
                {
                    case null:
                        break;
                    case "quit":
                        return false;
                    case "order":
                        _order = JsonConvert.DeserializeObject<HostOrder>(File.ReadAllText(argument ?? ""));
                        _orders[_order.Id] = _order;
                        break;
                    case "press":
                        var button = _buttons.FirstOrDefault(b => b.Caption == argument)
                            ?? throw new InvalidOperationException($"no button {argument}");
                        button.Press(CurrentOrder);
                        break;
                    case "cheque":
                        var chequeTask = CurrentOrder.Cheque ?? throw new InvalidOperationException("the order has no cheque");
                        chequeTask.OrderId = CurrentOrder.Id;
                        var result = new PostResult { Success = argument != "fail" };
                        foreach (var processor in _chequeTaskProcessors.ToList())
                            processor.AfterDoChequeAction(chequeTask, result, null, this, null);
                        break;
                    case "culture":
                        var culture = argument == null ? null : CultureInfo.GetCultureInfo(argument, true);
                        _cultureChanged.OnNext((culture, culture));
                        break;
                    default:
                        throw new InvalidOperationException($"unknown command {line.Trim()}");
                }
            }
            catch (Exception e)
            {
                _output.WriteLine($"ERROR: {e.Message}");
            }
            return true;
        }

        private HostOrder CurrentOrder => _order ?? throw new InvalidOperationException("no order loaded");

        /// <summary>
        /// Stops the plug-ins; what they leave registered is reported.
        /// </summary>
        public void Dispose()
        {
            _plugins.ForEach(plugin => plugin.Dispose());
            _plugins.Clear();
            var left = _buttons.Count + _chequeTaskProcessors.Count;
            if (left > 0)
                _output.WriteLine($"ERROR: {left} registrations left after the plug-ins stopped");
        }

        public void AddNotificationMessage(string message, string source) => _output.WriteLine($"NOTIFY: {message}");

        public void AddErrorMessage(string message, string source) => _output.WriteLine($"ERROR: {message}");

        public IOrder GetOrderById(Guid orderId) => _orders.TryGetValue(orderId, out var order) ? order : null;

        public IReadOnlyList<TaxCategory> GetTaxCategories() => _data.TaxCategories;

        public Restaurant GetHostRestaurant() => _data.Restaurant;

        public TerminalSettings GetHostTerminalSettings() => new TerminalSettings
        {
            Culture = CultureInfo.GetCultureInfo(_data.Culture),
            UICulture = CultureInfo.GetCultureInfo(_data.UICulture)
        };

        public OrganizationDetailsInfo GetOrganizationDetailsById(Guid organizationId) => _data.Organizations[organizationId];

        /// <summary>
        /// isEnabled is ignored here, so a disabled button still fires when pressed; in the front
        /// program a disabled button cannot be pressed. The callback also gets no view manager.
        /// </summary>
        public (Guid buttonId, IDisposable registration) AddButtonToPaymentScreen(string caption, bool isChecked, bool isEnabled,
            Action<(IOrder order, IOperationService operationService, IViewManager viewManager, (Guid buttonId, string caption, bool isChecked, string iconGeometry) state)> callback,
            string iconGeometry)
        {
            var button = new Button { Caption = caption, IsChecked = isChecked };
            button.Press = order => callback((order, this, null, (button.Id, button.Caption, button.IsChecked, iconGeometry)));
            return (button.Id, Register(_buttons, button));
        }

        /// <summary>
        /// isEnabled and iconGeometry are ignored, and the new state is only written to the output,
        /// while the front program shows it on the button.
        /// </summary>
        public void UpdatePaymentScreenButtonState(Guid buttonId, string caption, bool? isChecked, bool? isEnabled, string iconGeometry)
        {
            var button = _buttons.Single(b => b.Id == buttonId);
            button.Caption = caption ?? button.Caption;
            button.IsChecked = isChecked ?? button.IsChecked;
            _output.WriteLine($"BUTTON: {button.Caption} {(button.IsChecked ? "on" : "off")}");
        }

        /// <summary>
        /// The callback gets null for the view manager and the cash register, and the icon is
        /// dropped; the front program fills these in.
        /// </summary>
        public IDisposable AddButtonToClosedOrderScreen(string caption,
            Action<(IViewManager viewManager, IOrder order, ICashRegisterInfo device)> callback, string iconGeometry) =>
            Register(_buttons, new Button { Caption = caption, Press = order => callback((null, order, null)) });

        /// <summary>
        /// This callback gets no view manager either.
        /// </summary>
        public IDisposable AddButtonToOrderEditScreen(string caption,
            Action<(IOrder order, IOperationService operationService, IViewManager viewManager)> callback) =>
            Register(_buttons, new Button { Caption = caption, Press = order => callback((order, this, null)) });

        public IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor processor) => Register(_chequeTaskProcessors, processor);

        /// <summary>
        /// Writes the document's markup to the output instead of sending it to a printer, as the
        /// front program does.
        /// </summary>
        public void Print(Document document) => _output.WriteLine($"PRINT: {document.Markup?.ToString(SaveOptions.DisableFormatting)}");

        public string GetDataStorageDirectoryPath() => _dataFolder;

        public IObservable<(CultureInfo culture, CultureInfo uiCulture)> CurrentCultureChanged => _cultureChanged;

        public void Info(string message) => _log.WriteLine($"INFO {message}");

        public void Warn(string message) => _log.WriteLine($"WARN {message}");

        public void Error(string message) => _log.WriteLine($"ERROR {message}");

        private static IDisposable Register<T>(List<T> registrations, T registration)
        {
            registrations.Add(registration);
            return Disposable.Create(() => registrations.Remove(registration));
        }

        private sealed class Button
        {
            public Guid Id { get; } = Guid.NewGuid();
            public string Caption { get; set; }
            public bool IsChecked { get; set; }
            public Action<IOrder> Press { get; set; }
        }

        /// <summary>
        /// The host's own settings file.
        /// </summary>
        private sealed class HostData
        {
            public Restaurant Restaurant { get; set; }
            public string Culture { get; set; }
            public string UICulture { get; set; }
            public List<TaxCategory> TaxCategories { get; set; } = new List<TaxCategory>();
            public Dictionary<Guid, OrganizationDetailsInfo> Organizations { get; set; } = new Dictionary<Guid, OrganizationDetailsInfo>();
        }
    }
}
