// Stand-in for ootii's Message Dispatcher: the game only names its namespace, and a namespace
// reaches another assembly only through a type in it.
namespace com.ootii.Messages
{
	public static class MessageDispatcher
	{
	}
}
