//values the same as in Java.TIME.Calendar class
public enum AndroidMonth {
		/// <summary>
		/// Zero-based, so JANUARY is 0 and DECEMBER is 11, one less than the usual month number.
		/// </summary>
		JANUARY =0,
		FEBRUARY =1,
		MARCH =2,
		APRIL =3,
		MAY =4,
		JUNE =5,
		JULY =6,
		AUGUST =7,
		SEPTEMBER =8,
		OCTOBER =9,
		NOVEMBER =10,
		DECEMBER =11
	}
