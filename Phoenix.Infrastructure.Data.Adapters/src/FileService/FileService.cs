using Phoenix.Application.Interfaces.Services.FileService;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Phoenix.Infrastructure.Data.Adapters.Services.FileService
{
    /// <summary>
    /// Responsável por ler e gravar o conteúdo dos arquivos de registros.
    /// </summary>
    public sealed class FileService : IFileService
    {
        #region Methods

        /// <summary>
        /// Responsável por ler todo o conteúdo de um arquivo.
        /// </summary>
        public List<byte> GetAllContent(in string filePath)
            => File.ReadAllBytes(filePath).ToList();

        /// <summary>
        /// Responsável por acrescentar dados ao final de um arquivo, criando-o se não existir.
        /// </summary>
        public async Task AppendContentToFile(string filePath, byte[] buffer, int offset, int count)
        {
            using (var stream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.Read))
                await stream.WriteAsync(buffer, offset, count);
        }

        #endregion
    }
}
