/*
 * File-system operations under a root work directory: listing work folders and zipped log entries;
 * deleting files, folders, folder contents and unused bz2 files; and moving or copying files,
 * including moving a zip entry to a sent folder. One MoveFile overload takes a flag for an already
 * existing file.
 */
using Phoenix.Uploader.Domain.Entities;
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IWorkDirectoriesService
{
    List<string> GetWorkDirectoriesPath(string rootWorkDirectoryPath);
    List<ZippedLogEntry> GetAll(string rootWorkDirectoryPath);
    void DeleteFile(string filePath);
    void DeleteFolder(string folderPath);
    void DeleteFilesInFolder(string folderPath);
    public void DeleteUnusedBz2Files(string folderPath);
    void MoveFile(string filePath, string destinationPath, bool deleteFileIfExist);
    void MoveFile(string filePath, string destinationPath);
    void CopyFile(string filePath, string destinationPath);
    void MoveZipFileToSentFolder(ZippedLogEntry entry);
}
