/*
 * Bundles the order, the user number to look up and the host service that adds the discount.
 */
using Resto.Front.Api;
using Resto.Front.Api.Data.Orders;

namespace Plugin.MtsPremium.App.Models
{
    public class AddedDiscountInformation
    {
        public IOrder Order { get; set; }
        public string UserNumber { get; set; }
        public IOperationService OperationService { get; set; }
    }
}
