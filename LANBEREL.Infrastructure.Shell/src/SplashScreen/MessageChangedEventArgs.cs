/*
 * Carries an update holding either a text message or a progress percentage. Each constructor sets
 * one value and leaves the other null.
 */
using System;

namespace LANBEREL.Infrastructure.Shell.SplashScreen
{
    public class MessageChangedEventArgs : EventArgs
    {
        public MessageChangedEventArgs(string message)
        {
            Message = message;
        }
        public MessageChangedEventArgs(int percent)
        {
            Percent = percent;
        }
        public string Message { get; private set; }
        public int? Percent { get; private set; }
    }
}
