using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BELNOLIO.Adk;
using Xunit;

namespace Calsato.Tests.Part001
{
    // Tests on the ADK stand-in share its one open company, so they run one at a time.
    [CollectionDefinition("ADK", DisableParallelization = true)]
    public class AdkCollection { }

    /// <summary>
    /// A company folder with the stand-in's AdkStub.xml (format: top of stubs/AdkNet4Wrapper/Api.cs),
    /// opened through the program's own AdkUtils.ConnectAdk and closed on Dispose.
    /// </summary>
    public sealed class AdkCompany : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "adk-" + Guid.NewGuid().ToString("N"));
        public readonly AdkUtils Utils;

        public AdkCompany(params object[] content) : this(true, content) { }

        public AdkCompany(bool connect, params object[] content)
        {
            Directory.CreateDirectory(Folder);
            new XDocument(new XElement("company", content)).Save(File);
            Utils = new AdkUtils();
            if (connect) Utils.ConnectAdk(Folder, Folder);
        }

        public string File => Path.Combine(Folder, "AdkStub.xml");

        /// <summary>Table db with fields "no:type..." and records given as "v0|v1|..." in field order.</summary>
        public static XElement T(AdkTables db, string fields, params string[] rows)
        {
            var nos = fields.Split(' ').Select(f => f.Split(':')[0]).ToArray();
            return new XElement("table", new XAttribute("db", (int)db), new XAttribute("fields", fields),
                rows.Select(r => new XElement("r", r.Split('|').Select((v, i) => new XAttribute("f" + nos[i], v)))));
        }

        /// <summary>Table e with an added attribute (ts, key, rows).</summary>
        public static XElement With(XElement e, string name, string value)
        {
            e.SetAttributeValue(name, value);
            return e;
        }

        /// <summary>Values of field f of table db as stored in the company file.</summary>
        public string[] Stored(AdkTables db, int f) => XDocument.Load(File).Root.Elements("table")
            .Single(t => (int)t.Attribute("db") == (int)db).Elements("r").Select(r => (string)r.Attribute("f" + f)).ToArray();

        public void Dispose()
        {
            Utils.DisconnectAdk();
            Directory.Delete(Folder, true);
        }
    }
}
