/*
 * Implementers supply two CreateFrom overloads: one takes a TermsOfPayment model, the other a
 * DataRow.
 */
using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    public interface ITermsOfPaymentLookupModel
    {
        void CreateFrom(TermsOfPayment model);
        void CreateFrom(DataRow model);
    }
}
