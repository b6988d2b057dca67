namespace ObroTor
{
    /// <summary>
    /// A reply of the fishing game's HTTP side: the HTTP status, the body as text, and whether the
    /// request got no reply at all. A status of 303 carries a ResponseFishingJoy error in data.
    /// </summary>
    public class ResponseData
    {
        public bool isTimeOut;
        public int errorCode;
        public int statusCodeFishingJoy;
        public string data;
    }
}
