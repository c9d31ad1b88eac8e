/*
 * Carries one published block of samples, possibly null, to handlers.
 */
using System;

namespace JalvaVio.Data
{
    public class PublishDataEventArgs : EventArgs
    {
        public double[,] Data { get; set; }
    }
}
