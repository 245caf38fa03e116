// The start: builds scene 0 and reads typed commands, one a line, from standard input or from a file given as argument.
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Host.Start();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (!Host.Execute(line)) break;
		}
		Host.Execute("quit");
	}
}
