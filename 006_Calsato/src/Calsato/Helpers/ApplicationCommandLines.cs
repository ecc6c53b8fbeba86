/*
 * Turns raw command-line arguments into a command object and hands commands to listeners. Parse
 * lets the base parser fill the shared fields, then looks for a known action switch in the raw
 * arguments. Add puts a command into one static queue shared by the whole process and then raises
 * the static OnNewCommand event. A subscriber can act at once or read the queue later. GetHelpText
 * builds usage text from ActionTypeCommands, which must mirror the CommandActions table that Parse
 * reads.
 */
using BELNOLIO.Application;
using System;
using System.Collections.Generic;
using System.Text;

namespace Calsato.Helpers
{
	class ApplicationCommandLines : CommandLineParams
	{
		/// <summary>
		/// Unknown is -1 and Automated is 0, so Standard gets the next value, 1. Unknown means no
		/// action switch was found.
		/// </summary>
		public enum ActionType
		{
			Unknown=-1,
			Automated = 0,
			Standard
		}
		public class CommandEventArgs : EventArgs
		{
			public ApplicationCommandLines Command
			{
				get;
				private set;
			}
			public CommandEventArgs(ApplicationCommandLines item)
			{
				this.Command = item;
			}
		}

		/// <summary>
		/// Created on the first read of CommandQueue and then shared by every caller for the life
		/// of the process.
		/// </summary>
		private static Queue<ApplicationCommandLines> commandQueue;
		public static Queue<ApplicationCommandLines> CommandQueue
		{
			get {
				if (commandQueue == null) { commandQueue = new Queue<ApplicationCommandLines>(); }
				return commandQueue;
			}
		}


		/// <summary>
		/// Raised by Add after the item is queued. The sender is null and the command is in the
		/// event arguments.
		/// </summary>
		public static event EventHandler<CommandEventArgs> OnNewCommand;

		ActionType _action = ActionType.Unknown;
		public ApplicationCommandLines()
		{
			this.Action = ActionType.Unknown;
		}

		/// <summary>
		/// When parsed is null, every field keeps its default and Action stays Unknown.
		/// </summary>
		public ApplicationCommandLines(CommandLineParams parsed ) {
			if (parsed != null) {
				this.DocumentNumber = parsed.DocumentNumber;
				this.Register = parsed.Register;
				this.DisableGui = parsed.DisableGui;
				this.Shutdown = parsed.Shutdown;
				this.VismaPath = parsed.VismaPath;
				this.Install = parsed.Install;
				this.Action = ActionType.Unknown;
				this.ParamPairs = parsed.ParamPairs;
			}
		}

		/// <summary>
		/// Each read builds a new dictionary, so edits made to the result are lost.
		/// </summary>
		public static Dictionary<ActionType, string> ActionTypeCommands
		{
			get
			{
				var dic = new Dictionary<ActionType, string>();
				dic.Add(ActionType.Automated, "/autorun");
				return dic;
			}
		}


		public static Dictionary<string, ActionType> CommandActions
		{
			get
			{
				var dic = new Dictionary<string, ActionType>();
				dic.Add("/autorun", ActionType.Automated);
				return dic;
			}
		}

		public ActionType Action { get => _action; set => _action = value; }

		public static Dictionary<ActionType, string> ActionTypeDescriptions
		{
			get
			{
				var dic = new Dictionary<ActionType, string>();
				dic.Add(ActionType.Automated, "Importerar betalningar, exporterar påminnelser/inkasso och skickar betalstatus.");
				return dic;
			}
		}

		public static void Add(ApplicationCommandLines item)
		{
			ApplicationCommandLines.CommandQueue.Enqueue(item);
			EventHandler<ApplicationCommandLines.CommandEventArgs> handler = ApplicationCommandLines.OnNewCommand;
			if (handler != null)
			{
				handler(null, new ApplicationCommandLines.CommandEventArgs(item));
			}
		}


		/// <summary>
		/// Hides the base Parse so callers get an ApplicationCommandLines, after the base class has
		/// parsed the arguments once.
		/// </summary>
		public new static ApplicationCommandLines Parse(string[] args)
		{
			var p = new ApplicationCommandLines(CommandLineParams.Parse(args));
			var lookup = CommandActions;
			// Matching is exact and case-sensitive, and the first known switch wins. For "/x
			// /autorun" the loop skips "/x" and sets Action to Automated.
			foreach (var arg in args) {
				if (lookup.ContainsKey(arg)) {
					p.Action = lookup[arg];
					return p;
				}
			}



			return p;
		}

		public static string GetHelpText() {
			var sb = new StringBuilder();
			sb.AppendLine(string.Format("Usage: {0} [/param [<value>]]", AssemblyInfo.ExeName));
			sb.AppendLine("Params:");
			sb.Append(GetPaddedString("/nogui")); sb.AppendLine("| Starts application invisible.");
			sb.Append(GetPaddedString("/shutdown")); sb.AppendLine("| Shuts down application when the command queue is empty.");
			var commands = ApplicationCommandLines.ActionTypeCommands;
			var descriptions = ApplicationCommandLines.ActionTypeDescriptions;


			// Descriptions are read by indexer, so a command key missing from
			// ActionTypeDescriptions throws instead of being skipped.
			foreach (var key in commands.Keys)
			{
				var command = commands[key];
				var description = descriptions[key];
				if (!string.IsNullOrEmpty(command))
				{
					sb.AppendLine(command);
					sb.AppendLine(description);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Pads the fixed switches to 50 characters so their "|" separators line up in one column.
		/// </summary>
		private static string GetPaddedString(string text)
		{
			return text.PadRight(50);
		}

	}
}
