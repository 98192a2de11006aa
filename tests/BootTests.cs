using UnityEngine;
using Xunit;

namespace Tests
{
	public class BootTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public BootTests(ServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void BootWithNoSavedLoginReachesForceLogin()
		{
			server.Boot();

			Assert.Equal("ForceLogin", EngineHost.CurrentScene);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<ForceLoginController>());
		}
	}
}
