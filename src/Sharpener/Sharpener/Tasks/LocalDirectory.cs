/*
 * Returns a DirectoryInfo for the path, creating the directory first if missing and leaving an
 * existing one untouched.
 */
using System.IO;

namespace Sharpener.Tasks
{
	public class LocalDirectory
	{
		public static DirectoryInfo Setup(string savePath)
		{
            DirectoryInfo _di;
            if (!Directory.Exists(savePath))
            {
                _di = Directory.CreateDirectory(savePath);
            }
            else
            {
                _di = new DirectoryInfo(savePath);
            }

            return _di;
		}
	}
}
