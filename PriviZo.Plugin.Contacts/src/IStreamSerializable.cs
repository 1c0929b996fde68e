using System.IO;

/// <summary>
/// Offers method implementations that must be defined in order to allow for
/// serialization and deserialization to and from a Stream.
/// </summary>
namespace PriviZo.Plugin
{
    /// <summary>
    /// Implementers must read fields in the same order and format they write them, or a read stream
    /// will not round-trip.
    /// </summary>
    public interface IStreamSerializable
    {
        void WriteStream(Stream stream);

        void ReadStream(Stream stream);
    }
}
