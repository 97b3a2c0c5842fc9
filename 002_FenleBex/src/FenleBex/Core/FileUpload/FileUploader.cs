/*
 * Posts a byte array to a URL and returns a success flag with a message instead of throwing: true
 * and an empty string on a 2xx reply, otherwise false with the status code and reason phrase or
 * the caught exception's text.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace FenleBex.Core.FileUpload
{
    public static class FileUploader
    {
        public static async Task<Tuple<bool, string>> PostFile(string szURL, byte[] ucData, CancellationToken cancellationToken)
        {
            try 
            { 
                // A new client is created for every call and is disposed when the call ends.
                using (var client = new HttpClient())
                using (var content = new ByteArrayContent(ucData))
                using (var response = await client.PostAsync(szURL, content, cancellationToken).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return new Tuple<bool, string>(false, $"{response.StatusCode} - {response.ReasonPhrase}");
                    }
                }
            }
            catch(Exception ex)
            {
                // Cancellation through the token also throws and lands here, so callers see it as
                // an ordinary failed post.
                return new Tuple<bool, string>(false, "Failed to post (" + ex.Message + ")");
            }

            return new Tuple<bool, string>(true, "");
        }
    }
}
