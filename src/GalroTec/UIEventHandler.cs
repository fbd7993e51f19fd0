/*
 * Delegate for UI events whose arguments arrive as an untyped object array.
 */
namespace GalroTec
{
	public delegate void UIEventHandler(object[] args);
}
