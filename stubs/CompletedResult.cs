// Stand-in helper for the XNA 4.0 console services in this folder (not part of MonoGame): the
// IAsyncResult that their Begin* calls hand back, signalled once the call has completed.
using System;
using System.Threading;

namespace Microsoft.Xna.Framework
{
    internal class CompletedResult : IAsyncResult
    {
        readonly ManualResetEvent done = new ManualResetEvent(false);

        public CompletedResult(object state)
        {
            AsyncState = state;
        }

        public object AsyncState { get; }
        public object Value { get; private set; }
        public WaitHandle AsyncWaitHandle => done;
        public bool CompletedSynchronously => IsCompleted;
        public bool IsCompleted { get; private set; }

        public void Complete(object value = null)
        {
            Value = value;
            IsCompleted = true;
            done.Set();
        }
    }
}
