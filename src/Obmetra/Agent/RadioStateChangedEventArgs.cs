/*
 * Event data carrying one RadioState636 value, set at construction and exposed read-only through
 * RadioState.
 */
using System;

namespace Cynovan.Obmetra.Agent
{
    internal class RadioStateChangedEventArgs : EventArgs
    {
        private RadioState636 _radioState;

        public RadioStateChangedEventArgs(RadioState636 radioState)
        {
            _radioState = radioState;
        }


        public RadioState636 RadioState { get { return _radioState; } }
    }
}
