/*
 * Each state carries EnumMember so DataContractSerializer can serialize it.
 */
using System.Runtime.Serialization;

namespace SellaVia.Cszs.Mode.ServiceContract
{
	[DataContract]
	public enum WinServiceStatus
	{
		[EnumMember]
		NotResponding,
		[EnumMember]
		Idle,
		[EnumMember]
		Working
	}
}
