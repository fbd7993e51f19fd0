/*
 * Declares a parameterless close callback and an integer-to-bool control handler delegate.
 */
namespace GalroTec.Misc
{
	public delegate void ControlCloseHandler();
	internal delegate bool ControlCtrlDelegate(int CtrlType);
}
