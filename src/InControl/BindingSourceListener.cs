/*
 * Declares a listener that can be reset and asked for a binding source, given listen options and a
 * device.
 */
namespace InControl
{
	public interface BindingSourceListener
	{
		void Reset();
		BindingSource Listen( BindingListenOptions listenOptions, InputDevice device );
	}
}
