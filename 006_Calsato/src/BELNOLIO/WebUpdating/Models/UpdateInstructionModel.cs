/*
 * Carries two string lists for an update instruction, entries never to overwrite and entries
 * always to back up; each starts empty, and its setter replaces the whole list.
 */
using System.Collections.Generic;

namespace BELNOLIO.WebUpdating.Models
{
    public class UpdateInstructionModel
    {
        public List<string> NeverOverwrites
        {
            get { return neverOverWrites; }
            set { neverOverWrites = value; }
        }

        List<string> neverOverWrites = new List<string>();
        List<string> alwaysbackup = new List<string>();

        public List<string> AlwaysBackup
        {
            get { return alwaysbackup; }
            set { alwaysbackup = value; }
        }
    }
}
