using System;
using System.IO;
using System.Runtime.CompilerServices;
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

	// Unity attaches a script only from the file that bears its class's name.
	protected static void AssertScriptFilesNamed(string pName, [CallerFilePath] string pTests = "")
	{
		string lAssets = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(pTests)), "001_Assets");
		foreach (MonoBehaviour lScript in GameObject.Find(pName).GetComponents<MonoBehaviour>())
			Assert.Single(Directory.GetFiles(lAssets, lScript.GetType().Name + ".cs", SearchOption.AllDirectories));
	}
}
