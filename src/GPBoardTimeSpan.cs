	/// <summary>
	/// Time spans declared from ALL_TIME down, but valued 0 for TODAY up to 2.
	/// </summary>
	public enum GPBoardTimeSpan {
		ALL_TIME = 2,
		WEEK = 1,
		TODAY =0
	}
