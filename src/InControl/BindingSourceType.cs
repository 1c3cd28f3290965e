/*
 * Enumerates the kinds of binding source: device, key, mouse, unknown device, or none.
 */
namespace InControl
{
	// @cond nodoc
	public enum BindingSourceType
	{
		None,
		DeviceBindingSource,
		KeyBindingSource,
		MouseBindingSource,
		UnknownDeviceBindingSource
	}
	// @endcond
}
