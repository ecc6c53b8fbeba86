/*
 * Carries the name of the profile that an event reports as changed.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class ProfileChangedEventArgs : System.EventArgs
    {
        public ProfileChangedEventArgs(string profilename)
        {
            this.ProfileName = profilename;
        }
        public string ProfileName { get; set; }
    }
}
