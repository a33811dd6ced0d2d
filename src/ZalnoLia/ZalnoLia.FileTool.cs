/*
 * Extension methods for file naming: classifying a file by its extension against fixed suffix
 * tables, finding a folder or file name that does not yet exist by appending a counter or a
 * timestamp, stripping invalid path characters, and turning a local file into a URL path below a
 * web root. The name finders only probe with Directory.Exists or File.Exists, so a returned name
 * is free only at the moment of the check.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZalnoLia
{
    /// <summary>
    /// The tables hold lower-case suffixes with a leading dot, and the Is*File checks lower-case
    /// their argument, so ".JPG" matches but "jpg" does not; null gives false.
    /// </summary>
    public static class FileTool
    {
        /// <summary>
        ///   视频格式后缀
        /// </summary>
        public static readonly string[] VideoExtension =
        {
            ".mp4", ".avi", ".flv", ".ts", ".mov", ".wmv", ".mkv", ".rmvb", ".rm", ".mpg", ".vod", ".swf", ".3gp"
        };

        /// <summary>
        ///   图片格式后缀
        /// </summary>
        public static readonly string[] PictureExtension =
        {
            ".ico", ".jpg", ".png", ".gif", ".bmp", ".jpeg", ".webp", ".psd", ".tif", ".xbm", ".pjp", ".svgz", ".jfif",
            ".tiff", ".raw", ".svg", ".pjpeg", ".avif"
        };

        /// <summary>
        ///   音频格式后缀
        /// </summary>
        public static readonly string[] AudioExtension =
        {
            ".mp3", ".wmv", ".wma", ".mp2", ".flac", ".midi", ".ra", ".ape", ".aac", ".cda", ".mid", ".aif", ".aiff"
        };

        /// <summary>
        ///   压缩文件格式后缀
        /// </summary>
        public static readonly string[] RarExtension =
        {
            ".rar", ".zip", ".7z", ".gz", ".xz", ".bz2", ".tar"
        };

        /// <summary>
        ///   文档格式后缀
        /// </summary>
        public static readonly string[] DocumentExtension =
        {
            ".txt", ".doc", ".docx", ".ppt", ".pptx", ".pdf", ".ods", ".xls", ".xlsx", ".xltx", ".xltm", ".xlsb", ".xps"
        };

        public static bool IsMediaFile(this string fileend)
        {
            return VideoExtension.Contains(fileend?.ToLower() ?? string.Empty);
        }

        public static bool IsPictureFile(this string fileend)
        {
            return PictureExtension.Contains(fileend?.ToLower() ?? string.Empty);
        }

        public static bool IsRarFile(this string fileend)
        {
            // Any suffix starting with ".part", such as ".part1", also counts as an archive; this
            // prefix test is case-sensitive.
            return RarExtension.Contains(fileend?.ToLower() ?? string.Empty) || fileend?.StartsWith(".part") == true;
        }

        public static bool IsAudioFile(this string fileend)
        {
            return AudioExtension.Contains(fileend?.ToLower() ?? string.Empty);
        }

        public static bool IsDocumentFile(this string fileend)
        {
            return DocumentExtension.Contains(fileend?.ToLower() ?? string.Empty);
        }

        /// <summary>
        ///   获取一个可用的文件夹，自动序列化文件夹名字
        /// </summary>
        /// <param name="path"></param>
        /// <param name="foname"></param>
        /// <param name="create"></param>
        /// <returns></returns>
        public static string GetSafeFolder(this string path, string foname, bool create = false)
        {
            // The bare name is tried first; with "img" and "img0" taken, the result is "img1".
            // Folders are created only when create is true.
            var fop = Path.Combine(path, foname);
            if (!Directory.Exists(fop))
            {
                if (create) Directory.CreateDirectory(fop);
                return fop;
            }

            for (var x = 0; x < int.MaxValue; x++)
            {
                fop = Path.Combine(path, $"{foname}{x}");
                if (!Directory.Exists(fop))
                {
                    if (create) Directory.CreateDirectory(fop);
                    return fop;
                }
            }

            return null;
        }

        /// <summary>
        ///   获取一个可用的文件名，自动序列化
        /// </summary>
        /// <param name="path">文件夹</param>
        /// <param name="fname">希望的名字</param>
        /// <param name="fm">返回地址栏里相对应的名字</param>
        /// <returns>返回最终名字</returns>
        public static string GetSafeFileName(this string path, string fname, out string fm)
        {
            var fpath = Path.Combine(path, fname);
            fm = fname;
            if (!File.Exists(fpath)) return fpath;

            var mainname = Path.GetFileNameWithoutExtension(fname);
            var extname = Path.GetExtension(fname);
            for (var x = 0; x < int.MaxValue; x++)
            {
                // fm gets the bare name that matches the returned path: with "a.txt" and "a0.txt"
                // present, it becomes "a1.txt".
                fm = $"{mainname}{x}{extname}";
                fpath = Path.Combine(path, fm);
                if (!File.Exists(fpath))
                {
                    return fpath;
                }
            }

            return null;
        }

        public static string GetADateFileNameFromPath(this string wordpath, string exet)
        {
            // The name is the local time to ten-millionths of a second plus exet, joined to
            // wordpath with a backslash; if that file exists, the method recurses to get a later
            // time.
            var fpath = $"{wordpath.TrimEnd('\\')}\\{DateTime.Now:yyyy-MM-dd-HH-mm-ss-fffffff}{exet}";

            if (File.Exists(fpath)) return GetADateFileNameFromPath(wordpath, exet);
            return fpath;
        }

        /// <summary>
        /// Only the generated name is returned, not the combined path; after 999999 taken names, it
        /// throws.
        /// </summary>
        public static string GetUniqueFileNameAt(this string path, Func<int, string> formatName)
        {
            for (var x = 0; x < 999999; x++)
            {
                var fname = formatName(x);
                var fpath = Path.Combine(path, fname);
                if (!File.Exists(fpath)) return fname;
            }

            throw new Exception("无法获取唯一文件名");
        }

        /// <summary>
        /// 替换多余目录符
        /// </summary>
        /// <param name="path"></param>
        /// <param name="others">其他非法字符</param>
        /// <returns></returns>
        public static string ReplaceInvalidPathChars(this string path, string others = "")
        {
            // Characters invalid in paths or file names, plus those in others, are removed and the
            // result is trimmed; others goes into the regex bracket class as is.
            return Regex.Replace(path, "[" + new string(Path.GetInvalidPathChars()) + new string(Path.GetInvalidFileNameChars()) + others + "]", string.Empty).Trim();
        }

        /// <summary>
        /// 将文件路径转为uri
        /// </summary>
        /// <param name="lf"></param>
        /// <param name="rootname"></param>
        /// <returns></returns>
        public static string LocalPathToUri(this FileInfo lf, string rootname = "wwwroot")
        {
            var lste = new System.Collections.Generic.List<string> { lf.Name.UrlEncode() };
            // The walk climbs from the file's folder and stops before a folder named rootname, or
            // at the drive root if there is none.
            for (var x = lf.Directory; x != null && x.Name != rootname; x = x.Parent)
            {
                lste.Add(x.Name.UrlEncode());
            }

            var fp = "";
            // Reversing gives root-to-file order: wwwroot\img\a b.png gives "/img/a%20b.png".
            lste.Reverse();
            foreach (var sig in lste) fp += "/" + sig;
            return fp;
        }
    }
}
