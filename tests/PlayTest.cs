using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new install of the program, driven through examples/Play as a player types.
public abstract class PlayTest : IDisposable
{
	readonly TextWriter mConsole = Console.Out;
	readonly StringWriter mOutput = new StringWriter();

	protected PlayTest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(mOutput);
	}

	public void Dispose()
	{
		Console.SetOut(mConsole);
	}

	// What was printed since the last call, then what `show` shows.
	protected string Run(params string[] pLines)
	{
		foreach (string lLine in pLines)
			Play.Run(lLine);
		string lPrinted = mOutput.ToString();
		mOutput.GetStringBuilder().Clear();
		return lPrinted + Play.Show();
	}

	protected static Vector3 PositionOf(string pName)
	{
		return GameObject.Find(pName).transform.position;
	}
}
