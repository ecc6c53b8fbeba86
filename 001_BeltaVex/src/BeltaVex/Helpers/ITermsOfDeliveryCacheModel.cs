/*
 * Implementers supply two CreateFrom overloads: one takes a TermsOfDelivery model, the other a
 * DataRow.
 */
using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    public interface ITermsOfDeliveryCacheModel
    {
        void CreateFrom(TermsOfDelivery model);
        void CreateFrom(DataRow model);
    }
}
