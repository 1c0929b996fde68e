/*
 * Declares a channel that queries tables and executes requests over byte streams, exposing a
 * notification event, timeout and last exception.
 */
namespace PriviZo.Devices
{
    public interface IChannel
    {
        event System.EventHandler<NotifyEventArgs> Notify;

        int TimeOut { get; set; }

        ChannelException LastException { get; }

        /// <summary>
        /// The generic forms return types bound to IStreamData instead of a raw ByteReader.
        /// </summary>
        T QueryEntities<T>(string tableName, string[] columns, string condition, string sort) where T : IStreamData;

        ByteReader QueryEntities(string tableName, string[] columns, string condition, string sort);

        void Execute(IStreamData entity);

        ByteReader Execute(ByteWriter writer);

        void ExecuteVoid(ByteWriter writer);

        T Execute<T>(IStreamData entity) where T : IStreamData;

    }
}
