/*
 * Leaves an empty file at the path; an existing one is opened, closed and deleted before
 * recreation.
 */
using System.IO;

namespace Sharpener.Tasks
{
    public class LocalFile
    {
        public static void Setup(string fullFileName)
        {
            if (File.Exists(fullFileName))
            {
                File.Open(fullFileName, FileMode.Open).Close();
                File.Delete(fullFileName);
            }

            File.Create(fullFileName).Close();
        }
    }
}
