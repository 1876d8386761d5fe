using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// The stand-ins' state is static, so each test starts from a clean level, and reads the ads that
/// the stand-ins print as they show them.
/// </summary>
public abstract class LevelTest
{
	readonly StringWriter printed=new StringWriter();

	protected LevelTest()
	{
		Engine.Reset();
		Communicator.GetInstance().DestroyInstance();
		Console.SetOut(printed);
	}

	/// <summary>
	/// The ads shown since the last call.
	/// </summary>
	protected string[] Shown()
	{
		string[] shown=printed.ToString().Split(Environment.NewLine).Where(line => line.Contains(" shows ")).ToArray();
		printed.GetStringBuilder().Clear();
		return shown;
	}
}
