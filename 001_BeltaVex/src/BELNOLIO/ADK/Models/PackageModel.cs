/*
 * Models a package header record and its child rows. Header fields are read and written through
 * typed properties. The rows live in a separate block: its pointer is kept in the header's pointer
 * field and its size in Nrows. LoadRows wraps each row pointer in a PackageRowModel, and AddRows
 * enlarges the block by copying the existing rows into a new one. AdkNavFindKolli and the obsolete
 * _AdkFindSpecific make a header current for an order number. AddRows does not touch Rows, so the
 * array keeps the pointers it was loaded with until LoadRows runs again.
 */
using static AdkNet4Wrapper.Api;
using System;
using System.Collections.Generic;

namespace BELNOLIO.Adk.Models
{
    public class PackageModel : AdkModel
    {
        public PackageModel() : base(AdkTables.KolliHuvud)
        {
            AdkSortOrder = ADK_SORT_ORDER.SORT_ORDER_KOLLINR_RADNR;
        }

        /// <summary>
        /// Set by LoadRows; AddRows leaves it unchanged.
        /// </summary>
        public PackageRowModel[] Rows { get; set; }

        /// <summary>
        /// Grows the child row block by i rows. A new block is created for the total row count, the
        /// existing rows are copied into its first rows, and its pointer replaces the old one in the
        /// header.
        /// </summary>
        public void AddRows(int i)
        {
            // Example: with Nrows 3 and i 2, a new block of 5 rows is created. Rows 0 to 2 are
            // copied, and rows 3 and 4 stay as the new block was created.
            int newNrows = Nrows + i;

            int newDataRowPtr = AdkCreateDataRow(GetAdkDBFor(AdkTables.KolliRows), newNrows);

            for (int r = 0; r < newNrows - i; r++)
            {
                // Old rows are read through adkstruct before its pointer field is overwritten at
                // the end of the method.
                AdkHelper.HandleError(AdkGetRowData(adkstruct, r, out int oldRow));
                int newRow = AdkGetDataRow(newDataRowPtr, r);
                // Copies each field from the row number through the order row number, choosing
                // getter and setter by the field's type. Fields of any other type are not copied.
                // A failed read skips that field silently, while a failed write goes to
                // HandleError. A time field is copied only when it holds a date.
                for (int f = (int)eTableKolliRad.eKolliRadNr; f <= (int)eTableKolliRad.eKolliRow_OrderRadnr; f++)
                {
                    ADK_FIELD_TYPE type = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
                    AdkGetType(oldRow, f, ref type);
                    if (type == ADK_FIELD_TYPE.ADK_FIELD_CHAR && AdkGetStr(oldRow, f, out string s).lRc == 0) AdkHelper.HandleError(AdkSetStr(newRow, f, s));
                    if (type == ADK_FIELD_TYPE.ADK_FIELD_DOUBLE && AdkGetNumeric(oldRow, f, out double d).lRc == 0) AdkHelper.HandleError(AdkSetDouble(newRow, f, d));
                    if (type == ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN && AdkGetBool(oldRow, f, out bool b).lRc == 0) AdkHelper.HandleError(AdkSetBool(newRow, f, b));
                    if (type == ADK_FIELD_TYPE.ADK_FIELD_TIME && AdkGetDate(oldRow, f, out DateTime? t).lRc == 0 && t.HasValue) AdkHelper.HandleError(AdkSetDate(newRow, f, t.Value));
                }
            }

            // The row count is raised first, then the new block pointer is stored in the header,
            // so both change only after all rows are copied.
            Nrows = newNrows;

            AdkSetData(adkstruct, (int)eTableKolliHuvud.ePointer, newDataRowPtr);
        }

        public virtual bool AdkNavFindKolli(long ordernr, int radnr)
        {
            bool retVal = false;

            try
            {
                // Overwrites the instance's AdkSortOrder, so later searches that use the property
                // also run in this order.
                AdkSortOrder = ADK_SORT_ORDER.SORT_ORDER_KOLLINR_RADNR;

                ADKERROR adkerr;

                // First set sort order
                adkerr = AdkSetSortOrder(adkstruct, AdkSortOrder);
                AdkHelper.HandleError(adkerr);

                // The order number goes into the key field that the library reports for this sort
                // order, and the row number goes into field 0.
                int idx = GetAdkKeyFieldIndex(adktable, AdkSortOrder);

                // Set search value(s) SortOrder is defined in header
                SetAsString(idx, ordernr.ToString());
                SetAsString(0, radnr.ToString());

                // A find failure returns false. Other error codes go to HandleError, and the catch
                // block wraps whatever that throws, naming both order and row number.
                adkerr = AdkFind2(adkstruct, true);

                if (adkerr.lRc != (long)ADK_CONST.ADK_SUCCESS)
                {
                    if (adkerr.lRc == (long)ADK_CONST.ADK_FIND_FAILURE)
                    {
                        return false;
                    }
                    else
                        AdkHelper.HandleError(adkerr);
                }

                // Only the order number is checked against the found record, trimmed and
                // uppercased; radnr is used in the search but not compared. Example: ordernr 1234
                // matches a stored " 1234 " whatever its row number.
                string sTestOnOrderno = AsString(idx);
                bool foundonordernr = (sTestOnOrderno.Trim().ToUpper().CompareTo(
                    ordernr.ToString().ToUpper())) == 0;

                if (foundonordernr == true)
                {
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("AdkNavFindKolli:: [Ordernr {0}, radnr {1}] - {2:s}", ordernr.ToString(), radnr.ToString(), ex.Message));
            }
            return retVal;
        }

        [Obsolete("Implement this in a different way to avoid memory leakage.")]
        public bool _AdkFindSpecific(string orderno, int p)
        {
            // Clears the struct, then sets the order number and package number as search values.
            // int.Parse throws on text that is not a whole number in int range, before any search
            // runs.
            ResetStruct();

            Connection_document = int.Parse(orderno);
            Package_number = p;

            // Execute Find
            switch (AdkFindEx(adkstruct, 1).lRc)
            {
                case (int)ADK_CONST.ADK_SUCCESS:
                    return true;
                case 79:
                    return false;
                case 78:
                    return false;
                default:
                    // Any other errors
                    return false;
            }
        }

        public virtual void LoadRows()
        {
            int dataRows = 0;
            int freeRows = 0;
            string rest = string.Empty;

            // All dataRows rows are wrapped; with 0 rows, Rows becomes an empty array.
            GetChildRowData(out dataRows, out freeRows, out rest);

            List<PackageRowModel> rows = new List<PackageRowModel>();

            for (int i = 0; i < dataRows; i++)
            {
                int rowPointer = 0;

                // Each pointer refers into the row block that the header currently links to.
                AdkGetRowData(adkstruct, i, out rowPointer);

                PackageRowModel subModel = new PackageRowModel(rowPointer);
                rows.Add(subModel);
            }

            Rows = rows.ToArray();
        }

        /// <summary>
        /// Packages number (1<=)
        /// </summary>
        public int Package_number
        {
            get { return AsInteger((int)eTableKolliHuvud.eKolliNr); }
            // The number is written as its string form; Nrows is written the same way.
            set { SetAsString((int)eTableKolliHuvud.eKolliNr, value.ToString()); }
        }

        /// <summary>
        /// Package reference
        /// </summary>
        public string Package_reference
        {
            get { return AsString((int)eTableKolliHuvud.eKolliRef); }
            set { SetAsString((int)eTableKolliHuvud.eKolliRef, value); }
        }

        /// <summary>
        /// Number of parcels
        /// </summary>
        public double Quantity
        {
            get { return AsDouble((int)eTableKolliHuvud.eKolliAntal); }
            set { SetAsDouble((int)eTableKolliHuvud.eKolliAntal, value); }
        }

        /// <summary>
        /// Code of type of parcel
        /// </summary>
        public string Package_type
        {
            get { return AsString((int)eTableKolliHuvud.eKolliTyp); }
            set { SetAsString((int)eTableKolliHuvud.eKolliTyp, value); }
        }

        /// <summary>
        /// Gross weight of package
        /// </summary>
        public double Gross_weight
        {
            get { return AsDouble((int)eTableKolliHuvud.eKolliBruttovikt); }
            set { SetAsDouble((int)eTableKolliHuvud.eKolliBruttovikt, value); }
        }

        /// <summary>
        /// Gross volme of package
        /// </summary>
        public double Gross_volume
        {
            get { return AsDouble((int)eTableKolliHuvud.eKolliBruttovolym); }
            set { SetAsDouble((int)eTableKolliHuvud.eKolliBruttovolym, value); }
        }

        /// <summary>
        /// Net weight of package
        /// </summary>
        public double Net_weight
        {
            get { return AsDouble((int)eTableKolliHuvud.eKolliNettovikt); }
            set { SetAsDouble((int)eTableKolliHuvud.eKolliNettovikt, value); }
        }

        /// <summary>
        /// Net volume of package
        /// </summary>
        public double Net_volume
        {
            get { return AsDouble((int)eTableKolliHuvud.eKolliNettovolym); }
            set { SetAsDouble((int)eTableKolliHuvud.eKolliNettovolym, value); }
        }

        /// <summary>
        /// Area of package
        /// </summary>
        public double Area
        {
            get { return AsDouble((int)eTableKolliHuvud.eKolliArea); }
            set { SetAsDouble((int)eTableKolliHuvud.eKolliArea, value); }
        }

        /// <summary>
        /// Package identification
        /// </summary>
        public string Ident
        {
            get { return AsString((int)eTableKolliHuvud.eKolliIdentif); }
            set { SetAsString((int)eTableKolliHuvud.eKolliIdentif, value); }
        }

        /// <summary>
        /// Link to replenishment
        /// </summary>
        public string Batch_number
        {
            get { return AsString((int)eTableKolliHuvud.eKolliBatchnr); }
            set { SetAsString((int)eTableKolliHuvud.eKolliBatchnr, value); }
        }

        /// <summary>
        /// Connection document
        /// </summary>
        public long Connection_document
        {
            get { return AsLong((int)eTableKolliHuvud.eKopplanr); }
            // The long is widened to double for SetAsDouble and read back with AsLong.
            set { SetAsDouble((int)eTableKolliHuvud.eKopplanr, value); }
        }

        /// <summary>
        /// Best before-date
        /// </summary>
        public DateTime Best_before
        {
            get { return AsDateTime((int)eTableKolliHuvud.eKolliBastDatum); }
            set { SetAsDate((int)eTableKolliHuvud.eKolliBastDatum, value); }
        }

        /// <summary>
        /// Number of rows
        /// </summary>
        public int Nrows
        {
            get { return AsInteger((int)eTableKolliHuvud.eAntRader); }
            set { SetAsString((int)eTableKolliHuvud.eAntRader, value.ToString()); }
        }
    }
}
