/*
 * Tests the FileTool extensions: extension-based file kinds, numbered names for taken folders and
 * files, date-stamped names, path-character stripping and local-path-to-URI conversion. Each test
 * works inside its own temporary folder, which Dispose removes.
 */
using System;
using System.IO;
using Xunit;

namespace ZalnoLia.Tests
{
    public class FileToolTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh, empty folder
        /// named by a GUID.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            // The recursive delete also removes any files and subfolders the test created.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TellsFileKindFromExtension()
        {
            Assert.True(".MP4".IsMediaFile());
            Assert.True(".Jpg".IsPictureFile());
            Assert.True(".flac".IsAudioFile());
            Assert.True(".7z".IsRarFile());
            Assert.True(".part2".IsRarFile());
            Assert.True(".PDF".IsDocumentFile());
            Assert.False(".exe".IsRarFile());
            // A null extension is rejected as false rather than throwing.
            Assert.False(((string)null).IsMediaFile());
            Assert.False(((string)null).IsRarFile());
        }

        [Fact]
        public void GetSafeFolderNumbersTakenNames()
        {
            // With true the folder is created, so the second call finds "f" taken and returns
            // "f0". The third call also returns a numbered name, "f1", but without true nothing is
            // created.
            Assert.Equal(Path.Combine(dir, "f"), dir.GetSafeFolder("f", true));
            Assert.Equal(Path.Combine(dir, "f0"), dir.GetSafeFolder("f", true));
            Assert.Equal(Path.Combine(dir, "f1"), dir.GetSafeFolder("f"));
            Assert.False(Directory.Exists(Path.Combine(dir, "f1")));
        }

        [Fact]
        public void GetSafeFileNameNumbersTakenNames()
        {
            // Only an existing file makes a name taken. The number then goes before the extension,
            // and fm gets the bare file name.
            Assert.Equal(Path.Combine(dir, "a.txt"), dir.GetSafeFileName("a.txt", out var fm));
            Assert.Equal("a.txt", fm);
            File.WriteAllText(Path.Combine(dir, "a.txt"), "");
            Assert.Equal(Path.Combine(dir, "a0.txt"), dir.GetSafeFileName("a.txt", out fm));
            Assert.Equal("a0.txt", fm);

            File.WriteAllText(Path.Combine(dir, "n0.log"), "");
            // The index passed to the lambda counts up from 0, so n0.log being taken yields
            // n1.log.
            Assert.Equal("n1.log", dir.GetUniqueFileNameAt(x => $"n{x}.log"));
            File.WriteAllText(Path.Combine(dir, "same.log"), "");
            // If the lambda never produces a free name, a plain Exception is thrown instead of
            // looping forever.
            Assert.Throws<Exception>(() => dir.GetUniqueFileNameAt(x => "same.log"));
        }

        [Fact]
        public void GetADateFileNameFromPathStampsName()
        {
            var name = @"d:\work\".GetADateFileNameFromPath(".docx");
            // The stamp is appended to the given folder path: a four-digit group, five two-digit
            // groups and a seven-digit group, joined by dashes.
            Assert.Matches(@"^d:\\work\\\d{4}(-\d{2}){5}-\d{7}\.docx$", name);
        }

        [Fact]
        public void ReplaceInvalidPathCharsStripsOwnAndCallersChars()
        {
            // Surrounding spaces are trimmed, '/' and '\0' are dropped as invalid path characters,
            // and '#' is dropped because the caller passed it.
            Assert.Equal("abcd", " a/b\0c#d ".ReplaceInvalidPathChars("#"));
        }

        [Fact]
        public void LocalPathToUriStopsAtRoot()
        {
            var lf = new FileInfo(Path.Combine(dir, "wwwroot", "a b", "c+d.txt"));
            // By default the URI starts after the wwwroot folder. Naming the temp folder as root
            // keeps wwwroot in the result, and a space becomes %20 while '+' stays.
            Assert.Equal("/a%20b/c+d.txt", lf.LocalPathToUri());
            Assert.Equal("/wwwroot/a%20b/c+d.txt", lf.LocalPathToUri(Path.GetFileName(dir)));
        }
    }
}
