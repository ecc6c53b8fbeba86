/*
 * Attribute classes that carry metadata for other types. One holds a table name, one a database
 * name, and one a major and minor version pair. Another holds a single version number, and the
 * last holds a type together with a property name. Each constructor only stores the values it is
 * given, without checking them.
 */
using System;

namespace BELNOLIO.Adk.Attributes
{
    public class AdminDBTableNameAttribute : Attribute
    {
        private string v;

        public string TableName
        {
            get
            {
                return v;
            }
            set
            {
                v = value;
            }
        }

        /// <summary>
        /// TableName has a public setter, so the value given here can be replaced after
        /// construction.
        /// </summary>
        public AdminDBTableNameAttribute(string v)
        {
            this.v = v;
        }
    }

    public class AdminDBNameAttribute : Attribute
    {
        private string v;

        public string DbName
        {
            get
            {
                return v;
            }
            set
            {
                v = value;
            }
        }

        public AdminDBNameAttribute(string v)
        {
            this.v = v;
        }
    }

    /// <summary>
    /// Holds a major and a minor version pair.
    /// </summary>
    public class AdminSinceAttribute : Attribute
    {
        private int v1;
        private int v2;

        /// <summary>
        /// The pair is stored as given, without a range check; for example (2019, 2) comes back as
        /// V1 = 2019 and V2 = 2.
        /// </summary>
        public AdminSinceAttribute(int v1, int v2)
        {
            this.v1 = v1;
            this.v2 = v2;
        }
        public int V1
        {
            get
            {
                return v1;
            }
        }
        public int V2
        {
            get
            {
                return v2;
            }
        }
    }

    public class AdminVersionAttribute : Attribute
    {
        private int v;

        public AdminVersionAttribute(int v)
        {
            this.v = v;
        }
    }

    public class ConnectedFieldAttribute : Attribute
    {
        private Type t;
        private string nm;

        /// <summary>
        /// Child returns the type t, and Nm returns the name passed as prop.
        /// </summary>
        public ConnectedFieldAttribute(Type t, string prop)
        {
            this.t = t;
            this.nm = prop;
        }

        public Type Child
        {
            get
            {
                return t;
            }
        }

        public string Nm
        {
            get
            {
                return nm;
            }
        }
    }
}
