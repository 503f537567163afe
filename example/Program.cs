using System;
using UnityEngine;

/// <summary>
/// Starts the game at scene 0 and runs one host command a line from standard input, until the input
/// ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Host.Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("Error: " + e.Message);
			}
		}
	}
}
