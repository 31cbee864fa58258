using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program in this process as `dotnet run --project src -- LEVEL` does, feeding it the
/// host's commands, in a new working folder (so PlayerPrefs.txt starts empty). A script given as an
/// iterator can read what was printed so far before it yields its next command.
/// </summary>
public abstract class HostTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	readonly string previous = Directory.GetCurrentDirectory();
	readonly string folder = Directory.CreateTempSubdirectory().FullName;

	protected HostTest () { Directory.SetCurrentDirectory(folder); }

	public void Dispose ()
	{
		Directory.SetCurrentDirectory(previous);
		Directory.Delete(folder, true);
	}

	protected string Run (int level, string commands) { return Run(level, commands.Split('\n')); }

	protected string Run (int level, IEnumerable<string> commands)
	{
		output.GetStringBuilder().Clear();
		Capture(() => Levels.Main(new[] { level.ToString() }), commands);
		return output.ToString();
	}

	/// <summary>Prints of a call made outside the host's commands, as a plug-in's would be.</summary>
	protected string Capture (Action call, IEnumerable<string> commands = null)
	{
		TextWriter o = Console.Out;
		TextReader i = Console.In;
		Console.SetOut(output);
		Console.SetIn(new Lines(commands ?? new string[0]));
		try { call(); }
		finally
		{
			Console.SetOut(o);
			Console.SetIn(i);
		}
		return output.ToString();
	}

	/// <summary>The lines printed since the last one that starts with the marker's text.</summary>
	protected static string[] Since (string text, string marker)
	{
		string[] lines = text.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
		return lines.Skip(Array.FindLastIndex(lines, l => l.StartsWith(marker)) + 1).ToArray();
	}

	sealed class Lines : TextReader
	{
		readonly IEnumerator<string> commands;
		public Lines (IEnumerable<string> lines) { commands = lines.GetEnumerator(); }
		public override string ReadLine () { return commands.MoveNext() ? commands.Current : null; }
	}
}
