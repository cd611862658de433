using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		Console.WriteLine("level " + Application.loadedLevel);
	}
}
