/*
 * Wraps one record of the projects table, with the code, the name and a closed flag at fields 0 to
 * 2, each read and written by index through the base model.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Projects, keyed by the project code.
    /// </summary>
    public class Project : AdkModel
    {
        /// <summary>
        /// Binds the model to the projects table, which the indexes below address.
        /// </summary>
        public Project() : base(AdkTables.Projects)
        {
        }

        [Description("Projekt")]
        public string Code
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Namn")]
        public string Name
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("Avslutat")]
        public bool Closed
        { // 2
            get { return AsBoolean(2); }
            set { SetAsBoolean(2, value); }
        }
    }
}
