/*
 * Implementers supply two CreateFrom overloads: one takes a VerificateSeries model, the other a
 * DataRow.
 */
using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    public interface IVerSeriesCacheModel
    {
        void CreateFrom(VerificateSeries model);
        void CreateFrom(DataRow dataRow);
    }
}
