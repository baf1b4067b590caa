// Stand-in for the AWSSDK.SimpleEmailV2 package (not served on NuGet here): instead of calling SES, each message
// is written as a MIME file enviados/<MessageId>.eml in the mail folder named by the setting SELVENIX_CARPETA_CORREO
// (default: "correo" under the current directory).
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Amazon.Runtime;
using Amazon.SimpleEmailV2.Model;
using MimeKit;
using MimeKit.Text;

namespace Amazon.SimpleEmailV2
{
    public class AmazonSimpleEmailServiceV2Client : IDisposable
    {
        private readonly AWSCredentials credenciales;
        private readonly RegionEndpoint region;

        public AmazonSimpleEmailServiceV2Client(string awsAccessKeyId, string awsSecretAccessKey, RegionEndpoint region)
        {
            credenciales = new BasicAWSCredentials(awsAccessKeyId, awsSecretAccessKey);
            this.region = region;
        }

        public Task<SendEmailResponse> SendEmailAsync(SendEmailRequest request)
        {
            // Sin par de llaves no se puede firmar la peticion.
            ImmutableCredentials llaves = credenciales.GetCredentials();
            if (llaves == null || string.IsNullOrEmpty(llaves.AccessKey) || string.IsNullOrEmpty(llaves.SecretKey))
                throw new AmazonClientException("No se indicaron las credenciales de AWS.");
            MimeMessage mensaje = new MimeMessage();
            mensaje.From.Add(InternetAddress.Parse(request.FromEmailAddress));
            foreach (string para in request.Destination.ToAddresses)
                mensaje.To.AddRange(InternetAddressList.Parse(para));
            Content asunto = request.Content.Simple.Subject;
            Content html = request.Content.Simple.Body.Html;
            mensaje.Subject = asunto.Data;
            TextPart cuerpo = new TextPart(TextFormat.Html);
            cuerpo.SetText(Encoding.GetEncoding(html.Charset ?? "UTF-8"), html.Data ?? string.Empty);
            mensaje.Body = cuerpo;
            mensaje.Headers.Add("X-SES-Region", region.SystemName);

            string id = Guid.NewGuid().ToString("N");
            string carpeta = Environment.GetEnvironmentVariable("SELVENIX_CARPETA_CORREO");
            if (string.IsNullOrEmpty(carpeta))
                carpeta = Path.Combine(Directory.GetCurrentDirectory(), "correo");
            carpeta = Path.Combine(carpeta, "enviados");
            Directory.CreateDirectory(carpeta);
            mensaje.WriteTo(Path.Combine(carpeta, id + ".eml"));
            return Task.FromResult(new SendEmailResponse { MessageId = id });
        }

        public void Dispose()
        {
        }
    }
}
