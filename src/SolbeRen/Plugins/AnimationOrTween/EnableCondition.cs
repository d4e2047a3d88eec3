namespace AnimationOrTween
{
	/// <summary>
	/// What to do if the tween is disabled prior to the activation event.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
