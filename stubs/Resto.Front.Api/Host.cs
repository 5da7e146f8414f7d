// Stand-in for iikoFront and its API (Resto.Front.Api).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrder
    {
    }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        string ShowKeyboard(string caption, string text);
    }
}

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    public interface IDiscountType
    {
        string Name { get; }
    }

    public interface IOperationService
    {
        IEnumerable<IDiscountType> GetDiscountTypes();
        void AddDiscount(IDiscountType discountType, IOrder order);
        IDisposable AddButtonToOrderEditScreen(string caption, Action<IOrder, IOperationService, IViewManager> callback);
        IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback);
    }

    public static class PluginContext
    {
        public static IOperationService Operations { get; set; }
    }

    public class DiscountType : IDiscountType
    {
        public string Name { get; set; }
    }

    public class Order : List<IDiscountType>, IOrder
    {
    }

    public class CashDesk : IOperationService, IViewManager
    {
        private readonly IDiscountType[] _discountTypes;

        public CashDesk(params IDiscountType[] discountTypes)
        {
            _discountTypes = discountTypes;
        }

        public Dictionary<string, Action<IViewManager>> Buttons { get; } = new Dictionary<string, Action<IViewManager>>();

        public IEnumerable<IDiscountType> GetDiscountTypes() => _discountTypes;

        public void AddDiscount(IDiscountType discountType, IOrder order) => ((Order)order).Add(discountType);

        /// <summary>
        /// Here an order-screen button is a plain menu button that gets a new, empty Order on each
        /// press; the real host passes the order being edited.
        /// </summary>
        public IDisposable AddButtonToOrderEditScreen(string caption, Action<IOrder, IOperationService, IViewManager> callback) =>
            AddButtonToPluginsMenu(caption, viewManager => callback(new Order(), this, viewManager));

        public IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback)
        {
            Buttons.Add(caption, callback);
            var button = new Component();
            button.Disposed += (sender, e) => Buttons.Remove(caption);
            return button;
        }

        public string ShowKeyboard(string caption, string text)
        {
            Console.WriteLine(caption);
            var line = Console.ReadLine();
            return line == "" ? null : line;
        }

        [STAThread]
        public static void Main(string[] args)
        {
            var cashDesk = new CashDesk(new DiscountType { Name = "МТС Premium" });
            PluginContext.Operations = cashDesk;
            Activator.CreateInstanceFrom(args[0], args[1]);
            Console.WriteLine(string.Join("\n", cashDesk.Buttons.Keys));
            for (var line = Console.ReadLine(); !string.IsNullOrEmpty(line); line = Console.ReadLine())
                cashDesk.Buttons[line](cashDesk);
        }
    }
}
