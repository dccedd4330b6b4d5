using UnityEngine;
using Xunit;

public class EngineTests
{
	[Fact]
	public void DestroyedObjectEqualsNullAfterTheFrame()
	{
		UnityHost.Reset();
		var go = new GameObject("a");
		Object.Destroy(go);
		Assert.True(go != null);
		UnityHost.Frame();
		Assert.True(go == null);
	}
}
