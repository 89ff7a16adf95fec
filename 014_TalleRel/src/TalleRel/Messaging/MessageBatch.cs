/*
 * Groups message models into a named list with an enabled flag, each value kept in a private field
 * behind a plain get/set method pair that checks nothing.
 */
using TalleRel.Model;
using System.Collections.Generic;

namespace TalleRel.Messaging
{
    class MessageBatch
    {
        private bool _enabled;
        private string _name;
        private List<MsgModel> _messages;

        public bool GetEnabled()
        {
            return _enabled;
        }

        public void SetEnabled(bool value)
        {
            _enabled = value;
        }

        public string GetName()
        {
            return _name;
        }

        public void SetName(string value)
        {
            _name = value;
        }

        /// <summary>
        /// Returns the stored list itself, so changes a caller makes to it change this batch; it is
        /// null until SetMessages is called.
        /// </summary>
        public List<MsgModel> GetMessages()
        {
            return _messages;
        }

        public void SetMessages(List<MsgModel> value)
        {
            _messages = value;
        }
    }
}
