// Stand-in for the Google.Apis.Gmail.v1 package (not served on NuGet here): Gmail over a local mail folder.
namespace Google.Apis.Gmail.v1
{
    public class GmailService
    {
    }
}
