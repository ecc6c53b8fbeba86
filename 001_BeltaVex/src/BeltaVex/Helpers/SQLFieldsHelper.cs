/*
 * Maps properties marked with ConnectedFieldAttribute onto database columns of a related child
 * type and back. BuildReflectionTypes must run first: it reads each child type's AdminDBName and
 * AdminDBTableName attributes and caches, per child type, the table and column behind each child
 * property. GetSQLFields then turns a type's connected properties into select-list entries aliased
 * as table_field, and MapTableRowTo reads a DataRow back by those same aliases, converting each
 * value to the property's type. Both later methods skip any property whose child type or field is
 * missing from the cache, so the select list and the mapping stay in step.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Attributes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace BeltaVex.Helpers {
    public class SQLFieldsHelper {
        /// <summary>
        /// Cache shared by every caller and keyed by child type; filled only by
        /// BuildReflectionTypes, under a lock on itself, and read by the other two methods. Entries
        /// are never removed, so a child type's mapping is fixed by its first build.
        /// </summary>
        private static Dictionary<Type, InfoContainer> data = new Dictionary<Type, InfoContainer>();

        public class InfoContainer {
            /// <summary>
            /// Maps a child property's name, which ConnectedFieldAttribute.Nm refers to, to its
            /// table and column; Add throws on a repeated name.
            /// </summary>
            public Dictionary<string, InfoSubContainer> Coupl = new Dictionary<string, InfoSubContainer>();
            private Type T { get; set; }

            internal void Add(InfoSubContainer infcItem) {
                Coupl.Add(infcItem.PropertyName, infcItem);
            }
        }
        public class InfoSubContainer {
            public string PropertyName { get; set; }
            public string Table { get; set; }
            public string FieldName { get; set; }
            /// <summary>
            /// Column alias shared by the select list and the row reader; table "ART" and field
            /// "NR" give "ART_NR".
            /// </summary>
            public string GetKey() {
                return Table + "_" + FieldName;
            }
        }

        /// <summary>
        /// Fills v in place; only properties whose attribute names a registered child type and a
        /// cached Nm are touched, and every other property keeps its value.
        /// </summary>
        public static void MapTableRowTo(DataRow dataRow, object v) {
            Type T = v.GetType();
            List<string> fields = new List<string>();

            PropertyInfo[] properties = T.GetProperties();
            foreach (PropertyInfo pi in properties) {
                try {
                    object[] attributes = pi.GetCustomAttributes(typeof(ConnectedFieldAttribute), true);
                    if (attributes == null || attributes.Length < 1) {
                        continue;
                    }

                    ConnectedFieldAttribute attribute = (ConnectedFieldAttribute)attributes[0];
                    if (attribute.Child == null) {
                        continue;
                    }

                    Type childT = attribute.Child;

                    if (!data.ContainsKey(childT)) {
                        continue;
                    }
                    if (!data[childT].Coupl.TryGetValue(attribute.Nm, out var fieldName)) {
                        continue;
                    }
                    // Throws if the row lacks the alias column; the catch below rethrows with the
                    // property name.
                    object value = dataRow[fieldName.GetKey()];
                    Type propType = pi.PropertyType;

                    // Conversion follows the property's declared type exactly; any type not listed
                    // below, such as float or an enum, is left unset.
                    if (propType == typeof(string)) {
                        if (value == System.DBNull.Value) {
                            pi.SetValue(v, string.Empty, null);
                        }
                        else {
                            // Trailing blanks are cut, so a padded "AB   " becomes "AB"; DBNull
                            // becomes an empty string, never null.
                            pi.SetValue(v, value.ToString().TrimEnd(), null);
                        }
                    }
                    else if (propType == typeof(double)) {
                        // For non-nullable numbers and bools, DBNull leaves the property unchanged
                        // rather than zeroing it.
                        if (value != System.DBNull.Value) {
                            pi.SetValue(v, Convert.ToDouble(value), null);
                        }
                    }
                    else if (propType == typeof(double?)) {
                        // The nullable double, decimal, int and bool cases also leave the property
                        // unchanged on DBNull, whereas long? and DateTime? below are set to null.
                        if (value != System.DBNull.Value) {
                            pi.SetValue(v, Convert.ToDouble(value), null);
                        }
                    }
                    else if (propType == typeof(decimal)) {
                        if (value != System.DBNull.Value) {
                            pi.SetValue(v, Convert.ToDecimal(value), null);
                        }
                    }
                    else if (propType == typeof(decimal?)) {
                        if (value != System.DBNull.Value) {
                            pi.SetValue(v, Convert.ToDecimal(value), null);
                        }
                    }
                    else if (propType == typeof(int)) {
                        if (value != System.DBNull.Value) {
                            pi.SetValue(v, Convert.ToInt32(value), null);
                        }
                    }
                    else if (propType == typeof(int?)) {
                        if (value != System.DBNull.Value) {
                            pi.SetValue(v, Convert.ToInt32(value), null);
                        }
                    }
                    else if (propType == typeof(long)) {
                        if (value != System.DBNull.Value) {
                            pi.SetValue(v, Convert.ToInt64(value), null);
                        }
                    }
                    else if (propType == typeof(long?)) {
                        if (value == System.DBNull.Value) {
                            pi.SetValue(v, null, null);
                        }
                        else {
                            pi.SetValue(v, Convert.ToInt64(value), null);
                        }
                    }
                    else if (propType == typeof(DateTime)) {
                        if (value == System.DBNull.Value) {
                            // DBNull in a non-nullable DateTime is replaced by the fixed date
                            // built here, not DateTime.MinValue.
                            pi.SetValue(v, new DateTime(1899, 12, 31), null);
                        }
                        else {
                            pi.SetValue(v, Convert.ToDateTime(value), null);
                        }
                    }
                    else if (propType == typeof(DateTime?)) {
                        if (value == System.DBNull.Value) {
                            pi.SetValue(v, null, null);
                        }
                        else {
                            pi.SetValue(v, Convert.ToDateTime(value), null);
                        }
                    }
                    else if (propType == typeof(bool)) {
                        if (value != System.DBNull.Value) {
                            pi.SetValue(v, Convert.ToBoolean(value), null);
                        }
                    }
                    else if (propType == typeof(bool?)) {
                        if (value != System.DBNull.Value) {
                            pi.SetValue(v, Convert.ToBoolean(value), null);
                        }

                    }

                }
                catch (Exception eX) {
                    // Wraps any lookup or conversion error with the failing property's name and
                    // stops mapping, so properties later in the loop are not filled.
                    throw new Exception("MapTableRowTo(() Failed on property " + pi.Name + ": " + eX.Message, eX);
                }
            }
        }

        /// <summary>
        /// Returns one select-list entry per mappable property, in the order GetProperties yields
        /// them; the result is empty if BuildReflectionTypes has not registered the child types.
        /// </summary>
        public static List<string> GetSQLFields(Type type) {
            List<string> ret = new List<string>();

            PropertyInfo[] properties = type.GetProperties();
            foreach (PropertyInfo property in properties) {
                object[] attributes = property.GetCustomAttributes(typeof(ConnectedFieldAttribute), true);
                if (attributes == null || attributes.Length < 1) {
                    continue;
                }

                ConnectedFieldAttribute attribute = (ConnectedFieldAttribute)attributes[0];
                if (attribute.Child == null) {
                    continue;
                }

                Type childT = attribute.Child;

                if (data.ContainsKey(childT)) {
                    if (data[childT].Coupl.TryGetValue(attribute.Nm, out var fieldName)) {
                        string fre = string.Empty;
                        // SQL Admi-filer
                        if (AdkUtils.IsSqlVersion) {
                            // Brackets quote names on the SQL version: table ART and field NR give
                            // "[ART].[NR] as [ART_NR]", otherwise "ART.NR as ART_NR".
                            fre = "[" + fieldName.Table + "].[" + fieldName.FieldName + "] as [" + fieldName.GetKey() + "]";
                        }
                        else {
                            fre = fieldName.Table + "." + fieldName.FieldName + " as " + fieldName.GetKey();
                        }
                        ret.Add(fre);
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// Registers each connected child type once; types already cached are skipped, so
        /// rebuilding, or building another parent type that shares a child, leaves their mapping as
        /// it was.
        /// </summary>
        public static void BuildReflectionTypes(Type type) {
            lock (data) {
                PropertyInfo[] properties = type.GetProperties();

                foreach (PropertyInfo property in properties) {
                    object[] attributes = property.GetCustomAttributes(typeof(ConnectedFieldAttribute), true);
                    if (attributes == null || attributes.Length < 1) {
                        continue;
                    }

                    ConnectedFieldAttribute attribute = (ConnectedFieldAttribute)attributes[0];
                    if (attribute.Child == null) {
                        continue;
                    }

                    Type childT = attribute.Child;
                    if (data.ContainsKey(childT)) {
                        continue;
                    }

                    InfoContainer infc = new InfoContainer();
                    // The container is stored before its fields are collected, so the child type
                    // counts as registered even if none of its properties qualify.
                    data.Add(childT, infc);
                    // The class-level table name is the default. A property-level table name
                    // replaces it for that property only.
                    string tableNameDefault = string.Empty;
                    object[] childTableAttributes = childT.GetCustomAttributes(typeof(AdminDBTableNameAttribute), true);
                    if (childTableAttributes != null && childTableAttributes.Length > 0) {
                        tableNameDefault = ((AdminDBTableNameAttribute)childTableAttributes[0]).TableName;
                    }

                    PropertyInfo[] childProperties = childT.GetProperties();

                    foreach (PropertyInfo childProperty in childProperties) {
                        object[] dbNameAttributes = childProperty.GetCustomAttributes(typeof(AdminDBNameAttribute), true);
                        if (dbNameAttributes == null || dbNameAttributes.Length < 1) {
                            continue;
                        }

                        // Without the SQL version, child properties whose AdminSinceAttribute V1
                        // is 2018 or higher are left out, so the cache, and every later select
                        // list, depends on AdkUtils.IsSqlVersion at build time.
                        object[] sinceAttributes = childProperty.GetCustomAttributes(typeof(AdminSinceAttribute), true);
                        if (sinceAttributes != null && sinceAttributes.Length > 0 && !AdkUtils.IsSqlVersion) {
                            if (((AdminSinceAttribute)sinceAttributes[0]).V1 >= 2018) {
                                continue;
                            }
                        }

                        string tableName = tableNameDefault;
                        object[] tableNameAttributes = childProperty.GetCustomAttributes(typeof(AdminDBTableNameAttribute), true);
                        if (tableNameAttributes != null && tableNameAttributes.Length != 0) {
                            AdminDBTableNameAttribute adbtAttrib = (AdminDBTableNameAttribute)tableNameAttributes[0];
                            if (!string.IsNullOrWhiteSpace(adbtAttrib.TableName)) {
                                tableName = adbtAttrib.TableName;
                            }
                        }

                        AdminDBNameAttribute adbnAttrib = (AdminDBNameAttribute)dbNameAttributes[0];
                        // A field is only cached when both a column name and a table name, from
                        // the property or the class, are present.
                        if (string.IsNullOrWhiteSpace(adbnAttrib.DbName) || string.IsNullOrWhiteSpace(tableName)) {
                            continue;
                        }

                        infc.Add(new InfoSubContainer() { Table = tableName, FieldName = adbnAttrib.DbName, PropertyName = childProperty.Name });

                    }

                }
                return;
            }
        }
    }
}
