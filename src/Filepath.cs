using System.IO;

namespace NSFCalendarToICS
{
    /// <summary>
    /// Writes the ICS files. AppendFile keeps its stream open in FileHandle until the next append
    /// or until the caller closes it.
    /// </summary>
    public static class Filepath
    {
        #region Variable Declaration
        public static FileStream FileHandle = null;
        #endregion

        #region Methods
        /// <summary>
        /// Creates the file, or empties it, and writes p_bytes when they are not null.
        /// </summary>
        public static void createfile(string p_strPath, byte[] p_bytes)
        {
            using (FileStream objStream = File.Create(p_strPath))
            {
                if (p_bytes != null)
                {
                    objStream.Write(p_bytes, 0, p_bytes.Length);
                }
            }
        }

        /// <summary>
        /// Closes the previous handle, then opens the file for append and writes p_bytes.
        /// </summary>
        public static void AppendFile(string p_strPath, byte[] p_bytes)
        {
            if (FileHandle != null)
            {
                FileHandle.Close();
            }
            FileHandle = new FileStream(p_strPath, FileMode.Append, FileAccess.Write);
            FileHandle.Write(p_bytes, 0, p_bytes.Length);
        }
        #endregion
    }
}
