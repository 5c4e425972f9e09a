/*
 * Name under which this module's remote services are grouped.
 */
namespace Zalvotia.Iov.RtkAccount
{
    public class RtkAccountRemoteServiceConsts
    {
        public const string RemoteServiceName = "IovRtkAccount";
    }
}
