/// <summary>Gameplay settings, as plain defaults.</summary>
public class gameplaySettings
{
	public class setting
	{
		public float value;

		public setting(float value)
		{
			this.value = value;
		}
	}

	/// <summary>Seconds the super skill shot stays lit after the launch.</summary>
	public setting superSkillShotTime = new setting(10);
}
