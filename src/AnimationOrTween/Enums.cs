namespace AnimationOrTween
{
	/// <summary>
	/// Direction that an animation or tween may play.
	/// </summary>
	
	public enum Direction
	{
		/// <summary>
		/// The sign gives the sense: negative is reverse, positive is forward, and zero toggles.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	
	/// <summary>
	/// What happens when the animation or tween gets disabled.
	/// </summary>
	
	public enum DisableCondition
	{
		/// <summary>
		/// The values match Direction: -1 is reverse and 1 is forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
	
	/// <summary>
	/// What happens if the animation or tween changes direction in OnClick to match the target object state.
	/// </summary>
	
	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is 0, so it is the default value.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
