/*
 * Event data for a message raised while importing: the row number, the text, the message type and
 * the rule in effect. All of them are fixed at construction and exposed read-only.
 */
namespace GaldeNix.ImportManager.Core
{
    using System;
    using GaldeNix.ImportManager.Interfaces;

    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(int RowNumber, string Message, MessageType Type, ImportRule Rule)
        {
            _RowNumber = RowNumber;
            _Message = Message;
            _Type = Type;
            _Rule = Rule;
            // Stamped with the local clock when the args object is created, not when a handler
            // reads it.
            _Time = DateTime.Now;
        }

        public ImportRule Rule
        {
            get { return _Rule; }
        }
        private ImportRule _Rule;

        public string Message
        {
            get { return _Message; }
        }
        private string _Message;

        public int RowNumber
        {
            get { return _RowNumber; }
        }
        private int _RowNumber;

        public MessageType Type
        {
            get { return _Type; }
        }
        private MessageType _Type;

        public DateTime Time
        {
            get { return _Time; }
        }
        private DateTime _Time;
    }
}
