/*
 * Converts an object to a string and back, and reads one from a file path.
 */
namespace Ixbetix.CruiseControlNet.FacadeInterface.SerializerModule
{
    public interface ISerializer<TSerialize>
    {
        string Serialize(TSerialize serializeObject);

        TSerialize DeSerialize(string serializedString);

        TSerialize DeSerializeFile(string filePath);
    }
}
