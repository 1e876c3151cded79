/*
 * Callback contract that receives the SKU string of a completed purchase.
 */
namespace TorlaRa
{
    public interface IinAppPurchaseEvents
    {
        void PurchaseSuccessful(string SKU);
    }
}
