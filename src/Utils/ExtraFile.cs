/*
 * Rotates numbered backups before a file is replaced: with backupMax 3 and log.txt, log_3.txt is
 * deleted, log_2 and log_1 each move up one number, and log.txt becomes log_1.txt.
 */
using System.IO;

namespace Cynovan.Utils
{
  /// File helpers
  public static class ExtraFile
  {
    /// Rename an existing file into a numbered backup, keeping at most backupMax backups.
    public static void PreserveBackupFiles(string filePath, byte backupMax, string backupExtension)
    {
      if (backupMax < 1 || !File.Exists(filePath))
        return;
      // Numbers are zero-padded to the digit count of backupMax, so 12 gives D2 and names like
      // log_01.
      string numberFormat = "D" + backupMax.ToString().Length.ToString();
      // An empty extension keeps the file's own extension.
      if (backupExtension == string.Empty)
        backupExtension = Path.GetExtension(filePath);
      string basePath = string.Concat(Path.GetDirectoryName(filePath), Path.DirectorySeparatorChar,
        Path.GetFileNameWithoutExtension(filePath), "_");
      string destinationPath = basePath + backupMax.ToString(numberFormat) + backupExtension;
      if (File.Exists(destinationPath))
        File.Delete(destinationPath);
      while (backupMax > 1)
      {
        --backupMax;
        string sourcePath = basePath + backupMax.ToString(numberFormat) + backupExtension;
        if (File.Exists(sourcePath))
          File.Move(sourcePath, destinationPath);
        destinationPath = sourcePath;
      }
      File.Move(filePath, destinationPath);
    }
  }
}
