namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class StreamingServer
    {
        protected partial class StreamingEventVPU
        {
            /// <summary>
            /// Settings of the VPU event handler of its own; it has none beyond the shared ones
            /// (StreamingEventBase.Parameter).
            /// </summary>
            public struct ParameterVPU
            {
            }
        }

        protected partial class StreamingEventFE
        {
            /// <summary>
            /// Settings of the FE event handler of its own; it has none beyond the shared ones
            /// (StreamingEventBase.Parameter).
            /// </summary>
            public struct ParameterFE
            {
            }
        }
    }
}
