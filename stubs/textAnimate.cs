// Stand-in for the screen's text animation: holds what the display is told to animate.
public class textAnimate
{
	public string name;
	public string kind;
	public string effect;
	public string repeat;

	public textAnimate(pinballController game, string name, string kind, int x, int y, int rangeX, int rangeY, string effect, string repeat)
	{
		this.name = name;
		this.kind = kind;
		this.effect = effect;
		this.repeat = repeat;
	}
}
