using BizMock.Adapter;

namespace BizMock
{
    /// <summary>
    /// Messages that a test submits to BizTalk: saved to the BizMock folder for the BizMock adapter of their port.
    /// </summary>
    public static class Submit
    {
        /// <summary>
        /// This only captures the message. Nothing reaches BizTalk until To is called.
        /// </summary>
        public static RequestSubmission Request(BizMockMessage message)
        {
            return new RequestSubmission(message);
        }

        public static ResponseSubmission Response(BizMockMessage message)
        {
            return new ResponseSubmission(message);
        }

        public static ResponseSubmission Response(string file)
        {
            return Response(new BizMockMessage(file));
        }

        /// <summary>
        /// Requests and responses alike are saved as a request message at the port's address, for
        /// that port's BizMock adapter to pick up.
        /// </summary>
        internal static void Save(BizMockMessage message, PortArtifact port)
        {
            BizMockFiles.Save(message.ToMessage().CreateRequestMessage(BizMockFiles.Factory), port.Address, true);
        }
    }

    /// <summary>
    /// Each submission type accepts only its own kind of port, so a response cannot be aimed at a
    /// receive location.
    /// </summary>
    public class RequestSubmission
    {
        private readonly BizMockMessage _message;

        internal RequestSubmission(BizMockMessage message)
        {
            _message = message;
        }

        /// <summary>
        /// To a receive location, one-way or request-response.
        /// </summary>
        public void To(ReceiveLocationArtifact location)
        {
            Submit.Save(_message, location);
        }
    }

    public class ResponseSubmission
    {
        private readonly BizMockMessage _message;

        internal ResponseSubmission(BizMockMessage message)
        {
            _message = message;
        }

        /// <summary>
        /// The response to the request that a solicit-response port sent.
        /// </summary>
        public void To(SolicitResponsePortArtifact port)
        {
            Submit.Save(_message, port);
        }
    }
}
