/*
 * Extends the shared command-line parameters with an Action code picked from a table of switch
 * strings, and keeps a static queue of parsed commands. The switch tables are rebuilt on each read
 * from a built-in /standard entry plus the App* dictionaries that the application fills in. Parse
 * copies the base values from CommandLineParams.Parse and then sets Action from the first argument
 * that matches a switch. Add enqueues a command and raises OnNewCommand. GetHelpText formats usage
 * text for the /nogui and /shutdown switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CalraNor.Models;
using BELNOLIO.Application;

namespace CalraNor.Helpers
{
    public class CommonApplicationCommandLines : CommandLineParams
    {
        private static CommonApplicationCommandLines current = null;
        private static Queue<CommonApplicationCommandLines> commandQueue = null;

        /// <summary>
        /// Applications add their own codes and switch text here. A key equal to
        /// ActionTypes.Standard (0), or "/standard" in AppCommandActions, makes the merged getters
        /// below throw ArgumentException from Dictionary.Add.
        /// </summary>
        public static Dictionary<int, string> AppActionTypeCommands { get; set; } = new Dictionary<int, string>(); //wherein {0, "/standard" }  are commons. Application should be added specific actions.
        public static Dictionary<string, int> AppCommandActions { get; set; } = new Dictionary<string, int>(); //actions here are added by the application specific
        public static Dictionary<int, string> AppActionTypeDescriptions { get; set; } = new Dictionary<int, string>(); //same as above, but for user description

        public class CommandEventArgs : EventArgs
        {
            internal CommonApplicationCommandLines Command { get; set; }
            public CommandEventArgs(CommonApplicationCommandLines item)
            {
                this.Command = item;
            }
        }

        public static event EventHandler<CommandEventArgs> OnNewCommand;


        /// <summary>
        /// Re-parses the process arguments on every read and overwrites the static field, so each
        /// read returns a new object.
        /// </summary>
        public static CommonApplicationCommandLines Current
        {
            get
            {
                current = Parse(Environment.GetCommandLineArgs());
                return current;
            }
        }

        public CommonApplicationCommandLines() : this(null) { }
        /// <summary>
        /// Action starts as ActionTypes.Unknown (-1) and keeps that value unless Parse finds a
        /// matching switch; with a null baseParams, no other property is copied.
        /// </summary>
        public CommonApplicationCommandLines(CommandLineParams baseParams)
        {
            this.Action = ActionTypes.Unknown;
            if (baseParams != null)
            {
                this.DocumentNumber = baseParams.DocumentNumber;
                this.Register = baseParams.Register;
                this.DisableGui = baseParams.DisableGui;
                this.Shutdown = baseParams.Shutdown;
                this.VismaPath = baseParams.VismaPath;
                this.Install = baseParams.Install;
                this.ParamPairs = baseParams.ParamPairs;
            }
        }

        /// <summary>
        /// Created on first read and then reused for the life of the process.
        /// </summary>
        public static Queue<CommonApplicationCommandLines> CommandQueue
        {
            get
            {
                if (commandQueue == null)
                {
                    commandQueue = new Queue<CommonApplicationCommandLines>();
                }
                return commandQueue;
            }
        }

        /// <summary>
        /// Builds a new dictionary on every read, so later changes to AppActionTypeCommands show up
        /// at once, and changing the result does not touch the tables.
        /// </summary>
        public static Dictionary<int, string> ActionTypeCommands
        {
            get
            {
                Dictionary<int, string> res = new Dictionary<int, string>();
                res.Add(ActionTypes.Standard, "/standard");
                foreach (var kvp in AppActionTypeCommands)
                {
                    res.Add(kvp.Key, kvp.Value);
                }
                return res;
            }
        }
        /// <summary>
        /// Reverse of ActionTypeCommands, mapping switch text to action code; the default comparer
        /// is case-sensitive, so "/Standard" does not match.
        /// </summary>
        public static Dictionary<string, int> CommandActions
        {
            get
            {
                Dictionary<string, int> res = new Dictionary<string, int>();
                res.Add("/standard", ActionTypes.Standard);
                foreach (var kvp in AppCommandActions)
                {
                    res.Add(kvp.Key, kvp.Value);
                }
                return res;
            }
        }
        /// <summary>
        /// Same merge for the text shown to users, with the built-in description first.
        /// </summary>
        public static Dictionary<int, string> ActionTypeDescriptions
        {
            get
            {
                Dictionary<int, string> res = new Dictionary<int, string>();
                res.Add(ActionTypes.Standard, "Utför någon slags standardåtgärd.");
                foreach (var kvp in AppActionTypeDescriptions)
                {
                    res.Add(kvp.Key, kvp.Value);
                }
                return res;
            }
        }

        public int Action { get; set; }

        /// <summary>
        /// Enqueues before raising the event, so a handler already finds the item in CommandQueue;
        /// the sender passed is null.
        /// </summary>
        public static void Add(CommonApplicationCommandLines item)
        {
            CommonApplicationCommandLines.CommandQueue.Enqueue(item);
            OnNewCommand?.Invoke(null, new CommandEventArgs(item));
        }

        public static CommonApplicationCommandLines Parse(string[] args)
        {
            // Base values such as DisableGui and Shutdown come from the shared parser; only Action
            // is set here.
            CommonApplicationCommandLines result = new CommonApplicationCommandLines(CommandLineParams.Parse(args));

            var commands = CommandActions;
            // Scans the raw arguments in order and stops at the first known switch. For example,
            // with args {"app.exe", "/standard", "/x"} and /x registered by the application,
            // Action becomes 0.
            foreach (var item in args)
            {
                if (commands.ContainsKey(item))
                {
                    result.Action = commands[item];
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Lists only /nogui and /shutdown; switches from the action tables do not appear in the
        /// text.
        /// </summary>
        public static string GetHelpText()
        {
            var msg = new StringBuilder();
            msg.AppendLine("Usage: " + AssemblyInfo.ExeName + " [/param [<value>]]");
            msg.AppendLine("Params:");
            msg.Append(GetPaddedString("/nogui"));
            msg.AppendLine("| Starts application invisible.");

            msg.Append(GetPaddedString("/shutdown"));
            msg.AppendLine("| Shuts down application when the command queue is empty.");
            return msg.ToString();
        }
        private static string GetPaddedString(string text)
        {
            // Pads each switch to 50 characters so the "|" descriptions line up in one column.
            return text.PadRight(50);
        }
    }
}
