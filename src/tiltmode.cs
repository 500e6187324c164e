/// <summary>The tilt: set when the tilt switch closes, cleared by the next ball.</summary>
public class tiltmode
{
	public bool tilted;
}
