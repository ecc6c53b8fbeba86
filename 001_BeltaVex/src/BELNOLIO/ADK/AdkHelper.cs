using System;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AdkNet4Wrapper;
using static AdkNet4Wrapper.Api;
using System.Runtime.ExceptionServices;
namespace BELNOLIO.Adk
{
    public class AdkHelper : IDisposable
    {
        public const int ADK_FILTER_VERSION = 0;
        public static DateTime MinValidTimeStamp => new DateTime(1994, 1, 1);
        public AdkTables adktable;
        private ADK_SORT_ORDER adksortorder;
        /// <summary>
        /// Gets the adk struct.
        /// </summary>
        /// <value>The adk struct.</value>
        public int AdkStruct {
            get {
                return adkstruct;
            }
        }

        /// <summary>
        /// Gets the adk struct.
        /// </summary>
        /// <value>The adk struct.</value>
        protected int adkstruct {
            get;
            set;
        }
        public int RowStruct { get; set; }
        public virtual void DeallocRows()
        {
            if (RowStruct != 0)
            {
                AdkNet4Wrapper.Api.AdkDeleteStruct(RowStruct);
                RowStruct = 0;
            }
        }
        public static double? AdkGetPrice(string customerNo, string articleNo)
        {

            if (string.IsNullOrWhiteSpace(customerNo))
            {
                throw new ArgumentException("message", nameof(customerNo));
            }

            double ret = 0;
            try
            {
                AdkHelper.HandleError(Api.AdkGetCustomerPrice(customerNo, articleNo, 1.0, true, true, true,  (AdkNet4Wrapper.Api.ADK_CODE_OF_CUSTOMERPRICE)0, out ret));
            }
            catch
            {
                return null;
            }


            return ret;
        }

        public bool IsReadOnly(int columnPivot)
        {
            return !Api.AdkIsReadWrite(adkstruct, columnPivot);
        }
        public static Double? AdkGetVatpercentOnArticle(string articleNo)
        {
            if (string.IsNullOrWhiteSpace(articleNo))
            {
                throw new ArgumentException("message", nameof(articleNo));
            }

            double ret = 0;
            try
            {
                AdkHelper.HandleError(Api.AdkGetVatpercentOnArticle(articleNo, out ret));
            }
            catch
            {
                return null;
            }

            return ret;
        }
        #region Constructors


        public AdkHelper(int table, int pntr)
        {
            Stopwatch sw = new Stopwatch(); sw.Start();
            adkstruct = pntr;
            sw.Stop();
            var timeAllocate = sw.ElapsedMilliseconds;
            sw.Restart();
            adktable = (AdkTables)Enum.Parse(typeof(AdkTables), table.ToString()); sw.Stop();
            var timeEnumConvert = sw.ElapsedMilliseconds;

        }

        public AdkHelper(AdkTables table, int pntr)
        {
            adktable = table;
            RowStruct = 0;
            adkstruct = pntr;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdkHelper"/> class.
        /// </summary>
        /// <param name="table">Table.</param>
        public AdkHelper(AdkTables table)
        {
            RowStruct = 0;
            adktable = table;
            this.CreateAdkStructFromAdkTable();
        }
        #endregion

        public Api.ADK_SORT_ORDER AdkSortOrder {
            get { return adksortorder; }
            set { adksortorder = value; }
        }


        public static void HandleError(ADKERROR error)
        {
            if (error.lRc != 0)
            {
                // Special User interruption codes, we handle this special error ( dev debug purposes)
                switch (error.lRc)
                {
                    case 208: return;
                    case 488: return;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("Visma Integration felkod {0}: ", error.lRc));
                string errorText = Api.AdkGetErrorText(error, ADK_ERROR_TEXT_TYPE.ADK_ERROR_TEXT_EXTENDED);
                sb.Append(errorText);

                if (error.lDbTable != 0 || error.lField != 0)
                {
                    sb.Append("(");
                    sb.Append(string.Format("Tabell: {0}", error.lDbTable));

                    if (error.lField != 0)
                        sb.Append(string.Format(", fält: {0}", error.lField));
                    sb.Append(")");
                }
                throw new Exception(sb.ToString());
            }
        }

        /// <summary>
        /// Strips non numeric characters from a number as a string
        /// Visma numeric fields can store single characters to signify if the value
        /// should be negative (G) or Positive (D). This may intefere with parsing.
        /// 
        /// Formats all non numeric characters into string.Empty
        /// </summary>
        /// <param name="vismaNumericValue">The visma numeric value (that must be formatted)</param>
        /// <returns>Returns the formatted visma numeric as a string</returns>
        public static string FormatVismaNumeric(string vismaNumericValue)
        {
            Regex regex = new Regex("[^0-9]*");
            return regex.Replace(vismaNumericValue, string.Empty);
        }

        [HandleProcessCorruptedStateExceptions]
        public static string GetBookingYear(DateTime d)
        {
            string yearstr;
            AdkNet4Wrapper.Api.AdkGetBookingYearId(d, out yearstr);
            if (yearstr.Trim().Equals(string.Empty))
            {
                throw new Exception(string.Format("No booking year found for date: {0}", d));
            }
            return yearstr;
        }

        /// <summary>
        /// Gets the bookingyears for the start and the end of a period (start, end).
        /// Years lying between the start year and the end year are not included.
        /// </summary>
        /// <param name="start">Start.</param>
        /// <param name="end">End.</param>
        public static string[] GetBookingYearsForPeriod(DateTime start, DateTime end)
        {
            if (start > end)
            {
                throw new ArgumentException("Start date is greater than the specified end date");
            }
            string ys = GetBookingYear(start);
            string ye = GetBookingYear(end);

            if (string.IsNullOrWhiteSpace(ys))
            {
                throw new Exception("Start year has no known year in the company settings " + start.ToString());
            }
            if (string.IsNullOrWhiteSpace(ye))
            {
                throw new Exception("End year has no known year in the company settings" + end.ToString());
            }
            // There is only one year, no need to look for overlaps
            if (ys == ye)
            {
                return new string[] { ys };
            }
            else
            {
                return new string[] { ys, ye };
            }

        }

        #region Public Methods
        public void ResetStruct()
        {
            var err = AdkResetStruct(this.AdkStruct);
            if (err.lRc != 0)
            {
                HandleError(err);
            }
            this.AdkSortOrder = this.adksortorder;
        }


        public void Dispose()
        {
            Dispose(true);

        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool p)
        {
            if (this.adktable == AdkTables.Orderrows)
                return; // BUG: Will cause memory leak
            if (this.adktable == AdkTables.Invoicerow)
                return; // BUG: Will cause memory leak
            if (this.adktable == AdkTables.KolliRows)
                return; // BUG: Will cause memory leak
            if (this.adktable == AdkTables.OfferRows)
                return; // BUG: Will cause memory leak

            if (adkstruct != 0)
            {
                ADKERROR err = AdkDeleteStruct(this.adkstruct);
                if (err.lRc != 0)
                {
                    try
                    {
                        HandleError(err);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Failed to dispose " + ex.Message);
                    }
                }
                adkstruct = 0;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        [Obsolete("This method is broken")]
        public void Delete()
        {
            if (adkstruct != 0)
            {
                HandleError(
                    Api.AdkDelete(this.adkstruct)
                );
                CreateAdkStructFromAdkTable();
            }
        }

        /// <summary>
        /// Deletes the Record from the ADK, but does not delete the struct, or free memory leak. This only works for offer, as
        /// far as we have tested.
        /// 
        /// However, we do give up ownership of the struct.
        /// </summary>
        public void DeleteAndForget()
        {
            HandleError(
                Api.AdkDeleteRecord(this.adkstruct)
                );
            this.adkstruct = 0;// We cannot own this pointer anymore, but instead forget about it. Dangerous memory leak would happend otherwise for delayed cleaning or other eternal pntr
        }

        /// <summary>
        /// Returns the Native ADK name for the ADK Field in its current version
        /// </summary>
        /// <returns>The nam efor AD.</returns>
        /// <param name="field">Field.</param>
        [HandleProcessCorruptedStateExceptions]
        public string GetNameForADKField(int field)
        {
            var namebuffer = new string(' ', 30);
            ADKERROR err;
            err = Api.AdkGetFieldName(this.adktable.GetHashCode(), field, out namebuffer);
            if (err.lRc == 139)
            {
                namebuffer = string.Empty;
            }
            else
            {
                AdkHelper.HandleError(err);
            }
            return namebuffer;
        }

        [HandleProcessCorruptedStateExceptions]
        public void UpdateRecord()
        {
            AdkHelper.HandleError(Api.AdkUpdate(this.AdkStruct));
        }

        [HandleProcessCorruptedStateExceptions]
        public void AddRecord()
        {
            AdkHelper.HandleError(Api.AdkAdd(this.AdkStruct));
        }

        public void _Reset2()
        {
            AdkDeleteStruct(this.AdkStruct);
            CreateAdkStructFromAdkTable();
        }

        #region as-methodes
        [HandleProcessCorruptedStateExceptions]
        public double AsDouble(int field)
        {
            ADK_FIELD_TYPE fieldType = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
            ADKERROR err;
            int flen = 0;
            double retval = 0;

            err = Api.AdkGetType(adkstruct, field, ref fieldType);
            HandleError(err);

            switch (fieldType)
            {
                case ADK_FIELD_TYPE.ADK_FIELD_CHAR:

                    err = Api.AdkGetLength(this.AdkStruct, field, ref flen);
                    if (CheckForInactiveFields(err))
                    {
                        return 0;
                    }
                    if (err.lRc == 208)
                    {
                        return 0;
                    }
                    if (err.lRc == 488)
                    {
                        return 0;
                    }
                    HandleError(err);
                    var vali = new string(' ', flen);
                    err = Api.AdkGetStr(this.AdkStruct, field, out vali);
                    HandleError(err);
                    retval = Double.Parse(vali);

                    break;
                case ADK_FIELD_TYPE.ADK_FIELD_DOUBLE:
                    double val = 0;
                    err = Api.AdkGetNumeric(this.AdkStruct, field, out val);
                    if (CheckForInactiveFields(err))
                    {
                        return 0;
                    }

                    if (err.lRc == 208)
                    {
                        return 0;
                    }
                    if (err.lRc == 488)
                    {
                        return 0;
                    }
                    HandleError(err);

                    retval = val;
                    break;
                case ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN:
                    bool res = false;
                    err = Api.AdkGetBool(this.AdkStruct, field, out res);
                    if (CheckForInactiveFields(err))
                    {
                        return 0;
                    }
                    if (err.lRc == 208)
                    {
                        HandleError(err);
                        retval = 0;
                    }
                    else if (err.lRc == 488)
                    {
                        HandleError(err);
                        retval = 0;
                    }
                    else
                    {
                        return Convert.ToDouble(res);
                    }

                    break;

            }

            return retval;
        }

        [HandleProcessCorruptedStateExceptions]
        public decimal AsDecimal(int field)
        {
            ADK_FIELD_TYPE fieldType = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
            ADKERROR err;
            int flen = 0;
            decimal retval = 0;

            err = Api.AdkGetType(adkstruct, field, ref fieldType);
            HandleError(err);

            switch (fieldType)
            {
                case ADK_FIELD_TYPE.ADK_FIELD_CHAR:

                    err = Api.AdkGetLength(this.AdkStruct, field, ref flen);
                    if (CheckForInactiveFields(err))
                    {
                        return 0;
                    }
                    if (err.lRc == 208)
                    {
                        return 0;
                    }
                    if (err.lRc == 488)
                    {
                        return 0;
                    }
                    HandleError(err);
                    var vali = new string(' ', flen);
                    err = Api.AdkGetStr(this.AdkStruct, field, out vali);
                    HandleError(err);

                    retval = decimal.Parse(vali);

                    break;
                case ADK_FIELD_TYPE.ADK_FIELD_DOUBLE:
                    decimal val = 0;
                    err = Api.AdkGetNumeric(this.AdkStruct, field, out val);
                    if (CheckForInactiveFields(err))
                    {
                        return 0;
                    }


                    if (err.lRc == 208)
                    {
                        return 0;
                    }
                    if (err.lRc == 488)
                    {
                        return 0;
                    }
                    HandleError(err);

                    retval = val;
                    break;
                case ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN:
                    bool res = false;
                    err = Api.AdkGetBool(this.AdkStruct, field, out res);
                    if (CheckForInactiveFields(err))
                    {
                        return 0;
                    }
                    if (err.lRc == 208)
                    {
                        HandleError(err);
                        retval = 0;
                    }
                    else if (err.lRc == 488)
                    {
                        HandleError(err);
                        retval = 0;
                    }
                    else
                    {
                        return Convert.ToDecimal(res);
                    }

                    break;

            }

            return retval;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool AsBoolean(int fieldno)
        {
            ADK_FIELD_TYPE fieldType = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
            int flen = 0;
            ADKERROR err;
            bool returnValue = false;

            err = Api.AdkGetType(adkstruct, fieldno, ref fieldType);
            HandleError(err);


            err = Api.AdkGetLength(adkstruct, fieldno, ref flen);
            HandleError(err);

            try
            {
                switch (fieldType)
                {
                    case ADK_FIELD_TYPE.ADK_FIELD_CHAR:
                        var ret = new string(' ', flen);
                        err = Api.AdkGetStr(adkstruct, fieldno, out ret);


                        if (CheckForInactiveFields(err))
                        {
                            return false;
                        }
                        if (err.lRc == 208)
                        {
                            return false;
                        }
                        if (err.lRc == 488)
                        {
                            return false;
                        }
                        HandleError(err);
                        returnValue = Convert.ToBoolean(ret);

                        break;
                    case ADK_FIELD_TYPE.ADK_FIELD_DOUBLE:
                        double dresult = 0;
                        err = Api.AdkGetNumeric(adkstruct, fieldno, out dresult);
                        if (CheckForInactiveFields(err))
                        {
                            return false;
                        }
                        if (err.lRc == 208)
                        {
                            return false;
                        }
                        if (err.lRc == 488)
                        {
                            return false;
                        }
                        HandleError(err);
                        returnValue = Convert.ToBoolean(dresult);

                        break;
                    case ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN:
                        bool result = false;

                        err = Api.AdkGetBool(adkstruct, fieldno, out result);
                        if (CheckForInactiveFields(err))
                        {
                            return false;
                        }
                        HandleError(err);
                        returnValue = result;
                        break;

                    case ADK_FIELD_TYPE.ADK_FIELD_TIME:
                        throw new Exception("Cannot access a DateField as boolean");

                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fel vid fält: " + fieldno.ToString() + "  " + ex.Message + " " + err.lRc);
            }




            return returnValue;
        }
        /// <summary>
        /// Maps a int spcific IAdkValue as integer
        /// </summary>
        /// <param name="fieldno">Fieldno.</param>
        [HandleProcessCorruptedStateExceptions]
        public int AsInteger(int fieldno)
        {
            return Convert.ToInt32(AsDouble(fieldno));
        }

        public long AsLong(int fieldno)
        {
            return Convert.ToInt64(AsDouble(fieldno));
        }

        /// <summary>
        /// Maps a string sentive IAdkValue as a string
        /// </summary>
        /// <returns>The string</returns>
        /// <param name="fieldno">Fieldno.</param>
        /// <exception cref="System.Exception">Error text</exception>
        [HandleProcessCorruptedStateExceptions]
        public string AsString(int fieldno)
        {
            string retStr = null;
            try
            {
                ADK_FIELD_TYPE fieldType = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
                ADKERROR err;
                int flen = 0;
                err = Api.AdkGetType(adkstruct, fieldno, ref fieldType);
                HandleError(err);

                switch (fieldType)
                {

                    case ADK_FIELD_TYPE.ADK_FIELD_CHAR:

                        err = Api.AdkGetLength(adkstruct, fieldno, ref flen);
                        HandleError(err);
                        var strVal = new string(' ', flen);
                        err = Api.AdkGetStr(adkstruct, fieldno, out strVal);
                        Api.AdkGetType(adkstruct, fieldno, ref fieldType);

                        if (CheckForInactiveFields(err))
                        {
                            return "N/A";
                        }
                        if (err.lRc == 208)
                        {
                            return "N/A";
                        }
                        if (err.lRc == 488)
                        {
                            return "N/A";
                        }
                        HandleError(err);

                        retStr = strVal.ToString();

                        break;
                    case ADK_FIELD_TYPE.ADK_FIELD_DOUBLE:
                        double dblVal = 0;

                        err = Api.AdkGetNumeric(adkstruct, fieldno, out dblVal);
                        if (CheckForInactiveFields(err))
                        {
                            return "N/A";
                        }
                        if (err.lRc == 208)
                        {
                            return "N/A";
                        }
                        if (err.lRc == 488)
                        {
                            return "N/A";
                        }

                        HandleError(err);

                        retStr = dblVal.ToString();
                        break;
                    case ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN:
                        bool result = false;
                        err = Api.AdkGetBool(adkstruct, fieldno, out result);
                        if (CheckForInactiveFields(err))
                        {
                            return "N/A";
                        }
                        if (err.lRc == 208)
                        {
                            return "N/A";
                        }
                        if (err.lRc == 488)
                        {
                            return "N/A";
                        }


                        HandleError(err);



                        if (result)
                        {
                            retStr = bool.TrueString;
                        }
                        else
                        {
                            retStr = bool.FalseString;
                        }

                        break;
                    case ADK_FIELD_TYPE.ADK_FIELD_TIME:
                        DateTime? ret = null;
                        err = Api.AdkGetDate(adkstruct, fieldno, out ret);
                        if (CheckForInactiveFields(err))
                        {
                            return "N/A";
                        }
                        if (err.lRc == 208)
                        {
                            return "N/A";
                        }
                        if (err.lRc == 488)
                        {
                            return "N/A";
                        }
                        if (!ret.HasValue)
                        {
                            retStr = "1899-12-31";
                            return retStr;
                        }
                        retStr = ret.Value.ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AsString: " + ex.Message);
            }

            return retStr;
        }

        [HandleProcessCorruptedStateExceptions]
        public DateTime AsTimeStamp(int tsf = 0)
        {
            var datetimeMin = new DateTime(1899, 12, 31);
            try
            {
                if (tsf == 0)
                {

                    HandleError(
                        Api.AdkGetTimestampFieldId(this.AdkStruct, out tsf));
                }

                DateTime? timestamp;
                HandleError(Api.AdkGetDate(this.AdkStruct, tsf, out timestamp));

                datetimeMin = timestamp.Value;

            }
            catch (Exception ex)
            {
                throw new Exception("AsDateTime: " + ex.Message);
            }

            return datetimeMin;

        }

        [HandleProcessCorruptedStateExceptions]
        public DateTime AsDateTime(int fieldno)
        {
            var datetimeMin = new DateTime(1899, 12, 31);
            try
            {
                ADK_FIELD_TYPE fieldType = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
                ADKERROR err = Api.AdkGetType(adkstruct, fieldno, ref fieldType);
                HandleError(err);
                switch (fieldType)
                {
                    case ADK_FIELD_TYPE.ADK_FIELD_CHAR:
                        throw new ArgumentException("DateTime on Char field");

                    case ADK_FIELD_TYPE.ADK_FIELD_DOUBLE:
                        throw new ArgumentException("DateTime on double field");


                    case ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN:
                        throw new ArgumentException("DateTime on bol field");


                    case ADK_FIELD_TYPE.ADK_FIELD_TIME:
                        DateTime? ret = null;
                        err = Api.AdkGetDate(adkstruct, fieldno, out ret);
                        if (CheckForInactiveFields(err))
                        {
                            return datetimeMin;
                        }
                        if (err.lRc == 208)
                        {
                            return datetimeMin;
                        }
                        if (err.lRc == 488)
                        {
                            return datetimeMin;
                        }
                        if (!ret.HasValue)
                        {
                            return datetimeMin;
                        }
                        datetimeMin = ret.Value;

                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AsDateTime: " + ex.Message);
            }




            return datetimeMin;
        }

        [HandleProcessCorruptedStateExceptions]
        public DataTable AsDataTable(bool asChildtable)
        {
            DataTable dataTable = new DataTable();
            try
            {
                ADK_FIELD_TYPE ft = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
                ADKERROR err;
                DataColumn dcol = null;
                int first = 0;
                int last = 0;
                try
                {
                    this.GetTableSpan(ref first, ref last);


                }
                catch (Exception ex)
                {
                    throw new Exception("GetTableSpan::" + ex.Message);
                }
                for (int i = first; i < last; i++)
                {
                    err = Api.AdkGetType(this.AdkStruct, i, ref ft);
                    if (err.lRc == 208)
                    { // Custom adk - field removed/inactive
                        dcol = new DataColumn(
                            string.Format("N/A Field: {0:d}", i)
                            , typeof(bool), string.Empty, MappingType.Hidden);
                    }
                    else if (err.lRc == 488)
                    {
                        dcol = new DataColumn(
                            string.Format("N/A Field: {0:d}", i)
                            , typeof(bool), string.Empty, MappingType.Hidden);
                    }
                    else
                    {
                        // Normal route
                        try
                        {
                            HandleError(err);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("HandleError::" + err.lRc + " " + ex.Message);
                        }

                        string fname;
                        fname = this.GetNameForADKField(i);
                        if (fname == null)
                        {
                            fname = string.Empty;
                        }
                        fname = fname.Trim();
                        if (fname == "NOT_USED")
                        {
                            fname = string.Empty;
                        }


                        switch (ft)
                        {

                            case ADK_FIELD_TYPE.ADK_FIELD_CHAR:
                                if (fname != string.Empty)
                                {
                                    dcol = new DataColumn(fname, typeof(string));
                                }
                                else
                                {
                                    dcol = new DataColumn(string.Format("Field {0:d}", i), typeof(string));
                                }
                                break;

                            case ADK_FIELD_TYPE.ADK_FIELD_DOUBLE:
                                if (fname != string.Empty)
                                {
                                    dcol = new DataColumn(fname, typeof(double));
                                }
                                else
                                {
                                    dcol = new DataColumn(string.Format("Field {0:d}", i), typeof(double));
                                }
                                break;

                            case ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN:
                                if (fname != string.Empty)
                                {
                                    dcol = new DataColumn(fname, typeof(bool));
                                }
                                else
                                {
                                    dcol = new DataColumn(string.Format("Field {0:d}", i), typeof(bool));
                                }
                                break;

                            case ADK_FIELD_TYPE.ADK_FIELD_TIME:
                                if (fname != string.Empty)
                                {
                                    dcol = new DataColumn(fname, typeof(DateTime));
                                }
                                else
                                {
                                    dcol = new DataColumn(string.Format("Field {0:d}", i), typeof(DateTime));
                                }
                                break;
                            default:
                                {
                                    if (fname != string.Empty)
                                    {
                                        dcol = new DataColumn(fname, typeof(string));
                                    }
                                    else
                                    {
                                        dcol = new DataColumn(string.Format("Field {0:d}", i), typeof(string));
                                    }

                                }
                                break;
                        }
                    }

                    dataTable.Columns.Add(dcol);
                }
                if (asChildtable)
                {
                    dataTable.Columns.Add(new DataColumn("ChildKey", typeof(string)));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AsDataTable::" + ex.Message);
            }
            dataTable.Columns.Add(new DataColumn("ModifiedFields", typeof(bool[])));

            return dataTable;
        }

        /// <summary>
        /// Doesn't update the adkstruct due to backwards implementations.
        /// </summary>
        /// <param name="dt">Dt.</param>
        /// <param name="radhelper">Radhelper.</param>
        [HandleProcessCorruptedStateExceptions]
        public void LoadChildRowsToTable(DataTable dt, AdkHelper radhelper)
        {
            this.LoadChildRowsToTable(dt);
        }

        public void LoadChildRowsToTable(DataTable dt)
        {
            int rowc, rdField;
            string parentDoc;

            GetChildRowData(out rowc, out rdField, out parentDoc);


            if (rowc > 0)
            {
                for (int l = 0; l < rowc; l++)
                {
                    AdkHelper rows = new AdkHelper(GetChildTableFor(this.adktable), 0);
                    int rowPointer = 0;
                    HandleError(AdkNet4Wrapper.Api.AdkGetRowData(this.adkstruct, l, out rowPointer));
                    DataRow dataRow = rows.LoadRowToTable(dt, rowPointer);
                    dataRow["ChildKey"] = parentDoc;

                }
            }
        }
        /// <summary>
        /// Gets the row data reference, the row count and the parent document of the child rows
        /// </summary>
        /// <param name="rowCount">Number of child rows.</param>
        /// <param name="rowDataFieldIdx">Row data field no.</param>
        /// <param name="parentDoc">Parent document key.</param>
        [HandleProcessCorruptedStateExceptions]
        public int GetChildRowData(out int rowCount, out int rowDataFieldIdx, out string parentDoc)
        {
            rowCount = 0;
            rowDataFieldIdx = 0;
            parentDoc = string.Empty;
            int adkref = 0; //pointer to adkstruct row data

            switch (this.adktable)
            {
                case AdkTables.Order:
                    adkref = this.AsInteger(103);
                    rowDataFieldIdx = 103;
                    rowCount = this.AsInteger(104);
                    parentDoc = AsString(0);
                    break;
                case AdkTables.KolliHuvud:
                    adkref = this.AsInteger(13);
                    rowDataFieldIdx = 13;
                    rowCount = this.AsInteger(14);
                    parentDoc = AsString(0);
                    break;
                case AdkTables.DeliveryNote:
                    adkref = this.AsInteger(14);
                    rowDataFieldIdx = 14;
                    rowCount = this.AsInteger(15);
                    parentDoc = AsString(0);
                    break;
                case AdkTables.Booking:
                    adkref = this.AsInteger(39);
                    rowDataFieldIdx = 39;
                    rowCount = this.AsInteger(40);
                    parentDoc = AsString(0);
                    break;
                case AdkTables.SupplierInvoice:
                    adkref = this.AsInteger(36);
                    rowDataFieldIdx = 36;
                    rowCount = this.AsInteger(37);
                    parentDoc = AsString(0);
                    break;
                case AdkTables.Invoice:
                    adkref = this.AsInteger(103);
                    rowDataFieldIdx = 103;
                    rowCount = this.AsInteger(104);
                    parentDoc = AsString(0);
                    break;
                case AdkTables.Verifications:
                    adkref = this.AsInteger(14);
                    rowDataFieldIdx = 14;
                    rowCount = this.AsInteger(15);
                    parentDoc = AsString(1);
                    break;
                case AdkTables.Agreements:
                    adkref = this.AsInteger(82);
                    rowDataFieldIdx = 82;
                    rowCount = this.AsInteger(83);
                    parentDoc = AsString(0);
                    break;
                case AdkTables.Offer:
                    adkref = this.AsInteger(103);
                    rowDataFieldIdx = 103;
                    rowCount = this.AsInteger(104);
                    parentDoc = AsString(0);
                    break;
                default:
                    throw new Exception("LoadChildRowsNotImplemented for " + this.adktable.ToString());

            }
            return adkref;

        }
        public void DeleteChildRow(int recNo)
        {
            int rowc, rdField;
            string parentDoc;

            GetChildRowData(out rowc, out rdField, out parentDoc);

            // The row is deleted through the document's own struct, as in DeleteInvoiceLine.
            HandleError(Api.AdkDeleteRow(this.adkstruct, recNo));
        }
        public void DeleteInvoiceLine(int no)
        {
            using (Models.Invoice inv = new Models.Invoice())
            {
                inv.Document_number = this.AsInteger(0);
                HandleError(Api.AdkDeleteRow(inv.AdkStruct, no));
            }
        }
        public void DeleteOrderLine(int no)
        {
            using (Models.Order ord = new Models.Order())
            {
                ord.Document_number = this.AsInteger(0);
                HandleError(Api.AdkDeleteRow(ord.AdkStruct, no));
            }
        }

        public DataRow LoadRowToTable(DataTable dt)
        {
            return this.LoadRowToTable(dt, this.adkstruct);
        }

        [HandleProcessCorruptedStateExceptions]
        public DataRow LoadRowToTable(DataTable dt, int pntr)
        {
            this.adkstruct = pntr;
            ADK_FIELD_TYPE ft = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
            ADKERROR err;
            var dataRow = dt.NewRow();
            int first = 0;
            int last = 0;
            this.GetTableSpan(ref first, ref last);
            for (int i = first; i < last; i++)
            {
                err = Api.AdkGetType(pntr, i, ref ft);
                if (err.lRc == 488)
                {
                    //Do nothing, skip this field, errror handling is unreliable for inactive fields
                }
                else if (err.lRc == 208)
                {
                    //Do nothing, skip this field
                }
                else
                {
                    HandleError(err);
                    switch (ft)
                    {
                        case ADK_FIELD_TYPE.ADK_FIELD_CHAR:
                        default:
                            dataRow[i] = this.AsString(i);
                            break;
                        case ADK_FIELD_TYPE.ADK_FIELD_DOUBLE:
                            dataRow[i] = this.AsDouble(i);
                            break;
                        case ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN:
                            dataRow[i] = this.AsBoolean(i);
                            break;

                    }
                }
            }
            dt.Rows.Add(dataRow);
            return dataRow;
        }
        #endregion as-methodes

        #region set-methodes
        [HandleProcessCorruptedStateExceptions]
        public virtual void SetAsString(int fieldno, string value)
        {

            try
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value), "Value may not be null");
                }
                ADK_FIELD_TYPE fieldtype = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
                int fieldLength = 0;

                HandleError(
                    Api.AdkGetType(this.AdkStruct, fieldno, ref fieldtype));
                switch (fieldtype)
                {
                    case ADK_FIELD_TYPE.ADK_FIELD_CHAR:
                        HandleError(Api.AdkGetLength(this.AdkStruct, fieldno, ref fieldLength));
                        if (value.Length > fieldLength)
                        {
                            throw new Exception(string.Format("String length is greater than fieldlength. Table:{0:s},Field:{1:d},Maxlen:{2:d},Value:{3:s}"
                                                             , this.adktable.ToString(), fieldno, fieldLength, value));
                        }

                        HandleError(
                            Api.AdkSetStr(this.adkstruct, fieldno, value)
                        );
                        break;

                    case ADK_FIELD_TYPE.ADK_FIELD_DOUBLE:
                        double val = double.Parse(value, CultureInfo.CurrentCulture);
                        HandleError(Api.AdkSetDouble(this.AdkStruct, fieldno, val));
                        break;
                    case ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN:
                        bool vload = false;
                        try
                        {
                            vload = bool.Parse(value);
                        }
                        catch (Exception ex)
                        {

                            throw new Exception("Failed to parse " + value.ToString() + " into boolean." + ex.Message);
                        }

                        HandleError(Api.AdkSetBool(this.AdkStruct, fieldno, vload));
                        break;
                    case ADK_FIELD_TYPE.ADK_FIELD_TIME:
                        DateTime timevalue = DateTime.Parse(value);
                        this.SetAsDate(fieldno, timevalue);
                        break;
                    default:
                        throw new Exception(String.Format("Not yet implemented SetAsString for type {0:s}", fieldtype.ToString()));

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("SetAsString:: {0} {1}", fieldno, value) + ex.Message);
            }
        }


        /// <summary>
        /// Set as DateTime value
        /// </summary>
        /// <param name="fieldno">Fieldno.</param>
        /// <param name="thedate">Thedate.</param>
        [HandleProcessCorruptedStateExceptions]
        public virtual void SetAsDate(int fieldno, DateTime thedate)
        {
            ADK_FIELD_TYPE fieldtype = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;

            HandleError(
                Api.AdkGetType(this.AdkStruct, fieldno, ref fieldtype));
            if (fieldtype == ADK_FIELD_TYPE.ADK_FIELD_TIME)
            {
                HandleError(Api.AdkSetDate(this.AdkStruct, fieldno, thedate));
            }
            else
            {
                throw new Exception(String.Format("Not yet implemented SetAsDate for type {0:s}", fieldtype.ToString()));
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public virtual void SetAsBoolean(int fieldno, bool value)
        {
            ADK_FIELD_TYPE fieldtype = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;

            HandleError(
                Api.AdkGetType(this.AdkStruct, fieldno, ref fieldtype));
            if (fieldtype == ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN)
            {
                HandleError(Api.AdkSetBool(this.AdkStruct, fieldno, value));
            }
            else
            {
                throw new Exception(String.Format("Not yet implemented SetAsBoolean for type {0:s}", fieldtype.ToString()));
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public virtual void SetAsDouble(int fieldno, double value)
        {
            ADK_FIELD_TYPE fieldtype = ADK_FIELD_TYPE.ADK_FIELD_UNDEF;
            ADKERROR err = Api.AdkGetType(this.AdkStruct, fieldno, ref fieldtype);
            HandleError(err);
            if (fieldtype == ADK_FIELD_TYPE.ADK_FIELD_DOUBLE)
            {
                err = Api.AdkSetDouble(adkstruct, fieldno, value);

                if (err.lRc != 0)
                {
                    HandleError(err);
                }
            }
            else
            {
                throw new Exception(string.Format("Not yet implemented SetAsDouble for type {0:s}", fieldtype.ToString()));
            }
        }

        #endregion set-methodes

        public bool IsOrderInvoiced()
        {
            return 0.0 != this.AsDouble(2);
        }

        [Obsolete("Consider using MatchOnKeyField")]
        [HandleProcessCorruptedStateExceptions]
        public bool AdkNavFind(string searchvalue)
        {
            return this.AdkNavFind(searchvalue, false);
        }
        [HandleProcessCorruptedStateExceptions]
        public bool AdkFindTimeStamp(DateTime indate, bool includeTimeOfDay = false)
        {
            try
            {
                DateTime date;
                if (includeTimeOfDay)
                {
                    date = new DateTime(indate.Year, indate.Month, indate.Day, indate.Hour, indate.Minute, indate.Second);

                }
                else
                {
                    date = new DateTime(indate.Year, indate.Month, indate.Day, 0, 0, 0);
                }
                ADKERROR err = Api.AdkSetSortOrder(adkstruct, ADK_SORT_ORDER.ADK_CSINDEX_DATE);
                int timestampField = 0;
                Api.AdkGetTimestampFieldId(this.AdkStruct, out timestampField);

                Api.AdkSetDate(adkstruct, timestampField, date);
                bool exact = false;

                if (this.GetType() == typeof(Models.PurchasePrice))
                    err = Api.AdkFind2(adkstruct, exact);
                else
                    err = Api.AdkFind(adkstruct);

                switch (err.lRc)
                {

                    case 0:
                        return true;
                    case 115:
                        return true;
                    default:
                        HandleError(err);
                        return true;
                }
            }
            catch (AccessViolationException ex)
            {
                throw new Exception(string.Format("AdkNavFind:: {0:s}", ex.Message));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("AdkNavFind:: {0:s}", ex.Message));
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public bool AdkNavFirst()
        {
            this.DeallocRows();
            if (adktable != AdkTables.Prm && adktable != AdkTables.Prm2)
            {
                var err = AdkNet4Wrapper.Api.AdkSetSortOrder(AdkStruct, this.adksortorder);
                AdkHelper.HandleError(err);
            }
            var errL = AdkNet4Wrapper.Api.AdkFirst(AdkStruct);

            if (errL.lRc == 78)
            {
                return false;
            }
            else if (errL.lRc != 0)
            {
                AdkHelper.HandleError(errL);
            }

            return true;
        }
        [HandleProcessCorruptedStateExceptions]
        public bool AdkNavNext(bool includerows = true)
        {
            this.DeallocRows();
            ADKERROR err=AdkNextEx(AdkStruct,includerows);
            if (err.lRc != 0)
            {
                switch (err.lRc)
                {
                    case 78:
                        return false;
                    case 79:
                        return false;
                    default:
                        HandleError(err);
                        return false;
                }
            }
            
            return true;
        }

        public bool AdkNavNext2()
        {
            this.DeallocRows();
            ADKERROR err = AdkNext(AdkStruct);
            if (err.lRc != 0)
            {
                switch (err.lRc)
                {
                    case 78:
                        return false;
                    case 79:
                        return false;
                    default:
                        HandleError(err);
                        return false;
                }
            }

            return true;
        }
        [HandleProcessCorruptedStateExceptions]
        public bool AdkNavLast()
        {
            this.DeallocRows();
            if (adktable != AdkTables.Prm && adktable != AdkTables.Prm2)
            {
                var err = Api.AdkSetSortOrder(adkstruct, adksortorder);
                HandleError(err);
            }
            var errL = AdkNet4Wrapper.Api.AdkLast(this.AdkStruct);

            if (errL.lRc == 78)
            {
                return false;
            }
            else if (errL.lRc == 79)
            {
                return false;
            }
            else if (errL.lRc != 0)
            {
                HandleError(errL);
            }
            return true;
        }
        [HandleProcessCorruptedStateExceptions]
        public bool AdkNavPrior()
        {
            this.DeallocRows();
            ADKERROR err=Api.AdkPrevious(this.AdkStruct);
            if (err.lRc != 0)
            {
                switch (err.lRc)
                {
                    case 78:
                        return false;
                    case 79:
                        return false;
                    default:
                        HandleError(err);
                       return false;
                }
            }

            return true;
        }

        [Obsolete("Consider using MatchOnKeyField")]
        [HandleProcessCorruptedStateExceptions]
        public virtual bool AdkNavFind(string searchvalue, bool exactMatch, bool doFetchRows = true)
        {
            this.DeallocRows();
            bool matched = false;
            try
            {
                HandleError(
                    Api.AdkSetSortOrder(this.AdkStruct, this.adksortorder));


                int searchfieldId = this.GetAdkKeyFieldIndex(this.adktable, this.adksortorder);


                SetAsString(searchfieldId, searchvalue);

                ADKERROR retval;

                if (this.adktable == AdkTables.KolliHuvud)
                {
                    SetAsString(0, "1");
                    retval = Api.AdkFind2(adkstruct, 1);
                }
                else if (adksortorder == ADK_SORT_ORDER.ADK_ALFTOTSALDO)
                {
                    this.SetAsString(0, "F");
                    retval = Api.AdkFindEx(this.AdkStruct, 1);

                }
                else if (adksortorder == ADK_SORT_ORDER.ADK_ALFTOTIB)
                {
                    this.SetAsString(0, "F");
                    retval = Api.AdkFindEx(this.AdkStruct, 1);

                }
                else
                {
                    retval = Api.AdkFindEx(this.AdkStruct, 1);
                }
                switch (retval.lRc)
                {
                    case 0:
                        break;
                    case 115:
                        return false;
                    default:
                        HandleError(retval);
                        break;

                }

                if (exactMatch)
                {
                    // Legacy code sometimes the structure in d world has been queried in such a manner that removes the rows already in memory, or not relevant for the search
                    if (this.AsString(searchfieldId).Trim().ToUpper().CompareTo(searchvalue.ToUpper()) == 0)
                    {
                        matched = true;
                    }
                }
                else
                {
                    matched = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("AdkNavFind:: [{0:s}] - {1:s}", searchvalue, ex.Message));
            }
            return matched;
        }
        /// <summary>
        /// Tries to match the id using a valid sortorder
        /// </summary>
        /// <returns>true if found false if not</returns>
        /// <param name="searchvalue">Searchvalue.</param>
        public virtual bool MatchOnKeyField(string searchvalue)
        {
            DeallocRows();
            try
            {
                HandleError(
                    Api.AdkSetSortOrder(adkstruct, this.adksortorder));

                int searchfieldId = this.GetAdkKeyFieldIndex(this.adktable, this.adksortorder);
                ADKERROR error;

                error = Api.AdkSetFilter(adkstruct,
                                                                            searchfieldId, "=" + searchvalue, ADK_FILTER_VERSION);

                switch (error.lRc)
                {
                    case 0:
                        break;
                    case 115:
                        return false;
                    case 78:
                        return false;
                    case 79:
                        return false;
                    default:
                        HandleError(error);
                        break;
                }


                return this.AdkNavFirst();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("MatchOnKeyField: [{0:s}] - {1:s}", searchvalue, ex.Message));
            }
        }
        public virtual bool FilterOnField(string searchValue, int searchField, bool doGoFirst = true)
        {
            DeallocRows();
            try
            {
                ADKERROR error;

                error = Api.AdkSetFilter(
                                                                        this.adkstruct, searchField, "=" + searchValue, ADK_FILTER_VERSION);

                switch (error.lRc)
                {
                    case 0:
                        break;
                    case 115:
                        return false;
                    case 78:
                        return false;
                    case 79:
                        return false;
                    default:
                        HandleError(error);
                        break;
                }
                bool retVal = true;
                if (doGoFirst)
                    retVal = this.AdkNavFirst();

                return retVal;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("FilterOnField: [{0:s}] - {1:s}", searchValue, ex.Message));
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public void StoreRows(AdkHelper rowshelper)
        {
            int nrowsfield, rowsfield;
            GetChildTableFor(this.adktable);
            GetNrowsFieldFor(adktable, out nrowsfield, out rowsfield);
            SetAsString(nrowsfield, rowshelper.rowpointercount.ToString());
            HandleError(Api.AdkSetData(adkstruct, rowsfield, rowshelper.rowpointer));
        }

        [HandleProcessCorruptedStateExceptions]
        public AdkHelper CreateRows(int n)
        {
            AdkTables tbl = this.adktable;
            AdkTables childTable = GetChildTableFor(tbl);

            AdkHelper rowshelper = new AdkHelper(childTable);

            int nrowsfield, rowsfield;
            GetNrowsFieldFor(tbl, out nrowsfield, out rowsfield);
            if (AsDouble(nrowsfield) > 0)
            {
                throw new NotImplementedException("AdkHelper.Resize()");
            }

            rowshelper.rowpointer = Api.AdkCreateDataRow(GetAdkDBFor(childTable), n);
            rowshelper.rowpointercount = n;
            return rowshelper;
        }
        [HandleProcessCorruptedStateExceptions]
        public AdkHelper CreateRows(int n, System.Type tp)
        {
            AdkTables tbl = this.adktable;
            AdkTables childTable = GetChildTableFor(tbl);

            AdkHelper rowshelper = (AdkHelper)Activator.CreateInstance(tp, childTable);

            int nrowsfield, rowsfield;
            GetNrowsFieldFor(tbl, out nrowsfield, out rowsfield);
            if (AsDouble(nrowsfield) > 0)
            {
                throw new NotImplementedException("AdkHelper.Resize()");
            }

            rowshelper.rowpointer = Api.AdkCreateDataRow(GetAdkDBFor(childTable), n);
            rowshelper.rowpointercount = n;
            return rowshelper;
        }

        private int rowpointer = 0;
        private int rowpointercount = 0;

        public void LoadRow(int i)
        {
            adkstruct = Api.AdkGetDataRow(rowpointer, i);
        }

        public int GetFieldLength(int fieldno)
        {
            int fieldLength = 0;

            HandleError(
                Api.AdkGetLength(this.AdkStruct, fieldno, ref fieldLength));
            return fieldLength;
        }
        [HandleProcessCorruptedStateExceptions]
        public void InitRowPointer(AdkHelper helper)
        {
            int childNrowsField, childRowDataField;

            GetNrowsFieldFor(helper.adktable, out childNrowsField, out childRowDataField);
            AdkGetRowData(helper.adkstruct, 0, out rowpointer);
        }


        public enum VismaRegisters
        {
            [Description("Kund")]
            Kund,
            [Description("Leverantör")]
            Leverantör,
            [Description("Offert")]
            Offert,
            [Description("Order")]
            Order,
            [Description("Faktura")]
            Faktura,
            [Description("Leverantör")]
            Leverantörsfaktura,
            [Description("Artikel")]
            Artikel,
            [Description("Projekt")]
            Projekt,
            [Description("Konto")]
            Konto,
            [Description("Kundrabatt")]
            Kundrabatt,
            [Description("Inventering")]
            Inventering,
            [Description("Manuellinlevera")]
            Manuellinlevera,
            [Description("Manuellutlevera")]
            Manuellutlevera,
            [Description("Beställning")]
            Beställning,
            [Description("Inköpspriser")]
            Inköpspriser,
            [Description("Medlem")]
            Medlem,
            [Description("Följesedel")]
            Följesedel,
            [Description("Kundinbetalning")]
            Kundinbetalning,
            [Description("Leverantörsutbe")]
            Leverantörsutbe,
            [Description("Verifikationer")]
            Verifikationer,
            [Description("Kontakter")]
            Kontakter,
            [Description("Avtal")]
            Avtal
        }

        #endregion

        #region internal methodes
        private static AdkTables GetChildTableFor(AdkTables table)
        {
            AdkTables childTable = AdkTables.Orderrows;
            switch (table)
            {
                case AdkTables.Order:
                    childTable = AdkTables.Orderrows;
                    break;
                case AdkTables.Invoice:
                    childTable = AdkTables.Invoicerow;
                    break;
                case AdkTables.Verifications:
                    childTable = AdkTables.VerificationRows;
                    break;
                case AdkTables.KolliHuvud:
                    childTable = AdkTables.KolliRows;
                    break;
                case AdkTables.DeliveryNote:
                    childTable = AdkTables.DeliveryNoteRows;
                    break;
                default:
                    throw new NotImplementedException("GetChildTable:: " + table.ToString());
            }
            return childTable;
        }

        protected static int GetAdkDBFor(AdkTables table)
        {
            switch (table)
            {
                case AdkTables.Article:
                    return 1;
                case AdkTables.Prm:
                    return 27;
                case AdkTables.Prm2:
                    return 58;
                case AdkTables.ArticleAccounts:
                    return 23;
                case AdkTables.Customer:
                    return 0;
                case AdkTables.Order:
                    return 2;
                case AdkTables.Orderrows:
                    return 3;
                case AdkTables.PriceLists:
                    return 26;
                case AdkTables.PriceDetails:
                    return 37;
                case AdkTables.KolliHuvud:
                    return 53;
                case AdkTables.KolliRows:
                    return 54;
                case AdkTables.DeliveryNote:
                    return 51;
                case AdkTables.DeliveryNoteRows:
                    return 52;
                case AdkTables.Booking:
                    return 32;
                case AdkTables.BookingRows:
                    return 33;
                case AdkTables.Units:
                    return 24;
                case AdkTables.SupplierInvoice:
                    return 8;
                case AdkTables.SupplierInvoicerows:
                    return 9;
                case AdkTables.Supplier:
                    return 12;
                case AdkTables.Invoice:
                    return 6;
                case AdkTables.Invoicerow:
                    return 7;
                case AdkTables.Countries:
                    return 61;
                case AdkTables.Currencies:
                    return 17;
                case AdkTables.Projects:
                    return 10;
                case AdkTables.Verifications:
                    return 65;
                case AdkTables.VerificationRows:
                    return 66;
                case AdkTables.VerificateYears:
                    return 67;
                case AdkTables.Accounts:
                    return 11;
                case AdkTables.ProfitCentres:
                    return 25;
                case AdkTables.Agreements:
                    return 74;
                case AdkTables.AgreementRows:
                    return 75;
                case AdkTables.ManualDeliveryIn:
                    return 29;
                case AdkTables.ManualDeliveryOut:
                    return 30;
                case AdkTables.PurchasePrices:
                    return 38;
                case AdkTables.ArticleNames:
                    return 36;
                case AdkTables.Offer:
                    return 4;
                case AdkTables.Languages:
                    return 16;
                case AdkTables.Contact:
                    return 69;
                case AdkTables.WayOfDelivery:
                    return 14;
                case AdkTables.TermsOfPayment:
                    return 15;
                case AdkTables.Seller:
                    return 20;
                case AdkTables.PeriodicAdjustment:
                    return 80;
                case AdkTables.CustomerPayments:
                    return 62;
                case AdkTables.ArticleParcel:
                    return 35;
                case AdkTables.Customer_Article:
                    return 81;
                case AdkTables.ArticleGroup:
                    return 22;
                case AdkTables.VerificationsSeries:
                    return 78;
                case AdkTables.TermsOfDelivery:
                    return 13;
                case AdkTables.DeliveryAdress:
                    return 57;
                case AdkTables.Speditor:
                    return 31;
                case AdkTables.CustomerDiscountRow:
                    return 34;
                case AdkTables.DiscountAgreement:
                    return 21;
                case AdkTables.Inventory:
                    return 28;
                case AdkTables.TaxReductionOrder:
                    return 76;
                case AdkTables.TaxReductionInvoice:
                    return 73;

                default:
                    throw new Exception("GetAdkDBFor() :: Not implemented for: " + table.ToString());
            }
        }
        private static bool CheckForInactiveFields(ADKERROR error)
        {
            bool retval = false;
            switch (error.lRc)
            {
                case 379:
                    retval = true;
                    break;
                case 208:
                    retval = true;
                    break;
                case 523:
                    retval = true;
                    break;
                case 488:
                    retval = true;
                    break;
                case 526:
                    retval = true;
                    break;
                case 522:
                    retval = true;
                    break;
            }
            return retval;

        }
        private static void GetNrowsFieldFor(AdkTables table, out int nrowsfield, out int rowsfield)
        {
            switch (table)
            {
                case AdkTables.Order:
                    nrowsfield = 104;
                    rowsfield = 103;
                    break;
                case AdkTables.Invoice:
                    nrowsfield = 104;
                    rowsfield = 103;
                    break;
                case AdkTables.Verifications:
                    nrowsfield = 15;
                    rowsfield = 14;
                    break;
                case AdkTables.KolliHuvud:
                    nrowsfield = 14;
                    rowsfield = 13;
                    break;
                case AdkTables.DeliveryNote:
                    nrowsfield = 15;
                    rowsfield = 14;
                    break;
                default:
                    throw new NotImplementedException("GetNrowsFieldFor:: " + table);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        private void CreateAdkStructFromAdkTable()
        {
            #region create adkhandle
            Stopwatch sw = new Stopwatch(); sw.Start();

            int adkref = GetAdkDBFor(this.adktable); sw.Stop();
            var timeGetAdkDBFor = sw.ElapsedMilliseconds;
            sw.Restart();
            this.adkstruct = Api.AdkCreateData(adkref); sw.Stop();
            var timeAdkCreateData = sw.ElapsedMilliseconds;

            #endregion
        }
        [HandleProcessCorruptedStateExceptions]
        private void GetTableSpan(ref int first, ref int last)
        {
            switch (this.adktable)
            {

                case AdkTables.Article:
                    first = 0;
                    last = 79;
                    break;
                case AdkTables.Customer:
                    first = 0;
                    last = 137;
                    break;
                case AdkTables.KolliHuvud:
                    first = 0;
                    last = 14;
                    break;
                case AdkTables.KolliRows:
                    first = 0;
                    last = 7;
                    break;
                case AdkTables.None:
                    throw new Exception("Could not create DataTable: No AdkTable selected.");
                case AdkTables.Order:
                    first = 0;
                    last = 152;
                    break;
                case AdkTables.Orderrows:
                    first = 0;
                    last = 52;
                    break;
                case AdkTables.PriceLists:
                    first = 0;
                    last = 15;
                    break;
                case AdkTables.PriceDetails:
                    first = 0;
                    last = 7;
                    break;
                case AdkTables.DeliveryNote:
                    first = 0;
                    last = 23;
                    break;
                case AdkTables.DeliveryNoteRows:
                    first = 0;
                    last = 52;
                    break;
                case AdkTables.Booking:
                    first = 0;
                    last = 48;
                    break;
                case AdkTables.BookingRows:
                    first = 0;
                    last = 52;
                    break;
                case AdkTables.Units:
                    first = 0;
                    last = 6;
                    break;
                case AdkTables.SupplierInvoice:
                    first = 0;
                    last = 48;
                    break;
                case AdkTables.SupplierInvoicerows:
                    first = 0;
                    last = 52;
                    break;
                case AdkTables.ArticleAccounts:
                    first = 0;
                    last = 16;
                    break;
                case AdkTables.Supplier:
                    first = 0;
                    last = 65;
                    break;
                case AdkTables.Invoice:
                    first = 0;
                    last = 152;
                    break;
                case AdkTables.Invoicerow:
                    first = 0;
                    last = 52;
                    break;
                case AdkTables.Countries:
                    first = 0;
                    last = 3;
                    break;
                case AdkTables.Currencies:
                    first = 0;
                    last = 6;
                    break;
                case AdkTables.Projects:
                    first = 0;
                    last = 22;
                    break;
                case AdkTables.Verifications:
                    first = 0;
                    last = 19;
                    break;
                case AdkTables.VerificationRows:
                    first = 0;
                    last = 15;
                    break;
                case AdkTables.Accounts:
                    first = 0;
                    last = 24;
                    break;
                case AdkTables.Agreements:
                    first = 0;
                    last = 119;
                    break;
                case AdkTables.AgreementRows:
                    first = 0;
                    last = 52;
                    break;
                case AdkTables.ManualDeliveryIn:
                    first = 0;
                    last = 17;
                    break;
                case AdkTables.ManualDeliveryOut:
                    first = 0;
                    last = 15;
                    break;
                case AdkTables.PurchasePrices:
                    first = 0;
                    last = 10;
                    break;
                case AdkTables.ArticleNames:
                    first = 0;
                    last = 0;
                    break;
                case AdkTables.Offer:
                    first = 0;
                    last = 152;
                    break;
                case AdkTables.OfferRows:
                    first = 0;
                    last = 52;
                    break;
                case AdkTables.Contact:
                    first = 0;
                    last = 23;
                    break;
                case AdkTables.WayOfDelivery:
                    first = 0;
                    last = 2;
                    break;
                case AdkTables.TermsOfPayment:
                    first = 0;
                    last = 3;
                    break;
                case AdkTables.Languages:
                    first = 0;
                    last = 3;
                    break;
                case AdkTables.CustomerPayments:
                    first = 0;
                    last = 38;
                    break;
                case AdkTables.Customer_Article:
                    first = 0;
                    last = 3;
                    break;
                case AdkTables.VerificationsSeries:
                    first = 0;
                    last = 4;
                    break;
                case AdkTables.VerificateYears:
                    first = 0;
                    last = 6;
                    break;
                default:
                    throw new NotImplementedException("[GetTableSpan]::Could not create DataTable: Table not implemented: " + this.adktable.ToString());

            }
        }

        // Key field index per sort order value
        private static readonly Dictionary<int, int> keyFieldIndexBySortOrder = new Dictionary<int, int>
        {
            { 0, 0 }, { 1, 1 }, { 2, 0 }, { 3, 1 }, { 4, 2 }, { 5, 6 }, { 6, 58 }, { 7, 0 }, { 8, 8 }, { 9, 0 },
            { 10, 8 }, { 11, 9 }, { 12, 0 }, { 13, 8 }, { 14, 0 }, { 15, 9 }, { 16, 0 }, { 17, 1 }, { 18, 3 }, { 19, 8 },
            { 20, 4 }, { 21, 1 }, { 22, 2 }, { 23, 0 }, { 24, 1 }, { 25, 2 }, { 26, 31 }, { 27, 9 }, { 28, 0 }, { 29, 0 },
            { 30, 0 }, { 31, 0 }, { 32, 1 }, { 33, 0 }, { 34, 0 }, { 35, 0 }, { 36, 0 }, { 37, 0 }, { 38, 1 }, { 39, 0 },
            { 40, 0 }, { 41, 0 }, { 42, 1 }, { 43, 0 }, { 44, 14 }, { 45, 0 }, { 46, 8 }, { 47, 14 }, { 48, 15 }, { 49, 14 },
            { 50, 0 }, { 51, 0 }, { 52, 8 }, { 53, 14 }, { 54, 15 }, { 55, 9 }, { 56, 0 }, { 57, 8 }, { 58, 14 }, { 59, 15 },
            { 60, 9 }, { 61, 9 }, { 62, 14 }, { 63, 15 }, { 64, 0 }, { 65, 14 }, { 66, 8 }, { 67, 14 }, { 68, 0 }, { 69, 0 },
            { 70, 8 }, { 71, 14 }, { 72, 15 }, { 73, 0 }, { 75, 0 }, { 76, 6 }, { 77, 1 }, { 78, 2 }, { 79, 9 },
            { 80, 1 }, { 81, 6 }, { 82, 1 }, { 83, 2 }, { 84, 9 }, { 85, 6 }, { 86, 1 }, { 87, 2 }, { 88, 9 }, { 89, 6 },
            { 90, 0 }, { 91, 16 }, { 92, 1 }, { 93, 2 }, { 94, 0 }, { 95, 1 }, { 96, 0 }, { 97, 1 }, { 98, 0 }, { 99, 0 },
            { 100, 0 }, { 101, 0 }, { 102, 0 }, { 103, 2 }, { 104, 0 }, { 105, 1 }, { 106, 29 }, { 107, 0 }, { 108, 1 }, { 109, 2 },
            { 110, 29 }, { 111, 0 }, { 112, 0 }, { 113, 0 }, { 114, 0 }, { 115, 1 }, { 116, 1 }, { 117, 1 }, { 118, 1 }, { 119, 1 },
            { 120, 0 }, { 121, 0 }, { 122, 0 }, { 123, 0 }, { 124, 0 }, { 125, 0 }, { 126, 1 }, { 127, 1 }, { 128, 1 }, { 129, 0 },
            { 130, 0 }, { 131, 1 }, { 132, 2 }, { 133, 6 }, { 134, 11 }, { 135, 17 }, { 136, 18 }, { 137, 19 }, { 138, 20 }, { 139, 21 },
            { 140, 22 }, { 141, 23 }, { 142, 24 }, { 143, 25 }, { 144, 26 }, { 145, 27 }, { 146, 0 }, { 147, 1 }, { 148, 2 }, { 149, 0 },
            { 150, 0 }, { 151, 2 }, { 152, 11 }, { 154, 0 }, { 155, 71 }, { 156, 67 }, { 157, 2 }, { 158, 0 }, { 159, 0 },
            { 160, 0 }, { 161, 1 }, { 162, 0 }, { 163, 0 }, { 164, 2 }, { 165, 0 }, { 166, 0 }, { 167, 0 }, { 168, 0 }, { 169, 0 },
            { 170, 5 }, { 171, 5 }, { 172, 5 }, { 173, 5 }, { 174, 121 }, { 175, 118 }, { 176, 14 }, { 177, 15 }, { 178, 0 }, { 179, 1 },
            { 180, 2 }, { 181, 0 }, { 182, 1 }, { 183, 0 }, { 184, 0 }, { 185, 2 }, { 186, 10 }, { 187, 5 }, { 188, 2 }, { 189, 10 },
            { 190, 5 }, { 191, 3 }, { 192, 2 }, { 193, 10 }, { 194, 5 }, { 195, 4 }, { 196, 2 }, { 197, 10 }, { 198, 5 }, { 199, 2 },
            { 200, 2 }, { 201, 3 }, { 202, 4 }, { 203, 1 }, { 204, 0 }, { 205, 1 }, { 206, 0 }, { 207, 1 }, { 208, 0 }, { 209, 1 },
            { 210, 0 }, { 211, 0 }, { 212, 0 }, { 213, 1 }, { 214, 1 }, { 215, 1 }, { 216, 0 }, { 217, 0 }, { 218, 14 }, { 219, 0 },
            { 221, 0 }, { 222, 0 }, { 223, 0 }, { 224, 1 }, { 225, 4 }, { 226, 0 }, { 227, 1 }, { 228, 0 }, { 229, 0 },
            { 230, 1 }, { 231, 0 }, { 233, 2 }, { 234, 0 }, { 235, 1 }, { 236, 2 }
        };

        [HandleProcessCorruptedStateExceptions]
        protected int GetAdkKeyFieldIndex(AdkTables selectedTable, ADK_SORT_ORDER sortOrder)
        {
            int retval = -1; // -1 Försök inte 

            if (sortOrder == ADK_SORT_ORDER.ADK_CSINDEX_DATE)
            {
                if (selectedTable == AdkTables.Order)
                {
                    retval = 137;
                }
                return retval;
            }

            if (!keyFieldIndexBySortOrder.TryGetValue((int)sortOrder, out retval))
            {
                throw new Exception("Ogiltligt sorteringsordning");
            }

            return retval;
        }
        #endregion internal methodes
    }
}
