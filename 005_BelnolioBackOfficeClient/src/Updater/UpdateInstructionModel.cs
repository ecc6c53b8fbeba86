/*
 * Holds the NeverOverwrites path list that UnpackerHelper stores as XML; the list starts empty
 * rather than null.
 */
using System.Collections.Generic;

namespace Belnolio.BackOffice.Client.Updater
{
    public class UpdateInstructionModel
    {
        private List<string> neverOverWrites = new List<string>();

        public List<string> NeverOverwrites
        {
            get => this.neverOverWrites;
            set => this.neverOverWrites = value;
        }
    }
}
