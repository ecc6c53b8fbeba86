using System;
using System.Collections.Generic;

namespace BELNOLIO.Application
{
    /// <summary>
    /// The switches the accounting program's integration menu passes (AdkMenuItem:
    /// "/vismapath %F /register %R /id %U /commonfiles %G") and the program's own /nogui and
    /// /shutdown. Switch names are matched without regard to case.
    /// </summary>
    public class CommandLineParams
    {
        public const string SwitchVismaPath = "/vismapath";
        public const string SwitchRegister = "/register";
        public const string SwitchId = "/id";
        public const string SwitchCommonFiles = "/commonfiles";
        public const string SwitchNoGui = "/nogui";
        public const string SwitchShutdown = "/shutdown";

        /// <summary>Switches always followed by a value, even one starting with '/' (a Unix path).</summary>
        private static readonly string[] ValueSwitches = { SwitchVismaPath, SwitchRegister, SwitchId, SwitchCommonFiles };

        /// <summary>/id: number of the document the menu was opened on.</summary>
        public string DocumentNumber { get; set; }
        /// <summary>/register: the register (table) the menu was opened from.</summary>
        public string Register { get; set; }
        /// <summary>/nogui</summary>
        public bool DisableGui { get; set; }
        /// <summary>/shutdown</summary>
        public bool Shutdown { get; set; }
        /// <summary>/vismapath: the company folder.</summary>
        public string VismaPath { get; set; }
        /// <summary>/commonfiles: the accounting program's common files (installation) folder.</summary>
        public string Install { get; set; }
        /// <summary>Every switch given with its value (empty for a switch without one).</summary>
        public Dictionary<string, string> ParamPairs { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Arguments not starting with '/' that follow no switch (the program's own path first of
        /// all) are skipped. A switch takes the next argument as its value unless that is a switch.
        /// </summary>
        public static CommandLineParams Parse(string[] args)
        {
            var result = new CommandLineParams();
            for (int i = 0; i < args.Length; i++)
            {
                string name = args[i];
                if (!name.StartsWith("/"))
                    continue;
                string value = string.Empty;
                bool takesValue = Array.Exists(ValueSwitches, s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase));
                if (i + 1 < args.Length && (takesValue || !args[i + 1].StartsWith("/")))
                {
                    value = args[++i];
                }
                result.ParamPairs[name] = value;
            }

            result.VismaPath = Get(result.ParamPairs, SwitchVismaPath);
            result.Register = Get(result.ParamPairs, SwitchRegister);
            result.DocumentNumber = Get(result.ParamPairs, SwitchId);
            result.Install = Get(result.ParamPairs, SwitchCommonFiles);
            result.DisableGui = result.ParamPairs.ContainsKey(SwitchNoGui);
            result.Shutdown = result.ParamPairs.ContainsKey(SwitchShutdown);
            return result;
        }

        private static string Get(Dictionary<string, string> pairs, string name)
        {
            return pairs.TryGetValue(name, out string value) ? value : null;
        }
    }
}
