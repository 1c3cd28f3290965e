/*
 * Enumerates three log message types: info, warning and error.
 */
namespace InControl
{
	public enum LogMessageType
	{
		Info,
		Warning,
		Error
	}
}
