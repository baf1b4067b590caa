/*
 * Sends HTML e-mail through the Amazon SES v2 client in the US East (Ohio) region, with sender and
 * credentials decrypted by clsHelpers.desEncriptarAES on every send. The constructor writes static
 * fields, so each new instance overwrites the values seen by all instances. enviarCorreoHtml turns
 * the message's recipients into an address list and blocks until the send finishes. enviarPrueba
 * sends a fixed test message through it.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace libSelvenix
{
    public class clsEmailAws
    {
        public clsEmailAws(string _nombreUsuario, string _directorio = @"C:\Selvenix\Selvenix\")
        {
            directorio = _directorio;
            nombreUsuario = _nombreUsuario;
        }
        private static string directorio = string.Empty;
        private static string nombreUsuario = string.Empty;

        public void enviarCorreoHtml(modCorreoElectronico mail)
        {
            string SENDER = clsHelpers.desEncriptarAES("DKliuForyo/aAVSBO8XE+f3ePcI7CYOv+ysdbFt/75k=");
            
            string SMTP_USERNAME = clsHelpers.desEncriptarAES("vUnz6sgs/YS8/5LD/7l9pNdCJprece8OIXlAYMWQfB0=");
            string SMTP_PASSWORD = clsHelpers.desEncriptarAES("Vwfl71swhfdERUe9UmvgTAesa9RdgR2JdEDCLVOp9Mh8eKOIDpd4m3n6tjd3vOoG");
            // Semicolon-separated recipients become comma-separated, and each entry is sent as its
            // own address.
            mail.Para = mail.Para.Replace(";", ",");
            // Para is changed on the caller's object, and a null Para throws before any client is
            // created. The split below drops empty entries and trims spaces, so "a; b;" becomes
            // the addresses "a" and "b" in a single request.
            using (var client = new Amazon.SimpleEmailV2.AmazonSimpleEmailServiceV2Client(SMTP_USERNAME, SMTP_PASSWORD, Amazon.RegionEndpoint.USEast2))
            {
                // ServicePointManager sets TLS 1.2 process-wide, so this affects every other
                // connection of the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var sendRequest = new Amazon.SimpleEmailV2.Model.SendEmailRequest
                {
                    FromEmailAddress = SENDER,
                    Destination = new Amazon.SimpleEmailV2.Model.Destination
                    {
                        ToAddresses =
                        new List<string>(Array.ConvertAll(mail.Para.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), s => s.Trim()))
                    },
                    Content = new Amazon.SimpleEmailV2.Model.EmailContent
                    {
                        Simple = new Amazon.SimpleEmailV2.Model.Message
                        {
                            Subject = new Amazon.SimpleEmailV2.Model.Content
                            {
                                Charset = "UTF-8",
                                Data = mail.Asunto,
                            },
                            Body = new Amazon.SimpleEmailV2.Model.Body
                            {
                                Html = new Amazon.SimpleEmailV2.Model.Content
                                {
                                    Charset = "UTF-8",
                                    Data = mail.Cuerpo,
                                },
                            }
                        }
                    }
                };
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // The send task is waited on, so the client stays alive until the request
                // completes and failures surface here.
                client.SendEmailAsync(sendRequest).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Sends a fixed subject and body to a fixed support address, running the full send path
        /// including decryption and the SES call.
        /// </summary>
        public void enviarPrueba()
        {
            modCorreoElectronico mail = new modCorreoElectronico();
            mail.Asunto = "prueba de envío";
            mail.Cuerpo = "este es un correo de prueba";
            mail.Para = "soporte@correo.example";
            this.enviarCorreoHtml(mail);
        }
    }
}
