/// <summary>
/// Reliable (0) or unreliable (1) package delivery, with explicit values.
/// </summary>
public enum GP_RTM_PackageType {
	RELIABLE = 0,
	UNRELIABLE = 1
}
