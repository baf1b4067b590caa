// Stand-in for the Google.Apis.Gmail.v1 package (not served on NuGet here): Gmail over a local mail folder.
// The folder is named by the setting SELVENIX_CARPETA_CORREO (default: "correo" under the current directory).
// Received mail: entrada/<id>.eml, its labels in entrada/<id>.etiquetas (one a line; none = INBOX, UNREAD).
// Sent mail: enviados/<id>.eml.
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Services;

namespace Google.Apis.Gmail.v1
{
    public class GmailService
    {
        /// <summary>
        /// The initializer and its credentials are ignored, so no request is authorized or sent
        /// over the network.
        /// </summary>
        public GmailService(BaseClientService.Initializer inicializador)
        {
            Users = new UsersResource();
        }

        public UsersResource Users { get; }

        public class Scope
        {
            public const string GmailModify = "https://www.googleapis.com/auth/gmail.modify";
        }
    }

    public class UsersResource
    {
        public MessagesResource Messages { get; } = new MessagesResource();

        public class MessagesResource
        {
            public AttachmentsResource Attachments { get; } = new AttachmentsResource();

            public ListRequest List(string userId)
            {
                return new ListRequest();
            }

            public GetRequest Get(string userId, string id)
            {
                return new GetRequest(id);
            }

            public ModifyRequest Modify(ModifyMessageRequest body, string userId, string id)
            {
                return new ModifyRequest(body, id);
            }

            public SendRequest Send(Message body, string userId)
            {
                return new SendRequest(body);
            }

            public class ListRequest
            {
                public string LabelIds { get; set; }
                public string Q { get; set; }

                public ListMessagesResponse Execute()
                {
                    // Returns every match in one response, with no MaxResults limit or
                    // NextPageToken, unlike the Gmail API, which pages the list.
                    return clsCarpetaCorreo.listar(LabelIds, Q);
                }
            }

            public class GetRequest
            {
                private readonly string id;

                public GetRequest(string id)
                {
                    this.id = id;
                }

                public Message Execute()
                {
                    return clsCarpetaCorreo.obtener(id);
                }
            }

            public class ModifyRequest
            {
                private readonly ModifyMessageRequest cuerpo;
                private readonly string id;

                public ModifyRequest(ModifyMessageRequest cuerpo, string id)
                {
                    this.cuerpo = cuerpo;
                    this.id = id;
                }

                public Message Execute()
                {
                    return clsCarpetaCorreo.quitarEtiquetas(id, cuerpo.RemoveLabelIds);
                }
            }

            public class SendRequest
            {
                private readonly Message cuerpo;

                public SendRequest(Message cuerpo)
                {
                    this.cuerpo = cuerpo;
                }

                public Message Execute()
                {
                    // Only Raw is read, and other fields such as ThreadId are ignored.
                    return clsCarpetaCorreo.enviar(cuerpo.Raw);
                }
            }

            public class AttachmentsResource
            {
                public GetRequest Get(string userId, string messageId, string id)
                {
                    return new GetRequest(messageId, id);
                }

                public class GetRequest
                {
                    private readonly string idMensaje;
                    private readonly string id;

                    public GetRequest(string idMensaje, string id)
                    {
                        this.idMensaje = idMensaje;
                        this.id = id;
                    }

                    public MessagePartBody Execute()
                    {
                        return clsCarpetaCorreo.obtenerAdjunto(idMensaje, id);
                    }
                }
            }
        }
    }
}
