// Stand-in for the notification service's client (namespaces Firebase, Firebase.Messaging). No
// service can be reached here: the dependency check answers Available, a subscriber to
// TokenReceived is handed a registration token made on this machine, and a message that the host
// sends through Deliver reaches MessageReceived.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableDisabled, UnavailableInvalid, UnavilableMissing, UnavailablePermission, UnavailableUpdaterequired, UnavailableUpdating, UnavailableOther }

    public sealed class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
    }
}

namespace Firebase.Messaging
{
    public sealed class FirebaseMessage
    {
        public string From { get; internal set; }
    }

    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; }
        internal TokenReceivedEventArgs(string token) { Token = token; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message { get; }
        internal MessageReceivedEventArgs(FirebaseMessage message) { Message = message; }
    }

    public static class FirebaseMessaging
    {
        static readonly string token = Guid.NewGuid().ToString("N");
        static EventHandler<MessageReceivedEventArgs> messageReceived;

        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add => value?.Invoke(null, new TokenReceivedEventArgs(token));
            remove { }
        }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived
        {
            add => messageReceived += value;
            remove => messageReceived -= value;
        }

        /// <summary>The host's part: a message from the given sender arrives.</summary>
        public static void Deliver(string from)
            => messageReceived?.Invoke(null, new MessageReceivedEventArgs(new FirebaseMessage { From = from }));
    }
}
