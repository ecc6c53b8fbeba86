/*
 * Wraps booking year records from AdkTables.VerificateYears. The id is a string, and the start and
 * end dates are written with SetAsDate and read back with AsDateTime.
 */
using System;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Booking years, keyed by the year id.
    /// </summary>
    public class BookingYear : AdkModel
    {
        public BookingYear() : base(AdkTables.VerificateYears)
        {
        }

        [Description("Bokföringsår")]
        public string Id
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        /// <summary>
        /// Start and End are independent fields 1 and 2, and nothing here checks their order.
        /// </summary>
        [Description("Startdatum")]
        public DateTime Start
        { // 1
            get { return AsDateTime(1); }
            set { SetAsDate(1, value); }
        }

        [Description("Slutdatum")]
        public DateTime End
        { // 2
            get { return AsDateTime(2); }
            set { SetAsDate(2, value); }
        }
    }
}
