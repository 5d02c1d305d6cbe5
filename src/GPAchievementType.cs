	/// <summary>
	/// Achievement kinds: standard (0) or incremental (1).
	/// </summary>
	public enum GPAchievementType {
		TYPE_STANDARD = 0,
		TYPE_INCREMENTAL = 1
	}
