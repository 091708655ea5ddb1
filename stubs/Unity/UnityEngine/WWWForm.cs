// Stand-in for UnityEngine.WWWForm (Unity's engine is not available here): the fields of a
// multipart/form-data POST that WWW sends.
using System.Net.Http;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly MultipartFormDataContent Content = new MultipartFormDataContent();

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            // A null fileName throws here; Unity sends it as file.dat.
            Content.Add(new ByteArrayContent(contents), fieldName, fileName);
        }
    }
}
