// Stand-in for the Google.Apis.Gmail.v1 package (not served on NuGet here): the Gmail data classes that libSelvenix uses.
using System.Collections.Generic;

namespace Google.Apis.Gmail.v1.Data
{
    public class ListMessagesResponse
    {
        public IList<Message> Messages { get; set; }
    }

    public class Message
    {
        public string Id { get; set; }
        // Mensaje MIME completo en base64url.
        public string Raw { get; set; }
        public MessagePart Payload { get; set; }
    }

    public class MessagePart
    {
        public string Filename { get; set; }
        public IList<MessagePartHeader> Headers { get; set; }
        public MessagePartBody Body { get; set; }
        public IList<MessagePart> Parts { get; set; }
    }

    public class MessagePartBody
    {
        public string AttachmentId { get; set; }
        // Contenido en base64url.
        public string Data { get; set; }
    }

    public class MessagePartHeader
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class ModifyMessageRequest
    {
        public IList<string> RemoveLabelIds { get; set; }
    }
}
