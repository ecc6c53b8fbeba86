/*
 * Holds the global settings with their profiles and moves them to and from one XML file.
 * SerializeToXML writes a whole list of StdAppSettings, replacing the file's content, and
 * DeserializeFromXML reads such a list back, building each nested Profile through its constructor.
 */
using CalraNor.Models;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Calsato.DataTypes
{
    /// <summary>
    /// The program's global settings: the Visma connection settings of CommonSettings, the test
    /// mode and the profiles. Globals keeps one instance in a list in the settings file.
    /// </summary>
    public class StdAppSettings : CommonSettings
    {
        public StdAppSettings()
        {
            // Created here so AddProfile works on a new instance before any profile exists.
            Profiles = new List<Profile>();
        }

        bool testmode = false;
        public bool TestMode
        {
            get { return testmode; }
            set
            {
                // Unlike Profile's setters, this assigns and raises PropertyChanged even when the
                // value is unchanged.
                testmode = value;
                this.FirePropertyChanged("TestMode");
            }
        }

        public List<Profile> Profiles { get; set; }

        public void AddProfile(Profile profile)
        {
            Profiles.Add(profile);
        }

        public void RemoveProfile(Profile profile)
        {
            Profiles.Remove(profile);
        }

        public static void SerializeToXML(List<StdAppSettings> list, string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<StdAppSettings>));
            // StreamWriter creates the file or truncates an existing one.
            using (TextWriter writer = new StreamWriter(filename))
            {
                serializer.Serialize(writer, list);
            }
        }

        public static List<StdAppSettings> DeserializeFromXML(string filename)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(List<StdAppSettings>));
            // A missing file throws FileNotFoundException here, and XML not matching the list type
            // throws InvalidOperationException from Deserialize.
            using (TextReader reader = new StreamReader(filename))
            {
                return (List<StdAppSettings>)deserializer.Deserialize(reader);
            }
        }
    }
}
