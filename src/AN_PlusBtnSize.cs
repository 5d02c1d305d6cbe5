	/// <summary>
	/// Size options for a plus button, from small to standard.
	/// </summary>
	public enum AN_PlusBtnSize {
 		SIZE_SMALL,
 		SIZE_MEDIUM,
 		SIZE_TALL,
 		SIZE_STANDARD
	}
