/// <summary>
/// Ways a dialog can end, including rated and remind-later answers.
/// </summary>
public enum AndroidDialogResult {
		YES,
		NO,
		RATED,
		REMIND,
		DECLINED,
		CLOSED
	}
