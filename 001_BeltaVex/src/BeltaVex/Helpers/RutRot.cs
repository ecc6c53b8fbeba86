/*
 * Reads and writes the persons linked to one document in the TaxReductionOrder ADK register. Get
 * positions on the document number and collects records while the number stays the same. Set
 * brings the stored persons in line with a given list: it first adds or updates each person,
 * matched on OrgNo, then deletes stored persons missing from the list. Every write uses its own
 * short-lived model with the same sort order.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Helpers
{


    /// <summary>
    /// Holds one person of a document: its document connection number, its name and its personal
    /// identity number, kept in OrgNo.
    /// </summary>
    public class RutRotCache : IRutRotCache
    {
        public long DocumentNo { get; set; }

        public string Name { get; set; }
        public string OrgNo { get; set; }

        public void CreateFrom(TaxReductionOrder c)
        {
            DocumentNo = c.Document_connection_number;
            Name = c.Name;
            OrgNo = c.Personal_identity_number;
        }
    }

    public class RutRotHelper
    {
        public IEnumerable<RutRotCache> Get(long documentno)
        {
            List<RutRotCache> list = new List<RutRotCache>();
            using (TaxReductionOrder trp = new TaxReductionOrder())
            {
                trp.AdkSortOrder = ADK_SORT_ORDER.ADK_SORT_ORDER_226;
                // The key is the document number as text. Records are read forward, and the loop
                // ends at the first other document number; no match gives an empty list.
                bool m = trp.MatchOnKeyField(documentno.ToString());
                while (m)
                {
                    if (trp.Document_connection_number != documentno) { break; }
                    var cache = new RutRotCache();
                    cache.CreateFrom(trp);
                    list.Add(cache);
                    m = trp.AdkNavNext(true);
                }
                return list;
            }
        }

        public void Set(long document, RutRotCache[] persons)
        {
            // Adding before removing means the fresh read in RemoveNonExisting includes the new
            // rows, which are all in persons and so are kept.
            AddOrUpdate(document, persons);

            RemoveNonExisting(document, persons);
        }

        public void AddOrUpdate(long document, RutRotCache[] persons)
        {
            // Read once before the loop, so a person added in this loop is not seen as existing by
            // a later entry with the same OrgNo.
            IEnumerable<RutRotCache> existing = Get(document);
            foreach (RutRotCache cur in persons)
            {
                // Matching is exact and case-sensitive; a null OrgNo on either side counts as
                // empty, so two null values match.
                var found = existing.FirstOrDefault(w => (w.OrgNo ?? string.Empty.ToUpper()) == (cur.OrgNo ?? string.Empty));
                if (found != null)
                {
                    // An existing person gets a new model with the document number, identity
                    // number and name set, then UpdateRecord; a new person goes through AddRecord
                    // with the same fields.
                    using (TaxReductionOrder model = new TaxReductionOrder())
                    {
                        model.AdkSortOrder = ADK_SORT_ORDER.ADK_SORT_ORDER_227;
                        model.Document_connection_number = document;
                        model.Personal_identity_number = cur.OrgNo;
                        model.Name = cur.Name;
                        model.UpdateRecord();
                    }
                }
                else
                {
                    using (TaxReductionOrder model = new TaxReductionOrder())
                    {
                        model.AdkSortOrder = ADK_SORT_ORDER.ADK_SORT_ORDER_227;
                        model.Document_connection_number = document;
                        model.Personal_identity_number = cur.OrgNo;
                        model.Name = cur.Name;
                        model.AddRecord();
                    }
                }
            }
        }

        /// <summary>
        /// Persons stored for the document but absent from the given list, compared by OrgNo, are
        /// deleted.
        /// </summary>
        public void RemoveNonExisting(long document, RutRotCache[] persons)
        {
            foreach (RutRotCache cur in Get(document))
            {
                var found = persons.FirstOrDefault(w => (w.OrgNo ?? string.Empty.ToUpper()) == (cur.OrgNo ?? string.Empty));
                if (found == null)
                {
                    using (TaxReductionOrder model = new TaxReductionOrder())
                    {
                        model.AdkSortOrder = ADK_SORT_ORDER.ADK_SORT_ORDER_227;
                        model.Document_connection_number = document;
                        model.Personal_identity_number = cur.OrgNo;
                        // The record is deleted only when AdkNavFind finds this identity number;
                        // otherwise nothing changes.
                        if (model.AdkNavFind(cur.OrgNo, true))
                            model.DeleteAndForget();
                    }
                }
            }
        }
    }
}
