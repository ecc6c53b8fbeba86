/*
 * Collects every contact of one customer into a list of T, which needs a public parameterless
 * constructor and must implement IContactHelper.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Models;
using System;
using System.Collections.Generic;

namespace BeltaVex.Helpers
{
    public class ContactHelper<T>
    {
        public static List<T> GetContactsFor(string customerno)
        {
            List<T> list = new List<T>();
            using (Contact contact = new Contact())
            {
                contact.AdkSortOrder = ADK_SORT_ORDER.ADK_SORT_ORDER_191;
                // Records are read forward from the match, and the loop ends at the first contact
                // whose customer number differs, compared exactly and case-sensitively; no match
                // gives an empty list.
                bool m = contact.MatchOnKeyField(customerno);
                while (m)
                {
                    if (contact.Customer_number != customerno)
                    {
                        break;
                    }
                    T obj = (T)Activator.CreateInstance(typeof(T));
                    (obj as IContactHelper).CreateFrom(contact);
                    list.Add(obj);
                    m = contact.AdkNavNext(true);
                }
                return list;
            }
        }
    }
}
