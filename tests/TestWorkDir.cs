using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Roads.Tests
{
	/// <summary>Runs each test in a fresh working directory, where the scripts keep their files.</summary>
	public abstract class TestWorkDir : IDisposable
	{
		readonly string previous = Directory.GetCurrentDirectory();
		protected readonly string dir = Path.Combine(Path.GetTempPath(), "roads-test-" + Guid.NewGuid().ToString("N"));

		protected TestWorkDir()
		{
			Directory.CreateDirectory(dir);
			Directory.SetCurrentDirectory(dir);
		}

		public virtual void Dispose()
		{
			Directory.SetCurrentDirectory(previous);
			Directory.Delete(dir, true);
		}
	}
}
