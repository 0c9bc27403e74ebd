using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Brarovo.Front.Api;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.StandIn;
using Newtonsoft.Json;

namespace FrontHost
{
    /// <summary>
    /// Does the host's part: loads one plug-in assembly, creates its IFrontPlugin class, reads host
    /// actions from standard input one a line, and disposes the plug-in at end of input.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: mono FrontHost.exe PLUGIN.dll [Key=Value ...] < actions");
                return 2;
            }
            var values = ConfigurationManager.AppSettings.AllKeys.ToDictionary(k => k, k => ConfigurationManager.AppSettings[k]);
            foreach (var pair in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
                values[pair[0]] = pair[1];
            var host = new InMemoryHost(ReadSettings(values), Console.Out, Console.Error, Console.In);
            IFrontPlugin plugin;
            try
            {
                plugin = CreatePlugin(Assembly.LoadFrom(args[0]));
            }
            catch (TargetInvocationException e)
            {
                host.Show("plugin failed to start: " + e.InnerException.Message);
                return 1;
            }
            host.Show("plugin started: " + plugin.GetType().FullName);
            Run(host, Console.In);
            host.Scales.ForEach(scale => scale.Stop());
            plugin.Dispose();
            host.Show("plugin disposed");
            return 0;
        }

        public static HostSettings ReadSettings(IDictionary<string, string> values)
        {
            var settings = new HostSettings();
            foreach (var property in typeof(HostSettings).GetProperties().Where(p => values.ContainsKey(p.Name)))
            {
                string value = values[property.Name];
                property.SetValue(settings, property.PropertyType == typeof(CultureInfo) ? CultureInfo.GetCultureInfo(value)
                    : property.PropertyType == typeof(Guid) ? Guid.Parse(value)
                    : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
            }
            settings.UICulture = settings.Culture;
            return settings;
        }

        /// <summary>
        /// Creates the plug-in class as the host does: the public class that implements IFrontPlugin,
        /// through its parameterless constructor. Types that cannot load here (WPF windows under Mono)
        /// are passed over.
        /// </summary>
        public static IFrontPlugin CreatePlugin(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            Type type = types.Single(t => t.IsPublic && typeof(IFrontPlugin).IsAssignableFrom(t) && !t.IsAbstract);
            return (IFrontPlugin)Activator.CreateInstance(type);
        }

        /// <summary>Runs each line as a host action; a failed action is shown and the next line is read.</summary>
        public static void Run(InMemoryHost host, TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                    continue;
                try
                {
                    if (!Actions.TryGetValue(words[0], out var action))
                        throw new ArgumentException("unknown action " + words[0] + "; actions: " + string.Join(", ", Actions.Keys));
                    action(host, words.Skip(1).ToArray());
                }
                catch (Exception e)
                {
                    host.Show("failed: " + (e is TargetInvocationException ? e.InnerException : e).Message);
                }
            }
        }

        private static Dictionary<string, string> Pairs(string[] words) => words.Select(w => w.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);

        private static decimal Number(string text) => decimal.Parse(text, CultureInfo.InvariantCulture);

        private static Order Find(InMemoryHost host, string number) => host.FindOrder(int.Parse(number));

        private static Order Changed(InMemoryHost host, Order order)
        {
            host.NotifyChanged(order);
            return order;
        }

        /// <summary>The host actions: a name, then its words.</summary>
        public static readonly Dictionary<string, Action<InMemoryHost, string[]>> Actions = new Dictionary<string, Action<InMemoryHost, string[]>>
        {
            // order NUMBER: a new table order
            ["order"] = (host, a) => Changed(host, host.AddOrder(int.Parse(a[0]))),
            // delivery NUMBER [ORIGIN]: a new delivery order, status New
            ["delivery"] = (host, a) => Changed(host, host.AddOrder(int.Parse(a[0]), a.Length > 1 ? a[1] : "")),
            // item NUMBER PRODUCT AMOUNT PRICE [DISCOUNT]
            ["item"] = (host, a) => { var o = Find(host, a[0]); host.AddItem(o, a[1], Number(a[2]), Number(a[3]), a.Length > 4 ? Number(a[4]) : 0); Changed(host, o); },
            // modifier NUMBER PRODUCT AMOUNT PRICE: added to the order's last item
            ["modifier"] = (host, a) => { var o = Find(host, a[0]); host.AddModifier(o.ProductItems.Last(), a[1], Number(a[2]), Number(a[3])); Changed(host, o); },
            // payment NUMBER SUM NotPaid|NotConfirmed|Paid [TYPE]: a payment the order already carries
            ["payment"] = (host, a) => { var o = Find(host, a[0]); host.AddPayment(o, Number(a[1]), (PaymentStatus)Enum.Parse(typeof(PaymentStatus), a[2]), a.Length > 3 ? a[3] : "Cash"); Changed(host, o); },
            // status NUMBER New|Ready: the delivery status
            ["status"] = (host, a) => { var o = (DeliveryOrder)Find(host, a[0]); o.DeliveryStatus = (DeliveryStatus)Enum.Parse(typeof(DeliveryStatus), a[1]); Changed(host, o); },
            // resend NUMBER: the delivery order's last change notification again, as a late one arrives
            ["resend"] = (host, a) => host.ResendLastChange(Find(host, a[0])),
            // lock NUMBER / unlock NUMBER: another terminal holds the order open, or lets it go
            ["lock"] = (host, a) => Find(host, a[0]).InUseElsewhere = true,
            ["unlock"] = (host, a) => Find(host, a[0]).InUseElsewhere = false,
            // user PIN [NAME]: a user who can log in with that PIN
            ["user"] = (host, a) => host.AddUser(a[0], a.Length > 1 ? a[1] : a[0]),
            // register-time yyyy-MM-ddTHH:mm: the cash register's clock
            ["register-time"] = (host, a) => host.RegisterDateTime = DateTime.Parse(a[0], CultureInfo.InvariantCulture),
            ["xreport"] = (host, a) => host.XReport(),
            // cheque NUMBER [refund]
            ["cheque"] = (host, a) => host.PrintCheque(Find(host, a[0]), a.Length > 1 && a[1] == "refund"),
            ["bill"] = (host, a) => host.PrintBill(Find(host, a[0])),
            // extop PLUGIN OPERATION REQUEST: the request as JSON, where #NUMBER stands for that order's id
            ["extop"] = (host, a) => host.Show("result: " + host.CallExternalOperation(a[0], a[1],
                Regex.Replace(string.Join(" ", a.Skip(2)), @"#(\d+)", m => JsonConvert.SerializeObject(Find(host, m.Groups[1].Value).Id)))),
            // culture NAME [UI-NAME]
            ["culture"] = (host, a) =>
            {
                host.ChangeCulture(CultureInfo.GetCultureInfo(a[0]), CultureInfo.GetCultureInfo(a.Length > 1 ? a[1] : a[0]));
                host.Show($"culture changed to {a[0]}; the plug-in's thread culture is now {CultureInfo.DefaultThreadCurrentCulture}");
            },
            // paytype NAME SYSTEM-KEY: a payment type served by that payment system
            ["paytype"] = (host, a) => host.PaymentTypes.Add(new PaymentType { Name = a[0], PaymentSystemKey = a[1] }),
            // pay NUMBER TYPE SUM: pays through the payment system that serves the type
            ["pay"] = (host, a) => host.Pay(Find(host, a[0]), a[1], Number(a[2])),
            // refund NUMBER / cancel NUMBER: returns, or cancels as an emergency, the order's last payment
            ["refund"] = (host, a) => { var o = Find(host, a[0]); host.ReturnPayment(o, o.PaymentItems.Last()); },
            ["cancel"] = (host, a) => { var o = Find(host, a[0]); host.ReturnPayment(o, o.PaymentItems.Last(), emergency: true); },
            // refund-without-order TYPE SUM
            ["refund-without-order"] = (host, a) => host.ReturnPaymentWithoutOrder(a[0], Number(a[1])),
            // menu [CAPTION]: clicks the plug-in's menu button, or lists the buttons
            ["menu"] = (host, a) =>
            {
                if (a.Length == 0)
                    host.Show("menu: " + string.Join("; ", host.MenuButtons));
                else
                    host.ClickMenuButton(string.Join(" ", a));
            },
            ["close-session"] = (host, a) => host.CloseCafeSession(),
            // scale-create SETTING=VALUE...: a scale from the factory's default settings, e.g. ComPortSetting=/dev/pts/3
            ["scale-create"] = (host, a) => host.CreateScale(Pairs(a)),
            ["scale-start"] = (host, a) => { host.Scales.Last().Start(); host.ShowScale(host.Scales.Last()); },
            // scale-setup [SETTING=VALUE...]
            ["scale-setup"] = (host, a) => { host.Scales.Last().Setup(host.ScaleSettings(Pairs(a))); host.ShowScale(host.Scales.Last()); },
            ["scale-stop"] = (host, a) => { host.Scales.Last().Stop(); host.ShowScale(host.Scales.Last()); },
            ["scale-info"] = (host, a) => host.ShowScale(host.Scales.Last()),
            ["scale-weigh"] = (host, a) => host.Show("weight: " + (host.Scales.Last().MeasureWeight()?.Weight?.ToString(CultureInfo.InvariantCulture) ?? "none")),
            ["scale-remove"] = (host, a) => { host.Scales.Last().RemoveDevice(); host.Scales.RemoveAt(host.Scales.Count - 1); },
            // company VAT-ID: the company lookup
            ["company"] = (host, a) =>
            {
                var found = host.FindCompany(a[0]);
                if (!found.Any())
                    host.Show("no company with VAT id " + a[0]);
                foreach (var c in found)
                    host.Show($"company: {c.Company}; VAT id {c.TaxId}; fiscal code {c.FiscalCode}; recipient code {c.RecipientCode}; {c.Email}; "
                        + $"{c.Street} {c.Building}, {c.Postcode} {c.City}, {c.Region}, {c.Country}");
            },
        };
    }
}
