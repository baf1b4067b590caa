// Stand-in for the AWSSDK.SimpleEmailV2 package (not served on NuGet here): the request classes that libSelvenix fills.
using System.Collections.Generic;

namespace Amazon.SimpleEmailV2.Model
{
    public class SendEmailRequest
    {
        public string FromEmailAddress { get; set; }
        public Destination Destination { get; set; }
        public EmailContent Content { get; set; }
    }

    public class SendEmailResponse
    {
        public string MessageId { get; set; }
    }

    public class Destination
    {
        public List<string> ToAddresses { get; set; }
    }

    public class EmailContent
    {
        public Message Simple { get; set; }
    }

    public class Message
    {
        public Content Subject { get; set; }
        public Body Body { get; set; }
    }

    /// <summary>
    /// The SDK's Body also carries a Text part; this stub offers only Html.
    /// </summary>
    public class Body
    {
        public Content Html { get; set; }
    }

    public class Content
    {
        public string Charset { get; set; }
        public string Data { get; set; }
    }
}
