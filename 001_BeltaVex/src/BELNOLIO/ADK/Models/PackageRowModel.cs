/*
 * Wraps one package row, given by its row pointer in the package-row table. It has read-write
 * properties for row number, text, quantity, article, manufacturer article number, batch,
 * best-before date and order row number. PackageModel.LoadRows creates these for each row in the
 * header's block.
 */
using static AdkNet4Wrapper.Api;
using System;

namespace BELNOLIO.Adk.Models
{
    public class PackageRowModel : AdkRowModel
    {
        public PackageRowModel(int rowpointer) : base(AdkTables.KolliRows, rowpointer)
        {

        }
        /// <summary>
        /// Row number
        /// </summary>
        public int Row_nr
        {
            get { return AsInteger((int)eTableKolliRad.eKolliRadNr); }
            // Integer row numbers are written with SetAsDouble and read back with AsInteger;
            // Order_row_nr works the same way.
            set { SetAsDouble((int)eTableKolliRad.eKolliRadNr, value); }
        }

        /// <summary>
        /// Name i.e. description
        /// </summary>
        public string Row_name
        {
            get { return AsString((int)eTableKolliRad.eKolliRow_Name); }
            set { SetAsString((int)eTableKolliRad.eKolliRow_Name, value); }
        }

        /// <summary>
        /// Quantity of articles i.e. contents of the box
        /// </summary>
        public double Quantity
        {
            get { return AsDouble((int)eTableKolliRad.eKolliRow_Antal); }
            set { SetAsDouble((int)eTableKolliRad.eKolliRow_Antal, value); }
        }

        /// <summary>
        /// Article number
        /// </summary>
        public string Article_nr
        {
            get { return AsString((int)eTableKolliRad.eKolliRow_artnr); }
            set { SetAsString((int)eTableKolliRad.eKolliRow_artnr, value); }
        }

        /// <summary>
        /// Manufact. art. number
        /// </summary>
        public string Serial_nr
        {
            get
            {
                // Reads and writes the eKolliRow_TillvArtNr field.
                return AsString((int)eTableKolliRad.eKolliRow_TillvArtNr);
            }
            set
            {
                SetAsString((int)eTableKolliRad.eKolliRow_TillvArtNr, value);
            }
        }

        /// <summary>
        /// Batchnumber
        /// </summary>
        public string Batch_nr
        {
            get { return AsString((int)eTableKolliRad.eKolliRow_Batchnr); }
            set { SetAsString((int)eTableKolliRad.eKolliRow_Batchnr, value); }
        }

        /// <summary>
        /// Best before-date
        /// </summary>
        public DateTime Best_before
        {
            // Read with AsDateTime and written with SetAsDate. PackageModel.AddRows copies such
            // time fields only when a date is present.
            get { return AsDateTime((int)eTableKolliRad.eKolliRow_BastDatum); }
            set { SetAsDate((int)eTableKolliRad.eKolliRow_BastDatum, value); }
        }

        /// <summary>
        /// Order row number
        /// </summary>
        public int Order_row_nr
        {
            get { return AsInteger((int)eTableKolliRad.eKolliRow_OrderRadnr); }
            set { SetAsDouble((int)eTableKolliRad.eKolliRow_OrderRadnr, value); }
        }
    }
}
