/*
 * Pairs a log text with its message type in a plain value struct.
 */
namespace InControl
{
	public struct LogMessage
	{
		public string text;
		public LogMessageType type;
	}
}
