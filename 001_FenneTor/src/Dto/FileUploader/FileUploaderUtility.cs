/*
 * Gives the size and SHA-256 hex digest of one StorageFile. GetContentLengthAsync reads the size
 * from the file's basic properties. GetFileMessageDigest reads the whole file into a buffer and
 * hands it to GetMessageDigest; a missing file yields an empty digest, while other errors
 * propagate.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.Security.Cryptography;
using Windows.Security.Cryptography.Core;
using Windows.Storage;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;

namespace FenneTor.Dto.FileUploader
{
    internal class FileUploaderUtility
    {
        public StorageFile fileToBeUploaded;
        /// <summary>
        /// The algorithm name passed to HashAlgorithmProvider.OpenAlgorithm on every digest.
        /// </summary>
        private string algorithmName = HashAlgorithmNames.Sha256;

        public FileUploaderUtility(StorageFile file)
        {
            fileToBeUploaded = file;
        }

        public async Task<ulong> GetContentLengthAsync()
        {
            BasicProperties properties = await fileToBeUploaded.GetBasicPropertiesAsync();
            return properties.Size;
        }

        public async Task<string> GetFileMessageDigest()
        {
            string digest = string.Empty;
            try
            {
                // The entire file is loaded into memory before hashing.
                IBuffer buffer = await FileIO.ReadBufferAsync(fileToBeUploaded);
                digest = GetMessageDigest(buffer);
            }
            catch (FileNotFoundException)
            {
            }
            return digest;
        }

        public string GetMessageDigest(IBuffer buffUtf8Msg)
        {
            HashAlgorithmProvider provider = HashAlgorithmProvider.OpenAlgorithm(algorithmName);
            IBuffer hash = provider.HashData(buffUtf8Msg);
            // A SHA-256 hash is 32 bytes; any other length throws instead of returning a wrong
            // digest.
            if (hash.Length != provider.HashLength)
            {
                throw new Exception("There was an error creating the hash");
            }
            // The 32 bytes become a 64-character hex string.
            return CryptographicBuffer.EncodeToHexString(hash);
        }
    }
}
