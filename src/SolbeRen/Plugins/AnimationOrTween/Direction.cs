namespace AnimationOrTween
{
	/// <summary>
	/// Play animation in reverse.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
