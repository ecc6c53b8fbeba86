/*
 * Holds two string lists for an update: entries never to overwrite and entries always to back up.
 * Both start empty and can be replaced as a whole.
 */
using System.Collections.Generic;

namespace CalraNor.Models
{
    public class UpdateInstructionModel
    {
        public List<string> NeverOverwrites
        {
            get { return neverOverWrites; }
            set { neverOverWrites = value; }
        }
        public List<string> AlwaysBackup
        {
            get { return alwaysbackup; }
            set { alwaysbackup = value; }
        }
        List<string> neverOverWrites = new List<string>();
        List<string> alwaysbackup = new List<string>();
    }
}
