using System;
using System.Collections.Generic;

namespace µLeechDotNet
{
    /// <summary>
    /// One folder entry of a parsed listing. Date and Time hold text built by the parser, and
    /// Rights is empty for Windows listings.
    /// </summary>
    public class ClassFTPDirectoryName
    {
        /// <summary>
        /// File Name
        /// </summary>
        public readonly string Name;
        /// <summary>
        /// Date
        /// </summary>
        public readonly string Date;
        /// <summary>
        /// Time
        /// </summary>
        public readonly string Time;
        /// <summary>
        /// True = AM, false = PM
        /// </summary>
        public readonly bool AM;
        /// <summary>
        /// Rights (Unix)
        /// </summary>
        public readonly string Rights;

        public ClassFTPDirectoryName(string FileName, string FileDate, string FileTime, bool FileAM, string FileRights)
        {
            this.Name = FileName;
            this.Date = FileDate;
            this.Time = FileTime;
            this.AM = FileAM;
            this.Rights = FileRights;
        }
        /// <summary>
        /// function use for sorting  Files
        /// </summary>
        /// <param name="p1">param1</param>
        /// <param name="p2">param2</param>
        /// <returns>Indicates whether this instance of  Files precedes follows, or appears in the same position in the sort order as the value parameter.</returns>
        public static int CompareTo(ClassFTPDirectoryName p1, ClassFTPDirectoryName p2)
        {
            // Case-insensitive because both names are lowercased with the current culture. Throws
            // if either entry or its Name is null.
            return p1.Name.ToLower().CompareTo(p2.Name.ToLower());
        }
    }

    /// <summary>
    /// A file entry. Size is 0 when the listing's size text is not a number, because TryParse sets
    /// 0 on failure.
    /// </summary>
    public class ClassFTPFileName : ClassFTPDirectoryName
    {
        /// <summary>
        /// Size
        /// </summary>
        public readonly int Size;
        public ClassFTPFileName(string FileName, int FileSize, string FileDate, string FileTime, bool FileAM, string FileRights)
            : base(FileName, FileDate, FileTime, FileAM, FileRights)
        {
            this.Size = FileSize;
        }

        /// <summary>
        /// function use for sorting  Files
        /// </summary>
        /// <param name="p1">param1</param>
        /// <param name="p2">param2</param>
        /// <returns>Indicates whether this instance of  Files precedes follows, or appears in the same position in the sort order as the value parameter.</returns>
        public new static int CompareTo(ClassFTPFileName p1, ClassFTPFileName p2)
        {
            // Hides the base method and keeps the same name-only order, so size, date and rights
            // never affect it.
            return p1.Name.ToLower().CompareTo(p2.Name.ToLower());
        }
    }

    /// <summary>
    /// Connect sorts folders with this. Unlike the static CompareTo, it does not lowercase, and it
    /// uses culture-sensitive string.CompareTo. A null x sorts before a non-null y.
    /// </summary>
    public class DirectoryComparer : IComparer<ClassFTPDirectoryName>
    {
        public int Compare(ClassFTPDirectoryName x, ClassFTPDirectoryName y)
        {
            int tam = 0;
            if (x == null)
            {
                if (y == null)
                    tam = 0;
                else
                    tam = -1;
            }
            else
                tam = x.Name.CompareTo(y.Name);

            return tam;
        }
    }
    /// <summary>
    /// Same ordering as DirectoryComparer, applied to files.
    /// </summary>
    public class FileComparer : IComparer<ClassFTPFileName>
    {
        public int Compare(ClassFTPFileName x, ClassFTPFileName y)
        {
            int tam = 0;
            if (x == null)
            {
                if (y == null)
                    tam = 0;
                else
                    tam = -1;
            }
            else
                tam = x.Name.CompareTo(y.Name);

            return tam;
        }
    }
}
