/*
 * Runs bulk updates over every inventory record, walked by article number: clearing the inventory
 * flag, setting an inventory date, or zeroing the inventory quantity. Each operation takes an
 * options object whose SelectionMode decides which records are changed. A failure on one record is
 * logged and counted, and the walk moves on. Once all records are visited, a single exception
 * reports that errors occurred. LastPosition is static state shared by all three operations: each
 * resets it to zero, then counts the records it visits.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using System;
using System.ComponentModel;
using System.Reflection;
using Api = AdkNet4Wrapper.Api;

namespace BeltaVex.Helpers
{
    public class InventoryHelper
    {
        private static log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Counts the records visited by the current or last operation, one per loop pass whether
        /// or not that record is changed or fails. It is reset at the start of each operation.
        /// After a walk over 250 records it reads 250 even if some failed.
        /// </summary>
        public static int LastPosition { get; set; } = 0;

        /// <summary>
        /// Chooses the records ClearFlags touches. The Description texts are display labels for the
        /// enum values.
        /// </summary>
        public class ClearFlagsOptions
        {
            public enum SelectionMode
            {
                [Description("Alla")]
                All,
                [Description("Där inventeringsflaggan är satt")]
                WhereFlagIsSet,
            }

            public SelectionMode Selection { get; set; }
        }

        /// <summary>
        /// All leaves no record skipped; WhereFlagIsSet clears only records whose flag is currently
        /// set. Errors are collected rather than stopping the walk. For example, with 3 records
        /// where the second throws, all 3 are visited, one error is logged, and the exception
        /// follows after the model is disposed.
        /// </summary>
        public static void ClearFlags(ClearFlagsOptions clearFlagsOptions)
        {
            InventoryHelper.LastPosition = 0;
            int nbrOfErrors = 0;

            using (Inventory model = new())
            {
                model.AdkSortOrder = Api.ADK_SORT_ORDER.INVENTLAGER_ARTNR;
                bool rc = model.AdkNavFirst();

                while (rc)
                {
                    // Incremented before the try so that records that fail are still counted.
                    InventoryHelper.LastPosition += 1;
                    try
                    {
                        // Any value other than WhereFlagIsSet, which here is only All, falls to
                        // the else branch and clears the flag on every record.
                        if (clearFlagsOptions.Selection == ClearFlagsOptions.SelectionMode.WhereFlagIsSet)
                        {
                            if (model.Flag)
                            {
                                Inventory.SetInventoryFlag(model.Article_number, false);
                            }
                        }
                        else
                        {
                            Inventory.SetInventoryFlag(model.Article_number, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The article number is put in the message so the failing record can be
                        // found in the log.
                        InventoryHelper.logger.Error("ClearFlags: " + model.Article_number + ", ", ex);
                        nbrOfErrors += 1;
                    }

                    rc = model.AdkNavNext();
                }
            }

            // The exception carries no details; the individual failures exist only in the log
            // entries written above.
            if (nbrOfErrors > 0)
            {
                throw new Exception("There were errors, check the log");
            }
        }

        public class SetInventoryDateOptions
        {
            public enum SelectionMode
            {
                [Description("Alla")]
                All,
                [Description("Där inventeringsflaggan är satt")]
                WhereFlagIsSet,
            }

            public SelectionMode Selection { get; set; }

            public DateTime Date { get; set; }
        }

        /// <summary>
        /// Writes options.Date to every record, or only to flagged ones when the selection is
        /// WhereFlagIsSet. Failures are handled as in ClearFlags, except that the exception is
        /// thrown before the model is disposed.
        /// </summary>
        public static void SetInventoryDate(SetInventoryDateOptions options)
        {
            InventoryHelper.LastPosition = 0;

            using (Inventory model = new())
            {
                model.AdkSortOrder = Api.ADK_SORT_ORDER.INVENTLAGER_ARTNR;
                int nbrOfErrors = 0;

                bool rc = model.AdkNavFirst();

                while (rc)
                {
                    try
                    {
                        InventoryHelper.LastPosition += 1;
                        if (options.Selection == SetInventoryDateOptions.SelectionMode.WhereFlagIsSet)
                        {
                            if (model.Flag)
                            {
                                Inventory.SetInventoryDate(model.Article_number, options.Date);
                            }
                        }
                        else
                        {
                            Inventory.SetInventoryDate(model.Article_number, options.Date);
                        }
                    }
                    catch (Exception ex)
                    {
                        InventoryHelper.logger.Error("SetInventoryDate: " + model.Article_number + ", ", ex);
                        nbrOfErrors += 1;
                    }

                    rc = model.AdkNavNext();
                }

                // The check runs after the loop, so one bad record never stops the others from
                // being updated.
                if (nbrOfErrors > 0)
                {
                    throw new Exception("There were errors, check the log");
                }
            }
        }

        public class ClearInventoryQuantityOptions
        {
            public enum SelectionMode
            {
                [Description("Alla")]
                All,
                [Description("Där inventeringsflaggan är satt")]
                WhereFlagIsSet,
                [Description("Där inventeringsflaggan INTE är satt")]
                WhereFlagIsNotSet,
            }

            public SelectionMode Selection { get; set; }
        }

        /// <summary>
        /// Zeros the inventory quantity, with three selections: flagged records only, unflagged
        /// records only, or all records. Errors are logged per article and turned into one
        /// exception once the walk ends.
        /// </summary>
        public static void ClearInventoryQuantity(ClearInventoryQuantityOptions options)
        {
            InventoryHelper.LastPosition = 0;

            using (Inventory model = new())
            {
                model.AdkSortOrder = Api.ADK_SORT_ORDER.INVENTLAGER_ARTNR;
                bool rc = model.AdkNavFirst();
                int nbrOfErrors = 0;

                while (rc)
                {
                    InventoryHelper.LastPosition += 1;
                    try
                    {
                        if (options.Selection == ClearInventoryQuantityOptions.SelectionMode.WhereFlagIsSet)
                        {
                            if (model.Flag)
                            {
                                Inventory.SetInventoryQuantity(model.Article_number, 0);
                            }
                        }
                        else if (options.Selection == ClearInventoryQuantityOptions.SelectionMode.WhereFlagIsNotSet)
                        {
                            if (!model.Flag)
                            {
                                Inventory.SetInventoryQuantity(model.Article_number, 0);
                            }
                        }
                        else
                        {
                            // Only All reaches here, since the other two values are handled by the
                            // branches above.
                            Inventory.SetInventoryQuantity(model.Article_number, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        InventoryHelper.logger.Error("ClearInventoryQuantity: " + model.Article_number + ", ", ex);
                        nbrOfErrors += 1;
                    }

                    rc = model.AdkNavNext();
                }

                if (nbrOfErrors > 0)
                {
                    throw new Exception("There were errors, check the log");
                }
            }
        }
    }
}
