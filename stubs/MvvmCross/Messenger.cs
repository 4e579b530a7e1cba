// Working replacement for MvvmCross's messenger plugin: publish/subscribe by message type.
namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>
    /// A weak subscription lives as long as its token is referenced; a strong one until it is unsubscribed.
    /// </summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        internal MvxSubscriptionToken(Action<MvxSubscriptionToken> dispose)
        {
            _dispose = dispose;
        }

        private readonly Action<MvxSubscriptionToken> _dispose;
        internal object Action { get; set; }

        public Guid Id { get; } = Guid.NewGuid();

        public void Dispose() => _dispose(this);
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private sealed class Subscription
        {
            public Type MessageType;
            public WeakReference<MvxSubscriptionToken> WeakToken;
            public MvxSubscriptionToken StrongToken;

            public MvxSubscriptionToken Token => StrongToken ?? (WeakToken.TryGetTarget(out var token) ? token : null);
        }

        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            var token = new MvxSubscriptionToken(Remove) { Action = deliveryAction };
            lock (_subscriptions)
            {
                _subscriptions.Add(new Subscription
                {
                    MessageType = typeof(TMessage),
                    WeakToken = new WeakReference<MvxSubscriptionToken>(token),
                    StrongToken = reference == MvxReference.Strong ? token : null
                });
            }
            return token;
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage => Remove(token);

        private void Remove(MvxSubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Token == null || s.Token == token);
            }
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<Action<TMessage>> actions;
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Token == null);
                // Subscribers to a base message type also receive derived messages here. MvvmCross
                // delivers only to subscribers of the message's own type.
                actions = _subscriptions
                    .Where(s => s.MessageType.IsAssignableFrom(message.GetType()))
                    .Select(s => s.Token?.Action as Action<TMessage>)
                    .Where(a => a != null)
                    .ToList();
            }
            foreach (var action in actions)
            {
                action(message);
            }
        }
    }
}
