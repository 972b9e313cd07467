/*
 * Event delegate shapes that pass only the event arguments, without a sender, in sync and async
 * forms, optionally returning a value.
 */
namespace Quabelix.PulseSharp.Internal
{
    public delegate void EventHandler<TEventArgs>(TEventArgs e) where TEventArgs : EventArgs;
    public delegate TReturn EventHandler<TReturn, TEventArgs>(TEventArgs e) where TEventArgs : EventArgs;
    
    public delegate Task AsyncEventHandler<TEventArgs>(TEventArgs e) where TEventArgs : EventArgs;
    public delegate Task<TReturn> AsyncEventHandler<TReturn, TEventArgs>(TEventArgs e) where TEventArgs : EventArgs;
}
