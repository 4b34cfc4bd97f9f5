/*
 * Empty signal struct whose type alone is the message.
 */
namespace FenteRa.Shop.Signals
{
    public struct OnRefundSuccessSignal
    {
    }
}
