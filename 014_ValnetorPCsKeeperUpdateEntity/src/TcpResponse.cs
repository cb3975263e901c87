/*
 * Reply object that pairs a required result code and a server type with a string-keyed bag of
 * values. The constructor starts the bag empty.
 */
using System;
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Update.Entity
{
    public class TcpResponse
    {
        /// <summary>
        /// A public field rather than a property, so callers can add entries or replace the whole
        /// dictionary, including with null.
        /// </summary>
        public Dictionary<string, object> Data;
        private TcpCode code;
        private ServerType type;

        public TcpCode Code

        {
            
            get { return code; }
            
            set { code = value; }
        }

        public ServerType Type

        {
            
            get { return type; }
            
            set { type = value; }
        }

        public TcpResponse(TcpCode tcpCode)
        {
            Code = tcpCode;
            Data = new Dictionary<string, object>();
            // Every new reply starts with this server type. Code replying as another type must set
            // Type after construction.
            Type = ServerType.ClentPCSkprert;
        }
    }
}
