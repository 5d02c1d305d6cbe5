	/// <summary>
	/// Log levels ordered from VERBOSE (0) to ERROR (3).
	/// </summary>
	public enum GPLogLevel {
		VERBOSE,
		INFO,
		WARNING,
		ERROR
	}
