// Replacement for the 7-Zip plugin `lzma`: hands the 7z reading on to NuGet SharpCompress.
using System.IO;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Common;
using SharpCompress.Readers;

public static class lzma
{
    // Entry count (files only) of the archive that get7zInfo read last.
    public static int trueTotalFiles;
    static string lastFile;

    // Reads the archive's entry list; returns the file count, or -1 when it cannot be read.
    public static int get7zInfo(string file, string tempPath)
    {
        try
        {
            using (var archive = SevenZipArchive.Open(file))
            {
                lastFile = file;
                trueTotalFiles = archive.Entries.Count(e => !e.IsDirectory);
                return trueTotalFiles;
            }
        }
        catch (System.Exception)
        {
            trueTotalFiles = 0;
            return -1;
        }
    }

    // Total unpacked size of the archive (the last one read by get7zInfo when file is null).
    public static long get7zSize(string file, string tempPath, string entry)
    {
        using (var archive = SevenZipArchive.Open(file ?? lastFile))
            return archive.Entries.Where(e => entry == null || e.Key == entry).Sum(e => e.Size);
    }

    // Unpacks the archive (or only `entry`) into outDir; progress counts the files written so far.
    // Returns 1 on success; a damaged archive throws, as the callers expect.
    public static int doDecompress7zip(string file, string outDir, ref int progress, bool largeFiles, bool fullPaths, string entry = null)
    {
        Directory.CreateDirectory(outDir);
        using (var archive = SevenZipArchive.Open(file))
        using (var reader = archive.ExtractAllEntries())
        {
            var options = new ExtractionOptions { ExtractFullPath = fullPaths, Overwrite = true };
            while (reader.MoveToNextEntry())
            {
                if (reader.Entry.IsDirectory || (entry != null && reader.Entry.Key != entry))
                    continue;
                reader.WriteEntryToDirectory(outDir, options);
                progress++;
            }
        }
        return 1;
    }
}
