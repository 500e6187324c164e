/// <summary>The shaker motor under the playfield.</summary>
public class knockershakermode
{
	public int power;

	public void shakeItBaby(int milliseconds, int power)
	{
		this.power = power;
		coilControl.coils["shaker"].pulse(milliseconds);
	}
}
