/*
 * Wraps an exception thrown by a plugin and records which plugin failed and the name of the method
 * it failed in.
 */
namespace GaldeNix.ImportManager.Core
{
    using System;
    using GaldeNix.ImportManager.Interfaces;

    public class PluginException : Exception
    {
        public PluginException()
        {
        }
        /// <summary>
        /// The base constructor receives no message or inner exception. The wrapped exception lives
        /// only in the Exception property, so InnerException stays null.
        /// </summary>
        public PluginException(string Method, IPlugin Plugin, Exception Ex)
        {
            _Method = Method;
            _Plugin = Plugin;
            _Exception = Ex;
        }

        public IPlugin Plugin
        {
            get { return _Plugin; }
            set { _Plugin = value; }
        }
        private IPlugin _Plugin;

        public string Method
        {
            get { return _Method; }
            set { _Method = value; }
        }
        private string _Method;
        
        public Exception Exception
        {
            get { return _Exception; }
            set { _Exception = value; }
        }
        private Exception _Exception;

        /// <summary>
        /// Passes through the wrapped exception's message, and falls back to the base default
        /// message when nothing is wrapped.
        /// </summary>
        public override string Message
        {
            get
            {
                if (Exception != null)
                    return Exception.Message;
                else
                    return base.Message;
            }
        }
    }
}
