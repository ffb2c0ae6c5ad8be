/*
 * Manages the folders the uploader works in. Every subfolder of a root is a work directory that
 * gets sendbox, sent and junkbox subfolders, zip files waiting in sendbox are listed as entries,
 * and files are moved, copied or deleted between these folders. Paths are joined with backslashes,
 * so the layout assumes Windows-style paths. Most file operations catch their own exceptions and
 * only print a Portuguese console message, so callers learn of those failures only from the
 * console.
 */
using Phoenix.Uploader.Domain.Entities;
using Phoenix.Uploader.Application.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Zip;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class WorkDirectoriesService : IWorkDirectoriesService
    {
        /// <summary>
        /// These suffixes are appended directly to a work directory path, so each one starts with a
        /// backslash.
        /// </summary>
        readonly List<string> defaultDirectoryStructure = new List<string> { @"\sendbox", @"\sent", @"\junkbox" };

        public List<string> GetWorkDirectoriesPath(string rootWorkDirectoryPath)
        {
            List<string> workDirectories = new List<string>();
            // Checks the root itself, so a missing root yields an empty list.
            if (Directory.Exists(rootWorkDirectoryPath))
            {
                string[] directories = Directory.GetDirectories(rootWorkDirectoryPath);
                foreach (var dir in directories)
                {
                    // Rechecked because the folder can vanish between listing and this check; each
                    // kept folder gets its subfolders created as a side effect of listing.
                    if (Directory.Exists(dir))
                    {
                        CreateDefaultDirectoryStructure(dir);
                        workDirectories.Add(dir);
                    }
                }
            }

            return workDirectories;
        }

        void CreateDefaultDirectoryStructure(string workDirectoryPath)
        {            
            defaultDirectoryStructure.ForEach(x => {
                CreateDirectory(workDirectoryPath + x);
            });
        }

        void CreateDirectory(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
        }

        public List<ZippedLogEntry> GetAll(string rootWorkDirectoryPath)
        {
            var result = new List<ZippedLogEntry>();
            var workDirectories = GetWorkDirectoriesPath(rootWorkDirectoryPath);

            foreach (var workDir in workDirectories)
            {
                // Only zip files directly inside each sendbox are taken, e.g. root\A\sendbox\x.zip
                // but not root\A\sendbox\old\y.zip.
                Directory.GetFiles(workDir + @"\sendbox", "*.zip", SearchOption.TopDirectoryOnly).ToList()
                    .ForEach(x => { result.Add(new ZippedLogEntry(x)); });
            }

            return result;
        }

        public void DeleteFile(string filePath)
        {
            try
            {
            File.Delete(filePath);
            Console.WriteLine("Deletando o log: " + filePath);
            }
            catch (Exception){ Console.WriteLine("Não consegui deletar o arquivo " + filePath); }
        }

        public void DeleteFolder(string folderPath)
        {
            try
            {
            // Directory.Delete is not recursive, so a folder that still has subfolders or an
            // undeleted file fails, and the failure is only reported.
            Directory.GetFiles(folderPath).ToList().ForEach(filePath => { DeleteFile(filePath); });
            Directory.Delete(folderPath);
        }
            catch (Exception) { Console.WriteLine("Não consegui deletar o diretório " + folderPath); }
        }

        public void DeleteFilesInFolder(string folderPath)
        {
            try
            {
            Directory.GetFiles(folderPath).ToList().ForEach(filePath => { DeleteFile(filePath); });
        }
            catch (Exception) { Console.WriteLine("Não consegui deletar os arquivos no diretório " + folderPath); }

        }

        public void DeleteUnusedBz2Files(string folderPath)
        {
            // Not wrapped in a try, so a missing folder makes GetFiles throw to the caller;
            // failures on single files are still caught by DeleteFile.
            foreach (string file in Directory.GetFiles(folderPath, "*.bz2", SearchOption.TopDirectoryOnly))            
                DeleteFile(file);            
        }

        public void MoveFile(string filePath, string destinationPath, bool deleteFileIfExist)
        {
            // File.Move fails if the destination exists, so the flag clears it first; this delete
            // sits outside any try, and its errors reach the caller.
            if (deleteFileIfExist && File.Exists(destinationPath))
                File.Delete(destinationPath);

            MoveFile(filePath, destinationPath);
        }

        public void MoveFile(string filePath, string destinationPath)
        {
            try
            {
                string dirPath = Path.GetDirectoryName(destinationPath);
                if (!Directory.Exists(dirPath))
                    Directory.CreateDirectory(dirPath);
                File.Move(filePath, destinationPath);
                Console.WriteLine("Movendo o log: " + filePath + " para " + destinationPath);
            }
            catch (Exception)
            {
                Console.WriteLine("Não consegui mover o arquivo " + filePath + " para " + destinationPath);
            }
        }

        public void CopyFile(string filePath, string destinationPath)
        {
            try
            {
                string dirPath = Path.GetDirectoryName(destinationPath);
                if (!Directory.Exists(dirPath))
                    Directory.CreateDirectory(dirPath);
                // Without the overwrite flag, an existing destination makes the copy fail, and the
                // failure is only reported.
                File.Copy(filePath, destinationPath);
                Console.WriteLine("Copiando o log: " + filePath + " para " + destinationPath);
            }
            catch (Exception)
            {
                Console.WriteLine("Não consegui copiar o arquivo " + filePath + " para " + destinationPath);
            }
        }

        public void MoveZipFileToSentFolder(ZippedLogEntry entry)
        {
            // The workspace is the entry's grandparent folder, e.g. root\A\sendbox\x.zip gives
            // root\A, and the file moves to root\A\sent\x.zip, replacing any file already there.
            string workSpacePath = Path.GetDirectoryName(Path.GetDirectoryName(entry.Path));

            string fileName = Path.GetFileName(entry.Path);
            string destinationPath = workSpacePath + @"\sent\" + fileName;
            string filePath = workSpacePath + @"\sendbox\" + fileName;

            MoveFile(filePath, destinationPath, true);
        }

    }
}
