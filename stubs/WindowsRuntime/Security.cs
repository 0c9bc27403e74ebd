// Stand-in for Windows.Security: hashing over System.Security.Cryptography, the certificate error
// kinds, and the device information of the stand-in device.
using System;
using System.Security.Cryptography;
using Windows.Storage.Streams;
using StreamBuffer = Windows.Storage.Streams.Buffer;

namespace Windows.Security.Cryptography
{
    public static class CryptographicBuffer
    {
        public static string EncodeToHexString(IBuffer buffer) => Convert.ToHexString(((StreamBuffer)buffer).Bytes).ToLowerInvariant();
    }
}

namespace Windows.Security.Cryptography.Core
{
    public static class HashAlgorithmNames
    {
        public static string Sha256 => "SHA256";
    }

    public sealed class HashAlgorithmProvider
    {
        private HashAlgorithmProvider(string algorithm) { AlgorithmName = algorithm; }

        public string AlgorithmName { get; }
        public uint HashLength => AlgorithmName == "SHA256" ? 32u : throw new NotSupportedException(AlgorithmName);

        /// <summary>
        /// Only SHA256 opens here, and any other name throws NotSupportedException. The platform
        /// also opens MD5, SHA1, SHA384 and SHA512.
        /// </summary>
        public static HashAlgorithmProvider OpenAlgorithm(string algorithm) => algorithm == "SHA256" ? new HashAlgorithmProvider(algorithm) : throw new NotSupportedException(algorithm);

        public IBuffer HashData(IBuffer data) => new StreamBuffer(SHA256.HashData(((StreamBuffer)data).Bytes));
    }
}

namespace Windows.Security.Cryptography.Certificates
{
    public enum ChainValidationResult { Trusted, Untrusted, Revoked, Expired, IncompleteChain, InvalidSignature, WrongUsage, InvalidName, InvalidCertificateAuthorityPolicy, BasicConstraintsError, UnknownCriticalExtension, RevocationInformationMissing, RevocationFailure, OtherErrors }
}

namespace Windows.Security.ExchangeActiveSyncProvisioning
{
    public sealed class EasClientDeviceInformation
    {
        private readonly DeviceState device = DeviceState.Load();

        public string SystemManufacturer => device.Manufacturer;
        public string SystemFirmwareVersion => device.FirmwareVersion;
        public string SystemHardwareVersion => device.HardwareVersion;
    }
}
