/*
 * Event arguments carrying one untyped result object to a callback.
 */
namespace FortisBluePrinting
{
    using System;

    public class ClientEventArgs : EventArgs
    {
        public object Object { get; set; }
    }
}
