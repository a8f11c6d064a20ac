using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void ClientStartBuildsTheSceneAndGreetsOnTheConsole()
	{
		// Start runs three frames, enough for the bootstrap to build the scene.
		Game.Start();

		Assert.Contains("--[ Loading Bootstrap ]--", Game.Log.ToString());
		Assert.Contains("--[ Loading Controller_Player ]--", Game.Log.ToString());
		GameObject environment = Game.Find("Environment Container");
		Assert.Equal("Environment_Container", environment.tag);
		Assert.NotNull(environment.GetComponent<Environment_Base>());
		GameObject player = Game.Find("Player Controller");
		Assert.Equal("PlayerController", player.tag);
		Assert.NotNull(player.GetComponent<Controller_Player>());
		Assert.NotNull(player.GetComponent<GUI_Player>());
		GameObject camera = Game.Find("Player Camera");
		Assert.Equal("Player_Camera", camera.tag);
		Assert.NotNull(camera.GetComponent<Camera>());
		Assert.NotNull(camera.GetComponent<Objects_Hierarchy>());
		// The spawn point hangs under the player controller.
		Assert.Equal(player.transform, Game.Find("Player Spawn").transform.parent);
		Assert.Contains("1: System loaded.  See /help for more information.", Game.Lines());
	}
}
