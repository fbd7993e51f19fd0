/*
 * Filesystem helpers for finding directories, listing files recursively, sharing and unsharing
 * folders with the net command, and creating, copying and deleting folders. GetAllFiles builds on
 * GetAllDirectories, and CopyFolder recurses through CreateFolder. The share methods quote their
 * arguments with QuoteArgument and then call HiddenProcess.StartAndWaitForExit with "net" and
 * 2000. Their exceptions are shown in a message box and not rethrown. No state is kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace GalroTec.Misc
{
	public class Dir
	{

		public static string CurrentDir()
		{
			string result = Environment.CurrentDirectory;
			return result;
		}

		public static string GetSpecialDir(Environment.SpecialFolder specialFolder)
		{
			string result = Environment.GetFolderPath(specialFolder);
			return result;
		}

		public static List<FileInfo> GetAllFiles(DirectoryInfo dir, string searchPattern)
		{
			List<FileInfo> result = new List<FileInfo>();
			List<DirectoryInfo> allDir = GetAllDirectories(dir, "*");
			// The root is added after the recursive listing, so its own files come last in the
			// result.
			allDir.Add(dir);
			foreach (DirectoryInfo subDir in allDir)
			{
				FileInfo[] fileInfos = subDir.GetFiles(searchPattern);
				foreach (FileInfo fileInfo in fileInfos)
				{
					result.Add(fileInfo);
				}
			}
			return result;
		}

		public static List<DirectoryInfo> GetAllDirectories(DirectoryInfo dir, string searchPattern)
		{
			List<DirectoryInfo> result = new List<DirectoryInfo>();
			// SearchOption.AllDirectories returns every nested level in one call, so this method
			// needs no recursion.
			DirectoryInfo[] dirs = dir.GetDirectories(searchPattern, SearchOption.AllDirectories);

			foreach (DirectoryInfo subDir in dirs)
			{
				result.Add(subDir);
			}
			return result;
		}

		private static string QuoteArgument(string value)
		{
			// Null becomes an empty quoted string, and double quotes inside the value are removed,
			// not escaped; for example a"b becomes "ab".
			return "\"" + (value ?? string.Empty).Replace("\"", string.Empty) + "\"";
		}

		/// <summary>
		/// 共享資料夾
		/// </summary>
		/// <param name="folderPath">原始資料夾</param>
		/// <param name="shareName">共享的名字</param>
		/// <param name="folderShareType">資料夾共享的型態</param>
		public static void ShareFolderWin2003(string folderPath, string shareName, FolderShareType folderShareType)
		{
			try
			{
				// The enum name is written straight into the grant, for example: share
				// "Docs"="C:\Docs" /grant:everyone,Full.
				string args = string.Format("share {0}={1} /grant:everyone,{2}", QuoteArgument(shareName), QuoteArgument(folderPath), folderShareType);
				HiddenProcess.StartAndWaitForExit(".", "net", args, 2000);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}

		public static void ShareFolderWinXp(string folderPath, string shareName)
		{
			try
			{
				// Same command as the 2003 variant but without the /grant clause.
				string args = string.Format("share {0}={1}", QuoteArgument(shareName), QuoteArgument(folderPath));
				HiddenProcess.StartAndWaitForExit(".", "net", args, 2000);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// 解除共享的資料夾
		/// </summary>
		/// <param name="shareName">已共享的資料夾名稱</param>
		public static void UnshareFolder(string shareName)
		{
			try
			{
				// /delete removes only the share; the folder and its files stay on disk.
				string args = string.Format("share {0} /delete", QuoteArgument(shareName));
				HiddenProcess.StartAndWaitForExit(".", "net", args, 2000);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}

		public static void CreateFolder(DirectoryInfo dir, bool deleteOldFolder)
		{
			// An existing folder is kept unless deleteOldFolder is set; in that case it is deleted
			// with all its contents and created again empty.
			if (dir.Exists)
			{
				if (deleteOldFolder)
				{
					dir.Delete(true);
					dir.Create();
				}
			}
			else
			{
				dir.Create();
			}
		}

		public static void CopyFolder(DirectoryInfo from, DirectoryInfo to, bool copySubfolder)
		{
			GoodValue.Assert(from.Exists);
			// This overload always wipes and recreates the destination, and each recursive call
			// does the same for its subfolder.
			CreateFolder(to, true);
			FileInfo[] files = from.GetFiles();
			DirectoryInfo[] directories = from.GetDirectories();

			for (int index = 0; index < files.Length; index++)
			{
				files[index].CopyTo(to.FullName + "\\" + files[index].Name);
			}
			if (copySubfolder)
			{
				for (int index = 0; index < directories.Length; index++)
				{
					// Each subfolder maps to a folder of the same name under the destination, so
					// from\a\b is copied into to\a\b.
					CopyFolder(directories[index], new DirectoryInfo(to.FullName + "\\" + directories[index].Name), copySubfolder);
				}
			}
		}

		public static void CopyFolder(DirectoryInfo from, DirectoryInfo to, bool copySubfolder, bool deleteOldFolder)
		{
			GoodValue.Assert(from.Exists);
			CreateFolder(to, deleteOldFolder);
			FileInfo[] files = from.GetFiles();
			DirectoryInfo[] directories = from.GetDirectories();

			for (int index = 0; index < files.Length; index++)
			{
				// When deleteOldFolder is false the existing destination is kept, and CopyTo
				// without overwrite throws if a file with the same name is already there.
				files[index].CopyTo(to.FullName + "\\" + files[index].Name);
			}
			if (copySubfolder)
			{
				for (int index = 0; index < directories.Length; index++)
				{
					CopyFolder(directories[index], new DirectoryInfo(to.FullName + "\\" + directories[index].Name), copySubfolder, deleteOldFolder);
				}
			}
		}

		public static void RemoveDirToRecycleBin(DirectoryInfo dir)
		{
			// The VisualBasic FileSystem API sends the directory to the Recycle Bin and shows the
			// user only error dialogs.
			Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(
				dir.FullName, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
		}

		public static void RemoveFileToRecycleBin(FileInfo file)
		{
			Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(
			file.FullName, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
		}

		public static void DeleteDirectory(string path, bool recursive, bool deleteReadOnly)
		{
			// Subdirectories are emptied and removed first because a non-recursive
			// Directory.Delete fails on a directory that is not empty. With recursive false, a
			// path that holds subfolders throws at the final delete.
			if (recursive)
			{
				string[] dirs = Directory.GetDirectories(path);
				foreach (string dir in dirs)
				{
					DeleteDirectory(dir, recursive, deleteReadOnly);
				}
			}

			string[] files = Directory.GetFiles(path);
			foreach (string file in files)
			{
				if (deleteReadOnly)
				{
					//set the attributes of the file to normal in case it's read-only
					FileAttributes attributes = File.GetAttributes(file);
					if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						// XOR clears only the ReadOnly bit, because the check above makes sure it
						// is set; all other attributes stay as they were.
						File.SetAttributes(file, attributes ^ FileAttributes.ReadOnly);
					}

				}
				File.Delete(file);
			}
			Directory.Delete(path);
		}

		public static void DeleteDirectory(string path, bool recursive)
		{
			// Read-only files are not unlocked here, so File.Delete throws on them.
			DeleteDirectory(path, recursive, false);
		}



	}
}
