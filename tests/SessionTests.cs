using System;
using System.IO;
using Xunit;

public class SessionTests
{
	[Fact]
	public void ReadmeSessionStartsCollectsAndDies()
	{
		Session.Start();
		Commands.Run(new StringReader(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "session.txt"))));
		Assert.Equal(GameState.Dead, GameStateManager.GameState);
		Assert.Equal("1", Session.Text("DeadFinalScore"));
		Assert.Equal("1", Session.Text("DeadBestScore"));
		Assert.Equal("$1", Session.Text("MoneyLabel"));
		Assert.True(Session.Printed("sound: Score1"));
	}
}
