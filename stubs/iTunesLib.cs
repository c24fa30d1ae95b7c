// Stand-in for the iTunes COM library (there is no COM here). Adding a file to the library
// copies it into the iTunes music folder under the user's Music folder.
using System;
using System.IO;

namespace iTunesLib
{
    public interface iTunesApp
    {
        LibraryPlaylist LibraryPlaylist { get; }
    }

    public class iTunesAppClass : iTunesApp
    {
        public LibraryPlaylist LibraryPlaylist { get; } = new LibraryPlaylist();
    }

    public class LibraryPlaylist
    {
        public void AddFile(string FilePath)
        {
            string library = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "iTunes", "iTunes Media", "Music");
            Directory.CreateDirectory(library);
            File.Copy(FilePath, Path.Combine(library, Path.GetFileName(FilePath)), true);
        }
    }
}
