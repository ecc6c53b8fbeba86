/*
 * Enumerates six record kinds, numbered 0 to 5 in declaration order.
 */
namespace Calsato.Models
{
    public enum ErrorTypes
    {
        Article,
        Customer,
        PriceList,
        Order,
        WayOfTransport,
        Currency,
    }
}
