/*
 * Data contract for a named command: ClientId, Name, Id, Args and Result each carry DataMember, so
 * DataContractSerializer includes all five.
 */
using System;
using System.Runtime.Serialization;

namespace SellaVia.Cszs.Mode.ServiceContract
{
    [DataContract()]
    public class Command
    {
        [DataMember()]
        public string ClientId
        {
            get;
            set;
        }
        [DataMember()]
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Id is a Guid value type, so an unset Id is Guid.Empty rather than null.
        /// </summary>
        [DataMember()]
        public Guid Id
        {
            get;
            set;
        }
        [DataMember()]
        public string[] Args
        {
            get;
            set;
        }
        [DataMember()]
        public string Result
        {
            get;
            set;
        }
    }
}
