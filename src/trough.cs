/// <summary>The ball trough and the shooter lane's autofire.</summary>
public class trough
{
	pinballController game;

	/// <summary>True from the ball start until the ball is launched.</summary>
	public bool firstlaunch;

	public trough(pinballController game)
	{
		this.game = game;
	}

	/// <summary>After the delay, fires autofire again for as long as the ball is still in the shooter lane.</summary>
	public void postLaunchChecks(double seconds)
	{
		firstlaunch = false;
		delaySystem.delay("postLaunch", "trough", seconds, () =>
		{
			if (game.getSwitchState("shooter") == 1)
			{
				coilControl.coils["autofire"].pulse(-1);
				postLaunchChecks(seconds);
			}
		});
	}
}
