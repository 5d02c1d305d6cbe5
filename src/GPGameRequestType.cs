/// <summary>
/// Game request kinds valued 1 and 2, so 0 names no member.
/// </summary>
public enum GPGameRequestType {
	TYPE_GIFT =1,
	TYPE_WISH =2
} 
