/*
 * Declares serializing an object into a ByteWriter and back from a ByteReader.
 */
namespace PriviZo.Devices
{
    public interface IStreamData
    {
        void ToStream(ByteWriter writer);

        void FromStream(ByteReader reader);
    }
}
