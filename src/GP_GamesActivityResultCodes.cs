/// <summary>
/// OK is -1 and CANCELED is 0. The failure codes run consecutively from 10001 to 10008.
/// </summary>
public enum GP_GamesActivityResultCodes {
	RESULT_OK				= -1,
	RESULT_CANCELED			= 0,
	RESULT_FIRST_USER		= 1,
	
	//error codes for onActivityResult for GamesActivityResultCodes.RESULT_SIGN_IN_FAILED
	RESULT_RECONNECT_REQUIRED	= 10001,
	RESULT_SIGN_IN_FAILED = 	10002,
	RESULT_LICENSE_FAILED = 	10003,
	RESULT_APP_MISCONFIGURED = 	10004,
	
	RESULT_LEFT_ROOM		 = 	10005, //indicates that a matchmaking game was automatically terminated by the client for some reason
	RESULT_NETWORK_FAILURE	= 	10006, //indicates that a network error has occurred that makes game play 
	RESULT_SEND_REQUEST_FAILED = 10007,// indicates that a call to sendRequest() failed	
	RESULT_INVALID_ROOM = 		10008  //indicates that the client could not rejoin the room

	
}
