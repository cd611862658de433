using System.Threading;
using Xunit;

// The stand-in's world is one, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AsyncTests
{
	[Fact]
	public void BeginInvokeRunsTheExOnAnotherThreadAndCallsBack()
	{
		int caller = Thread.CurrentThread.ManagedThreadId, runner = 0;
		ManualResetEvent called = new ManualResetEvent(false);
		CompilerGeneratedExtensions.BeginInvoke(() => runner = Thread.CurrentThread.ManagedThreadId, result => called.Set());
		Assert.True(called.WaitOne(5000));
		Assert.NotEqual(0, runner);
		Assert.NotEqual(caller, runner);
	}
}
