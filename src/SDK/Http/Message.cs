/*
 * One buffered server reply: the request type it answers and the raw bytes of the response body.
 */
namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// 服务器回包: 请求的action和回包内容
    /// </summary>
    public class Message
    {
        public string Type;
        public byte[] Payload;

        public Message(string type, byte[] payload)
        {
            Type = type;
            Payload = payload;
        }
    }
}
