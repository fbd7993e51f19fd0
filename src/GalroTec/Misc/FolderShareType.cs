/*
 * Permission level written into the net share grant by ShareFolderWin2003.
 */
namespace GalroTec.Misc
{
	public enum FolderShareType
	{
		Read,
		Change,
		Full,
	}
}
