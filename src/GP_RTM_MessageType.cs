/// <summary>
/// Two delivery modes for a message: reliable or unreliable.
/// </summary>
public enum GP_RTM_MessageType  {
	Reliable,
	Unreliable
}
