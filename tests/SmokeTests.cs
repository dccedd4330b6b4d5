using UnityEngine;
using Xunit;

public class SmokeTests : HostTest
{
	[Fact]
	public void HostRunsFrames()
	{
		UnityHost.Frames(2);
		Assert.Equal(2, Time.frameCount);
	}
}
