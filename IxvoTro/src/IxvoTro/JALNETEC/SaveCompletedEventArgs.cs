using System;
using System.ComponentModel;

namespace IxvoTro.JALNETEC
{
    /// <summary>
    /// What SaveCompletedEventHandler hands on when a ticket service save completes.
    /// </summary>
    public class SaveCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SaveCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState)
        {
        }
    }
}
