/*
 * Handler signatures for scanning, each taking a sender and an event args object. Completion and
 * per-file handlers share ScanEventArgs, and both failure handlers share ScanFailureEventArgs.
 */
namespace ICSharpCode.SharpZipLib.Core
{
    public delegate void CompletedFileHandler(object sender, ScanEventArgs e);
    public delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);
    public delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);
    public delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);
    public delegate void ProcessFileHandler(object sender, ScanEventArgs e);
    public delegate void ProgressHandler(object sender, ProgressEventArgs e);
}
