/*
 * Checks Dir's listing, copying, creating, deleting, recycling and sharing of folders. Each test
 * works in a fresh folder under the temp path, which Dispose deletes with all its content.
 * MakeTree builds a three-level tree with three .txt files and one .log file, and Names lists a
 * tree as sorted paths relative to its top, so two trees compare by layout. The share test points
 * NET_SHARES_FILE into the temp folder, and Dispose clears that variable so later tests don't see
 * it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GalroTec.Misc;
using Xunit;

namespace GalroTec.Tests
{
    public class DirTests : IDisposable
    {
        /// <summary>
        /// A Guid name keeps test runs apart, and xUnit makes a new instance for each test, so each
        /// test gets its own folder.
        /// </summary>
        private readonly DirectoryInfo _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("NET_SHARES_FILE", null);
            _dir.Delete(true);
        }

        private DirectoryInfo MakeTree(string name)
        {
            DirectoryInfo top = _dir.CreateSubdirectory(name);
            Directory.CreateDirectory(Path.Combine(top.FullName, "a", "b"));
            File.WriteAllText(Path.Combine(top.FullName, "top.txt"), "top");
            File.WriteAllText(Path.Combine(top.FullName, "a", "a.txt"), "a");
            File.WriteAllText(Path.Combine(top.FullName, "a", "b", "b.txt"), "b");
            File.WriteAllText(Path.Combine(top.FullName, "a", "b", "b.log"), "b");
            return top;
        }

        private static string[] Names(DirectoryInfo dir)
        {
            // The Substring cuts off the top folder and its separator, so top/a/b/b.txt becomes
            // a/b/b.txt, and ordering removes any dependence on enumeration order.
            return dir.GetFileSystemInfos("*", SearchOption.AllDirectories).Select(f => f.FullName.Substring(dir.FullName.Length + 1)).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void ListsFilesAndFolders()
        {
            DirectoryInfo top = MakeTree("top");
            Assert.Equal(new[] { "a.txt", "b.txt", "top.txt" }, Dir.GetAllFiles(top, "*.txt").Select(f => f.Name).OrderBy(n => n));
            // Expects the top folder's own file last, after the files of its subfolders.
            Assert.Equal("top.txt", Dir.GetAllFiles(top, "*.txt").Last().Name);
            Assert.Equal(new[] { "a", "b" }, Dir.GetAllDirectories(top, "*").Select(d => d.Name).OrderBy(n => n));
            Assert.Equal(Environment.CurrentDirectory, Dir.CurrentDir());
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), Dir.GetSpecialDir(Environment.SpecialFolder.UserProfile));
        }

        [Fact]
        public void CreatesCopiesAndDeletesFolders()
        {
            DirectoryInfo top = MakeTree("top");
            // A DirectoryInfo keeps what it first saw of its folder, so each call gets a new one.
            Func<DirectoryInfo> copy = () => new DirectoryInfo(Path.Combine(_dir.FullName, "copy"));
            Dir.CopyFolder(top, copy(), true);
            Assert.Equal(Names(top), Names(copy()));
            // With false only top.txt is expected, so the flag chooses whether subfolders are
            // copied, and the earlier full copy is replaced rather than merged into.
            Dir.CopyFolder(top, copy(), false);
            Assert.Equal(new[] { "top.txt" }, Names(copy()));
            // With the fourth argument false, copying onto the existing copy must fail with
            // IOException; with true it succeeds.
            Assert.Throws<IOException>(() => Dir.CopyFolder(top, copy(), false, false));
            Dir.CopyFolder(top, copy(), true, true);
            Assert.Equal(Names(top), Names(copy()));
            // A missing source must be exactly an ArgumentException.
            Assert.Throws<ArgumentException>(() => Dir.CopyFolder(new DirectoryInfo(Path.Combine(_dir.FullName, "none")), copy(), true));
            DirectoryInfo kept = Directory.CreateDirectory(Path.Combine(_dir.FullName, "kept", "a"));
            File.WriteAllText(Path.Combine(kept.FullName, "old.txt"), "old");
            Dir.CopyFolder(top, kept.Parent, true, false);
            Assert.Equal(Names(top).Concat(new[] { Path.Combine("a", "old.txt") }).OrderBy(n => n), Names(kept.Parent));

            // With false the existing folder and its content are kept; with true the next call
            // leaves it empty.
            Dir.CreateFolder(copy(), false);
            Assert.Equal(Names(top), Names(copy()));
            Dir.CreateFolder(copy(), true);
            Assert.Empty(Names(copy()));

            // A read-only file makes the plain delete fail, while the call with both flags true
            // must still remove the whole tree.
            File.SetAttributes(Path.Combine(top.FullName, "a", "a.txt"), FileAttributes.ReadOnly);
            Assert.ThrowsAny<IOException>(() => Dir.DeleteDirectory(top.FullName, false));
            Dir.DeleteDirectory(top.FullName, true, true);
            Assert.False(Directory.Exists(top.FullName));
        }

        [Fact]
        public void RecycleBinTakesFilesAndFoldersAway()
        {
            DirectoryInfo top = MakeTree("top");
            FileInfo file = new FileInfo(Path.Combine(top.FullName, "top.txt"));
            // Only checks that the items leave their place; where the recycle bin keeps them is
            // not looked at.
            Dir.RemoveFileToRecycleBin(file);
            Assert.False(File.Exists(file.FullName));
            Dir.RemoveDirToRecycleBin(top);
            Assert.False(Directory.Exists(top.FullName));
        }

        private static string[] ListShares()
        {
            ProcessStartInfo net = new ProcessStartInfo("net", "share") { UseShellExecute = false, RedirectStandardOutput = true };
            // Skips the first line of the output and any blank lines; each share is then expected
            // as name, path and type separated by tabs.
            return Process.Start(net).StandardOutput.ReadToEnd().Split('\n').Skip(1).Where(line => line != "").ToArray();
        }

        [Fact]
        public void SharesAndUnsharesFolders()
        {
            Environment.SetEnvironmentVariable("NET_SHARES_FILE", Path.Combine(_dir.FullName, "shares"));
            DirectoryInfo first = _dir.CreateSubdirectory("first"), second = _dir.CreateSubdirectory("second");
            Dir.ShareFolderWin2003(first.FullName, "First", FolderShareType.Full);
            Dir.ShareFolderWinXp(second.FullName, "Second");
            // ShareFolderWinXp is expected to record no type, so its line ends with a tab.
            Assert.Equal(new[] { "First\t" + first.FullName + "\tFull", "Second\t" + second.FullName + "\t" }, ListShares());
            Dir.UnshareFolder("First");
            Assert.Equal(new[] { "Second\t" + second.FullName + "\t" }, ListShares());
        }
    }
}
