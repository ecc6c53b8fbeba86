/*
 * Maps the document type enumeration to a short code and to a Swedish display name, and maps a
 * code back to the enum. DocTypeCode and DocTypeFromText cover the same thirteen codes, so a code
 * produced by one is parsed back to the same member by the other. Both switch methods throw for a
 * value outside the named members, such as a cast integer.
 */
using System;

namespace BELNOLIO.Admin
{
    public class AdminDocumentTypes
    {
        /// <summary>
        /// No member has an explicit value, so the numbers follow declaration order from Offer = 0;
        /// inserting or reordering members shifts the number of every later member.
        /// </summary>
        public enum DocType 
        { 
            Offer, 
            Order, 
            Invoice, 
            Agreement, 
            Booking, 
            SupplierInvoice, 
            SupplierDeliveryNote, 
            ManualDeliveryIn, 
            ManualDeliveryOut, 
            Inventory, 
            SupplierInvoiceBookingList,
            SupplierDeliveryNoteBookingList,
            SupplierInvoiceDeliveryNoteList
        };

        /// <summary>
        /// Codes are one to three letters and some share a prefix ("O" and "OF", "LF" and "LFB"),
        /// so any code comparison must match the whole string.
        /// </summary>
        public static string DocTypeCode(DocType dt)
        {
            switch (dt)
            {
                case DocType.Offer: return "OF";
                case DocType.Order: return "O";
                case DocType.Invoice: return "F";
                case DocType.Agreement: return "A";
                case DocType.Booking: return "B";
                case DocType.SupplierInvoice: return "LF";
                case DocType.SupplierDeliveryNote: return "LS";
                case DocType.ManualDeliveryIn: return "MI";
                case DocType.ManualDeliveryOut: return "MU";
                case DocType.Inventory: return "IV";
                case DocType.SupplierInvoiceBookingList: return "LFB";
                case DocType.SupplierDeliveryNoteBookingList: return "LSB";
                case DocType.SupplierInvoiceDeliveryNoteList: return "LFS";
                // Reached only for a value that is not a named member, e.g. (DocType)99.
                default: throw (new Exception(string.Format("Typen \"{0}\" är inte specificerad som en dokumenttyp.", dt.ToString())));
            }
        }
        /// <summary>
        /// These display texts are output only; DocTypeFromText parses the codes from DocTypeCode,
        /// not these texts.
        /// </summary>
        public static string DocTypeText(DocType dt)
        {
            switch (dt)
            {
                case DocType.Offer: return "Offert";
                case DocType.Order: return "Order";
                case DocType.Invoice: return "Faktura";
                case DocType.Agreement: return "Avtal";
                case DocType.Booking: return "Beställning";
                case DocType.SupplierInvoice: return "Leverantörsfaktura";
                case DocType.SupplierDeliveryNote: return "Leverantörsföljesedel";
                case DocType.ManualDeliveryIn: return "Manuell inleverans";
                case DocType.ManualDeliveryOut: return "Manuell utleverans";
                case DocType.Inventory: return "Inventering";
                case DocType.SupplierInvoiceBookingList: return "Leverantörsfakturabeställningslista";
                case DocType.SupplierDeliveryNoteBookingList: return "Leverantörsföljesedelsbeställningslista";
                case DocType.SupplierInvoiceDeliveryNoteList: return "Leverantörsfakturaföljesedelslista";
                default: throw (new Exception(string.Format("Typen \"{0}\" är inte specificerad som en dokumenttyp.", dt.ToString())));
            }
        }

        /// <summary>
        /// Each test uses string ==, an exact, case-sensitive match, so "of" or " OF" is rejected;
        /// a null txt matches nothing and also reaches the throw.
        /// </summary>
        public static DocType DocTypeFromText(string txt)
        {
            try
            {
                if ("OF" == txt)
                    return DocType.Offer;
                if ("O" == txt)
                    return DocType.Order;
                if ("F" == txt)
                    return DocType.Invoice;
                if ("A" == txt)
                    return DocType.Agreement;
                if ("B" == txt)
                    return DocType.Booking;
                if ("LF" == txt)
                    return DocType.SupplierInvoice;
                if ("LS" == txt)
                    return DocType.SupplierDeliveryNote;
                if ("MI" == txt)
                    return DocType.ManualDeliveryIn;
                if ("MU" == txt)
                    return DocType.ManualDeliveryOut;
                if ("IV" == txt)
                    return DocType.Inventory;
                if ("LFB" == txt)
                    return DocType.SupplierInvoiceBookingList;
                if ("LSB" == txt)
                    return DocType.SupplierDeliveryNoteBookingList;
                if ("LFS" == txt)
                    return DocType.SupplierInvoiceDeliveryNoteList;
                // This exception is caught just below and rethrown with the method name in front,
                // e.g. DocTypeFromText(X): "X" finns inte angiven som dokumenttyp.
                throw new Exception(string.Format("\"{0}\" finns inte angiven som dokumenttyp.", txt));
            }
            catch (Exception e)
            {
                // Only the message is carried over; the caught exception is not attached as an
                // inner exception.
                throw new Exception(string.Format("DocTypeFromText({0}): {1}", txt, e.Message));
            }
        }
    }
}
